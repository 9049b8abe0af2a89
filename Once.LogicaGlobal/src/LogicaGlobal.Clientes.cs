/*
 * Builds the notices shown about a client. GetEstadosCliente gathers debt, missing-data and
 * profile flags, pending agenda entries, birthday and prepaid-plan status into an EstadosClientes
 * object. FillGridAvisosEstadoCliente turns that object into grid rows, and EsClienteWarning
 * reduces it to one bool. Other methods read a client by client, supply or pet id, set a
 * missing-data flag for a contact medium, and find the latest visit date across history, sales and
 * supplies. A sales part checks stock against a requested quantity, classifies products by name or
 * category, lists a sale's lines and tests whether a dose was planned and given within a date
 * window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Once.LogicaGlobal
{
  public partial class LogicaGlobal
  {
    #region ClinicaClass

    public partial class ClinicaClass
    {
        /// <summary>
        /// Returns NoAsociado when the client has no ClientesOS row or its FechaInicio does not
        /// parse as a date. Otherwise it counts the client's ClientesOSPagos rows and treats each
        /// payment as covering Vigencia months. Example: Vigencia 3 and 4 payments cover 12 months,
        /// so a start 12 months ago gives AlDia and 13 months ago gives Moroso. It returns values
        /// of ClientesClass.EstadosMedicinaPrepaga by the same steps as the method of that name
        /// there.
        /// </summary>
        public ClientesClass.EstadosMedicinaPrepaga GetEstadoMedicinaPrepaga(int idCliente)
        {
            ClientesClass.EstadosMedicinaPrepaga estado = ClientesClass.EstadosMedicinaPrepaga.NoAsociado;
            if (Lg.rc.Tables["ClientesOS"].ExistsID(idCliente))
            {
                DataRow rowClienteOS = Lg.rc.Tables["ClientesOS"].Find(idCliente);
                DateTime fechaInicio;
                if (DateTime.TryParse(rowClienteOS["FechaInicio"].ToString(), out fechaInicio))
                {
                    DataRow rowPlan = Lg.rc.Tables["ClientesOSPlanes"].Find(rowClienteOS["IDPlan"]);
                    int vigencia = int.Parse(rowPlan["Vigencia"].ToString());
                    int.Parse(rowPlan["Monto"].ToString());
                    string strSQL = "SELECT COUNT(ID) FROM ClientesOSPagos WHERE IDCliente = " + idCliente;
                    int cantidadPagos = int.Parse(Lg.rc.ExecuteScalar(strSQL).ToString());
                    // Months are counted by calendar month only and days are ignored: a start on
                    // the 31st of one month and today on the 1st of the next gives 1.
                    int mesesTranscurridos = (DateTime.Now.Year - fechaInicio.Year) * 12 + DateTime.Now.Month - fechaInicio.Month;
                    // A month count equal to the covered total still counts as AlDia. With zero
                    // payments the client is AlDia only while mesesTranscurridos is 0 or less,
                    // that is, in the start month.
                    if (vigencia * cantidadPagos >= mesesTranscurridos)
                        return ClientesClass.EstadosMedicinaPrepaga.AlDia;
                    return ClientesClass.EstadosMedicinaPrepaga.Moroso;
                }
            }
            return estado;
        }

        /// <summary>
        /// Each implementer exposes its FlowLayoutPanel, add button and Template.AddPanel, and the
        /// id of the current clinic record with a way to save that record. GetTablaEntidadI returns
        /// a string.
        /// </summary>
        public interface IAddRecurso
        {
            FlowLayoutPanel GetFlowLayout();
            // El id de la mascota en la clinica.
            // (no la id definitiva de la mascota, sino la del registro del día de hoy).
            object GetIDMascotasClinica();
            object SaveMascotasClinica();
            Button GetBtnAddRecurso();
            Template.AddPanel GetAddPanel();
            string GetTablaEntidadI();
        }

        /// <summary>
        /// The four kinds are image, video, sound and any other file.
        /// </summary>
        public enum RecursosTypes
        {
          imagen,
          video,
          sonido,
          file
        }

        /// <summary>
        /// PendienteYVencidas stands for both Pendientes and Vencidas holding at once.
        /// </summary>
        public enum TiposEstadoSuministro
        {
            Nada,
            Pendientes,
            Vencidas,
            PendienteYVencidas
        }
    }

    #endregion ClinicaClass

    #region ClientesClass

    /// <summary>
    /// Has no fields. Each method reads the tables or runs its query at the moment of the call.
    /// </summary>
    public class ClientesClass
    {
        #region Avisos de estado del cliente

        /// <summary>
        /// Clears the grid, then adds one row per notice with four cells: the TiposAvisosClientes
        /// kind, the message, an icon or null, and a second icon or null. The grid must have four
        /// columns in that order. Rows come in this order: debt or credit, pending agenda entries,
        /// missing address, email, phone and WhatsApp, birthday, prepaid plan, then profile.
        /// </summary>
        public void FillGridAvisosEstadoCliente(DataGridView grd, int idCliente)
        {
            string mensaje = "";
            // When the client has no ClientesFlags row, Deuda stays 0, so neither the debt row nor
            // the credit row is added.
            EstadosClientes estados = Lg.Propietarios.GetEstadosCliente(idCliente);
            grd.Rows.Clear();
            // A negative Deuda means the client owes money. It is shown positive through Math.Abs
            // in the current culture's currency format with two decimals; -150.5 shows as 150.50
            // with the currency sign. Only this row gets an image in the fourth cell.
            if (estados.Deuda < 0)
            {
                mensaje = "Debe: " + Math.Abs(estados.Deuda).ToString("c2") + ". Último pago realizado hace " + Lg.Finanzas.GetDiasHastaUltimoPagoFastFromFlag(idCliente).ToString() + " días. Se han emitido " + estados.AvisosDeudaOSaldoAFavor.ToString() + " avisos.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.Deuda, mensaje, Properties.Resources.Warning, Properties.Resources.Next });
            }
            else if (estados.Deuda > 0)
            {
                mensaje = "Saldo a favor: " + Math.Abs(estados.Deuda).ToString("c2") + ". Se han emitido " + estados.AvisosDeudaOSaldoAFavor.ToString() + " avisos.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.SaldoAFavor, mensaje, Properties.Resources.Warning, null });
            }
            // GetEstadosCliente assigns TurnoTarea in both of its branches, so this loop gets a
            // list, possibly empty, and adds one row per pending entry.
            foreach (AgendaClass.TurnosTareasAgenda turno in estados.TurnoTarea)
            {
                mensaje = Lg.Propietarios.GetAvisoGrillaInfoTurnoTarea(turno);
                grd.Rows.Add(new object[] { TiposAvisosClientes.Turnos, mensaje, Properties.Resources.Warning, null });
            }
            if (estados.FaltaDireccion)
            {
                mensaje = "Se intentó imprimir una carta a este cliente, pero faltan datos de dirección. Por favor, presiona modificar y complétalos.";
                // For this application type the text says propietario instead of cliente. The
                // phone and WhatsApp texts below have no such variant.
                if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                    mensaje = "Se intentó imprimir una carta a este propietario, pero faltan datos de dirección. Por favor, presiona modificar y complétalos.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.FaltaDireccion, mensaje, Properties.Resources.Warning, null });
            }
            if (estados.FaltaEmail)
            {
                mensaje = "Se intentó enviar un email a este cliente, pero faltan datos de email. Por favor, presiona modificar y complétalos. Gracias.";
                if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                    mensaje = "Se intentó enviar un email a este propietario, pero faltan datos de email. Por favor, presiona modificar y complétalos. Gracias.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.FaltaEmail, mensaje, Properties.Resources.Warning, null });
            }
            if (estados.FaltaTelefono)
            {
                mensaje = "Se intentó llamar a este cliente, pero faltan datos de teléfonos. Por favor, presiona modificar y complétalos.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.FaltaTelefono, mensaje, Properties.Resources.Warning, null });
            }
            if (estados.FaltaTelWhatsApp)
            {
                mensaje = "Se intentó enviar un mensaje vía WhatsApp a este cliente, pero faltan datos de teléfonos móviles. Por favor, presiona modificar y complétalos.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.FaltaWhatsApp, mensaje, Properties.Resources.Warning, null });
            }
            if (estados.EsCumpleaños)
            {
                mensaje = "Hoy cumple años.";
                grd.Rows.Add(new object[] { TiposAvisosClientes.Cumpleaños, mensaje, null, null });
            }
            // Only NoAsociado and AlDia add a row; Moroso adds nothing. Outside the application
            // type checked in GetEstadosCliente, MedinaPrepaga keeps its default value AlDia, the
            // enum's first member.
            if (Config.Config.Cfg.General.UsarMedicinaPrepaga)
            {
                if (estados.MedinaPrepaga == EstadosMedicinaPrepaga.NoAsociado)
                {
                    mensaje = "No asociado a medicina prepaga.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.MedicinaPrepaga, mensaje, null, null });
                }
                else if (estados.MedinaPrepaga == EstadosMedicinaPrepaga.AlDia)
                {
                    mensaje = "Asociado a medicina prepaga.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.MedicinaPrepaga, mensaje, null, null });
                }
            }
            if (Config.Config.Cfg.Perfil.MostrarInfo)
            {
                // EsDestacado takes the place of the buen comprador and frecuente rows. The three
                // rows after this block are added independently of it.
                if (estados.EsDestacado)
                {
                    mensaje = "Perfil: Es destacado.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                }
                else
                {
                    if (estados.EsBuenComprador)
                    {
                        mensaje = "Perfil: Es buen comprador.";
                        grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                    }
                    if (estados.EsFrecuente)
                    {
                        mensaje = "Perfil: Es frecuente.";
                        grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                    }
                }
                if (estados.EsOlvidaTurnos)
                {
                    mensaje = "Perfil: Algunas veces olvida asistir a sus citas.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                }
                if (estados.EsDemoraDeudas)
                {
                    mensaje = "Perfil: Algunas veces paga sus deudas con retraso.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                }
                if (estados.EsDeudor)
                {
                    mensaje = "Perfil: Es deudor.";
                    grd.Rows.Add(new object[] { TiposAvisosClientes.Perfil, mensaje, null, null });
                }
            }
        }

        /// <summary>
        /// Gives "name. date. time. " using the current culture's short date and short time
        /// formats, including the trailing space.
        /// </summary>
        public string GetAvisoGrillaInfoTurnoTarea(AgendaClass.TurnosTareasAgenda tur)
        {
            return tur.NombreServicioProducto + ". " + tur.Fecha.ToShortDateString() + ". " + tur.Fecha.ToShortTimeString() + ". ";
        }

        /// <summary>
        /// Returns true for any nonzero debt (owed or credit), any missing contact data, or at
        /// least one pending agenda entry. Birthday, prepaid-plan and profile states do not count.
        /// </summary>
        public bool EsClienteWarning(int idCliente)
        {
            EstadosClientes estados = GetEstadosCliente(idCliente);
            if (estados.Deuda != 0 || estados.FaltaDireccion || estados.FaltaEmail || estados.FaltaTelefono || estados.FaltaTelWhatsApp || estados.TurnoTarea.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Without a ClientesFlags row the debt stays 0 and all flags stay false, but pending
        /// agenda entries, birthday and prepaid status are still filled. Each flag column is read
        /// with bool.Parse on its text, so it must hold True or False; a DBNull gives an empty
        /// string and bool.Parse throws.
        /// </summary>
        public EstadosClientes GetEstadosCliente(int idCliente)
        {
            EstadosClientes estados = new EstadosClientes();
            DataRow rowFlags = Lg.rc.Tables["ClientesFlags"].Find(idCliente);
            if (rowFlags != null)
            {
                estados.Deuda = decimal.Parse(rowFlags["Deuda"].ToString());
                // The notice count comes from the debt counter when Deuda is negative and from the
                // credit counter when it is positive. A Deuda of 0 leaves the count at 0.
                if (estados.Deuda < 0)
                    estados.AvisosDeudaOSaldoAFavor = Lg.Finanzas.GetAvisosDeuda(idCliente);
                else if (estados.Deuda > 0)
                    estados.AvisosDeudaOSaldoAFavor = Lg.Finanzas.GetAvisosSaldoAFavor(idCliente);
                if (bool.Parse(rowFlags["FaltaDireccion"].ToString()))
                    estados.FaltaDireccion = true;
                if (bool.Parse(rowFlags["FaltaEmail"].ToString()))
                    estados.FaltaEmail = true;
                if (bool.Parse(rowFlags["FaltaTelefono"].ToString()))
                    estados.FaltaTelefono = true;
                if (bool.Parse(rowFlags["FaltaWhatsApp"].ToString()))
                    estados.FaltaTelWhatsApp = true;
                if (bool.Parse(rowFlags["EsBuenComprador"].ToString()))
                    estados.EsBuenComprador = true;
                if (bool.Parse(rowFlags["EsFrecuente"].ToString()))
                    estados.EsFrecuente = true;
                // Destacado needs EsFrecuente and EsBuenComprador both true and EsDemoraDeudas
                // false in the same row.
                if (bool.Parse(rowFlags["EsFrecuente"].ToString()) && bool.Parse(rowFlags["EsBuenComprador"].ToString()) && !bool.Parse(rowFlags["EsDemoraDeudas"].ToString()))
                    estados.EsDestacado = true;
            }
            // For this application type, only agenda entries with no IDMascota are counted as the
            // client's pending entries.
            if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                estados.TurnoTarea = GetTurnosTareaClienteNoRealizado_DoctorVet(idCliente);
            else
                estados.TurnoTarea = GetTurnosTareaClienteNoRealizado(idCliente);
            // The birth date is read from ClientesAmpliado for that application type and from
            // Clientes otherwise. A null or empty value skips the birthday check, and any other
            // value must parse as a date.
            object fechaNacimiento = null;
            if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                fechaNacimiento = Lg.rc.Tables["ClientesAmpliado"].FindScalar(idCliente, "FechaNacimiento");
            else
                fechaNacimiento = Lg.rc.Tables["Clientes"].FindScalar(idCliente, "FechaNacimiento");
            if (fechaNacimiento != null && fechaNacimiento.ToString() != "")
                estados.EsCumpleaños = Lib.Common.IsBirthDay(DateTime.Parse(fechaNacimiento.ToString()));
            // Prepaid status is computed only when both the application type and the
            // UsarMedicinaPrepaga setting match.
            if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix && Config.Config.Cfg.General.UsarMedicinaPrepaga)
                estados.MedinaPrepaga = Lg.Propietarios.GetEstadoMedicinaPrepaga(idCliente);
            return estados;
        }

        /// <summary>
        /// Returns the client's agenda rows that are not done and have no pet, newest first, each
        /// mapped by GetTurnoTareaFromAgendaRow.
        /// </summary>
        private List<AgendaClass.TurnosTareasAgenda> GetTurnosTareaClienteNoRealizado_DoctorVet(int idCliente)
        {
            List<AgendaClass.TurnosTareasAgenda> turnos = new List<AgendaClass.TurnosTareasAgenda>();
            foreach (DataRow row in Lg.rc.ExecuteDataTable("SELECT * FROM Agenda WHERE IDCliente = " + idCliente.ToString() + " AND Realizado = 0 AND IDMascota IS NULL ORDER BY FechaHora DESC").Rows)
                turnos.Add(GetTurnoTareaFromAgendaRow(row));
            return turnos;
        }

        /// <summary>
        /// Returns every agenda row of the client that is not done, newest first, with no filter on
        /// pet.
        /// </summary>
        private List<AgendaClass.TurnosTareasAgenda> GetTurnosTareaClienteNoRealizado(int idCliente)
        {
            List<AgendaClass.TurnosTareasAgenda> turnos = new List<AgendaClass.TurnosTareasAgenda>();
            foreach (DataRow row in Lg.rc.ExecuteDataTable("SELECT * FROM Agenda WHERE IDCliente = " + idCliente.ToString() + " AND Realizado = 0 ORDER BY FechaHora DESC").Rows)
                turnos.Add(GetTurnoTareaFromAgendaRow(row));
            return turnos;
        }

        /// <summary>
        /// Returns NoAsociado unless the client has a ClientesOS row with a parseable FechaInicio.
        /// Example: Vigencia 1 with 5 payments and a start 6 months ago gives 5 &gt;= 6, which is
        /// false, so the result is Moroso; the same client 5 months after the start is AlDia.
        /// </summary>
        public EstadosMedicinaPrepaga GetEstadoMedicinaPrepaga(int idCliente)
        {
            EstadosMedicinaPrepaga estado = EstadosMedicinaPrepaga.NoAsociado;
            if (Lg.rc.Tables["ClientesOS"].ExistsID(idCliente))
            {
                DataRow rowClienteOS = Lg.rc.Tables["ClientesOS"].Find(idCliente);
                DateTime fechaInicio;
                if (DateTime.TryParse(rowClienteOS["FechaInicio"].ToString(), out fechaInicio))
                {
                    DataRow rowPlan = Lg.rc.Tables["ClientesOSPlanes"].Find(rowClienteOS["IDPlan"]);
                    int vigencia = int.Parse(rowPlan["Vigencia"].ToString());
                    int.Parse(rowPlan["Monto"].ToString());
                    string strSQL = "SELECT COUNT(ID) FROM ClientesOSPagos WHERE IDCliente = " + idCliente;
                    int cantidadPagos = int.Parse(Lg.rc.ExecuteScalar(strSQL).ToString());
                    int mesesTranscurridos = (DateTime.Now.Year - fechaInicio.Year) * 12 + DateTime.Now.Month - fechaInicio.Month;
                    if (vigencia * cantidadPagos >= mesesTranscurridos)
                        return EstadosMedicinaPrepaga.AlDia;
                    return EstadosMedicinaPrepaga.Moroso;
                }
            }
            return estado;
        }

        /// <summary>
        /// FechaHora must parse as a date, and the product name for IDServicio is read
        /// unconditionally. Tipo and Descripcion keep their defaults when their columns are DBNull.
        /// </summary>
        private AgendaClass.TurnosTareasAgenda GetTurnoTareaFromAgendaRow(DataRow agendaRow)
        {
            AgendaClass.TurnosTareasAgenda turno = new AgendaClass.TurnosTareasAgenda();
            turno.Fecha = DateTime.Parse(agendaRow["FechaHora"].ToString());
            turno.NombreServicioProducto = Lg.rc.Tables["Productos"].FindScalar(agendaRow["IDServicio"], "Nombre").ToString();
            if (agendaRow["IDTipo"] != DBNull.Value)
                turno.Tipo = Lg.rc.Tables["AgendaTipos"].FindScalar(agendaRow["IDTipo"], "Nombre").ToString();
            if (agendaRow["Descripcion"] != DBNull.Value)
                turno.Descripcion = agendaRow["Descripcion"].ToString();
            return turno;
        }

        #endregion Avisos de estado del cliente

        #region Datos de clientes

        /// <summary>
        /// Returns null when no Clientes row has this id. Otherwise it builds the client from
        /// Nombre and uses the Emails column's text as Email.
        /// </summary>
        public Cliente GetCliente(int idCliente)
        {
            DataRow rowCliente = Lg.rc.Tables["Clientes"].Find(idCliente);
            if (rowCliente != null)
                return new Cliente(idCliente, rowCliente["Nombre"].ToString()) { Email = rowCliente["Emails"].ToString() };
            return null;
        }

        /// <summary>
        /// Writes the flag that GetEstadosCliente later reads to build the missing-data notices. It
        /// inserts a row when the client has none and otherwise updates only that one column.
        /// </summary>
        public void UpdateClientesFlagsSetFaltaDatosMedio(int idCliente, TiposMediosTareasDoctorVet tipoMedio, bool valor)
        {
            // The flag of the data that the medium needs: the address for a letter, the phone for a
            // text message or a call, the WhatsApp number; e-mail and the other media set FaltaEmail.
            string campo = tipoMedio == TiposMediosTareasDoctorVet.Carta ? "FaltaDireccion"
                : tipoMedio == TiposMediosTareasDoctorVet.Sms || tipoMedio == TiposMediosTareasDoctorVet.LlamadoTelefoniaFija ? "FaltaTelefono"
                : tipoMedio == TiposMediosTareasDoctorVet.WhatsApp ? "FaltaWhatsApp" : "FaltaEmail";
            if (!Lg.rc.Tables["ClientesFlags"].ExistsID(idCliente))
            {
                // A new row is created with only that flag set; the other flags take the table
                // defaults.
                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, " + campo + ") VALUES (" + idCliente.ToString() + ", " + Lg.rc.GetSQLString(valor) + ")");
                return;
            }
            Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET " + campo + " = " + Lg.rc.GetSQLString(valor) + " WHERE IDCliente = " + idCliente.ToString());
        }

        /// <summary>
        /// Uses only the first joined row and returns null when the supply id matches nothing.
        /// Emails is read unprefixed, while ID and Nombre are read as Clientes.ID and
        /// Clientes.Nombre, so the result columns must carry those names.
        /// </summary>
        public Cliente GetClienteByIDSuministro(int idSuministro)
        {
            string strSQL = "SELECT * FROM (Suministro INNER JOIN Clientes ON Suministro.IDCliente = Clientes.ID) WHERE Suministro.ID = " + idSuministro.ToString();
            DataTable dt = Lg.rc.ExecuteDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                // Email starts as an empty string so that a DBNull Emails value still leaves a
                // non-null text.
                Cliente cliente = new Cliente();
                cliente.Email = "";
                if (dt.Rows[0]["Emails"] != DBNull.Value)
                    cliente.Email = dt.Rows[0]["Emails"].ToString();
                cliente.Id = int.Parse(dt.Rows[0]["Clientes.ID"].ToString());
                cliente.Nombre = dt.Rows[0]["Clientes.Nombre"].ToString();
                return cliente;
            }
            return null;
        }

        /// <summary>
        /// Works the same way as GetClienteByIDSuministro but reaches the client through the pet's
        /// IDCliente. It returns null when no pet has this id.
        /// </summary>
        public Cliente GetClienteByIDMascota_DoctorVet(int idMascota)
        {
            string strSQL = "SELECT * FROM Clientes INNER JOIN Mascotas ON Mascotas.IDCliente = Clientes.ID WHERE Mascotas.ID = " + idMascota.ToString();
            DataTable dt = Lg.rc.ExecuteDataTable(strSQL);
            if (dt.Rows.Count > 0)
            {
                Cliente cliente = new Cliente();
                cliente.Email = "";
                if (dt.Rows[0]["Emails"] != DBNull.Value)
                    cliente.Email = dt.Rows[0]["Emails"].ToString();
                cliente.Id = int.Parse(dt.Rows[0]["Clientes.ID"].ToString());
                cliente.Nombre = dt.Rows[0]["Clientes.Nombre"].ToString();
                return cliente;
            }
            return null;
        }

        /// <summary>
        /// Returns the latest of three dates: the newest ClientesHistorial Fecha, the newest Ventas
        /// FechaHora and the newest non-null Suministro FechaSuministro. Example: history five days
        /// ago, a sale two days ago and no supply give the sale's date and time. The result is a
        /// boxed DateTime, or null when none of the three sources has a row.
        /// </summary>
        public object GetFechaUltimaVisitaCliente(int idCliente)
        {
            string strSQL = "SELECT TOP 1 * FROM ClientesHistorial WHERE ClientesHistorial.IDCliente = " + idCliente.ToString() + " ORDER BY ClientesHistorial.Fecha DESC";
            DataTable dt = Lg.rc.ExecuteDataTable(strSQL);
            // DateTime.MinValue marks that nothing has been found yet, so a stored value equal to
            // MinValue is treated as no visit.
            DateTime fechaUltimaVisita = DateTime.MinValue;
            if (dt.Rows.Count > 0)
                fechaUltimaVisita = DateTime.Parse(dt.Rows[0]["Fecha"].ToString());
            strSQL = "SELECT TOP 1 * FROM Ventas WHERE Ventas.IDCliente = " + idCliente.ToString() + " ORDER BY Ventas.FechaHora DESC";
            dt = Lg.rc.ExecuteDataTable(strSQL);
            // A later source replaces the current date only when it is strictly later, so on a tie
            // the earlier-checked source's value stays.
            if (dt.Rows.Count > 0 && DateTime.Parse(dt.Rows[0]["FechaHora"].ToString()) > fechaUltimaVisita)
                fechaUltimaVisita = DateTime.Parse(dt.Rows[0]["FechaHora"].ToString());
            strSQL = "SELECT TOP 1 * FROM Suministro WHERE Suministro.IDCliente = " + idCliente.ToString() + " AND Suministro.FechaSuministro IS NOT NULL ORDER BY Suministro.FechaSuministro DESC";
            dt = Lg.rc.ExecuteDataTable(strSQL);
            if (dt.Rows.Count > 0 && DateTime.Parse(dt.Rows[0]["FechaSuministro"].ToString()) > fechaUltimaVisita)
                fechaUltimaVisita = DateTime.Parse(dt.Rows[0]["FechaSuministro"].ToString());
            if (fechaUltimaVisita != DateTime.MinValue)
                return fechaUltimaVisita;
            return null;
        }

        #endregion Datos de clientes

        #region EstadosClientes

        /// <summary>
        /// Filled by GetEstadosCliente and read by FillGridAvisosEstadoCliente and
        /// EsClienteWarning. TurnoTarea stays null until it is assigned.
        /// </summary>
        public class EstadosClientes
        {
            public decimal Deuda { get; set; }
            /// <summary>
            /// Holds the count of debt notices when Deuda is negative, the count of credit notices
            /// when Deuda is positive, and 0 otherwise.
            /// </summary>
            public uint AvisosDeudaOSaldoAFavor { get; set; }
            public EstadosMedicinaPrepaga MedinaPrepaga { get; set; }
            public bool FaltaDireccion { get; set; }
            public bool FaltaEmail { get; set; }
            public bool FaltaTelefono { get; set; }
            public bool FaltaTelWhatsApp { get; set; }

            public bool TienePerfil { get; set; }
            public List<AgendaClass.TurnosTareasAgenda> TurnoTarea { get; set; }
            public bool EsCumpleaños { get; set; }

            public bool EsBuenComprador { get; set; }
            public bool EsFrecuente { get; set; }
            public bool EsDestacado { get; set; }
            public bool EsDemoraDeudas { get; set; }
            public bool EsDeudor { get; set; }
            public bool EsOlvidaTurnos { get; set; }
        }

        /// <summary>
        /// AlDia is the first member, so it is the value of any EstadosMedicinaPrepaga that has not
        /// been set.
        /// </summary>
        public enum EstadosMedicinaPrepaga
        {
            AlDia,
            Moroso,
            NoAsociado
        }

        #endregion EstadosClientes

        #region Perfil de clientes

        public class Perfil
        {
            public bool DemoraDeudas { get; set; }
            public bool Deudor { get; set; }
            public bool BuenComprador { get; set; }
            public bool IncumplidorTurnos { get; set; }
            public bool Destacado { get; set; }
            public bool Frecuente { get; set; }
        }

        #endregion Perfil de clientes

        #region Alertas de Clientes

        /// <summary>
        /// The first cell value of each notice row added by FillGridAvisosEstadoCliente.
        /// </summary>
        public enum TiposAvisosClientes
        {
            Deuda,
            MedicinaPrepaga,
            FaltaDireccion,
            FaltaEmail,
            FaltaTelefono,
            Perfil,
            Turnos,
            UltimaVisita,
            FaltaWhatsApp,
            Cumpleaños,
            SaldoAFavor
        }

        #endregion Alertas de Clientes
    }

    #endregion ClientesClass

    #region FinanzasClass

    public partial class FinanzasClass
    {
        #region Consultas

        /// <summary>
        /// Always returns true for a product whose category is a services category. Otherwise it
        /// compares the quantity with the product's stock in Productos.Cantidad and returns true
        /// when the quantity does not exceed it. The joined row must supply the ProductosCategorias
        /// and ProductosUnidades columns read below.
        /// </summary>
        public bool ProductoSoportaCantidad(int idProducto, decimal cantidad, string unidad)
        {
            DataRow rowProductoConUnidad = Lg.rc.Tables["Productos"].FindJoin(true, 0, Data.JoinTypes.Left, "Productos.ID", idProducto, Data.WildcardTypes.No, true);
            if (Boolean.Parse(rowProductoConUnidad["ProductosCategorias.EsCategoriaServicios"].ToString()))
                return true;

            string nombreUnidad = rowProductoConUnidad["ProductosUnidades.Nombre"].ToString();
            decimal realCantidad = cantidad;
            // Si es el caso en que la cantidad aux que aparece en amarillo está aplicada como cantidad.
            // En ese caso cuando la unidad es x y la unidad del producto es x/y.
            if (nombreUnidad.IndexOf("/") != -1 && unidad.ToLower() == "u")
            {
                // Example: CantidadU 10 and 3 requested in unit "u" give 30. Against a stock of 25
                // this returns false.
                realCantidad = Decimal.Parse(rowProductoConUnidad["Productos.CantidadU"].ToString()) * cantidad;
            }
            decimal actualCantidad = Decimal.Parse(rowProductoConUnidad["Productos.Cantidad"].ToString());
            if (realCantidad <= actualCantidad)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the product name of the first grid row whose quantity the stock cannot cover, or
        /// "" when every row fits. Rows matched by EsCasoEspecialDeudaSaldoAFavor are skipped. Each
        /// row is checked on its own, so two rows of the same product are not added together.
        /// </summary>
        public string StockSoportaCantidades(DataGridView grdVentas)
        {
            foreach (DataGridViewRow row in grdVentas.Rows)
            {
                if (!EsCasoEspecialDeudaSaldoAFavor(row))
                {
                    int idProducto = int.Parse(row.Cells["idProducto"].Value.ToString());
                    decimal cantidad = decimal.Parse(row.Cells["cantidad"].Value.ToString());
                    string unidad = row.Cells["unidad"].Value.ToString();
                    if (!ProductoSoportaCantidad(idProducto, cantidad, unidad))
                        return row.Cells["nombreProducto"].Value.ToString();
                }
            }
            return "";
        }

        #endregion Consultas

        #region EsConsulta()

        /// <summary>
        /// Lowercases the product value returned by FindPk and returns true when any listed word
        /// occurs anywhere in it as a substring. For example, "Control de peso" matches "control".
        /// Both the accented and plain spellings are listed so either form matches.
        /// </summary>
        public bool EsConsulta(int idProducto_)
        {
            string nombreProducto = Lg.rc.Tables["Productos"].FindPk(idProducto_).ToString().ToLower();
            if (nombreProducto.IndexOf("consulta") != -1
              ||
              nombreProducto.IndexOf("check") != -1
              ||
              nombreProducto.IndexOf("chekeo") != -1
              ||
              nombreProducto.IndexOf("checkeo") != -1
              ||
              nombreProducto.IndexOf("control") != -1
              ||
              nombreProducto.IndexOf("informe") != -1
              ||
              nombreProducto.IndexOf("dictamen") != -1
              ||
              nombreProducto.IndexOf("consejo") != -1
              ||
              nombreProducto.IndexOf("opinión") != -1
              ||
              nombreProducto.IndexOf("opinion") != -1
              ||
              nombreProducto.IndexOf("exploracion") != -1
              ||
              nombreProducto.IndexOf("exploración") != -1
              ||
              nombreProducto.IndexOf("análisis") != -1
              ||
              nombreProducto.IndexOf("analisis") != -1
              ||
              nombreProducto.IndexOf("certificado") != -1
              ||
              nombreProducto.IndexOf("prueba") != -1
              ||
              nombreProducto.IndexOf("revisión") != -1
              ||
              nombreProducto.IndexOf("revision") != -1
              ||
              nombreProducto.IndexOf("examen") != -1
              ||
              nombreProducto.IndexOf("urgencia") != -1
              ||
              nombreProducto.IndexOf("microchip") != -1
              ||
              nombreProducto.IndexOf("test") != -1
              ||
              nombreProducto.IndexOf("cartilla") != -1
              ||
              nombreProducto.IndexOf("estudio") != -1
              ||
              nombreProducto.IndexOf("consultorio") != -1)
            {
                return true;
            }
            return false;
        }

        #endregion EsConsulta()

        #region  EsPlanificada()

        /// <summary>
        /// Returns the EsPlanificable flag of the product's category. The value must read as True
        /// or False for Boolean.Parse to succeed.
        /// </summary>
        public bool EsPlanificada(int idProducto_)
        {
            if (Boolean.Parse(Lg.rc.Tables["Productos"].FindJoin(true, 0, Data.JoinTypes.Left, "Productos.ID", idProducto_, Data.WildcardTypes.No, true)["ProductosCategorias.EsPlanificable"].ToString()))
                return true;
            else
                return false;
        }

        #endregion EsPlanificada()

        #region ProductosVenta

        /// <summary>
        /// Left joins keep detail lines whose product or unit has no match, with nulls in those
        /// columns. CantidadUnidad is the quantity and unit joined as text by the &amp; operator,
        /// and UnidadReal is the product's own unit name.
        /// </summary>
        public DataTable GetProductosVenta(int idVenta)
        {
            string strSQL = @"SELECT VentasDetalle.IDProducto, Productos.Nombre, VentasDetalle.Cantidad, VentasDetalle.Unidad, VentasDetalle.Precio, VentasDetalle.Impuesto, 
                            VentasDetalle.DescuentoRecargo, VentasDetalle.SubTotal, (VentasDetalle.Cantidad & VentasDetalle.Unidad) AS CantidadUnidad, 
                            (ProductosUnidades.Nombre) AS UnidadReal, 
                            Productos.CantidadU 
                            FROM ((VentasDetalle LEFT JOIN Productos ON VentasDetalle.IDProducto = Productos.ID) LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) 
                            WHERE VentasDetalle.IDVenta = " + idVenta.ToString();
            return Lg.rc.ExecuteDataTable(strSQL);
        }

        #endregion

        #region EsDosisQueEstabaPlanificadaYFueSuministrada

        /// <summary>
        /// En caso de que se sume los lotes o fechas, no se tendra en cuenta. En la maxima de las posibilidades
        /// que se cumplan los dos, igual se contara como planificado, porque no se puede saber a cuales lotes apunta la dosis. 
        /// </summary>
        /// <param name="idSuministro"></param>
        /// <returns></returns>
        public bool EsDosisQueEstabaPlanificadaYFueSuministrada(string idSuministro)
        {
            // En el caso de que se sume los lotes o fechas, nos quedamos solo con el primero.
            // En el caso extremo de que se cumpla las dos cosas, va a ser planificado igual,
            // por que no se puede saber a cual atajo se refiere.
            if (idSuministro.Contains(":"))
                idSuministro = idSuministro.Split(':')[0];

            // An id part that is not an integer, such as an empty string, gives false without
            // running a query.
            int idSuministroNumero;
            if (!int.TryParse(idSuministro, out idSuministroNumero))
                return false;
            
            // The window runs from the day after FechaHoraUltimoInicioAnterior through today.
            // Example: a previous start three days ago gives two days ago through today. If the
            // previous start is today, the window opens tomorrow and no row can match.
            DateTime fechaMinimaYAyer = Config.Config.Cfg.FechaHoraUltimoInicioAnterior.AddDays(1);
            DateTime fechaHoy = DateTime.Now.Date;
            // Both FechaSuministro and FechaTentativa must fall inside the window, compared by
            // date only through DATEVALUE.
            string strSQL = "SELECT TOP 1 ID FROM Suministro WHERE ID = " + idSuministroNumero.ToString() + " AND Suministro.FechaSuministro IS NOT NULL "
                            + " AND DATEVALUE(Suministro.FechaSuministro) BETWEEN " + Lg.rc.GetSQLString(fechaMinimaYAyer, true) + " AND " + Lg.rc.GetSQLString(fechaHoy, true)
                            + " AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(fechaMinimaYAyer, true) + " AND " + Lg.rc.GetSQLString(fechaHoy, true);
            
            // Any returned row means the dose counts as planned and given.
            if (0 < Lg.rc.ExecuteDataTable(strSQL).Rows.Count)
                return true;
            else
                return false;
        }

        #endregion EsDosisQueEstabaPlanificadaYFueSuministrada

        #region Precios de productos

            #region Change

            /// <summary>
            /// The label shows "p" followed by the enum's numeric value (2 gives "p2") and keeps
            /// that integer in Tag. The text box gets the price from GetPrecioProducto with two
            /// decimals in the current culture.
            /// </summary>
            public void CambiarPrecio(int idProducto, Label lblPrecio, TextBox txtPrecio, PreciosProductos precio)
            {
                decimal precioManual = GetPrecioProducto(idProducto, precio);
                lblPrecio.Text = "p" + ((int)precio).ToString();
                lblPrecio.Tag = (int)precio;
                txtPrecio.Text = precioManual.ToString("f2");
            }

            /// <summary>
            /// Updates only the label and Tag, leaving any price text box unchanged.
            /// </summary>
            public void CambiarPrecio(Label lblPrecio, PreciosProductos precio)
            {
              lblPrecio.Text = "p" + ((int) precio).ToString();
              lblPrecio.Tag = (int) precio;
            }

            #endregion Change

        #endregion Precios de productos
    }

    #endregion FinanzasClass
  }
}
