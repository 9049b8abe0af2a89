/*
 * Brings a stored configuration and its database forward one version number at a time, from 700 or
 * 701 up to 760. Versionado is a chain of if blocks, each matching one exact value of Cfg.Version.
 * A block changes files, the database through Lg.rc, form and label settings in Lg.rc.Config, or
 * Cfg itself, then stores the next number and calls Cfg.Save. Because each block raises the number
 * the next block tests, every pending step runs in order within one call, and a number below 700
 * or from 760 up matches no block. The blocks for 704 and 724 can restart the application, and the
 * new process resumes from the saved number.
 */
using System;

namespace SelvoLix
{
    internal partial class Logica
    {
        internal partial class UpdateClass
        {
            /// <summary>
            /// Works from whatever Version Cfg holds when called, so the blocks must stay in
            /// ascending order, each testing the number the one before it stores. For example, a
            /// config at 740 passes through the blocks for 740 to 759 in this one call and ends at
            /// 760, with no restart on the way. Saving after every step means that if a later step
            /// throws, the steps already done stay recorded and are not run again on the next call.
            /// </summary>
            public void Versionado()
            {
                // Entry point of the chain: either 700 or 701 matches. The single | evaluates both
                // comparisons, which here only reads Version twice. Both values end at 702 once a
                // leftover Fix702.exe is removed from the folder that GetAppDataDir returns.
                if (Once.Config.Config.Cfg.Version == 700 | Once.Config.Config.Cfg.Version == 701)
                {
                    if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Fix702.exe"))
                        System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Fix702.exe");

                    Once.Config.Config.Cfg.Version = 702;
                    Once.Config.Config.Cfg.Save();
                }

                // Changes Clientes.IdentificacionRegional to STRING(40), then makes sure three
                // module names exist in UsuariosPermisosModulos before moving to 703.
                if (Once.Config.Config.Cfg.Version == 702)
                {
                    Lg.rc.ExecuteNonQuery("ALTER TABLE Clientes ALTER COLUMN IdentificacionRegional STRING(40)");

                    // Each Exists check looks the name up in Nombre, so a name that is already
                    // there is left alone. When 'Cobro deudas' is missing, the existing row with
                    // ID 10 is renamed to it rather than a new row being added. The other two
                    // names are added as new rows.
                    if (!Lg.rc.Tables["UsuariosPermisosModulos"].Exists("Nombre", "Cobro deudas"))
                        Lg.rc.ExecuteNonQuery("UPDATE UsuariosPermisosModulos SET Nombre = 'Cobro deudas' WHERE ID = 10");

                    if (!Lg.rc.Tables["UsuariosPermisosModulos"].Exists("Nombre", "Configuración"))
                        Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisosModulos (Nombre) Values ('Configuración')");

                    if (!Lg.rc.Tables["UsuariosPermisosModulos"].Exists("Nombre", "Caja diaria"))
                        Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisosModulos (Nombre) Values ('Caja diaria')");

                    Once.Config.Config.Cfg.Version = 703;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 703)
                {
                    // Removes two installer files left in the app data folder. The final check at
                    // the end of the method removes only the file named after the version reached,
                    // so these two are named here one by one.
                    if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix703.exe"))
                        System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix703.exe");

                    if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix704.exe"))
                        System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix704.exe");

                    // UpdateTable gets a new typed ListaTiposComprobantesDataTable only when the
                    // stored table lacks the EsComprobanteMovimiento field. Where that field is
                    // already present, the call is skipped.
                    if (!Logica.Lg.rc.Tables["ListaTiposComprobantes"].Fields.Exists("EsComprobanteMovimiento"))
                        Logica.Lg.rc.UpdateTable(new Datos.ListaTiposComprobantesDataTable());

                    Once.Config.Config.Cfg.Version = 704;
                    Once.Config.Config.Cfg.Save();
                }

                // The number is saved as 705 before the database file is looked for. If the move
                // and restart below take place, the restarted process starts from 705 and does not
                // repeat this step. When no SelvoLixDB.accdb is found, this block only stores 705,
                // and the 705 block below moves on to 706 in the same call.
                if (Once.Config.Config.Cfg.Version == 704)
                {
                    Once.Config.Config.Cfg.Version = 705;
                    Once.Config.Config.Cfg.Save();

                    // ad is the app data folder. rd is the common application data path with the
                    // product version text removed, so the moved database lands in a folder whose
                    // path does not contain the version.
                    string ad = Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir();
                    string rd = System.Windows.Forms.Application.CommonAppDataPath.Replace(System.Windows.Forms.Application.ProductVersion.ToString(), "");

                    // Only when the old database file is in the app data folder is it moved to rd
                    // as db.accdb and the application restarted. Otherwise this block changes
                    // nothing but the number.
                    if (System.IO.File.Exists(ad + @"\SelvoLixDB.accdb"))
                    {
                        // Drops the global rc reference and closes the connection before File.Move
                        // runs, since the move would fail while the database file is still held
                        // open.
                        Once.LogicaGlobal.LogicaGlobal.Lg.rc = null;
                        Lg.rc.Close();

                        System.IO.File.Move(ad + @"\SelvoLixDB.accdb", rd + @"\db.accdb");
                        System.Windows.Forms.Application.Restart();
                    }
                }

                // This step only advances the number. Steps like it keep the chain unbroken, so a
                // config stored at that value still reaches the steps that follow.
                if (Once.Config.Config.Cfg.Version == 705)
                {
                    Once.Config.Config.Cfg.Version = 706;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 706)
                {
                    // Fix702.exe is checked again here. This also covers configs that came into
                    // the chain at 702 or later and so never ran the first block. Once.Lib.dll in
                    // the same folder is removed as well.
                    if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Fix702.exe"))
                        System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Fix702.exe");

                    if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Once.Lib.dll"))
                        System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "Once.Lib.dll");

                    Once.Config.Config.Cfg.Version = 707;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 707)
                {
                    Once.Config.Config.Cfg.Version = 708;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 708)
                {
                    Once.Config.Config.Cfg.Version = 709;
                    Once.Config.Config.Cfg.Save();
                }

                // The two constraints on ClientesAmpliado go first, then the IDBanco and IDTarjeta
                // columns. In Access SQL, a column still bound to a constraint cannot be dropped,
                // so this order has to stay.
                if (Once.Config.Config.Cfg.Version == 709)
                {
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesAmpliado DROP CONSTRAINT ClientesAmpliadoBancos_ClientesAmpliado");
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesAmpliado DROP CONSTRAINT ClientesAmpliadoTarjetas_ClientesAmpliado");

                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesAmpliado DROP COLUMN IDBanco");
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesAmpliado DROP COLUMN IDTarjeta");

                    // SELECT INTO creates ListaBancos and ListaTarjetas filled with the rows of
                    // the two old tables. Only after these copies are the old tables dropped, so
                    // their rows carry over under the new names.
                    Lg.rc.ExecuteNonQuery("SELECT * INTO ListaBancos FROM ClientesAmpliadoBancos");
                    Lg.rc.ExecuteNonQuery("SELECT * INTO ListaTarjetas FROM ClientesAmpliadoTarjetas");

                    Lg.rc.ExecuteNonQuery("DROP TABLE ClientesAmpliadoBancos");
                    Lg.rc.ExecuteNonQuery("DROP TABLE ClientesAmpliadoTarjetas");

                    // UpdateTables gets a whole new Datos set and runs only after the manual drops
                    // and copies above, so it works against the schema those statements left.
                    Lg.rc.UpdateTables(new Datos());

                    // Each call sets, for culture "ES", either the label text or the control input
                    // text of a table.field key. A key such as ClientesComunicacion.Email can get
                    // both.
                    Lg.rc.Config.SetLocalizationControlInputText("ClientesComunicacion.PlanificadasTarea", "ES", "Gestionar suministro planificado como tareas domiciliarias.");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesComunicacion.PlanificadasTarea", "ES", "Planificadas");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesComunicacion.Email", "ES", "Email");
                    Lg.rc.Config.SetLocalizationControlInputText("ClientesComunicacion.Email", "ES", "Enviar emails automáticos.");

                    Lg.rc.Config.SetLocalizationControlInputText("UsuariosComunicacion.Email", "ES", "Enviar emails automáticos.");

                    Lg.rc.Config.SetLocalizationControlInputText("ProveedoresComunicacion.Email", "ES", "Enviar emails automáticos.");

                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.IDTipoIdentificacionRegional", "ES", "Tipo");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.ValorIdentificacionRegional", "ES", "Valor");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.FechaNacimiento", "ES", "Nacimiento");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.IDEstadoCivil", "ES", "Estado civil");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.TelefonosLaborales", "ES", "Teléfonos laborales");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.PaginaWeb", "ES", "Página web");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.IDTipoFiscal", "ES", "Tipo fiscal");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.ValorFiscal", "ES", "Valor fiscal");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.ListaPrecios", "ES", "Lista precios");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesAmpliado.CodigoZona", "ES", "Codigo zona");

                    Lg.rc.Config.SetLocalizationLabelText("ClientesOS.NumeroSolicitud", "ES", "Número solicitud");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesOS.IDFormaPago", "ES", "Forma pago");

                    Lg.rc.Config.SetLocalizationLabelText("MascotasAntecedentesFamiliares.IDPatologia", "ES", "Patología");

                    Lg.rc.Config.SetLocalizationLabelText("ClientesBancos.IDCliente", "ES", "Cliente");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesBancos.IDBanco", "ES", "Banco");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesBancos.NumeroCuenta", "ES", "Número cuenta");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesBancos.IDTipoCuenta", "ES", "Tipo cuenta");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesBancos.CodigoBancarioUnico", "ES", "Código bancario único");

                    Lg.rc.Config.SetLocalizationLabelText("ClientesTarjetas.IDCliente", "ES", "Cliente");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesTarjetas.IDTarjeta", "ES", "Tarjeta");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesTarjetas.Numero", "ES", "Número");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesTarjetas.CodigoSeguridad", "ES", "Código seguridad");

                    // Renames rows 1, 2 and 3 of ProductosPreciosCalcular by ID. Only Nombre
                    // changes, so the IDs that other rows point to stay the same.
                    Lg.rc.ExecuteNonQuery("UPDATE ProductosPreciosCalcular SET Nombre = 'Fijo' WHERE ID = 1");
                    Lg.rc.ExecuteNonQuery("UPDATE ProductosPreciosCalcular SET Nombre = 'Costo + Porcentaje' WHERE ID = 2");
                    Lg.rc.ExecuteNonQuery("UPDATE ProductosPreciosCalcular SET Nombre = 'Costo + Impuesto + Porcentaje' WHERE ID = 3");

                    Once.Config.Config.Cfg.Version = 710;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 710)
                {
                    // The first two calls repeat settings made in the 709 block. A config that
                    // came into the chain at 710 therefore gets them too, and running them twice
                    // only writes the same text again.
                    Lg.rc.Config.SetLocalizationControlInputText("ClientesComunicacion.PlanificadasTarea", "ES", "Gestionar suministro planificado como tareas domiciliarias.");
                    Lg.rc.Config.SetLocalizationLabelText("ClientesComunicacion.PlanificadasTarea", "ES", "Planificadas");
                    Lg.rc.Config.SetLocalizationLabelText("ProveedoresComunicacion.Email", "ES", "Email");
                    Lg.rc.Config.SetLocalizationLabelText("Clientes", "es", "Propietarios");

                    // The constraint is dropped and ReMap is called before the default Productos
                    // insert config is fetched and deleted. The lookups below therefore work on a
                    // mapping taken after the schema change.
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ProductosCategorias DROP CONSTRAINT ProductosServicios_ProductosCategorias");
                    Lg.rc.ReMap();
                    var irc = Lg.rc.Config.GetDefaultInsertConfig("Productos");
                    Lg.rc.Config.DeleteInsertConfig(irc);

                    // SetConfiguracionVisual runs before Lg.rc.Config.Save, so whatever it changes
                    // in the config is written in the same save. Cfg is saved after that.
                    Lg.Hoy.SetConfiguracionVisual();
                    Lg.rc.Config.Save();

                    Once.Config.Config.Cfg.Version = 711;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 711)
                {
                    Once.Config.Config.Cfg.Version = 712;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 712)
                {
                    Once.Config.Config.Cfg.Clinica = new Once.Config.Clinica(); // Reseteamos estas para agregar los nuevos items
                    Once.Config.Config.Cfg.Miscelaneos = new Once.Config.Miscelaneos();

                    // Clinica and Miscelaneos get new objects, so every value stored in them
                    // returns to what their constructors give. Finanzas keeps its values, and only
                    // AgregarDeudaAVenta is turned off.
                    Once.Config.Config.Cfg.Finanzas.AgregarDeudaAVenta = false;

                    Once.Config.Config.Cfg.Version = 713;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 713)
                {
                    Once.Config.Config.Cfg.Version = 714;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 714)
                {
                    // Sets the MascotasMuchosAños threshold to 14 and turns off its MarcarDeceso
                    // option. Agenda is replaced by a new object, which drops every value stored
                    // in it.
                    Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAños = 14;
                    Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAñosMarcarDeceso = false;

                    Once.Config.Config.Cfg.Agenda = new Once.Config.Agenda();

                    Once.Config.Config.Cfg.Version = 715;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 715)
                {
                    // GetIFC finds the field by its table-qualified name inside the default
                    // MascotasClinica insert config. DropDownList makes the WinForms combo accept
                    // only items from its list, not typed text. Lg.rc.Config.Save writes this
                    // before Cfg moves to 716.
                    var ic = Lg.rc.Config.GetDefaultInsertConfig("MascotasClinica").GetIFC("MascotasClinica.IDUsuario");
                    ic.InsertFieldObject.Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    Lg.rc.Config.Save();
                    Once.Config.Config.Cfg.Version = 716;
                    Once.Config.Config.Cfg.Save();
                }

                // Together with the next three blocks, this step only advances the number, so a
                // config at 716 reaches 720 with no other change.
                if (Once.Config.Config.Cfg.Version == 716)
                {
                    Once.Config.Config.Cfg.Version = 717;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 717)
                {
                    Once.Config.Config.Cfg.Version = 718;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 718)
                {
                    Once.Config.Config.Cfg.Version = 719;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 719)
                {
                    Once.Config.Config.Cfg.Version = 720;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 720)
                {
                    // Three Automatizacion options are set before the texts are inserted. The
                    // inserts go through the global Lg.Mensajeria object, not Lg.rc.
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDiferenciadoEventualVencimientoX = false;
                    Once.Config.Config.Cfg.Automatizacion.PlanificadasDiferenciadoEventualVencimientoX = 2;
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosLuegoDeEventualVencimientoX = true;

                    // Adds three message texts for the same task and the Email medium. They differ
                    // only in the third argument, 3, 4 and 5, and each uses the same body and
                    // subject resources.
                    Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.InsertMensajeriaTextos((int)Datos.MensajeriaTextos.TiposTareasDoctorVet.PlanificadasEventualVencimientoX, (int)Datos.MensajeriaTextos.TiposMediosTareasDoctorVet.Email, 3, Properties.Resources.Datos_Mensajeria_PlanificadasEmail, Properties.Resources.Datos_Mensajeria_Asunto);
                    Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.InsertMensajeriaTextos((int)Datos.MensajeriaTextos.TiposTareasDoctorVet.PlanificadasEventualVencimientoX, (int)Datos.MensajeriaTextos.TiposMediosTareasDoctorVet.Email, 4, Properties.Resources.Datos_Mensajeria_PlanificadasEmail, Properties.Resources.Datos_Mensajeria_Asunto);
                    Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.InsertMensajeriaTextos((int)Datos.MensajeriaTextos.TiposTareasDoctorVet.PlanificadasEventualVencimientoX, (int)Datos.MensajeriaTextos.TiposMediosTareasDoctorVet.Email, 5, Properties.Resources.Datos_Mensajeria_PlanificadasEmail, Properties.Resources.Datos_Mensajeria_Asunto);

                    Once.Config.Config.Cfg.Version = 721;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 721)
                {
                    Once.Config.Config.Cfg.Version = 722;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 722)
                {
                    Once.Config.Config.Cfg.Version = 723;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 723)
                {
                    // UltimoResguardo is set to the current time. Five reminder options are turned
                    // on, and the debt reminder repeats every 7 days.
                    Once.Config.Config.Cfg.UltimoResguardo = DateTime.Now;

                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosNuevosClientes = true;
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosExFrecuentes = true;
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeuda = true;
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviando = true;
                    Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias = 7;

                    // Overwrites Texto in existing MensajeriaTextos rows chosen by the task enum
                    // cast to int. The first two updates change the rows for every medium of their
                    // task. The Deuda update is limited to the Email medium by its extra
                    // condition.
                    Lg.rc.ExecuteNonQuery("UPDATE MensajeriaTextos SET Texto = '" + Properties.Resources.Datos_Mensajeria_NuevosClientes + "' WHERE TiposTareasDoctorVet = " + (int)Datos.MensajeriaTextos.TiposTareasDoctorVet.NuevosClientes);
                    Lg.rc.ExecuteNonQuery("UPDATE MensajeriaTextos SET Texto = '" + Properties.Resources.Datos_Mensajeria_ExFrecuentes + "' WHERE TiposTareasDoctorVet = " + (int)Datos.MensajeriaTextos.TiposTareasDoctorVet.ExFrecuentes);
                    Lg.rc.ExecuteNonQuery("UPDATE MensajeriaTextos SET Texto = '" + Properties.Resources.Datos_Mensajeria_DeudaEmail + "' WHERE TiposMediosTareasDoctorVet = " + (int)Datos.MensajeriaTextos.TiposMediosTareasDoctorVet.Email + " AND TiposTareasDoctorVet = " + (int)Datos.MensajeriaTextos.TiposTareasDoctorVet.Deuda);
                    // Unlike the 702 block, these inserts have no Exists check. Raising the
                    // version at the end of this block is what keeps them from running a second
                    // time.
                    Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisosModulos (Nombre) VALUES ('Finanzas')");
                    Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisosModulos (Nombre) VALUES ('Listados')");

                    // UpdateTable gets the AccesosAFicha table of a new Datos set, after the
                    // message changes and before the version is raised.
                    Lg.rc.UpdateTable(new Datos().AccesosAFicha);

                    Once.Config.Config.Cfg.Version = 724;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 724)
                {
                    // Moves CodigoPersonalizado from Clientes into ClientesAmpliado. UpdateTable
                    // runs first so the target table is set up before the copy, and the column in
                    // Clientes is dropped only after every value has been copied.
                    Lg.rc.UpdateTable(new Datos().ClientesAmpliado);

                    // Rows with a null code are skipped. For example, a client with ID 12 and code
                    // 345 gives UPDATE ClientesAmpliado SET CodigoPersonalizado = 345 WHERE
                    // IDCliente = 12 when ExistsID(12) holds, and INSERT INTO ClientesAmpliado
                    // (IDCliente, CodigoPersonalizado) VALUES (12,345) when it does not. The code
                    // is written without quotes, so SQL reads it as a number.
                    foreach (System.Data.DataRow dr in Lg.rc.Tables["Clientes"].Select().Rows)
                    {
                        if (dr["CodigoPersonalizado"] != DBNull.Value)
                        {
                            if (Lg.rc.Tables["ClientesAmpliado"].ExistsID(dr["ID"]))
                                Lg.rc.ExecuteNonQuery("UPDATE ClientesAmpliado SET CodigoPersonalizado = " + dr["CodigoPersonalizado"].ToString() + " WHERE IDCliente = " + dr["ID"].ToString());
                            else
                                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesAmpliado (IDCliente, CodigoPersonalizado) VALUES (" + dr["ID"].ToString() + "," + dr["CodigoPersonalizado"].ToString() + ")");
                        }
                    }

                    // The index named for the column is dropped before the column itself. Access
                    // SQL does not drop a column that an index still uses.
                    Lg.rc.ExecuteNonQuery("DROP INDEX IDX_Clientes_CodigoPersonalizado ON Clientes");
                    Lg.rc.ExecuteNonQuery("ALTER TABLE Clientes DROP COLUMN CodigoPersonalizado");

                    Lg.rc.UpdateTable(new Datos().MascotasAmpliado);

                    // Same move for Mascotas into MascotasAmpliado, keyed by IDMascota. As with
                    // Clientes, only non-null codes are copied, and the index and column in
                    // Mascotas are dropped after the loop.
                    foreach (System.Data.DataRow dr in Lg.rc.Tables["Mascotas"].Select().Rows)
                    {
                        if (dr["CodigoPersonalizado"] != DBNull.Value)
                        {
                            if (Lg.rc.Tables["MascotasAmpliado"].ExistsID(dr["ID"]))
                                Lg.rc.ExecuteNonQuery("UPDATE MascotasAmpliado SET CodigoPersonalizado = " + dr["CodigoPersonalizado"].ToString() + " WHERE IDMascota = " + dr["ID"].ToString());
                            else
                                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasAmpliado (IDMascota, CodigoPersonalizado) VALUES (" + dr["ID"].ToString() + "," + dr["CodigoPersonalizado"].ToString() + ")");
                        }
                    }

                    Lg.rc.ExecuteNonQuery("DROP INDEX IDX_Mascotas_CodigoPersonalizado ON Mascotas");
                    Lg.rc.ExecuteNonQuery("ALTER TABLE Mascotas DROP COLUMN CodigoPersonalizado");

                    Lg.rc.Config.GetDefaultInsertConfig("Clientes");

                    // The IDRaza field of the default Mascotas insert config switches to TextBox
                    // input mode. Lg.rc.Config.Save then writes this config change.
                    var f = Lg.rc.Config.GetDefaultInsertConfig("Mascotas").GetIFC("Mascotas.IDRaza");
                    f.ComboInputMode = Once.Data.ComboInputMode.TextBox;

                    Lg.rc.Config.Save();

                    Lg.rc.Config.SetLocalizationLabelText("MascotasRazas.IDEspecie", "ES", "Especie");

                    // PizarraFija is dropped, and Cfg.pizarra starts again as an empty list.
                    // UsoEnRed is first cleared, then set to true only when Inicio.UsoEnRed()
                    // returns true, so the stored flag ends up equal to that result.
                    Lg.rc.ExecuteNonQuery("DROP TABLE PizarraFija");
                    Once.Config.Config.Cfg.pizarra = new System.Collections.Generic.List<Once.LogicaGlobal.LogicaGlobal.HoyClass.Datos_Pizarra>();
                    Once.Config.Config.Cfg.UsoEnRed = false;
                    if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.UsoEnRed())
                        Once.Config.Config.Cfg.UsoEnRed = true;

                    // Version 725 is saved before the restart. The restarted process goes on from
                    // 725, with the mapping built on the new schema. Restart returns: this process
                    // ends here, or it would run the same steps at once on the old mapping.
                    Once.Config.Config.Cfg.Version = 725;
                    Once.Config.Config.Cfg.Save();

                    System.Windows.Forms.Application.Restart();
                    Environment.Exit(0);
                }

                if (Once.Config.Config.Cfg.Version == 725)
                {
                    Once.Config.Config.Cfg.NumeroPreActivacionAnterior = "";

                    // Sets default values in the Productos insert config. The four price
                    // calculation fields default to 0, and IDUnidad defaults to 16.
                    // Lg.rc.Config.Save writes these before the version changes.
                    var ir = Lg.rc.Config.GetDefaultInsertConfig("Productos");
                    ir.GetIFC("Productos.IDPrecio1Calcular").DefaultValue = 0;
                    ir.GetIFC("Productos.IDPrecio2Calcular").DefaultValue = 0;
                    ir.GetIFC("Productos.IDPrecio3Calcular").DefaultValue = 0;
                    ir.GetIFC("Productos.IDPrecio4Calcular").DefaultValue = 0;
                    ir.GetIFC("Productos.IDUnidad").DefaultValue = 16;
                    Lg.rc.Config.Save();

                    Once.Config.Config.Cfg.Version = 726;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 726)
                {
                    Once.Config.Config.Cfg.Version = 727;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 727)
                {
                    // Each line takes element [0] of GetInsertConfigs for its table, not the
                    // default insert config used in other steps. The date fields get an 8.25-point
                    // bold font. On Proveedores, FechaNacimiento is also made visible in insert
                    // forms.
                    Lg.rc.Config.GetInsertConfigs("Mascotas")[0].GetIFC("Mascotas.Nacimiento").InsertFieldObject.DateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
                    Lg.rc.Config.GetInsertConfigs("Proveedores")[0].GetIFC("Proveedores.FechaNacimiento").InsertFieldObject.DateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
                    Lg.rc.Config.GetInsertConfigs("Proveedores")[0].GetIFC("Proveedores.FechaNacimiento").InsertVisible = true;
                    Lg.rc.Config.GetInsertConfigs("Mascotas")[0].GetIFC("Usuarios.FechaNacimiento").InsertFieldObject.DateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
                    Lg.rc.Config.GetInsertConfigs("Mascotas")[0].GetIFC("ClientesAmpliado.FechaNacimiento").InsertFieldObject.DateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
                    Lg.rc.Config.Save();

                    Once.Config.Config.Cfg.Version = 728;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 728)
                {
                    // Appends five header entries, each a label with a placeholder text in angle
                    // brackets. They are added in this order with Add, so any entries already in
                    // ParteSuperiorFactura stay ahead of them.
                    Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Nombre:", "<Clientes.Nombre>"));
                    Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Dirección:", "<Clientes.Direccion>"));
                    Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Correo:", "<Clientes.Emails>"));
                    Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Número factura:", "<N>"));
                    Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Fecha:", "<F1>"));

                    Lg.rc.UpdateTable(new Datos().ListaTiposComprobantes);
                    // There is no WHERE clause, so every row of ListaTiposComprobantes gets 8
                    // number digits, 4 series digits, a zero MaximoNumero, and UsarSerie set to
                    // -1, which is how Access stores a true Yes/No value.
                    Lg.rc.ExecuteNonQuery("UPDATE ListaTiposComprobantes SET DigitosPresentacionNumero = 8, DigitosPresentacionSerie = 4, UsarSerie =-1, MaximoNumero = 0");

                    Once.Config.Config.Cfg.Finanzas.EmitirComprobanteEnVentas = false;

                    Once.Config.Config.Cfg.Version = 729;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 729)
                {
                    Once.Config.Config.Cfg.Version = 730;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 730)
                {
                    // Adds one footer line with an empty second value after any entries already in
                    // ParteInferiorFactura.
                    Once.Config.Config.Cfg.Finanzas.ParteInferiorFactura.Add(new Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ("Gracias por tu compra", ""));

                    Once.Config.Config.Cfg.Version = 731;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 731)
                {
                    Once.Config.Config.Cfg.Version = 732;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 732)
                {
                    Once.Config.Config.Cfg.Version = 733;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 733)
                {
                    // Clears the stored veterinary emails, resets the clock delay counter to 0 and
                    // marks the first configuration as done, so these values hold from 734 on.
                    Once.Config.Config.Cfg.General.DatosVeterinaria.Emails = "";
                    Once.Config.Config.Cfg.AtrasosRelojRegistrados = 0;
                    Once.Config.Config.Cfg.PrimeraConfiguracionRealizada = true;

                    Once.Config.Config.Cfg.Version = 734;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 734)
                {
                    Once.Config.Config.Cfg.Clinica.CerrarClinicaAlGuardar = false;
                    // Sets the ES label of ClientesOSPlanes and runs UpdateTable on the
                    // ClientesOSPagos table of a new Datos set. The email settings switch to
                    // SmtpNet, with the firewall rule flag set back to false.
                    Lg.rc.Config.SetLocalizationLabelText("ClientesOSPlanes", "ES", "Planes medicina prepaga");
                    Lg.rc.UpdateTable(new Datos().ClientesOSPagos);

                    Once.Config.Config.Cfg.Email.TipoEmail = Once.Config.Email.EmailType.SmtpNet;
                    Once.Config.Config.Cfg.Email.ReglaFirewallAplicada = false;
                    Once.Config.Config.Cfg.Clinica.CerrarClinicaAlGuardar = false;

                    Once.Config.Config.Cfg.Version = 735;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 735)
                {
                    Once.Config.Config.Cfg.Version = 736;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 736)
                {
                    Once.Config.Config.Cfg.Version = 737;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 737)
                {
                    // Dropping the column discards its old values. It is added again as a nullable
                    // DATE, ReMap runs, and then every ClientesOS row gets the current date from
                    // the Access DATE() function.
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesOS DROP COLUMN FechaInicio");
                    Lg.rc.ExecuteNonQuery("ALTER TABLE ClientesOS ADD COLUMN FechaInicio DATE NULL");
                    Lg.rc.ReMap();
                    Lg.rc.ExecuteNonQuery("UPDATE ClientesOS SET FechaInicio = DATE()");

                    Once.Config.Config.Cfg.Version = 738;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 738)
                {
                    Once.Config.Config.Cfg.Version = 739;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 739)
                {
                    Once.Config.Config.Cfg.Version = 740;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 740)
                {
                    // Hides the CodigoPersonalizado columns, which the 724 block moved into the
                    // Ampliado tables, in the default search grids for Mascotas and Clientes.
                    var isc = Lg.rc.Config.GetDefaultSearchConfig("Mascotas");
                    isc.GetSFC("MascotasAmpliado.CodigoPersonalizado").SearchGridVisible = false;
                    isc.GetSFC("ClientesAmpliado.CodigoPersonalizado").SearchGridVisible = false;

                    Lg.rc.Config.GetDefaultSearchConfig("Clientes").GetSFC("ClientesAmpliado.CodigoPersonalizado").SearchGridVisible = false;

                    Once.Config.Config.Cfg.Version = 741;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 741)
                {
                    Once.Config.Config.Cfg.Finanzas.MantenerClienteLuegoGuardar = false;
                    Once.Config.Config.Cfg.Version = 742;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 742)
                {
                    Once.Config.Config.Cfg.Version = 743;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 743)
                {
                    // Turns the free-text Diagnostico columns of MascotasEC and MascotasEI into
                    // IDDiagnostico links to Diagnosticos. It also flags the products used as
                    // studies, sets up the MascotasClinica form and fills EstudiosCDetalle. Tables
                    // are updated and old constraints dropped first, so CreateRelations can add
                    // the new relations.
                    Lg.rc.UpdateTable(new Datos().ProductosServicios);
                    Lg.rc.UpdateTable(new Datos().MascotasEC);
                    Lg.rc.UpdateTable(new Datos().MascotasEI);
                    Lg.rc.ExecuteNonQuery("ALTER TABLE MascotasEC DROP CONSTRAINT ProductosServicios_MascotasEC"); // Cambios el constraint a ser IDes para poder relacionar con multiples cuando se trata del mismo producto
                    Lg.rc.ExecuteNonQuery("ALTER TABLE MascotasEI DROP CONSTRAINT ProductosServicios_MascotasEI"); // Cambios el constraint a ser IDes para poder relacionar con multiples cuando se trata del mismo producto
                    Lg.rc.CreateRelations(new Datos(), "MascotasEC");
                    Lg.rc.CreateRelations(new Datos(), "MascotasEI");

                    Lg.rc.ExecuteNonQuery("ALTER TABLE X_Diagnosticos_Tratamientos DROP CONSTRAINT FK_Diagnosticos_X_Diagnosticos_Tratamientos");  // Eliminar constraints para poder hacer cambios en la codificación de la tabla diagnosticos
                    Lg.rc.ExecuteNonQuery("ALTER TABLE X_Diagnosticos_Tratamientos DROP CONSTRAINT FK_Tratamientos_X_Diagnosticos_Tratamientos");  // Eliminar constraints para poder hacer cambios en la codificación de la tabla diagnosticos
                    // The two X_Diagnosticos_Tratamientos constraints go before UpdateTable
                    // changes Diagnosticos, and CreateRelations runs afterwards for Diagnosticos
                    // and EstudiosCDetalle.
                    Lg.rc.UpdateTable(new Datos().Diagnosticos);
                    Lg.rc.CreateRelations(new Datos(), "Diagnosticos");
                    Lg.rc.UpdateTable(new Datos().EstudiosCDetalle);
                    Lg.rc.CreateRelations(new Datos(), "EstudiosCDetalle");

                    string sql = "SELECT * FROM MascotasEC";
                    foreach (System.Data.DataRow dr in Lg.rc.ExecuteDataTable(sql).Rows)
                    {
                        // A null or empty Diagnostico gives no diagnosis link, but the study
                        // product of that row is still handled below.
                        string diagnostico = "";
                        if (dr["Diagnostico"] != DBNull.Value)
                            diagnostico = dr["Diagnostico"].ToString();

                        if (diagnostico != "")
                        {
                            int idDiagnostico;
                            // A text not found in Diagnosticos is added as a new diagnosis. A text
                            // of 250 characters or more is cut to its first 249 for Nombre, and
                            // the full text is kept in Notas of that row. For example, a
                            // 300-character text gives a 249-character Nombre and a 300-character
                            // note. A text that is found reuses the ID given by FindDescriptor.
                            if (!Lg.rc.Tables["Diagnosticos"].ExistsDescriptor(diagnostico))
                            {
                                if (diagnostico.Length >= 250)
                                {
                                    // Substring runs before Replace, so the 249 counts original
                                    // characters. Doubling each single quote keeps the text inside
                                    // the SQL string literal.
                                    Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) VALUES ('" + diagnostico.Substring(0, 249).Replace("'", "''") + "')");
                                    Lg.rc.ExecuteNonQuery("UPDATE MascotasEC SET Notas = '" + diagnostico.Replace("'", "''") + "' WHERE IDMascotasClinica = " + dr["IDMascotasClinica"].ToString());
                                }
                                else
                                    Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) VALUES ('" + diagnostico.Replace("'", "''") + "')");

                                // The new diagnosis ID is read as the highest ID in Diagnosticos,
                                // which relies on the insert just made having received the largest
                                // ID.
                                idDiagnostico = int.Parse(Lg.rc.Tables["Diagnosticos"].GetMaxID().ToString());
                            }
                            else
                                idDiagnostico = int.Parse(Lg.rc.Tables["Diagnosticos"].FindDescriptor(diagnostico).ToString());

                            // Links the row to its diagnosis by IDMascotasClinica. Every
                            // MascotasEC row with that IDMascotasClinica value gets the same
                            // IDDiagnostico.
                            Lg.rc.ExecuteNonQuery("UPDATE MascotasEC SET IDDiagnostico = " + idDiagnostico + " WHERE IDMascotasClinica = " + dr["IDMascotasClinica"].ToString());
                        }

                        // A product already in ProductosServicios is flagged as a complementary
                        // study with -1. Otherwise InsertProductosServicios creates the row. Its
                        // last two arguments are true, false here and false, true in the imaging
                        // loops, matching the flag each branch sets in its UPDATE.
                        if (Lg.rc.Tables["ProductosServicios"].ExistsID(dr["IDEstudio_ProductosServicios"].ToString()))
                            Lg.rc.ExecuteNonQuery("UPDATE ProductosServicios SET EsEstudioComplementario = -1 WHERE IDProducto = " + dr["IDEstudio_ProductosServicios"].ToString());
                        else
                            Lg.Update.InsertProductosServicios(int.Parse(dr["IDEstudio_ProductosServicios"].ToString()), 0, null, null, null, true, false);
                    }

                    // The Diagnostico column is dropped only after the loop, because the loop
                    // reads it from every row.
                    Lg.rc.ExecuteNonQuery("ALTER TABLE MascotasEC DROP COLUMN Diagnostico");
                    Lg.rc.Config.GetDefaultInsertConfig("MascotasClinica").GetIFC("MascotasEC.IDDiagnostico").InsertFieldObject.ColSpan = 2;

                    // LIKE patterns with no wildcards match whole names only. Each product found
                    // is flagged as a complementary study, or added to ProductosServicios with
                    // that flag.
                    sql = "SELECT * FROM Productos WHERE Nombre LIKE 'Hematología canina' OR Nombre LIKE 'Hematología felina' OR Nombre LIKE 'Bioquímica sanguínea caninos' OR Nombre LIKE 'Bioquímica sanguínea felinos' OR Nombre LIKE 'Química urinaria' OR Nombre LIKE 'Cultivo Antibiograma' OR Nombre LIKE 'Coproparasitológico'";
                    foreach (System.Data.DataRow dr in Lg.rc.ExecuteDataTable(sql).Rows)
                    {
                        if (Lg.rc.Tables["ProductosServicios"].ExistsID(dr["ID"].ToString()))
                            Lg.rc.ExecuteNonQuery("UPDATE ProductosServicios SET EsEstudioComplementario = -1 WHERE IDProducto = " + dr["ID"].ToString());
                        else
                            Lg.Update.InsertProductosServicios(int.Parse(dr["ID"].ToString()), 0, null, null, null, true, false);
                    }

                    Lg.rc.UpdateTable(new Datos().EstudiosCDetalle);
                    Lg.rc.CreateRelations(new Datos(), "EstudiosCDetalle");

                    // The combo filters show only products flagged by the loops above,
                    // complementary studies for MascotasEC and imaging studies for MascotasEI.
                    // SetFieldDisplayIndex with 0 puts each study field first in the form.
                    Once.Data.RuntimeInsertConfig irc = Lg.rc.Config.GetDefaultInsertConfig("MascotasClinica");

                    irc.GetIFC("MascotasEC.IDEstudio_ProductosServicios").InsertFieldObject.ColSpan = 2;
                    irc.GetIFC("MascotasEC.IDEstudio_ProductosServicios").ComboFilter = "ProductosServicios.EsEstudioComplementario = -1";
                    irc.SetFieldDisplayIndex(irc.GetIFC("MascotasEC.IDEstudio_ProductosServicios"), 0);
                    irc.GetIFC("MascotasEC.IDDiagnostico").InsertFieldObject.ColSpan = 2;
                    irc.GetIFC("MascotasEC.IDDiagnostico").ComboInputMode = Once.Data.ComboInputMode.TextBox;
                    irc.GetIFC("MascotasEC.Notas").InsertFieldObject.ColSpan = 2;

                    irc.GetIFC("MascotasEI.IDEstudio_ProductosServicios").InsertFieldObject.ColSpan = 2;
                    irc.GetIFC("MascotasEI.IDEstudio_ProductosServicios").ComboFilter = "ProductosServicios.EsEstudioPorImagen = -1";
                    irc.SetFieldDisplayIndex(irc.GetIFC("MascotasEI.IDEstudio_ProductosServicios"), 0);
                    irc.GetIFC("MascotasEI.IDDiagnostico").InsertFieldObject.ColSpan = 2;
                    irc.GetIFC("MascotasEI.IDDiagnostico").ComboInputMode = Once.Data.ComboInputMode.TextBox;
                    irc.GetIFC("MascotasEI.Notas").InsertFieldObject.ColSpan = 2;

                    irc.GetIFC("Diagnosticos.IDTratamiento").InsertFieldObject.ColSpan = 2;

                    // Same handling for imaging products found by name. They get
                    // EsEstudioPorImagen instead of EsEstudioComplementario.
                    sql = "SELECT * FROM Productos WHERE Nombre LIKE 'Ecografía domicilio' OR Nombre LIKE 'Ecografía' OR Nombre LIKE 'Radiografía domicilio' OR Nombre LIKE 'Radiografía'";
                    foreach (System.Data.DataRow dr in Lg.rc.ExecuteDataTable(sql).Rows)
                    {
                        if (Lg.rc.Tables["ProductosServicios"].ExistsID(dr["ID"].ToString()))
                            Lg.rc.ExecuteNonQuery("UPDATE ProductosServicios SET EsEstudioPorImagen = -1 WHERE IDProducto = " + dr["ID"].ToString());
                        else
                            Lg.Update.InsertProductosServicios(int.Parse(dr["ID"].ToString()), 0, null, null, null, false, true);
                    }

                    // Repeats the diagnosis conversion for MascotasEI. The rules are the same:
                    // 249-character cut for long texts, full text in Notas, and the new ID taken
                    // from GetMaxID. The study product of each row is flagged as an imaging study.
                    sql = "SELECT * FROM MascotasEI";
                    foreach (System.Data.DataRow dr in Lg.rc.ExecuteDataTable(sql).Rows)
                    {
                        string diagnostico = "";
                        if (dr["Diagnostico"] != DBNull.Value)
                            diagnostico = dr["Diagnostico"].ToString();

                        if (diagnostico != "")
                        {
                            int idDiagnostico;
                            if (!Lg.rc.Tables["Diagnosticos"].ExistsDescriptor(diagnostico))
                            {
                                if (diagnostico.Length >= 250)
                                {
                                    Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) VALUES ('" + diagnostico.Substring(0, 249).Replace("'", "''") + "')");
                                    Lg.rc.ExecuteNonQuery("UPDATE MascotasEI SET Notas = '" + diagnostico.Replace("'", "''") + "' WHERE IDMascotasClinica = " + dr["IDMascotasClinica"].ToString());
                                }
                                else
                                    Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) VALUES ('" + diagnostico.Replace("'", "''") + "')");

                                idDiagnostico = int.Parse(Lg.rc.Tables["Diagnosticos"].GetMaxID().ToString());
                            }
                            else
                                idDiagnostico = int.Parse(Lg.rc.Tables["Diagnosticos"].FindDescriptor(diagnostico).ToString());

                            Lg.rc.ExecuteNonQuery("UPDATE MascotasEI SET IDDiagnostico = " + idDiagnostico + " WHERE IDMascotasClinica = " + dr["IDMascotasClinica"].ToString());
                        }

                        if (Lg.rc.Tables["ProductosServicios"].ExistsID(dr["IDEstudio_ProductosServicios"].ToString()))
                            Lg.rc.ExecuteNonQuery("UPDATE ProductosServicios SET EsEstudioPorImagen = -1 WHERE IDProducto = " + dr["IDEstudio_ProductosServicios"].ToString());
                        else
                            Lg.Update.InsertProductosServicios(int.Parse(dr["IDEstudio_ProductosServicios"].ToString()), 0, null, null, null, false, true);
                    }

                    Lg.rc.ExecuteNonQuery("ALTER TABLE MascotasEI DROP COLUMN Diagnostico");
                    Lg.rc.Config.GetDefaultInsertConfig("MascotasClinica").GetIFC("MascotasEI.IDDiagnostico").InsertFieldObject.ColSpan = 2;

                    // 'Sevicios' is renamed only when no 'Servicios' category exists yet and the
                    // misspelled one does. This avoids two categories with the same name.
                    if (!Lg.rc.Tables["ProductosCategorias"].ExistsDescriptor("Servicios") && Lg.rc.Tables["ProductosCategorias"].ExistsDescriptor("Sevicios"))
                        Lg.rc.ExecuteNonQuery("UPDATE ProductosCategorias SET Nombre = 'Servicios' WHERE Nombre = 'Sevicios'");

                    // Sets ES labels for the new study and diagnosis tables and fields, after all
                    // the schema changes of this step.
                    Lg.rc.Config.SetLocalizationLabelText("EstudiosCDetalle.IDEstudiosCItems", "ES", "Ítem");
                    Lg.rc.Config.SetLocalizationLabelText("EstudiosCItems", "ES", "Estudios complementarios - Ítems");
                    Lg.rc.Config.SetLocalizationLabelText("Diagnosticos", "ES", "Diagnósticos");
                    Lg.rc.Config.SetLocalizationLabelText("Sintomas", "ES", "Síntomas");
                    Lg.rc.Config.SetLocalizationLabelText("MascotasEC.IDDiagnostico", "ES", "Diagnóstico");
                    Lg.rc.Config.SetLocalizationLabelText("MascotasEI.IDDiagnostico", "ES", "Diagnóstico");
                    Lg.rc.Config.SetLocalizationLabelText("Diagnosticos.IDTratamiento", "ES", "Tratamiento");

                    // Each product ID from 16 to 22 gets its item list only if that product
                    // exists, with one EstudiosCDetalle row per list element. For example, when
                    // product 21 exists, four rows are added, pairing 21 with items 97 to 100.
                    // Some item IDs appear in the lists of more than one product.
                    if (Lg.rc.Tables["Productos"].ExistsID(16))
                        foreach (int item in new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10, 11, 13, 14, 17, 18, 19, 20, 21 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (16, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(17))
                        foreach (int item in new[] { 22, 23, 24, 25, 26, 27, 28, 30, 33, 13, 35, 37, 38, 39, 40 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (17, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(18))
                        foreach (int item in new[] { 41, 42, 43, 44, 45, 46, 72, 47, 71, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (18, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(19))
                        foreach (int item in new[] { 65, 66, 67, 68, 69, 70, 46, 72, 73, 67, 74, 75, 76, 77, 78, 79, 80, 81, 82 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (19, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(20))
                        foreach (int item in new[] { 83, 84, 85, 87, 88, 71, 89, 90, 91, 92, 6, 93, 94, 95, 96, 103 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (20, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(21))
                        foreach (int item in new[] { 97, 98, 99, 100 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (21, " + item + ")");

                    if (Lg.rc.Tables["Productos"].ExistsID(22))
                        foreach (int item in new[] { 101, 99, 102 })
                            Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (22, " + item + ")");

                    // One Lg.rc.Config.Save writes every insert config change made in this step
                    // before Cfg moves to 744.
                    Lg.rc.Config.Save();

                    Once.Config.Config.Cfg.Version = 744;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 744)
                {
                    Once.Config.Config.Cfg.Version = 745;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 745)
                {
                    Once.Config.Config.Cfg.Version = 746;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 746)
                {
                    Once.Config.Config.Cfg.Version = 747;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 747)
                {
                    Once.Config.Config.Cfg.Version = 748;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 748)
                {
                    // Update_749 on the global Lg.Update runs before the group titles are set and
                    // before the version is raised to 749.
                    Once.LogicaGlobal.LogicaGlobal.Lg.Update.Update_749();

                    // Sets group titles for four keys with culture "es", written in lower case
                    // here.
                    Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesBancos.IDCliente", "es", "Bancos");
                    Lg.rc.Config.SetLocalizationTable_Group_Title("ClientesTarjetas.IDCliente", "es", "Tarjetas");
                    Lg.rc.Config.SetLocalizationTable_Group_Title("Clientes", "es", "Propietarios");
                    Lg.rc.Config.SetLocalizationTable_Group_Title("MascotasAntecedentesFamiliares.IDMascota", "es", "Antecedentes familiares");

                    Once.Config.Config.Cfg.Version = 749;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 749)
                {
                    Once.Config.Config.Cfg.Version = 750;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 750)
                {
                    // Turns on automatic compact and repair of the Access database and saves
                    // Lg.rc.Config before the version moves on.
                    Lg.rc.Config.AutomaticAccessCompactAndRepair = true;
                    Lg.rc.Config.Save();

                    Once.Config.Config.Cfg.Version = 751;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 751)
                {
                    // Replaces the visual settings for buttons, the top bar, section labels,
                    // section panel borders and button flat style. The new values are written when
                    // Cfg is saved at the end of this block.
                    Once.Config.Config.Cfg.Visual.TipoBotones1 = Once.Config.Visual.TipoBotones.Degrade2;
                    Once.Config.Config.Cfg.Visual.BarraSuperior = new Once.Lib.Degrade(System.Drawing.Color.White, System.Drawing.Color.White, Once.Lib.Degrade.DegradeTypes.Tool);
                    Once.Config.Config.Cfg.Visual.LblSeccionFore = System.Drawing.Color.FromArgb(115, 72, 152);
                    Once.Config.Config.Cfg.Visual.LblSeccionFont = new System.Drawing.Font("Arial Black", 11.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    Once.Config.Config.Cfg.Visual.PnlSeccionBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    Once.Config.Config.Cfg.Visual.BtnFlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    Lg.rc.Config.Save();

                    // PutPagoSelvoLixATresMeses runs after the visual settings are saved and before
                    // the shortcuts are removed.
                    PutPagoSelvoLixATresMeses();

                    // Removes three desktop shortcuts by name. File.Delete does not throw for a
                    // missing file, and the empty catch ignores any other error, such as a denied
                    // delete, so this step still reaches the version change.
                    try
                    {
                        var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        System.IO.File.Delete(System.IO.Path.Combine(desktop, "Doctor Vet Plus.lnk"));
                        System.IO.File.Delete(System.IO.Path.Combine(desktop, "Doctor Vet.lnk"));
                        System.IO.File.Delete(System.IO.Path.Combine(desktop, "DoctorVet.lnk"));
                    }
                    catch { }

                    Once.Config.Config.Cfg.Version = 752;
                    Once.Config.Config.Cfg.Save();
                }

                // From 752 to 759 the steps only advance the number, so any of these values
                // reaches 760 in the same call.
                if (Once.Config.Config.Cfg.Version == 752)
                {
                    Once.Config.Config.Cfg.Version = 753;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 753)
                {
                    Once.Config.Config.Cfg.Version = 754;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 754)
                {
                    Once.Config.Config.Cfg.Version = 755;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 755)
                {
                    Once.Config.Config.Cfg.Version = 756;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 756)
                {
                    Once.Config.Config.Cfg.Version = 757;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 757)
                {
                    Once.Config.Config.Cfg.Version = 758;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 758)
                {
                    Once.Config.Config.Cfg.Version = 759;
                    Once.Config.Config.Cfg.Save();
                }

                if (Once.Config.Config.Cfg.Version == 759)
                {
                    Once.Config.Config.Cfg.Version = 760;
                    Once.Config.Config.Cfg.Save();
                }

                // After all steps, removes the installer named after the version now stored. For
                // example, at 760 it removes actSelvoLix760.exe.
                if (System.IO.File.Exists(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix" + Once.Config.Config.Cfg.Version + ".exe"))
                    System.IO.File.Delete(Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetAppDataDir() + "actSelvoLix" + Once.Config.Config.Cfg.Version + ".exe");
            }
        }
    }
}
