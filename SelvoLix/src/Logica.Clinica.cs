/*
 * Builds a pet's clinical history for a report, reads customer and pet ids out of combo values,
 * and creates the day's automatic messaging tasks. ClinicaClass fills two typed report tables: one
 * row of owner and pet data, then dated entries that merge clinic visits and recorded supplies,
 * newest first. FinanzasClass decides whether a client is frequent by walking back through
 * consecutive windows of visits or sales, and keeps a per-pet flag holding the last food product
 * sold. HoyClass works out a date range from the previous start time and creates reminder,
 * birthday and debt tasks, one per enabled channel, through Mensajeria and InsertTareasDoctorVet.
 * RealizarTareas_Inicio then runs the tasks created on a given day that are still pending.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SelvoLix
{
    partial class Logica
    {
        #region ClinicaClass
        internal partial class ClinicaClass
        {
            /// <summary>
            /// Appends one owner-and-pet row to clinica and one or more dated entries to clinica2.
            /// The pet and its customer must exist, because the rows Find returns are read without
            /// a null check. Both tables get the constant 1 in their first column.
            /// </summary>
            internal void GetHistoriasClinicasSelvoLix_RPT(int idMascota, ref Reportes.Reportes.ClinicaDataTable clinica, ref Reportes.Reportes.Clinica2DataTable clinica2)
            {
                DataRow drMascota = Lg.rc.Tables["Mascotas"].Find(idMascota);
                DataRow drCliente = Lg.rc.Tables["Clientes"].Find(drMascota["IDCliente"]);
                // A customer without a region gets an empty region name and no lookup.
                string nombreRegion = "";
                if (drCliente["IDRegion"] != DBNull.Value)
                    nombreRegion = Lg.rc.Tables["ListaRegiones"].FindPk(drCliente["IDRegion"]).ToString();

                string nombreRaza = "";
                string nombreEspecie = "";
                Object idRaza = drMascota["IDRaza"];
                if (idRaza != DBNull.Value)
                {
                    // The species is reached only through the breed, so a pet with no breed gets
                    // an empty species as well as an empty breed.
                    nombreRaza = Lg.rc.Tables["MascotasRazas"].FindPk(idRaza).ToString();

                    // FindScalar may give null or an empty value, and the species lookup is
                    // skipped in both cases.
                    object idEspecie = Lg.rc.Tables["MascotasRazas"].FindScalar(idRaza, "IDEspecie");
                    if (idEspecie != null && idEspecie.ToString() != "")
                        nombreEspecie = Lg.rc.Tables["MascotasEspecies"].FindPk(idEspecie).ToString();
                }

                string nombreSexo = "";
                Object idSexo = drMascota["IDSexo"];
                if (idSexo != DBNull.Value)
                    nombreSexo = Lg.rc.Tables["MascotasSexos"].FindPk(idSexo).ToString();

                string nombrePelajePelo = "";
                Object idPelajePelo = drMascota["IDPelajePelo"];
                if (idPelajePelo != DBNull.Value)
                    nombrePelajePelo = Lg.rc.Tables["MascotasPelajesPelos"].FindPk(idPelajePelo).ToString();

                string nombreCaracter = "";
                Object idCaracter = drMascota["IDCaracter"];
                if (idCaracter != DBNull.Value)
                    nombreCaracter = Lg.rc.Tables["MascotasCaracteres"].FindPk(idCaracter).ToString();

                // Each attribute present in the optional extended row adds one labelled line
                // ending in CRLF. For example, a pet with a habitat and a diet but no height gives
                // two lines. A pet with no extended row gives an empty string.
                string otrosDatos = "";
                DataRow drMascotasAmpliado = Lg.rc.Tables["MascotasAmpliado"].Find(drMascota["ID"]);
                if (drMascotasAmpliado != null)
                {
                    if (drMascotasAmpliado["IDHabitat"] != DBNull.Value)
                        otrosDatos += "Hábitat: " + Lg.rc.Tables["MascotasHabitats"].FindPk(drMascotasAmpliado["IDHabitat"]).ToString() + "\r\n";
                    if (drMascotasAmpliado["IDDieta"] != DBNull.Value)
                        otrosDatos += "Dieta: " + Lg.rc.Tables["MascotasDietas"].FindPk(drMascotasAmpliado["IDDieta"]).ToString() + "\r\n";
                    if (drMascotasAmpliado["IDAltura"] != DBNull.Value)
                        otrosDatos += "Altura: " + Lg.rc.Tables["MascotasAlturas"].FindPk(drMascotasAmpliado["IDAltura"]).ToString() + "\r\n";
                }

                string antecedentesFamiliares = "";
                // The joined table has columns qualified by their table names. Each family-history
                // row becomes one "subject - diagnosis - notes" line.
                DataTable tbAntecedentesFamiliares = Lg.rc.Tables["MascotasAntecedentesFamiliares"].SelectJoin("MascotasAntecedentesFamiliares.IDMascota = " + idMascota);
                foreach (DataRow drAntecedenteFamiliar in tbAntecedentesFamiliares.Rows)
                    antecedentesFamiliares += drAntecedenteFamiliar["MascotasAntecedentesFamiliaresSujetos.Nombre"].ToString() + " - " +
                        drAntecedenteFamiliar["Diagnosticos.Nombre"].ToString() + " - " +
                        drAntecedenteFamiliar["MascotasAntecedentesFamiliares.Notas"] + "\r\n";

                clinica.Rows.Add(1, drCliente["Nombre"], nombreRegion, drCliente["Direccion"], drCliente["Telefonos"], drCliente["Emails"],
                    drMascota["Nombre"], nombreRaza, nombreEspecie, nombrePelajePelo, nombreCaracter, drMascota["Nacimiento"], drMascota["Peso"],
                    nombreSexo, otrosDatos, antecedentesFamiliares);

                // Clinic visits and supplies are projected onto the same four columns, so one loop
                // can handle both kinds. TablaEntidad tells the two apart. Supplies without a
                // FechaSuministro are left out. ORDER BY Fecha DESC puts the newest entries first
                // in clinica2.
                string sql = "SELECT ('Clinica') AS TablaEntidad, (MascotasClinica.ID) AS IDEntidad, (MascotasClinica.Fecha) AS Fecha, (MascotasClinica.IDUsuario) AS IDUsuario " +
                             "FROM MascotasClinica " +
                             " WHERE MascotasClinica.IDMascota = " + idMascota.ToString() +
                             " UNION " +
                             "SELECT ('Suministro') AS TablaEntidad, (Suministro.ID) AS IDEntidad, (Suministro.FechaSuministro) AS Fecha, (Suministro.IDUsuario) AS IDUsuario " +
                             "FROM Suministro " +
                             " WHERE Suministro.FechaSuministro IS NOT NULL AND Suministro.IDMascota = " + idMascota.ToString() +
                             " ORDER BY Fecha DESC";

                DataTable tbHistoriaClinica1 = Lg.rc.ExecuteDataTable(sql);
                string usuario = "";
                int idHistoriaClinica;
                foreach (DataRow dr in tbHistoriaClinica1.Rows)
                {
                    Object idUsuario = dr["IDUsuario"];
                    // The user name is looked up again for every history row and shared by all the
                    // entries that row produces.
                    usuario = Lg.rc.Tables["Usuarios"].FindPk(idUsuario).ToString();

                    // The literals set in the query are compared in lower case.
                    if (dr["TablaEntidad"].ToString().ToLower() == "clinica")
                    {
                        // One clinic visit can add up to three clinica2 entries, for exploration,
                        // MascotasEC and MascotasEI. All three carry the same date and user.
                        idHistoriaClinica = int.Parse(dr["IDEntidad"].ToString());

                        DataTable tbExploracion = Lg.rc.ExecuteDataTable("SELECT * FROM MascotasClinicaExploracion WHERE IDMascotasClinica = " + dr["IDEntidad"].ToString());
                        // Only the first exploration row of the visit is used.
                        if (tbExploracion.Rows.Count > 0)
                        {
                            string temperatura = "";
                            // "F" formats with the current culture's default of two decimals, so
                            // 38.5 becomes "38.50". A temperature of 38.5 and a weight of 12 give
                            // "38.50° - 12.00kg", then a line break, then the exploration text.
                            // Empty values leave just the symbols.
                            if (tbExploracion.Rows[0]["Temperatura"] != null && tbExploracion.Rows[0]["Temperatura"].ToString() != "")
                                temperatura = decimal.Parse(tbExploracion.Rows[0]["Temperatura"].ToString()).ToString("F"); //2 decimales
                            string peso = "";
                            if (tbExploracion.Rows[0]["Peso"] != null && tbExploracion.Rows[0]["Peso"].ToString() != "")
                                peso = decimal.Parse(tbExploracion.Rows[0]["Peso"].ToString()).ToString("F"); //2 decimales
                            string expl = temperatura + "° - " + peso + "kg\r\n" + tbExploracion.Rows[0]["Texto"].ToString();

                            clinica2.Rows.Add(1, DateTime.Parse(dr["Fecha"].ToString()), usuario, expl);
                        }

                        // Only the first MascotasEC row of the visit is used.
                        DataTable tbEC = Lg.rc.ExecuteDataTable("SELECT * FROM MascotasEC WHERE IDMascotasClinica = " + idHistoriaClinica.ToString());
                        if (tbEC.Rows.Count > 0)
                        {
                            // Headings come from localization rows, so they follow the configured
                            // language. The detail labels below also serve as column aliases in
                            // the SQL and as the keys used to read those columns back, so both
                            // uses must stay in step.
                            string CampoEstudio = Lg.rc.Config.GetLocalizationRow("MascotasEC.IDEstudio_ProductosServicios")["LabelText"].ToString();
                            string CampoDiagnostico = Lg.rc.Config.GetLocalizationRow("MascotasEC.Diagnostico")["LabelText"].ToString();
                            string CampoNotas = Lg.rc.Config.GetLocalizationRow("MascotasEC.Notas")["LabelText"].ToString();
                            string CampoTratamiento = Lg.rc.Config.GetLocalizationRow("Dianosticos.IDTratamiento")["LabelText"].ToString();

                            string diagnostico = "";
                            if (tbEC.Rows[0]["IDDiagnostico"] != DBNull.Value)
                                diagnostico = Lg.rc.Tables["Diagnosticos"].FindScalar(tbEC.Rows[0]["IDDiagnostico"], "Nombre").ToString();
                            string pTratamiento = "";
                            // The treatment is found by looking the diagnosis up again by that
                            // name. Without a diagnosis the name is empty and the lookup runs with
                            // an empty name.
                            object idTratamiento = Lg.rc.Tables["Diagnosticos"].FindScalar("Nombre", diagnostico, "IDTratamiento");
                            if (idTratamiento != null && idTratamiento.ToString() != "")
                                pTratamiento = Lg.rc.Tables["Tratamientos"].FindScalar(idTratamiento, "Nombre").ToString();

                            // Cabecera
                            string ecu = CampoEstudio + ": " + Lg.rc.Tables["Productos"].FindScalar(tbEC.Rows[0]["IDEstudio_ProductosServicios"],
                                "Nombre").ToString() + "\r\n\r\n" +
                                        CampoDiagnostico + ": " + diagnostico + "\r\n\r\n" +
                                        CampoTratamiento + ": " + pTratamiento + "\r\n\r\n" +
                                        CampoNotas + ": " + tbEC.Rows[0]["Notas"].ToString() + "\r\n\r\n";

                            // Detalle
                            string CampoItem = Lg.rc.Config.GetLocalizationRow("EstudiosCItems.Item")["LabelText"].ToString();
                            // Each label is wrapped in square brackets in the query, so labels
                            // with spaces still work as aliases.
                            string CampoMinimo = Lg.rc.Config.GetLocalizationRow("EstudiosCItems.Minimo")["LabelText"].ToString();
                            string CampoMaximo = Lg.rc.Config.GetLocalizationRow("EstudiosCItems.Maximo")["LabelText"].ToString();
                            string CampoValor = Lg.rc.Config.GetLocalizationRow("EstudiosCItems.Valor")["LabelText"].ToString();
                            string CampoUnidad = Lg.rc.Config.GetLocalizationRow("EstudiosCItems.IDUnidad")["LabelText"].ToString();

                            // Fixed widths, with the item left-aligned in 40 characters and the
                            // other columns right-aligned, only line up under a monospaced font.
                            ecu += String.Format("{0,-40} {1, 7} {2, 9} {3, 9} {4, 9}", CampoItem, CampoMinimo, CampoMaximo, CampoValor, CampoUnidad);

                            // The LEFT JOINs keep detail rows whose item or unit is missing, and
                            // those null columns print as empty text. Detail rows are matched on
                            // IDMascotasEC against the IDMascotasClinica value of the study row.
                            DataTable tbECD2 = Lg.rc.ExecuteDataTable("SELECT " +
                                                                        "EstudiosCItems.Item AS [" + CampoItem + "], " +
                                                                        "EstudiosCItems.Minimo AS [" + CampoMinimo + "], " +
                                                                        "EstudiosCItems.Maximo AS [" + CampoMaximo + "], " +
                                                                        "MascotasECDetalle.Valor AS [" + CampoValor + "], " +
                                                                        "ProductosUnidades.Nombre AS [" + CampoUnidad + "]" +

                                                                      " FROM " +
                                                                        "((MascotasECDetalle LEFT JOIN EstudiosCItems ON MascotasECDetalle.IDEstudiosCItem = EstudiosCItems.ID) " +
                                                                        "LEFT JOIN ProductosUnidades ON ProductosUnidades.ID = EstudiosCItems.IDUnidad) " +

                                                                      "WHERE " +
                                                                        "MascotasECDetalle.IDMascotasEC = " + tbEC.Rows[0]["IDMascotasClinica"].ToString());

                            // Each detail row adds one formatted line after a CRLF.
                            foreach (DataRow drDetalle in tbECD2.Rows)
                                ecu = ecu + "\r\n" + String.Format("{0,-40} {1, 9} {2, 9} {3, 9} {4, 9}", drDetalle[CampoItem], drDetalle[CampoMinimo],
                                    drDetalle[CampoMaximo], drDetalle[CampoValor], drDetalle[CampoUnidad]);

                            clinica2.Rows.Add(1, DateTime.Parse(dr["Fecha"].ToString()), usuario, ecu);
                        }

                        // The MascotasEI entry builds the same header block as MascotasEC but adds
                        // no item table.
                        DataTable tbEI = Lg.rc.ExecuteDataTable("SELECT * FROM MascotasEI WHERE IDMascotasClinica = " + idHistoriaClinica.ToString());
                        if (tbEI.Rows.Count > 0)
                        {
                            string CampoEstudio = Lg.rc.Config.GetLocalizationRow("MascotasEI.IDEstudio_ProductosServicios")["LabelText"].ToString();
                            string CampoDiagnostico = Lg.rc.Config.GetLocalizationRow("MascotasEI.Diagnostico")["LabelText"].ToString();
                            string CampoNotas = Lg.rc.Config.GetLocalizationRow("MascotasEI.Notas")["LabelText"].ToString();
                            string CampoTratamiento = Lg.rc.Config.GetLocalizationRow("Dianosticos.IDTratamiento")["LabelText"].ToString();

                            string diagnostico = "";
                            if (tbEI.Rows[0]["IDDiagnostico"] != DBNull.Value)
                                diagnostico = Lg.rc.Tables["Diagnosticos"].FindScalar(tbEI.Rows[0]["IDDiagnostico"], "Nombre").ToString();
                            string pTratamiento = "";
                            object idTratamiento = Lg.rc.Tables["Diagnosticos"].FindScalar("Nombre", diagnostico, "IDTratamiento");
                            if (idTratamiento != null && idTratamiento.ToString() != "")
                                pTratamiento = Lg.rc.Tables["Tratamientos"].FindScalar(idTratamiento, "Nombre").ToString();

                            // Cabecera
                            string ecu = CampoEstudio + ": " + Lg.rc.Tables["Productos"].FindScalar(tbEI.Rows[0]["IDEstudio_ProductosServicios"],
                                "Nombre").ToString() + "\r\n\r\n" +
                                        CampoDiagnostico + ": " + diagnostico + "\r\n\r\n" +
                                        CampoTratamiento + ": " + pTratamiento + "\r\n\r\n" +
                                        CampoNotas + ": " + tbEI.Rows[0]["Notas"].ToString() + "\r\n\r\n";

                            clinica2.Rows.Add(1, DateTime.Parse(dr["Fecha"].ToString()), usuario, ecu);
                        }

                    }
                    else if (dr["TablaEntidad"].ToString().ToLower() == "suministro")
                    {
                        // For a supply, the product is reached through the Suministro row, and the
                        // entry reads "Suministro: <product>.".
                        object idProducto = Lg.rc.Tables["Suministro"].FindScalar(dr["IDEntidad"], "IDProducto");
                        string nombreProducto = Lg.rc.Tables["Productos"].FindPk(idProducto).ToString();
                        clinica2.Rows.Add(1, DateTime.Parse(dr["Fecha"].ToString()), usuario, "Suministro: " + nombreProducto + ".\r\n");
                    }
                }
            }
        }
        #endregion

        #region FinanzasClass
        internal partial class FinanzasClass
        {
            /// <summary>
            /// Takes the number before the first '-'. For example, "15-3" gives 15 and "15" gives
            /// 15. Null gives null, and a non-numeric first part makes int.Parse throw.
            /// </summary>
            public object GetIDCliente(object cmbClienteValueMember)
            {
                if (cmbClienteValueMember == null)
                    return null;
                var partes = cmbClienteValueMember.ToString().Split('-');
                return int.Parse(partes[0]);
            }

            /// <summary>
            /// Takes the number after the first '-'. For example, "15-3" gives 3, while "15" has no
            /// second part and gives null.
            /// </summary>
            public object GetIDMascota(object cmbClienteValueMember)
            {
                if (cmbClienteValueMember == null)
                    return null;
                var partes = cmbClienteValueMember.ToString().Split('-');
                if (partes.Length == 1)
                    return null;
                return int.Parse(partes[1]);
            }

            /// <summary>
            /// Returns true only when activity is found in minimoRegistros + 1 consecutive windows
            /// of frecuenciaEnDias days, walking back from fecha. Activity means a clinic visit for
            /// any of the client's pets, or a sale. With minimoRegistros 2, windows 1, 2 and 3 must
            /// each have activity. vueltas climbs to 2 and the third hit returns true, and any
            /// empty window returns false. Since vueltas is passed by ref, the caller sees how many
            /// windows passed. The caller normally starts it at 0.
            /// </summary>
            internal bool EsFrecuente(int idCliente, DateTime fecha, ref int vueltas, int frecuenciaEnDias, int minimoRegistros)
            {
                var retorno = false;
                var fechaDesde = fecha.AddDays(-frecuenciaEnDias);

                // BETWEEN includes both ends, and the next window ends at this window's start. A
                // record dated exactly on a boundary therefore counts for two windows.
                var sql = "SELECT TOP 1 MascotasClinica.ID " +
                          " FROM ((Clientes LEFT JOIN Mascotas ON Clientes.ID = Mascotas.IDCliente) " +
                          "LEFT JOIN MascotasClinica ON Mascotas.ID = MascotasClinica.IDMascota) " +
                          " WHERE MascotasClinica.Fecha BETWEEN " + Lg.rc.GetSQLString(fechaDesde, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                            " AND Clientes.ID = " + idCliente.ToString();
                var obj = Lg.rc.ExecuteScalar(sql);

                // Sales are queried only when no clinic visit was found in the window.
                if (obj == null)
                {
                    sql = "SELECT TOP 1 Ventas.ID" +
                          " FROM Ventas " +
                          " WHERE Ventas.FechaHora BETWEEN " + Lg.rc.GetSQLString(fechaDesde, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                            " AND Ventas.IDCliente = " + idCliente.ToString();
                    obj = Lg.rc.ExecuteScalar(sql);
                    if (obj == null)
                        retorno = false;
                }

                //lo hago de nuevo!
                if (obj != null)
                {
                    // Each hit moves the window back by frecuenciaEnDias and recurses, so
                    // recursion depth is at most minimoRegistros + 1.
                    if (vueltas < minimoRegistros)
                    {
                        vueltas++;
                        retorno = EsFrecuente(idCliente, fechaDesde, ref vueltas, frecuenciaEnDias, minimoRegistros);
                    }
                    else
                        retorno = true;
                }
                return retorno;
            }

            internal object GetUltimoAlimentoConsumido(int idMascota)
            {
                // Picks the product of the most recent sale to this pet whose category has
                // EsCategoriaAlimentos equal to -1. Sales with no pet, or products in other
                // categories, are not considered.
                var sql = "SELECT TOP 1 Productos.ID " +
                          " FROM (((VentasDetalle " +
                            "LEFT JOIN Productos ON VentasDetalle.IDProducto = Productos.ID) " +
                            "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                            " LEFT JOIN Ventas ON VentasDetalle.IDVenta = Ventas.ID) " +
                          " WHERE ProductosCategorias.EsCategoriaAlimentos = -1" +
                          " AND Ventas.IDMascota = " + idMascota +
                          " ORDER BY Ventas.FechaHora DESC";

                var obj = Lg.rc.ExecuteScalar(sql);
                if (obj != null)
                    return int.Parse(obj.ToString());
                return null;
            }

            /// <summary>
            /// Writes the last food product into MascotasFlags for the pet. It inserts when the
            /// cached table has no row for the pet and updates otherwise.
            /// </summary>
            internal void UpdateFlagUltimoAlimentoConsumido(int idMascota)
            {
                var obj = GetUltimoAlimentoConsumido(idMascota);
                // Null becomes the SQL literal NULL, so a pet with no food sale gets the column
                // cleared rather than left as it was.
                if (obj == null)
                    obj = "NULL";

                if (!Lg.rc.Tables["MascotasFlags"].ExistsID(idMascota))
                    Lg.rc.ExecuteNonQuery("INSERT INTO MascotasFlags (IDMascota, IDUltimoAlimentoConsumido) VALUES (" + idMascota + ", " + obj + ")");
                else
                    Lg.rc.ExecuteNonQuery("UPDATE MascotasFlags SET IDUltimoAlimentoConsumido = " + obj + " WHERE IDMascota = " + idMascota);
            }
        }
        #endregion

        #region AgendaClass
        public class AgendaClass
        {
        }
        #endregion

        #region HoyClass
        internal partial class HoyClass
        {
            internal HoyClass()
            {
            }

            /// <summary>
            /// El desde es el día siguiente a FechaHoraUltimoInicioAnterior.
            /// Si tiene muchos días sin abrir (7 o más), el desde es hoy - 6 días.
            /// </summary>
            public DateTime GetDesde()
            {
                // Time of day matters here, because today's midnight is compared with the full
                // previous start time. A previous start 7 days ago at 10:00 is only about 6.6 days
                // back, so the second branch applies and gives 6 days ago. A start 10 days ago
                // gives today minus 6, so the range never covers more than seven days including
                // today.
                DateTime fechaDesdeMenosDura;
                if ((DateTime.Now.Date - Once.Config.Config.Cfg.FechaHoraUltimoInicioAnterior).TotalDays >= 7)
                {
                    fechaDesdeMenosDura = DateTime.Now;
                    fechaDesdeMenosDura = fechaDesdeMenosDura.Date;
                    fechaDesdeMenosDura = fechaDesdeMenosDura.AddDays(-6);
                    return fechaDesdeMenosDura.Date;
                }

                fechaDesdeMenosDura = Once.Config.Config.Cfg.FechaHoraUltimoInicioAnterior;
                fechaDesdeMenosDura = fechaDesdeMenosDura.AddDays(1);
                return fechaDesdeMenosDura.Date;
            }

            internal bool permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = true;
            /// <summary>
            /// Today at midnight. Together with GetDesde it gives the inclusive range of days that
            /// CrearTareas receives.
            /// </summary>
            public DateTime GetHasta()
            {
                return DateTime.Now.Date;
            }

            /// <summary>
            /// Creates messaging tasks of three kinds: supply reminders for the desde–hasta range,
            /// birthday greetings for today only, and debt notices. Every task gets a message text
            /// composed for its channel.
            /// </summary>
            internal void CrearTareas(DateTime desde, DateTime hasta)
            {
                // Recordatorios a enviar
                foreach (DataRow drSuministro in Lg.Listados.GetSuministroPlanificadoNoSuministrado_Recordatorios(desde.AddDays(Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios), hasta.AddDays(Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios)).tabla.Rows)
                {
                    // The supply query range is shifted forward by DiasAntesRecordatorios, so
                    // tasks are created ahead of the tentative date. With 3 days and a
                    // Monday–Wednesday range, supplies planned Thursday to Saturday are picked.
                    int idProductoCategoria = int.Parse(drSuministro["ProductosCategorias.ID"].ToString());
                    List<Once.LogicaGlobal.TiposMediosTareasDoctorVet> medios = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosParaElCliente(drSuministro);
                    Once.LogicaGlobal.TiposTareasDoctorVet tipo01 = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Categorias_Producto;
                    // When the option is on, a reminder uses the differentiated type only if
                    // VencimientosAnteriores equals PlanificadasDiferenciadoEventualVencimientoX -
                    // 1. For example, with a setting of 3, only rows with 2 previous expiries get
                    // it.
                    if (Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDiferenciadoEventualVencimientoX)
                        if (int.Parse(drSuministro["VencimientosAnteriores"].ToString()) == Once.Config.Config.Cfg.Automatizacion.PlanificadasDiferenciadoEventualVencimientoX - 1)
                            tipo01 = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX;

                    // A supply whose client has no enabled channel gets no task, unlike birthdays
                    // below.
                    foreach (Once.LogicaGlobal.TiposMediosTareasDoctorVet medio in medios)
                    {
                        Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMensajeriaTextos_Asunto(tipo01, medio, idProductoCategoria);
                        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.ComponerMensaje_DoctorVet(ref texto, DateTime.Parse(drSuministro["Suministro.FechaTentativa"].ToString()), drSuministro["Productos.Nombre"].ToString(), drSuministro["Clientes.Nombre"].ToString(),
                          drSuministro["Mascotas.Nombre"].ToString());
                        // The task is tied to the Suministro row by its ID.
                        InsertTareasDoctorVet("Suministro", "ID", drSuministro["Suministro.ID"].ToString(), DateTime.Now, null, tipo01, medio, texto.idMensajeriaTextos, texto.texto, texto.asunto, null);
                    }
                }

                // Felicitaciones de cumpleaños
                {
                    // Birthdays are taken for today's date only, whatever desde and hasta are.
                    DateTime hoy = DateTime.Now;
                    foreach (DataRow drCumpleañosEvt in Once.LogicaGlobal.LogicaGlobal.Lg.Listados.GetCumpleaños(hoy.Date).tabla.Rows)
                    {
                        string tablaSujeto = "";
                        int idSujeto;
                        string nombreCliente = "";
                        string nombreMascota = "";
                        List<Once.LogicaGlobal.TiposMediosTareasDoctorVet> medios = new List<Once.LogicaGlobal.TiposMediosTareasDoctorVet>();
                        Once.LogicaGlobal.TiposTareasDoctorVet tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente;
                        nombreMascota = "";
                        idSujeto = int.Parse(drCumpleañosEvt["Sujeto_ID"].ToString());
                        // Tipo chooses the subject table, the task type and the channel list. The
                        // continue in each case skips the row when that kind of greeting is turned
                        // off in the configuration.
                        switch (drCumpleañosEvt["Tipo"].ToString())
                        {
                            case "Cliente":
                                {
                                    if (!Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientes)
                                        continue;
                                    tablaSujeto = "Clientes";
                                    if (bool.Parse(drCumpleañosEvt["EsDestacado"].ToString()))
                                        tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado;
                                    else
                                        tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente;
                                    medios = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosCliente(idSujeto);

                                    nombreCliente = drCumpleañosEvt["AuxCliente"].ToString();
                                    break;
                                }
                            case "Mascota":
                                {
                                    if (!Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotas)
                                        continue;
                                    tablaSujeto = "Mascotas";
                                    if (bool.Parse(drCumpleañosEvt["EsDestacado"].ToString()))
                                        tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada;
                                    else
                                        tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota;
                                    // A pet has no channels of its own, so its owner's enabled
                                    // channels are used.
                                    int idCliente = Lg.Propietarios.GetIDCliente(idSujeto);
                                    medios = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosCliente(idCliente);

                                    nombreCliente = drCumpleañosEvt["AuxCliente"].ToString();
                                    nombreMascota = drCumpleañosEvt["AuxMascota"].ToString();
                                    break;
                                }
                            case "Proveedor":
                                {
                                    if (!Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosProveedores)
                                        continue;
                                    tablaSujeto = "Proveedores";
                                    tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor;
                                    medios = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosProveedor(idSujeto);

                                    // For suppliers and users the subject's own name takes the
                                    // customer-name slot of the message.
                                    nombreCliente = drCumpleañosEvt["Sujeto_Nombre"].ToString();
                                    break;
                                }
                            case "Usuario":
                                {
                                    if (!Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosUsuarios)
                                        continue;
                                    tablaSujeto = "Usuarios";
                                    tiposTareasDoctorVet = Once.LogicaGlobal.TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario;

                                    medios = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosUsuarios(idSujeto);
                                    nombreCliente = drCumpleañosEvt["Sujeto_Nombre"].ToString();
                                    break;
                                }
                        }

                        // With no enabled channel, a single NingunoHabilitado task is still recorded, so
                        // the birthday stays visible as a task.
                        if (medios.Count == 0)
                            InsertTareasDoctorVet(tablaSujeto, "ID", idSujeto, DateTime.Now, null, tiposTareasDoctorVet, Once.LogicaGlobal.TiposMediosTareasDoctorVet.NingunoHabilitado, null, null, null, null);
                        else
                        {
                            foreach (Once.LogicaGlobal.TiposMediosTareasDoctorVet medio in medios)
                            {
                                Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMensajeriaTextos_Asunto(tiposTareasDoctorVet, medio, null);
                                Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.ComponerMensaje_DoctorVet(ref texto, DateTime.Now.Date, "", nombreCliente,
                                  nombreMascota);
                                InsertTareasDoctorVet(tablaSujeto, "ID", idSujeto, DateTime.Now, null, tiposTareasDoctorVet, medio, texto.idMensajeriaTextos, texto.texto, texto.asunto, null);
                            }
                        }
                    }

                    // Facturas vencidas hace X días
                    foreach (DataRow drDeudores in Once.LogicaGlobal.LogicaGlobal.Lg.Listados.GetDeudoresXTiempo_Recordatorios(Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo).tabla.Rows)
                    {
                        DateTime fechaUltimoPago = DateTime.Parse(drDeudores["FechaUltimoPago"].ToString());
                        // Counts whole days since the date of the last payment, ignoring the time
                        // of day.
                        var diferencia = (int)(DateTime.Now.Date - fechaUltimoPago.Date).TotalDays;

                        // Mucho cuidado aquí, porque pueden haber desfasajes de horarios en los que pase por alto alguna tarea...
                        var diferenciaConDesfasaje = (int)(DateTime.Now.Date - Once.Config.Config.Cfg.FechaHoraUltimoInicioAnterior.Date).TotalDays - 1;
                        // The flag is set for a window of days, so debts that reached the limit on
                        // days the program was not started are still caught. With DeudaXTiempo 30
                        // and a previous start four days ago, diferenciaConDesfasaje is 3 and any
                        // debt 30–33 days old is flagged. With a start yesterday, only exactly 30
                        // is flagged. Task creation below runs for every listed debtor, whether
                        // the flag was set or not.
                        if (diferencia >= Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo
                            && diferencia <= Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo + diferenciaConDesfasaje)
                            Once.LogicaGlobal.LogicaGlobal.Lg.Finanzas.UpdateFlagClientesDeudasDemoradas(1, int.Parse(drDeudores["Clientes.ID"].ToString()));

                        // Creo las tareas por cada medio disponible
                        foreach (Once.LogicaGlobal.TiposMediosTareasDoctorVet medio in Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosCliente(int.Parse(drDeudores["Clientes.ID"].ToString())))
                        {
                            // One debt notice is created per enabled channel of the client.
                            Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMensajeriaTextos_Asunto(Once.LogicaGlobal.TiposTareasDoctorVet.AvisoDeuda, medio, null);
                            Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.ComponerMensaje_DoctorVet(ref texto, DateTime.Now.Date, "", drDeudores["Clientes.Nombre"].ToString(), "");
                            InsertTareasDoctorVet("Clientes", "ID", drDeudores["Clientes.ID"].ToString(), DateTime.Now, null, Once.LogicaGlobal.TiposTareasDoctorVet.AvisoDeuda, medio, texto.idMensajeriaTextos, texto.texto, texto.asunto, null);
                        }
                    }
                }
            }

            /// <summary>
            /// Schedules one task per enabled channel of the client at fechaARealizar and returns
            /// the ids that InsertTareasDoctorVet gives back. The message is composed with the
            /// current time, and the list is empty when the client has no enabled channel.
            /// </summary>
            internal List<object> CrearTareaCliente(int idCliente, DateTime fechaARealizar, Once.LogicaGlobal.TiposTareasDoctorVet tipoTarea)
            {
                var retorno = new List<object>();
                foreach (Once.LogicaGlobal.TiposMediosTareasDoctorVet medio in Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosCliente(idCliente))
                {
                    Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto = Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMensajeriaTextos_Asunto(tipoTarea, medio, null);
                    Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.ComponerMensaje_DoctorVet(ref texto, DateTime.Now, "", Once.LogicaGlobal.LogicaGlobal.Lg.Propietarios.GetCliente(idCliente).Nombre, "");
                    var idCrearTareaCliente = InsertTareasDoctorVet("Clientes", "ID", idCliente, fechaARealizar, null, tipoTarea, medio, texto.idMensajeriaTextos, texto.texto, texto.asunto, null);
                    retorno.Add(idCrearTareaCliente);
                }
                return retorno;
            }

            /// <summary>
            /// Picks the tasks created on the calendar day of fecha that have no execution time
            /// yet. They are passed oldest first to RealizarTareas.
            /// </summary>
            internal void RealizarTareas_Inicio(DateTime fecha)
            {
                //Comprobar tareas que deban hacerse hoy

                string sqlFechaCreacion = Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.Access
                    ? "DATEVALUE(TareasDoctorVet.FechaHoraCreacion)"
                    : "DATEADD(dd, 0, DATEDIFF(dd, 0, TareasDoctorVet.FechaHoraCreacion))";
                // Creation times are cut to their date before comparing, with DATEVALUE on Access
                // and the DATEADD/DATEDIFF day truncation otherwise, so tasks created at any hour
                // of that day match.
                string sql = "SELECT * FROM TareasDoctorVet WHERE " +
                                  sqlFechaCreacion + " = " + Lg.rc.GetSQLString(fecha, true) + " AND TareasDoctorVet.FechaHoraEjecucion IS NULL" +
                                  " ORDER BY TareasDoctorVet.FechaHoraCreacion";
                var tbTareas = Logica.Lg.rc.ExecuteDataTable(sql);
                // RealizarTareas receives the whole table, so the order set by the query is the
                // order it sees.
                RealizarTareas(tbTareas);
            }
        }
        #endregion
    }
}
