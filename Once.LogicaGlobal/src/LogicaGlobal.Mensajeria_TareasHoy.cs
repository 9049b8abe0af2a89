/*
 * Turns client, supplier, user and listing data into pending automated-message tasks in
 * TareasDoctorVet, and keeps the list of notices on the daily board. MensajeriaClass works out
 * which delivery media apply to a contact. A per-contact row in a *Comunicacion table overrides
 * the global client flags. MensajeriaClass also loads message templates from MensajeriaTextos into
 * combo boxes and text boxes. HoyClass.CrearTareas goes through pending supplies, birthdays and
 * debtors. For each enabled medium it fetches a template with GetMensajeriaTextos_Asunto, fills it
 * with ComponerMensaje_DoctorVet and writes one row through InsertTareasDoctorVet;
 * SetTareaRealizada and SetTareaNoRealizada later update those rows. InsertPizarraHoy edits the
 * board list held in the global config, dropping repeats of some notice kinds. All data access
 * goes through Lg.rc, and date SQL is chosen per connection provider.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;            
using static Once.Lib.ComboList;
using Once.Data;
using System.Drawing;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class MensajeriaClass
        {

            /// <summary>
            /// Two sources, never mixed. If the client has a ClientesComunicacion row, only its
            /// Email flag is read, so the result is empty or [Email]. Otherwise the six global
            /// flags each add one medium, always in the order Email, Carta, fixed-line call,
            /// internet call, Sms, WhatsApp. Example: no row, global Email and Sms true → [Email,
            /// Sms]. An empty list is possible. The birthday pass in CrearTareas records a
            /// NingunoHabilitado task for it; the other callers insert nothing.
            /// </summary>
            public List<TiposMediosTareasDoctorVet> GetMediosHabilitadosCliente(int idCliente)
            {
                List<TiposMediosTareasDoctorVet> list_MediosHabilitados = new List<TiposMediosTareasDoctorVet>();

                // A null result means the client has no per-client settings yet, which selects the
                // global-config branch below.
                DataRow cliente_comunicacionRow = Lg.rc.Tables["ClientesComunicacion"].Find(idCliente);
                if (cliente_comunicacionRow != null)
                {
                    //hay comunicacion especial para este cliente
  
                    if (bool.Parse(cliente_comunicacionRow["Email"].ToString()))
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }
                }
                else
                {
                    //aun no hay comunicacion especial para este cliente: asumimos que habilitamos según configuración global de clientes
                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Carta)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Carta);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Llamada)
                    {
                        // The Llamada flag maps to the fixed-line medium, while LlamadaIP below
                        // maps to the internet-call medium.
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoTelefoniaFija);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.LlamadaIP)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoInternet);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Sms)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Sms);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.WhatsApp)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.WhatsApp);
                    }
                }
                // A new list is built on every call, so callers may modify it freely.
                return list_MediosHabilitados;
            }


            /// <summary>
            /// Reads the flag from a row already joined by a listing, using the qualified column
            /// name "ClientesComunicacion.Email", instead of looking up the table. There is no
            /// fallback to the global config, so the result is either empty or [Email]. In
            /// CrearTareas this row comes from the supply-reminder listing. A DBNull flag makes
            /// bool.Parse throw.
            /// </summary>
            public List<TiposMediosTareasDoctorVet> GetMediosHabilitadosParaElCliente(DataRow auxiliarDatosRow)
            {
                List<TiposMediosTareasDoctorVet> list_MediosHabilitados = new List<TiposMediosTareasDoctorVet>();
                if (bool.Parse(auxiliarDatosRow["ClientesComunicacion.Email"].ToString()))
                {
                    list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                }
                return list_MediosHabilitados;
            }

            /// <summary>
            /// Same two-source rule as GetMediosHabilitadosCliente, looked up in
            /// ProveedoresComunicacion. CrearTareas passes the Sujeto_ID of a "Proveedor" contact
            /// as idCliente. Without a supplier row, the result follows the same
            /// ComunicacionGlobalClientes flags used for clients.
            /// </summary>
            public List<TiposMediosTareasDoctorVet> GetMediosHabilitadosProveedor(int idCliente)
            {
                List<TiposMediosTareasDoctorVet> list_MediosHabilitados = new List<TiposMediosTareasDoctorVet>();

                // No row means no per-supplier settings, so the global flags decide.
                DataRow proveedorRow = Lg.rc.Tables["ProveedoresComunicacion"].Find(idCliente);
                if (proveedorRow != null)
                {
                    //hay comunicacion especial para este proveedor

                    if (bool.Parse(proveedorRow["Email"].ToString()))
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }
                }
                else
                {
                    //aun no hay comunicacion especial para este proveedor: asumimos que habilitamos según configuración global de clientes
                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Carta)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Carta);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Llamada)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoTelefoniaFija);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.LlamadaIP)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoInternet);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Sms)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Sms);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.WhatsApp)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.WhatsApp);
                    }
                }
                return list_MediosHabilitados;
            }


            /// <summary>
            /// Same two-source rule again, looked up in UsuariosComunicacion by the Sujeto_ID of a
            /// "Usuarios" contact. Without a user row, it falls back to the global client flags.
            /// </summary>
            public List<TiposMediosTareasDoctorVet> GetMediosHabilitadosUsuarios(int idCliente)
            {
                List<TiposMediosTareasDoctorVet> list_MediosHabilitados = new List<TiposMediosTareasDoctorVet>();

                // No row means no per-user settings, so the global flags decide.
                DataRow usuarioRow = Lg.rc.Tables["UsuariosComunicacion"].Find(idCliente);
                if (usuarioRow != null)
                {
                    //hay comunicacion especial para este usuario

                    if (bool.Parse(usuarioRow["Email"].ToString()))
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }
                }
                else
                {
                    //aun no hay comunicacion especial para este usuario: asumimos que habilitamos según configuración global de clientes
                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Email);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Carta)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Carta);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Llamada)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoTelefoniaFija);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.LlamadaIP)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.LlamadoInternet);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.Sms)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.Sms);
                    }

                    if (Once.Config.Config.Cfg.ComunicacionGlobalClientes.WhatsApp)
                    {
                        list_MediosHabilitados.Add(TiposMediosTareasDoctorVet.WhatsApp);
                    }
                }


                return list_MediosHabilitados;
            }


            /// <summary>
            /// devuelve el cliente a quien el DoctorVet enviará la comunicación.
            /// Si la tabla de la entidad no es la de "Clientes", el cliente devuelto es NULL
            /// </summary>
            /// <param name="tablaEntidad"></param>
            /// <param name="idEntidad"></param>
            /// <returns></returns>
            public Cliente GetDestinatario(string tablaEntidad, string idEntidad)
            {
                // The comparison goes through ToLower, so "Clientes", "clientes" and "CLIENTES"
                // all match.
                if (tablaEntidad.ToLower() == "clientes")
                {
                    // idEntidad must be integer text; anything else makes int.Parse throw
                    // FormatException before any lookup.
                    return Lg.Propietarios.GetCliente(int.Parse(idEntidad));
                }
                // Any other entity table, such as "Suministro" or "Proveedores", yields null.
                return null;
            }

            /// <summary>
            /// Returns the creation time of the newest task of the given type addressed to this
            /// client, matched by TablaEntidad 'Clientes' and ValorEntidad. TOP 1 with ORDER BY …
            /// DESC keeps only the latest. When no such task exists it returns DateTime.MinValue,
            /// so callers can compare elapsed time without a null check.
            /// </summary>
            public DateTime GetFechaUltimoMensaje(int idCliente, TiposTareasDoctorVet tiposTareasDoctorVet)
            {
                string sql = "SELECT TOP 1 FechaHoraCreacion FROM TareasDoctorVet " +
                "WHERE TablaEntidad = 'Clientes' AND ValorEntidad = " + idCliente + " AND TiposTareasDoctorVet = " + (int)tiposTareasDoctorVet + " ORDER BY FechaHoraCreacion DESC";
                DataTable dt_ = Lg.rc.ExecuteDataTable(sql);
                if (dt_.Rows.Count > 0)
                {
                    // The value goes through text and DateTime.Parse, both using the current
                    // culture, so the round trip stays consistent on one machine.
                    return DateTime.Parse(dt_.Rows[0]["FechaHoraCreacion"].ToString());
                }
                return DateTime.MinValue;
            }


            /// <summary>
            /// devuelve TRUE si existen tareas en la pizarra Doctor Vet creadas HOY.
            /// Esta función es utilizada en el Form Hoy para saber si debe mostrar el button de ayuda para
            /// ir a Mensajeria (y así repasar o cambiar los mensajes automáticos), porque existen tareas para hoy
            /// </summary>
            /// <returns></returns>
            public bool HayTareasDeMensajeriaParaHoy()
            {
                // Both expressions strip the time of day so creation dates compare as whole days.
                // Access uses DATEVALUE; other providers use the DATEADD/DATEDIFF day-count idiom,
                // which returns midnight of the same day. Example: a task created at 14:35 today
                // becomes today 00:00 and equals the date literal.
                string sqlFechaCreacion = Lg.rc.ConnectionProvider == ConnectionProvider.Access
                    ? "DATEVALUE(TareasDoctorVet.FechaHoraCreacion)"
                    : "DATEADD(dd, 0, DATEDIFF(dd, 0, TareasDoctorVet.FechaHoraCreacion))";
                // Only tasks still pending (FechaHoraEjecucion NULL) count. Tasks marked with
                // SetTareaNoRealizada keep a NULL execution time and still count. TOP 1 is enough
                // because only existence matters.
                string sql = "SELECT TOP 1 ID FROM TareasDoctorVet " +
                                        " WHERE " + sqlFechaCreacion + " = " + Lg.rc.GetSQLString(DateTime.Now.Date, true) +
                                        " AND TareasDoctorVet.FechaHoraEjecucion IS NULL " +
                                        " ORDER BY TareasDoctorVet.FechaHoraCreacion";
                // A null scalar is taken to mean no pending task was created today.
                if (Lg.rc.ExecuteScalar(sql) == null) return false;
                return true;
            }

            /// <summary>
            /// Selects the first combo entry whose task type, medium and category all match, then
            /// stops. Categories are compared by their ToString text, so a boxed int 5 and a boxed
            /// long 5 match as "5". A null category on either side never matches. When no entry
            /// matches, the current selection is left untouched. The foreach cast requires every
            /// item to be an ObjMensajeria_Configuracion.
            /// </summary>
            public void FindInCmbMensaje_Conf(ref ComboBox cmbMensaje, TiposTareasDoctorVet tipoTarea, TiposMediosTareasDoctorVet tipoMedio, object idAuxCategoria)
            {

                foreach (ObjMensajeria_Configuracion item in cmbMensaje.Items)
                {
                    if (item.tipoTarea == tipoTarea && item.tipoMedio == tipoMedio && item.idAuxCategoria != null && idAuxCategoria != null && item.idAuxCategoria.ToString() == idAuxCategoria.ToString())
                    {
                        // The item is a struct, so IndexOf finds it by field equality, which here
                        // is the same entry just matched.
                        cmbMensaje.SelectedIndex = cmbMensaje.Items.IndexOf(item);

                        return;
                    }
                }
            }

            /// <summary>
            /// True when at least one MensajeriaTextos row exists for the task type and medium.
            /// With a null category, IDCategoriaAux is not filtered, so a categorised template also
            /// counts. With a category, the row must carry that exact id, which is written into the
            /// SQL as text.
            /// </summary>
            public bool ExisteMensajeRedactado(TiposTareasDoctorVet tipoTarea, TiposMediosTareasDoctorVet tipoMedio, object auxIdCategoria)
            {
                string sql = "";
                if (auxIdCategoria == null)
                {
                    sql = "SELECT Texto, Asunto FROM MensajeriaTextos" + 
                                            " WHERE MensajeriaTextos.TiposTareasDoctorVet = " + (int)tipoTarea +
                                            " AND MensajeriaTextos.TiposMediosTareasDoctorVet = " + (int)tipoMedio;
                }
                else
                {
                    sql = "SELECT Texto, Asunto FROM MensajeriaTextos" +
                                            " WHERE MensajeriaTextos.TiposTareasDoctorVet = " + (int)tipoTarea +
                                            " AND MensajeriaTextos.TiposMediosTareasDoctorVet = " + (int)tipoMedio +
                                            " AND IDCategoriaAux = " + auxIdCategoria.ToString();
                }

                DataTable dt_ = Lg.rc.ExecuteDataTable(sql);
                if (dt_.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }


            /// <summary>
            /// Fills four combos for editing templates. The message combo gets one entry per
            /// MensajeriaTextos row, except rows with the NingunoHabilitado medium, labelled from
            /// resources. The task combo offers only the two product-category reminder types, the
            /// medium combo only Email, and the category combo is filled from ProductosCategorias.
            /// </summary>
            public void CargarMensajeriaTextos(ref ComboBox cmbMensaje, ref ComboBox cmbTiposTareas, ref ComboBox cmbMedio, ref ComboBox cmbCategoria)
            {
                // BeginUpdate/EndUpdate suppress repainting while the rows are added one by one.
                cmbMensaje.BeginUpdate();

                // Clearing first means repeated calls rebuild the list instead of appending
                // duplicates.
                cmbMensaje.Items.Clear();//lo carga acceso            

                foreach (DataRow dr in Lg.rc.ExecuteDataTable("SELECT * FROM MensajeriaTextos WHERE TiposMediosTareasDoctorVet <> " + (int)TiposMediosTareasDoctorVet.NingunoHabilitado).Rows)
                {
                    int idConfig = int.Parse(dr["ID"].ToString());

                    ObjMensajeria_Configuracion item;


                    item = new ObjMensajeria_Configuracion();
                    item.idMensajeriaTextos = idConfig;
                    // Casting the boxed column value straight to the enum only works when the
                    // stored type matches the enum's underlying type; any other numeric type
                    // throws InvalidCastException.
                    item.tipoMedio = (TiposMediosTareasDoctorVet)dr["TiposMediosTareasDoctorVet"];
                    item.tipoTarea = (TiposTareasDoctorVet)dr["TiposTareasDoctorVet"];
                    // The raw column value is kept, so a template without a category holds
                    // DBNull.Value, not null; this loop and LeerMensaje test against DBNull for
                    // that reason.
                    item.idAuxCategoria = dr["IDCategoriaAux"];

                    // Resource keys are built from enum names, e.g.
                    // "TiposTareas_Recordatorio_Categorias_Producto"; ResourceManager.GetString
                    // returns null for a missing key, which leaves that part of the label empty.
                    string tiposTareas_nombre = Once.LogicaGlobal.Properties.Resources.ResourceManager.GetString("TiposTareas_" + item.tipoTarea.ToString());
                    string tipoMedios_nombre = Once.LogicaGlobal.Properties.Resources.ResourceManager.GetString("TiposMedios_" + item.tipoMedio.ToString());

                    string strCategoria = "";
                    if (item.idAuxCategoria != System.DBNull.Value)
                    {
                        // The category name is looked up by id in the cached ProductosCategorias
                        // table and prefixed with " - ".
                        strCategoria = " - " + Lg.rc.Tables["ProductosCategorias"].FindScalar(item.idAuxCategoria, "Nombre");
                    }

                    // Example: a product-category reminder by Email for category 3 becomes "<task
                    // label> - <medium label> - <name of category 3>"; without a category the last
                    // part is absent.
                    item.textoAMostrar = tiposTareas_nombre + " - " + tipoMedios_nombre + strCategoria;

                    cmbMensaje.Items.Add(item);
                }
                cmbMensaje.EndUpdate();

                // Setting Sorted after filling reorders the existing entries alphabetically by
                // ToString, which is textoAMostrar.
                cmbMensaje.Sorted = true;

                cmbTiposTareas.Items.Clear();
                // Each ComboBoxItem pairs the enum value with its resource label.
                ComboBoxItem cbi_Tarea_A = new ComboBoxItem(TiposTareasDoctorVet.Recordatorio_Categorias_Producto, Once.LogicaGlobal.Properties.Resources.ResourceManager.GetString("TiposTareas_" + TiposTareasDoctorVet.Recordatorio_Categorias_Producto.ToString()));
                cmbTiposTareas.Items.Add(cbi_Tarea_A);


                ComboBoxItem cbi_Tarea_B = new ComboBoxItem(TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX, Once.LogicaGlobal.Properties.Resources.ResourceManager.GetString("TiposTareas_" + TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX.ToString()));
                cmbTiposTareas.Items.Add(cbi_Tarea_B);


                cmbTiposTareas.Sorted = true;
                // Sorting comes before selection, so index 0 is the alphabetically first label
                // rather than the first one added.
                cmbTiposTareas.SelectedIndex = 0;


                cmbMedio.Items.Clear();
                ComboBoxItem cbi_medio_email = new ComboBoxItem(TiposMediosTareasDoctorVet.Email, Once.LogicaGlobal.Properties.Resources.ResourceManager.GetString("TiposMedios_" + TiposMediosTareasDoctorVet.Email.ToString()));
                cmbMedio.Items.Add(cbi_medio_email);
                
                cmbMedio.Sorted = true;
                // With a single Email entry, index 0 is always Email.
                cmbMedio.SelectedIndex = 0;

                // The category combo is filled directly from the cached ProductosCategorias table.
                Lg.rc.Tables["ProductosCategorias"].FillCombo(cmbCategoria);
            }


            /// <summary>
            /// Both boxes are emptied first. Then the Texto and Asunto of the selected entry are
            /// loaded, matched on task type and medium, plus IDCategoriaAux only when the entry has
            /// a category. The first returned row is used. A selected item is required, since
            /// casting a null SelectedItem to the struct throws. If no row matches, Rows[0] throws
            /// after the boxes were already cleared.
            /// </summary>
            public void LeerMensaje(ref TextBox txtMensajeria, ref TextBox txtAsunto, ref ComboBox cmbMensaje)
            {
                txtMensajeria.Text = "";
                txtAsunto.Text = "";

                ObjMensajeria_Configuracion objItem = (ObjMensajeria_Configuracion)cmbMensaje.SelectedItem;

                string condicionCategoria = "";
                // DBNull marks an uncategorised entry, so only categorised entries add the
                // category filter.
                if (objItem.idAuxCategoria != System.DBNull.Value)
                {
                    condicionCategoria = " AND IDCategoriaAux = " + objItem.idAuxCategoria.ToString();
                }


                DataTable dt_ = Lg.rc.ExecuteDataTable(                                          "SELECT Texto, Asunto " +
                                                                                                "FROM MensajeriaTextos " +
                                                                                                "WHERE MensajeriaTextos.TiposTareasDoctorVet = " + (int)objItem.tipoTarea +

                                                                                                " AND MensajeriaTextos.TiposMediosTareasDoctorVet = " + (int)objItem.tipoMedio +
                                                                                                condicionCategoria
                                                                                    );
                txtMensajeria.Text = dt_.Rows[0]["Texto"].ToString();
                txtAsunto.Text = dt_.Rows[0]["Asunto"].ToString();
            }


            // CLASE ========== CLASE ============================================
            // CLASE ========== CLASE ============================================
            public class Texto_Asunto
            {
                /// <summary>
                /// Passed to InsertTareasDoctorVet as IDMensajeriaTextos; null skips the
                /// template-existence check there and stores NULL.
                /// </summary>
                public object idMensajeriaTextos = null;
                /// <summary>
                /// Starts empty; an empty texto or asunto reaches the database as NULL through
                /// InsertTareasDoctorVet.
                /// </summary>
                public string texto = "";
                public string asunto = "";
            }

            /// <summary>
            /// Being a struct, each combo entry is copied when read, and IndexOf matches entries by
            /// their field values.
            /// </summary>
            public struct ObjMensajeria_Configuracion
            {
                public int idMensajeriaTextos;
                public TiposTareasDoctorVet tipoTarea;
                public TiposMediosTareasDoctorVet tipoMedio;
                /// <summary>
                /// Holds DBNull.Value, not null, for uncategorised templates loaded by
                /// CargarMensajeriaTextos.
                /// </summary>
                public object idAuxCategoria; //idProductoCategoria
                public string textoAMostrar;

                /// <summary>
                /// The ComboBox shows and, when Sorted, orders its entries by this text.
                /// </summary>
                public override string ToString()
                {
                    return textoAMostrar;
                }
            }
        }

        public partial class HoyClass
        {
            /// <summary>
            /// CrearTareas declares parameters with the same names, which shadow these fields
            /// inside that method.
            /// </summary>
            public DateTime desde;
            public DateTime hasta;

            /// <summary>
            /// Runs three passes and inserts one task per enabled medium. Supplies: the desde–hasta
            /// range is shifted forward by DiasAntesRecordatorios, e.g. with 3 days and 1st–2nd it
            /// lists supplies due on the 4th–5th. Birthdays always use today's date. Debtors use
            /// the DeudaXTiempo setting. Birthday and debtor tasks are addressed by table name and
            /// ID; supply tasks by the Suministro row.
            /// </summary>
            public void CrearTareas(DateTime desde, DateTime hasta, Once.Config.Config cfg)
            {                
                //----------SUMINISTROS NO REALIZADOS------------
                //-----------------------------------------------
                foreach (DataRow dr in Lg.Listados.GetSuministroPlanificadoNoSuministrado_Recordatorios(desde.AddDays(cfg.Automatizacion.DiasAntesRecordatorios), hasta.AddDays(cfg.Automatizacion.DiasAntesRecordatorios)).tabla.Rows)
                {
                    // The category id selects a category-specific template below; a missing
                    // category makes int.Parse throw.
                    int idProductCategoria = int.Parse(dr["ProductosCategorias.ID"].ToString());

                    // Media come from the joined listing row, so only Email can be enabled here
                    // and the global flags are not consulted.
                    List<TiposMediosTareasDoctorVet> mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosParaElCliente(dr);
                    foreach (TiposMediosTareasDoctorVet medio in mediosHabilitados)
                    {
                        // The template is looked up for this reminder type, medium and product
                        // category.
                        MensajeriaClass.Texto_Asunto param_TA = Lg.Mensajeria.GetMensajeriaTextos_Asunto(TiposTareasDoctorVet.Recordatorio_Categorias_Producto, medio, idProductCategoria);

                        //param_TA es IDMensajeriaTextos, Texto, Asunto de cada TareaDoctorVet

                        Lg.Mensajeria.ComponerMensaje_DoctorVet(ref param_TA, DateTime.Parse(dr["Suministro.FechaTentativa"].ToString()), dr["Productos.Nombre"].ToString(), dr["Clientes.Nombre"].ToString(), dr["Mascotas.Nombre"].ToString());
                        // The task points to the supply row (table "Suministro", key column "ID",
                        // the supply id as value). Its execution time is null, meaning pending. If
                        // the template id no longer exists, InsertTareasDoctorVet returns null and
                        // no row is written.
                        InsertTareasDoctorVet
                        ("Suministro", "ID", dr["Suministro.ID"].ToString(), DateTime.Now, null, TiposTareasDoctorVet.Recordatorio_Categorias_Producto, medio, param_TA.idMensajeriaTextos, param_TA.texto, param_TA.asunto, null);
                    }

                }
                //-----------------------------------------------
                //------FIN--SUMINISTROS NO REALIZADOS------------


                //-----------------------------------------------
                //------CUMPLEAÑOS CLIENTES--(y contactos)--------

                {
                    // GetCumpleaños is called with today's date, so this pass ignores desde and
                    // hasta.
                    DateTime aux_hoy = DateTime.Now;

                    //es el día hoy.
                    foreach (DataRow contacto in Lg.Listados.GetCumpleaños(aux_hoy.Date).tabla.Rows)
                    {
                        string strTabla = "";
                        int idSujeto = 0;
                        string nombreCliente = "";
                        string nombreMascota = "";

                        List<TiposMediosTareasDoctorVet> mediosHabilitados = new List<TiposMediosTareasDoctorVet>();
                        // This value is a placeholder; each recognised contact type overwrites it.
                        TiposTareasDoctorVet param_TipoTarea = TiposTareasDoctorVet.AgradecimientoNuevosClientes; // no importa el valor, se actuliza abajo.

                        nombreMascota = "";

                        idSujeto = int.Parse(contacto["Sujeto_ID"].ToString());
                        // A "Tipo" other than these three leaves strTabla empty and the media list
                        // empty. Such a contact falls into the NingunoHabilitado branch, where
                        // InsertTareasDoctorVet turns the empty table name into NULL.
                        switch (contacto["Tipo"].ToString())
                        {
                            case "Cliente":
                                // Inside a switch, continue applies to the enclosing foreach, so a
                                // disabled contact kind is skipped entirely and no task is
                                // inserted.
                                if (cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientes == false) continue;
                                strTabla = "Clientes";

                                // Highlighted clients get their own task type, and therefore their
                                // own template.
                                if (bool.Parse(contacto["EsDestacado"].ToString()))
                                {
                                    param_TipoTarea = TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado;
                                }
                                else
                                {
                                    param_TipoTarea = TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente;
                                }

                                mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosCliente(idSujeto);

                                // Clients take their name from AuxCliente, while suppliers and
                                // users take it from Sujeto_Nombre.
                                nombreCliente = contacto["AuxCliente"].ToString();

                                break;

                            case "Proveedor":
                                if (cfg.Automatizacion.EnviarRecordatoriosCumpleañosProveedores == false) continue;
                                strTabla = "Proveedores";

                                param_TipoTarea = TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor;

                                mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosProveedor(idSujeto);

                                nombreCliente = contacto["Sujeto_Nombre"].ToString();
                                break;

                            case "Usuarios":
                                if (cfg.Automatizacion.EnviarRecordatoriosCumpleañosUsuarios == false) continue;
                                strTabla = "Usuarios";

                                param_TipoTarea = TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario;

                                mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosUsuarios(idSujeto);

                                nombreCliente = contacto["Sujeto_Nombre"].ToString();
                                break;
                        }

                        // With no enabled medium, the birthday is still recorded as a task with
                        // medium NingunoHabilitado and no template, text or subject. The null
                        // template id skips the existence check, so this insert is not filtered
                        // out. CargarMensajeriaTextos excludes this medium from the template list.
                        if (mediosHabilitados.Count == 0)
                        {
                            InsertTareasDoctorVet
                            (strTabla, "ID", idSujeto, DateTime.Now, null, param_TipoTarea, 
                                TiposMediosTareasDoctorVet.NingunoHabilitado, null, null, null, null);
                        }
                        else
                        {
                            foreach (TiposMediosTareasDoctorVet medio in mediosHabilitados)
                            {
                                // Birthday templates have no category, so null is passed.
                                MensajeriaClass.Texto_Asunto param_TA = Lg.Mensajeria.GetMensajeriaTextos_Asunto(param_TipoTarea, medio, null);

                                // The message date is today. The product name is empty, and
                                // nombreMascota is always "" in this pass.
                                Lg.Mensajeria.ComponerMensaje_DoctorVet(ref param_TA, DateTime.Now.Date, "", nombreCliente, nombreMascota);


                                InsertTareasDoctorVet
                                (strTabla, "ID", idSujeto, DateTime.Now, null, param_TipoTarea, medio, param_TA.idMensajeriaTextos, param_TA.texto, param_TA.asunto, null);

                            }
                        }


                    }
                    //-----------------------------------------------
                    //-FIN-CUMPLEAÑOS CLIENTES--(y contactos)--------


                    //------Deudores por x tiempo--------------------
                    //-----------------------------------------------
                    foreach (DataRow dr in Lg.Listados.GetDeudoresXTiempo_Recordatorios(cfg.Automatizacion.DeudaXTiempo).tabla.Rows)
                    {
                        // Unlike the birthday pass, a debtor with no enabled medium gets no task
                        // at all.
                        List<TiposMediosTareasDoctorVet> mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosCliente(int.Parse(dr["Clientes.ID"].ToString()));
                        foreach (TiposMediosTareasDoctorVet medio in mediosHabilitados)
                        {
                            // The AvisoDeuda template has no category; the name is filled in from
                            // the listing row.
                            MensajeriaClass.Texto_Asunto param_TA = Lg.Mensajeria.GetMensajeriaTextos_Asunto(TiposTareasDoctorVet.AvisoDeuda, medio, null);

                            Lg.Mensajeria.ComponerMensaje_DoctorVet(ref param_TA, DateTime.Now.Date, "", dr["Clientes.Nombre"].ToString(), "");
                            InsertTareasDoctorVet
                            ("Clientes", "ID", dr["Clientes.ID"].ToString(), DateTime.Now, null, TiposTareasDoctorVet.AvisoDeuda, medio, param_TA.idMensajeriaTextos, param_TA.texto, param_TA.asunto, null);
                        }
                    }
                    //-----------------------------------------------
                    //-----FIN-deudores por x tiempo-----------------
                }
                
            }

            /// <summary>
            /// Creates one task of the given type per medium enabled for one client, using
            /// per-client settings or the global flags; no medium means no task. The client's name
            /// is looked up on each iteration. The message date keeps the current time, unlike
            /// CrearTareas, which passes DateTime.Now.Date.
            /// </summary>
            public void CrearTareaCliente(int idCliente, TiposTareasDoctorVet tipoTarea)
            {
                List<TiposMediosTareasDoctorVet> mediosHabilitados = Lg.Mensajeria.GetMediosHabilitadosCliente(idCliente);
                foreach (TiposMediosTareasDoctorVet medio in mediosHabilitados)
                {
                    MensajeriaClass.Texto_Asunto param_TA = Lg.Mensajeria.GetMensajeriaTextos_Asunto(tipoTarea, medio, null);

                    Lg.Mensajeria.ComponerMensaje_DoctorVet(ref param_TA, DateTime.Now, "", Lg.Propietarios.GetCliente(idCliente).Nombre, "");
                    InsertTareasDoctorVet
                    ("Clientes", "ID", idCliente, DateTime.Now, null, tipoTarea, medio, param_TA.idMensajeriaTextos, param_TA.texto, param_TA.asunto, null);
                }
            }

            public void RealizarTareas(DateTime fecha, Once.Config.Config cfg)
            {
            }

            /// <summary>
            /// marcará esta tarea como realizada.
            /// </summary>
            /// <param name="idTareasDoctorVet"></param>
            public void SetTareaRealizada(int idTareasDoctorVet)
            {
                // Setting FechaHoraEjecucion removes the task from the pending set tested by
                // HayTareasDeMensajeriaParaHoy.
                string sql = "UPDATE TareasDoctorVet SET FechaHoraEjecucion = " + Lg.rc.GetSQLString(DateTime.Now, false) + " WHERE ID = " + idTareasDoctorVet;
                Lg.rc.ExecuteNonQuery(sql);
            }

            /// <summary>
            /// Marca una tarea como realizada de forma errónea. Por ejemplo si el email cliente tiene erroes en la escritura, 
            /// o cuando el cliente no tiene correo electrónico configuracion
            /// </summary>
            /// <param name="idTareasDoctorVet"></param>
            public void SetTareaNoRealizada(int idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet tipoNoEjecucion)
            {
                // Only the reason is stored; FechaHoraEjecucion stays NULL, so the task still
                // counts as pending for HayTareasDeMensajeriaParaHoy.
                string sql = "UPDATE TareasDoctorVet SET TipoNoEjecucion = " + (int)tipoNoEjecucion + " WHERE ID = " + idTareasDoctorVet;
                Lg.rc.ExecuteNonQuery(sql);
            }

            /// <summary>
            /// devuelve true si la tarea de enviar aviso por EmailCliente no configurado para hoy ya está creada. 
            /// De esta forma, si el usuario borra la tabla de ayer, no tendrá duplicados de esta tarea DoctorVet
            /// </summary>
            /// <returns></returns>
            bool ExisteTareaNoRealizadaPorEmailNoConfigurado_Hoy()
            {
                // True when today already has an Email task of type AvisoEmailNoConfigurado marked
                // with TipoNoEjecucion EmailNoConfigurado. Both date expressions here take "today"
                // from the database clock (DATE() or GETDATE()), whereas
                // HayTareasDeMensajeriaParaHoy sends the client's DateTime.Now.
                string sqlWhereFecha = "";
                if (Lg.rc.ConnectionProvider == ConnectionProvider.Access)
                {
                    sqlWhereFecha = "DATEVALUE(FechaHoraCreacion) = DATE()";
                }
                else
                {
                    // The DATEADD/DATEDIFF pair truncates both sides to midnight, so any time on
                    // the same day matches.
                    sqlWhereFecha = "DATEADD(dd, 0, DATEDIFF(dd, 0, FechaHoraCreacion)) = DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE()))";
                }
                string sql = "SELECT TOP 1 * FROM TareasDoctorVet WHERE " + sqlWhereFecha +
                                " AND TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoEmailNoConfigurado +
                                " AND TiposMediosTareasDoctorVet = " + (int)TiposMediosTareasDoctorVet.Email +
                                " AND TipoNoEjecucion = " + (int)TiposNoEjecucionTareaDoctorVet.EmailNoConfigurado;
                // A null scalar is read as no such task today.
                if (Lg.rc.ExecuteScalar(sql) == null) return false;
                return true;
            }
            //------------------FIN HOY -- TAREAS DOCTOR VET------------------






            private void DisposeImages(TableLayoutPanel tbl)
            {
                //liberamos memoria 
                foreach (Control c in tbl.Controls.Find("pic", true))
                {
                    // Find with searchAllChildren true also returns controls named "pic" inside
                    // nested containers. Each one must be a PictureBox or the cast throws. The
                    // bitmap is disposed before the reference is cleared, then the control itself
                    // is disposed, which releases the image memory.
                    PictureBox pct_ = (PictureBox)c;
                    pct_.Image.Dispose();
                    pct_.Image = null;
                    pct_.Dispose();
                }
            }

            /// <summary>
            /// Builds one INSERT into TareasDoctorVet. Any null argument, or one whose text is
            /// empty, becomes SQL NULL. Text values go through GetSQLString, dates are parsed and
            /// formatted by GetSQLString(date, true), and the two enum columns are unboxed to int.
            /// IDMensajeriaTextos and TipoNoEjecucion are written as plain ToString text. Returns
            /// null when a template id is given but no longer exists; otherwise returns
            /// GetLastIdentity for the table.
            /// </summary>
            public object InsertTareasDoctorVet(object TablaEntidad, object IDEntidad, object ValorEntidad, object FechaHoraCreacion, object FechaHoraEjecucion, object TiposTareasDoctorVet, object TiposMediosTareasDoctorVet, object IDMensajeriaTextos, object Texto, object Asunto, object TipoNoEjecucion)
            {
                //este select es necesario por si el usuario borró la tarea que creaba los mensajeria textos (y por ende el id de mensajera textos no existe en nuestra tabla), lo que nos generaría un error en esta función.

                if (IDMensajeriaTextos != null && !(Lg.rc.Tables["MensajeriaTextos"].Exists("ID", IDMensajeriaTextos)))
                {
                    return null;
                }

                string strTablaEntidad;
                if (TablaEntidad == null || TablaEntidad.ToString() == "")
                {
                    strTablaEntidad = "NULL";
                }
                else
                {
                    strTablaEntidad = Lg.rc.GetSQLString(TablaEntidad.ToString());
                }


                string strIDEntidad;
                if (IDEntidad == null || IDEntidad.ToString() == "")
                {
                    strIDEntidad = "NULL";
                }
                else
                {
                    // IDEntidad carries the key column name, "ID" in every call shown, stored as
                    // text.
                    strIDEntidad = Lg.rc.GetSQLString(IDEntidad.ToString());
                }

                string strValorEntidad;
                if (ValorEntidad == null || ValorEntidad.ToString() == "")
                {
                    strValorEntidad = "NULL";
                }
                else
                {
                    // ValorEntidad is converted to text before GetSQLString, so an int 42 and the
                    // string "42" produce the same SQL.
                    strValorEntidad = Lg.rc.GetSQLString(ValorEntidad.ToString());
                }



                string strFechaHoraCreacion;
                if (FechaHoraCreacion == null || FechaHoraCreacion.ToString() == "")
                {
                    strFechaHoraCreacion = "NULL";
                }
                else
                {
                    // The value is turned into text and parsed back in the current culture; the
                    // default DateTime.ToString drops fractional seconds along the way.
                    strFechaHoraCreacion = Lg.rc.GetSQLString(DateTime.Parse(FechaHoraCreacion.ToString()), true);
                }

                string strFechaHoraEjecucion;
                if (FechaHoraEjecucion == null || FechaHoraEjecucion.ToString() == "")
                {
                    strFechaHoraEjecucion = "NULL";
                }
                else
                {
                    strFechaHoraEjecucion = Lg.rc.GetSQLString(DateTime.Parse(FechaHoraEjecucion.ToString()), true);
                }

                string strTiposTareasDoctorVet;
                if (TiposTareasDoctorVet == null || TiposTareasDoctorVet.ToString() == "")
                {
                    strTiposTareasDoctorVet = "NULL";
                }
                else
                {
                    // Unboxing to int works for a boxed int or a boxed enum whose underlying type
                    // is int; any other boxed type throws InvalidCastException.
                    strTiposTareasDoctorVet = ((int)TiposTareasDoctorVet).ToString();
                }

                string strTiposMediosTareasDoctorVet;
                if (TiposMediosTareasDoctorVet == null || TiposMediosTareasDoctorVet.ToString() == "")
                {
                    strTiposMediosTareasDoctorVet = "NULL";
                }
                else
                {
                    strTiposMediosTareasDoctorVet = ((int)TiposMediosTareasDoctorVet).ToString();
                }


                string strIDMensajeriaTextos;
                if (IDMensajeriaTextos == null || IDMensajeriaTextos.ToString() == "")
                {
                    strIDMensajeriaTextos = "NULL";
                }
                else
                {
                    // Written unquoted, so the value's text must be a plain number.
                    strIDMensajeriaTextos = IDMensajeriaTextos.ToString();
                }

                string strTexto;
                if (Texto == null || Texto.ToString() == "")
                {
                    strTexto = "NULL";
                }
                else
                {
                    strTexto = Lg.rc.GetSQLString(Texto.ToString());
                }

                string strAsunto;
                if (Asunto == null || Asunto.ToString() == "")
                {
                    strAsunto = "NULL";
                }
                else
                {
                    strAsunto = Lg.rc.GetSQLString(Asunto.ToString());
                }

                string strTipoNoEjecucion;
                if (TipoNoEjecucion == null || TipoNoEjecucion.ToString() == "")
                {
                    strTipoNoEjecucion = "NULL";
                }
                else
                {
                    // Written unquoted in its ToString form; every call shown passes null, which
                    // becomes NULL.
                    strTipoNoEjecucion = TipoNoEjecucion.ToString();
                }





                Lg.rc.ExecuteNonQuery(
                                            "INSERT INTO TareasDoctorVet " +
                                            "(TablaEntidad, IDEntidad, ValorEntidad, FechaHoraCreacion, FechaHoraEjecucion, TiposTareasDoctorVet, TiposMediosTareasDoctorVet, IDMensajeriaTextos, Texto, Asunto, TipoNoEjecucion) " +
                                            "VALUES " +
                                            "(" + strTablaEntidad + ", " + strIDEntidad + ", " + strValorEntidad + ", " + strFechaHoraCreacion + ", " + strFechaHoraEjecucion + ", " + strTiposTareasDoctorVet + ", " + strTiposMediosTareasDoctorVet + ", " + strIDMensajeriaTextos + ", " + strTexto + ", " + strAsunto + ", " + strTipoNoEjecucion + ")"
                                            );

                // Returns whatever GetLastIdentity reports for TareasDoctorVet right after the
                // insert.
                return Lg.rc.Tables["TareasDoctorVet"].GetLastIdentity();
            }





            /// <summary>
            /// InsertPizarraHoy reads and writes Once.Config.Config.Cfg.pizarra, not this list.
            /// </summary>
            public List<Datos_Pizarra> pizarra = new List<Datos_Pizarra>();

            /// <summary>
            /// Inserta el aviso en la pizarra, salvo que ya exista un aviso redundante del mismo tipo.
            /// Ejemplo, si queremos insertar recordatorios de sarnas vencidas,
            /// sólo una vez al día se debe insertar este aviso, aunque tenga más de 160 sarnas vencidas,
            /// no es necesario ponernos tan dilíferos como para que si hay 160 sarnas vencidas, nos aparezcan 160 veces el mimso recordatorio con el texto "1 sarna vencida"
            /// </summary>
            /// <param name="datos_pizarra_OBJ"></param>
            public void InsertPizarraHoy(Datos_Pizarra datos_pizarra_OBJ, bool save = false)
            {
                // Checked against every notice already on the board. AyudaPrimerUsuario,
                // NotificacionSieteDiasSinUso, DiaDeLaFecha, EmailNoConfigurado and
                // AvisoAutomatizacion are kept once each.
                // IntentoDeEnvioDeEmailAutomaticoSinTextoRedactado is kept once per category, and
                // a NuevosClientes listing once. Any other kind is always added.
                foreach (Datos_Pizarra dp in Once.Config.Config.Cfg.pizarra)
                {
                    if (dp.tipoAviso == TiposAvisosPizarra.AyudaPrimerUsuario && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.AyudaPrimerUsuario)
                    {
                        return; //ya existe este aviso, no lo volvemos a insertar.
                    }
                    // The category values are compared with == on object, so they match when both
                    // refer to the same boxed value.
                    if (dp.tipoAviso == TiposAvisosPizarra.IntentoDeEnvioDeEmailAutomaticoSinTextoRedactado && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.IntentoDeEnvioDeEmailAutomaticoSinTextoRedactado && dp.auxCategoriaSinRedaccionMensaje == datos_pizarra_OBJ.auxCategoriaSinRedaccionMensaje)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }

                    if (dp.tipoAviso == TiposAvisosPizarra.NotificacionSieteDiasSinUso && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.NotificacionSieteDiasSinUso)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }

                    if (dp.tipoAviso == TiposAvisosPizarra.DiaDeLaFecha && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.DiaDeLaFecha)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }

                    if (dp.tipoAviso == TiposAvisosPizarra.EmailNoConfigurado && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.EmailNoConfigurado)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }



                    if (dp.tipoAviso == TiposAvisosPizarra.AvisoAutomatizacion && datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.AvisoAutomatizacion)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }

                    // Both tipoListado values must box a TiposListados (or its underlying type)
                    // for these casts; null values skip the test.
                    if (dp.tipoListado != null && datos_pizarra_OBJ.tipoListado != null && (ListadosClass.TiposListados)dp.tipoListado == ListadosClass.TiposListados.NuevosClientes && (ListadosClass.TiposListados)datos_pizarra_OBJ.tipoListado == ListadosClass.TiposListados.NuevosClientes)
                    {
                        return;  //ya existe este aviso, no lo volvemos a insertar.
                    }

                }

                if (datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.DiaDeLaFecha)
                {
                    // The day notice always goes to index 0, so it stays at the top.
                    Once.Config.Config.Cfg.pizarra.Insert(0, datos_pizarra_OBJ); //primera posición
                }
                else
                {
                    //usamos 1 al jvez, porque el primer lugar estará ocupado por el aviso de "estás en el día de la fecha", y este siempre se queda arriba de todo
                    if (Once.Config.Config.Cfg.pizarra.Count >= 1 && (datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.SuscripcionPorVencerEn20Dias || datos_pizarra_OBJ.tipoAviso == TiposAvisosPizarra.SuscripcionVencida))
                    {
                        Once.Config.Config.Cfg.pizarra.Insert(1, datos_pizarra_OBJ); //segunda posición
                    }
                    else
                    {
                        Once.Config.Config.Cfg.pizarra.Add(datos_pizarra_OBJ);
                    }
                }

                if (save)
                {
                    // The board lives in the global config object, so changes persist only when
                    // save is true; otherwise they stay in memory.
                    Once.Config.Config.Cfg.Save();
                }
            }

            [Serializable]
            public partial class Datos_Pizarra
            {
                /// <summary>
                /// Drives both the duplicate checks in InsertPizarraHoy and where the notice is
                /// placed on the board.
                /// </summary>
                public TiposAvisosPizarra tipoAviso;
                /// <summary>
                /// Either null or a boxed ListadosClass.TiposListados; InsertPizarraHoy casts it
                /// when testing for NuevosClientes.
                /// </summary>
                public object tipoListado = null;
                public string aviso;
                public DateTime fechaHora;
                public object linkWeb = null;
                public Image imagenDescripcion = null;
                public Image imagenTipoListado = null; //AMARILLO, ROJO, VERDE o NINGUNO
                public object auxTiposTareasDoctorVet = null;
                /// <summary>
                /// Only used with IntentoDeEnvioDeEmailAutomaticoSinTextoRedactado, so one such
                /// notice is kept per category.
                /// </summary>
                public object auxCategoriaSinRedaccionMensaje = null;
                public object auxDatos = null; //puede contar cualquier dato que podría ser necesario
            }
        }







    }
}
