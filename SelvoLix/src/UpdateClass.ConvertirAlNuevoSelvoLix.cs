/*
 * Copies a clinic's data from a set of older Access files (clientes.mdb, finanzas.mdb,
 * drsnooping.mdb and, when it exists, os.mdb) into the tables reached through Lg.rc, then writes
 * settings into Config.Cfg. The single method first refuses to run unless the old version value is
 * high enough and the target holds almost nothing. It then imports the following, in order: lookup
 * lists, clients, pets, users, clinical records, lab studies, products, supply plans,
 * prepaid-medicine data, purchases, sales and agenda entries. Last, it recomputes client flags,
 * message templates and mail settings. The order matters because later steps find rows made
 * earlier by searching for old IDs, for instance the old idc in
 * ClientesAmpliado.CodigoPersonalizado, the old ida in Productos.Notas and the old idu in
 * Usuarios.Notas. An unmatched lookup usually makes a loop skip its row, but several lookups feed
 * straight into int.Parse and throw.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Once.Data;
using Once.Lib;
using Once.LogicaGlobal;
using Once.Config;

namespace SelvoLix
{
    internal partial class Logica
    {
        internal partial class UpdateClass
        {
            /// <summary>
            /// rutaALasBasesViejas is the folder that holds the old .mdb files and the mascotas
            /// image subfolders. Every path is built by appending a backslash and a name to it. The
            /// method returns false from its two early checks and true when it reaches the end. A
            /// failure in between comes out as an exception, and this method has no step that
            /// undoes the inserts already made.
            /// </summary>
            internal bool ConvertirAlNuevoSelvoLix(string rutaALasBasesViejas)
            {
                // This is set before anything is read through Lg.rc, so every table access in the
                // rest of the run sees UseCache turned off.
                Lg.rc.UseCache = false;

                // Three connections are opened on the same folder: clientes.mdb feeds clients,
                // pets and clinical data, and finanzas.mdb feeds products, purchases and sales.
                // drsnooping.mdb, held in rcSoporte, supplies the Configuracion, Usuarios,
                // Regimen, TareasAgenda and Veterinaria tables.
                RuntimeConnection rcClientes = new RuntimeConnection(CommonDB.GetConnectionString(rutaALasBasesViejas + "\\clientes.mdb", "YOUR_DB_PASSWORD"));
                RuntimeConnection rcFinanzas = new RuntimeConnection(CommonDB.GetConnectionString(rutaALasBasesViejas + "\\finanzas.mdb", "YOUR_DB_PASSWORD"));
                RuntimeConnection rcSoporte = new RuntimeConnection(CommonDB.GetConnectionString(rutaALasBasesViejas + "\\drsnooping.mdb", "YOUR_DB_PASSWORD"));
                // os.mdb is optional. rcOS stays null when the file is absent, and that skips the
                // prepaid-medicine block further down and the UsarMedicinaPrepaga check near the
                // end.
                RuntimeConnection rcOS = null;
                if (File.Exists(rutaALasBasesViejas + "\\os.mdb")) rcOS = new RuntimeConnection(CommonDB.GetConnectionString(rutaALasBasesViejas + "\\os.mdb", "YOUR_DB_PASSWORD"));

                // Configuracion.Ver must hold text that int.Parse accepts. A null or non-numeric
                // value throws here, before anything has been written.
                int ver = int.Parse(rcSoporte.ExecuteScalar("SELECT Ver FROM Configuracion").ToString());
                // An old database whose Ver is below 610 is rejected with a message, and the
                // method returns false without touching Lg.rc.
                if (ver < 610)
                {
                    MessageBox.Show("Solo es posible actualizar la última versión de Doctor Vet 6.1.0. Por favor, primero actualiza a 6.1.0. o superior.");
                    return false;
                }

                // The target must be empty of clients, pets and sales and may hold at most one
                // user. That one user is the administrator that is deleted and replaced by the old
                // users further down, so a second run on an already migrated database stops here.
                if (Lg.rc.Tables["Clientes"].RowsCount > 0 ||
                    Lg.rc.Tables["Mascotas"].RowsCount > 0 ||
                    Lg.rc.Tables["Ventas"].RowsCount > 0 ||
                    Lg.rc.Tables["Usuarios"].RowsCount > 1)
                {
                    MessageBox.Show("Solo es posible actualizar una instancia vacía de SelvoLix. Por favor, desinstala y vuelve a instalar SelvoLix para comenzar de cero.");
                    return false;
                }


                // Species and coat lists are imported first, because the breed loop below looks
                // species up by name and the pet loop looks up all three lists.
                DataTable dtEspecies = rcClientes.ExecuteDataTable("SELECT * FROM MLEspecies");
                foreach (DataRow row in dtEspecies.Rows)
                    InsertMascotasEspecies(row["Nom"].ToString());

                DataTable dtPelajes = rcClientes.ExecuteDataTable("SELECT * FROM MLPelajes");
                foreach (DataRow row in dtPelajes.Rows)
                    InsertMascotasPelajesPelos(row["Nom"].ToString());

                // Each old breed is linked to a species by name. Its esp id is turned into the old
                // species name, and that name is then searched in MascotasEspecies, which the loop
                // above has just filled.
                DataTable dtRazas = rcClientes.ExecuteDataTable("SELECT * FROM MLRazas");
                foreach (DataRow row in dtRazas.Rows)
                {
                    // The old esp value is put into the SQL text as it is, so it has to be a
                    // number for the query to parse.
                    object auxEspeciesNombre = rcClientes.ExecuteScalar("SELECT Nom FROM MLEspecies WHERE ID = " + row["esp"].ToString());
                    if (auxEspeciesNombre != null)
                    {
                        // Single quotes in the name are doubled so that a name such as O'Hara
                        // stays inside the SQL string literal. No wildcards are added, so LIKE
                        // compares the whole name.
                        object idEspecies = Lg.rc.ExecuteScalar("SELECT ID FROM MascotasEspecies WHERE Nombre LIKE '" + auxEspeciesNombre.ToString().Replace("'", "''") + "'");
                        // When the old species exists but no matching new species is found, the
                        // breed is not inserted at all.
                        if (idEspecies != null)
                            InsertMascotasRazas(row["Nom"].ToString(), idEspecies);
                    }
                    else
                        InsertMascotasRazas(row["Nom"].ToString(), null);
                }

                // The join brings in two columns called Nom. They are read below by their
                // table-qualified names, CLLocalidad.Nom and CLDepartamento.Nom. The LEFT JOIN
                // keeps localities that have no department.
                DataTable dtLocalidades = rcClientes.ExecuteDataTable("SELECT * FROM CLLocalidad LEFT JOIN CLDepartamento ON CLLocalidad.Dep = CLDepartamento.ID");
                string localidad;
                foreach (DataRow row in dtLocalidades.Rows)
                {
                    // Builds the region name as "locality / department". For example, Centro with
                    // department Norte gives "Centro / Norte", a locality with no department gives
                    // "Centro", and a department alone gives "Norte". The client loop below
                    // rebuilds this string to find the region again.
                    localidad = row["CLLocalidad.Nom"].ToString();
                    if (row["CLDepartamento.Nom"].ToString() != "")
                    {
                        if (localidad != "")
                            localidad += " / " + row["CLDepartamento.Nom"].ToString();
                        else
                            localidad = row["CLDepartamento.Nom"].ToString();
                    }

                    // The old cp and ctel values go along with the region name unchanged.
                    InsertListaRegiones(localidad, row["cp"], row["ctel"]);
                }

                DataTable dtMarketing = rcClientes.ExecuteDataTable("SELECT * FROM CLMarketing");
                foreach (DataRow row in dtMarketing.Rows)
                    InsertClientesMarketing(row["Nom"].ToString());

                // Clients need the regions and marketing lists above, because their region and
                // marketing source are resolved by name against those new tables.
                DataTable dtClientes = rcClientes.ExecuteDataTable("SELECT * FROM Clientes");
                object loc; object telefonos;
                foreach (DataRow row in dtClientes.Rows)
                {
                    // FindPk results are concatenated with "", so a locality that is not found
                    // becomes an empty string instead of null. The department is appended with " /
                    // " in the same form used when ListaRegiones was filled, so that
                    // FindDescriptor can match the region name.
                    string auxLoc = rcClientes.Tables["CLLocalidad"].FindPk(row["Loc"]) + "";
                    object dep = rcClientes.Tables["CLDepartamento"].FindPk(row["Dep"]);
                    if (dep != null && dep.ToString() != "")
                        auxLoc += " / " + dep.ToString();
                    // loc is whatever FindDescriptor returns for the rebuilt name. A region that
                    // cannot be matched passes null to InsertClientes.
                    loc = Lg.rc.Tables["ListaRegiones"].FindDescriptor(auxLoc);
                    // Joins the two phone fields with a comma. For example, tel2 "4411" and telc2
                    // "15-22" give "4411, 15-22", and an empty tel2 gives just "15-22".
                    telefonos = row["tel2"].ToString();
                    if (row["telc2"].ToString() != "")
                    {
                        if (telefonos.ToString() != "")
                            telefonos = telefonos + ", " + row["telc2"].ToString();
                        else
                            telefonos = row["telc2"].ToString();
                    }

                    string email = "";
                    // An address is copied only when the field is not DBNull and IsEmail accepts
                    // it. Anything else leaves the client with an empty e-mail.
                    if (row["Email"] != DBNull.Value && Once.Lib.Common.IsEmail(row["email"].ToString()))
                        email = row["Email"].ToString();

                    // A client is created from the old name, address, phones, identification,
                    // notes and start date (feci). A null result skips the extra rows for this
                    // client, but later steps that look for the client by its old idc simply find
                    // nothing.
                    object IDCliente = InsertClientes(row["ayn"].ToString(), loc, row["dir"], telefonos, email, row["identif"], row["obs"], row["feci"]);
                    if (IDCliente != null)
                    {
                        // The old marketing id is turned into its name in CLMarketing, and that
                        // name is then matched in ClientesMarketing. If either lookup fails,
                        // marketing ends up null.
                        object marketing = rcClientes.Tables["CLMarketing"].FindScalar("id", row["mark"], "nom");
                        if (marketing != null)
                            marketing = Lg.rc.Tables["ClientesMarketing"].FindDescriptor(marketing.ToString());
                        // The last argument is the old idc. Pets, prepaid-medicine members,
                        // payments and sales later find this client by searching
                        // ClientesAmpliado.CodigoPersonalizado for that same idc.
                        InsertClientesAmpliado(int.Parse(IDCliente.ToString()), null, null, marketing, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, row["idc"]);
                        InsertClientesComunicacion(int.Parse(IDCliente.ToString()), false, true, null, null, null, null, null);
                        // FaltaMail must hold text that bool.Parse accepts, such as True or False.
                        // An empty or DBNull value throws. When it is true, the new client is
                        // marked as missing e-mail data.
                        if (bool.Parse(row["FaltaMail"].ToString()))
                            LogicaGlobal.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(int.Parse(IDCliente.ToString()), TiposMediosTareasDoctorVet.Email, true);
                    }
                }

                // The character list is built from the values stored on the pets themselves.
                // InsertMascotasCaracteres is called once per pet row, so a value that several
                // pets share is passed several times.
                DataTable dtCaracteres = rcClientes.ExecuteDataTable("SELECT Car FROM Mascotas");
                foreach (DataRow row in dtCaracteres.Rows)
                    InsertMascotasCaracteres(row["car"].ToString());

                DataTable dtMascotas = rcClientes.ExecuteDataTable("SELECT * FROM Mascotas");
                foreach (DataRow row in dtMascotas.Rows)
                {
                    // The owner is found by the old idc that was stored with each new client. Pets
                    // whose owner was not imported are skipped, along with all of their data.
                    object IDCliente = Lg.rc.Tables["ClientesAmpliado"].FindScalar("CodigoPersonalizado", row["idc"], "IDCliente");
                    if (IDCliente != null)
                    {
                        // Breed, species and coat are turned from old ids into old names, and
                        // those names are then matched in the new lists. A failed step leaves the
                        // value null.
                        object raza = rcClientes.Tables["MLRazas"].FindScalar(row["raz"], "nom");
                        if (raza != null)
                            raza = Lg.rc.Tables["MascotasRazas"].FindDescriptor(raza.ToString());

                        object especie = rcClientes.Tables["MLEspecies"].FindScalar(row["esp"], "Nom");
                        if (especie != null)
                            especie = Lg.rc.Tables["MascotasEspecies"].FindDescriptor(especie.ToString());

                        object pelaje = rcClientes.Tables["MLPelajes"].FindScalar(row["pel"], "Nom");
                        if (pelaje != null)
                            pelaje = Lg.rc.Tables["MascotasPelajesPelos"].FindDescriptor(pelaje.ToString());

                        // A ser value of "1" marks the owner through MarcarClienteConServicio.
                        // This is done per pet, so an owner with several such pets is marked more
                        // than once.
                        if (row["ser"].ToString() == "1")
                            MarcarClienteConServicio(int.Parse(IDCliente.ToString()));

                        // Character is matched directly on the old text, since the new list was
                        // built from those same values.
                        object car = Lg.rc.Tables["MascotasCaracteres"].FindScalar("Nombre", row["car"], "ID");

                        // Both rep and ped must parse as booleans, so a DBNull in either field
                        // throws here.
                        bool repro = bool.Parse(row["rep"].ToString());
                        bool pedigree = bool.Parse(row["ped"].ToString());
                        // Builds the sex name from the old code and two flags. Code 1 starts with
                        // Macho and code 2 with Hembra, and both add " Pedigree" and then the
                        // reproductor word when the flags are set. For example, code 2 with ped
                        // and rep both true gives "Hembra Pedigree Reproductora". Code 3 gives
                        // "Macho castrado", and any other code gives "Hembra castrada".
                        string sexo = row["sex"].ToString();
                        string sexoStr;
                        if (sexo == "1")
                        {
                            sexoStr = "Macho";
                            if (pedigree)
                                sexoStr = sexoStr + " Pedigree";
                            if (repro)
                                sexoStr = sexoStr + " Reproductor";
                        }
                        else if (sexo == "2")
                        {
                            sexoStr = "Hembra";
                            if (pedigree)
                                sexoStr = sexoStr + " Pedigree";
                            if (repro)
                                sexoStr = sexoStr + " Reproductora";
                        }
                        else if (sexo == "3")
                            sexoStr = "Macho castrado";
                        else
                            sexoStr = "Hembra castrada";
                        // The built name must match a MascotasSexos.Nombre exactly. If it does
                        // not, IDSexo is null and the pet is inserted without a sex.
                        object IDSexo = Lg.rc.Tables["MascotasSexos"].FindScalar("Nombre", sexoStr, "ID");

                        // The pet is created from the old name, birth date (fecn), weight, death
                        // field (dec), chip, old idm, notes and start date.
                        object IDMascota = InsertMascotas(int.Parse(IDCliente.ToString()), row["nom"].ToString(), raza, pelaje, car, row["fecn"], row["pes"], IDSexo, row["dec"], row["chip"], row["idm"], row["obs"], row["feci"]);
                        if (IDMascota != null)
                        {
                            // The old idm is passed here. Every later step that deals with pets,
                            // including clinic, labs, X-rays, ultrasound, supplies, boarding,
                            // inherited diseases, sales and agenda, finds the new pet by searching
                            // MascotasAmpliado.CodigoPersonalizado for it.
                            InsertMascotasAmpliado(int.Parse(IDMascota.ToString()), null, null, null, null, row["idm"]);
                            // The old photo is expected at mascotas\fot\<idm>.bmp, for example
                            // mascotas\fot\17.bmp for idm 17. The path is passed by ref, so
                            // InsertRecursos may change strFichero.
                            string strFichero = rutaALasBasesViejas + "\\mascotas\\fot\\" + row["idm"] + ".bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("Mascotas", int.Parse(IDMascota.ToString()), ref strFichero, null, null);
                        }
                    }
                }

                // Before the old users come in, the existing administrator is removed. Its ID is
                // read first so that it can be cleared from ProductosServicios and then deleted.
                object idUsuarioAdmin = LogicaGlobal.Lg.Usuarios.GetFirstUsuarioAdministrador();
                // This UPDATE runs before the DELETE so that no ProductosServicios row keeps
                // pointing at the user ID being removed.
                string sql = "UPDATE ProductosServicios SET IDUsuarioComunmenteAsignado = NULL WHERE IDUsuarioComunmenteAsignado = " + idUsuarioAdmin.ToString();
                Lg.rc.ExecuteNonQuery(sql);
                sql = "DELETE FROM Usuarios WHERE ID = " + idUsuarioAdmin.ToString();
                Lg.rc.ExecuteNonQuery(sql);

                DataTable dtUsuarios = rcSoporte.ExecuteDataTable("SELECT * FROM Usuarios");
                foreach (DataRow row in dtUsuarios.Rows)
                {
                    // The old idu goes in as the user's Notas value. Clinical entries, purchases,
                    // expenses and sales later find their user with a Notas search on that idu and
                    // fall back to the administrator when nothing matches.
                    object IDUsuario = InsertUsuarios(row["nom"].ToString(), null, null, null, null, row["up"], null, row["idu"], null);
                    // The SetUsuarioComun call is made only for old users whose ut field is "1".
                    if (IDUsuario != null && row["ut"].ToString() == "1")
                        LogicaGlobal.Lg.Usuarios.SetUsuarioComun(int.Parse(IDUsuario.ToString()), 14, 15); //14 Accesorios, 15 inyectables
                }

                // The administrator is looked up again here, after the import, because the one
                // read at the top was deleted. This ID is the user for every record below that has
                // no user of its own, and the fallback for unmatched users.
                int idUsuarioAdministracionInt = LogicaGlobal.Lg.Usuarios.GetFirstUsuarioAdministrador();

                DataTable dtClinica = rcClientes.ExecuteDataTable("SELECT * FROM MClinica");
                // One hidden RichTextBox is reused for every record. Setting Text and then reading
                // Rtf turns the old plain-text note into RTF, so both forms can be stored.
                System.Windows.Forms.RichTextBox rtbNotaExpediente = new System.Windows.Forms.RichTextBox();
                foreach (DataRow row in dtClinica.Rows)
                {
                    object IDMascota = row["idm"];
                    // IDMascota first holds the old idm and is then replaced by the new pet ID
                    // found through MascotasAmpliado. Records of pets that were not imported are
                    // skipped.
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        object IDUsuario = row["idu"];
                        // The record's author is found by the old idu stored in Usuarios.Notas,
                        // with quotes doubled for the SQL literal. When no user matches, the
                        // administrator is used.
                        IDUsuario = Lg.rc.ExecuteScalar("SELECT ID FROM Usuarios WHERE Notas = '" + IDUsuario.ToString().Replace("'", "''") + "'");
                        if (IDUsuario == null)
                            IDUsuario = idUsuarioAdministracionInt;
                        // fec must parse as a date. A DBNull becomes "" and makes DateTime.Parse
                        // throw.
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()));
                        if (IDExpediente != null)
                        {
                            // The note text is placed in the RichTextBox just before it is read,
                            // so Rtf and Text both describe this row's cli field. The old tmp and
                            // pes fields are stored with them.
                            rtbNotaExpediente.Text = row["cli"].ToString();
                            InsertMascotasClinicaExploracion(int.Parse(IDExpediente.ToString()), row["tmp"], row["pes"], rtbNotaExpediente.Rtf, rtbNotaExpediente.Text);
                            // Up to three images are attached. Their names are the idm, the
                            // idclinica and a digit from 1 to 3 joined with no separator, so idm
                            // 12 with idclinica 3 gives mascotas\cli\1231.bmp, 1232.bmp and
                            // 1233.bmp. Missing files are skipped.
                            string strFichero = rutaALasBasesViejas + "\\mascotas\\cli\\" + row["idm"] + row["idclinica"] + "1.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasClinica", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\cli\\" + row["idm"] + row["idclinica"] + "2.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasClinica", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\cli\\" + row["idm"] + row["idclinica"] + "3.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasClinica", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                        }
                    }
                }

                // Each urine test becomes a new clinical record written by the administrator.
                // Under it go a study for the product named "Química urinaria" and one detail row
                // per measured field.
                DataTable dtUrianalisis = rcClientes.ExecuteDataTable("SELECT * FROM MAUri");
                foreach (DataRow row in dtUrianalisis.Rows)
                {

                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        // idm is the old pet id. It is used below to read the pet's species
                        // from the old Mascotas table.
                        object idm = row["idm"];
                        int IDUsuario = idUsuarioAdministracionInt;
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), IDUsuario, DateTime.Parse(row["fecha"].ToString()));
                        if (IDExpediente != null)
                        {
                            // The product and every item name used below must exist in the target.
                            // A null from FindDescriptor reaches ToString() and throws a
                            // NullReferenceException, which ends the migration.
                            object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Química urinaria");
                            // The old obs text is stored on the study itself. The individual
                            // results go in as detail rows below.
                            object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, row["obs"]);
                            if (IDMascotasEC != null)
                            {
                                object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Método");
                                // Each old field ending in 2 is stored as text against the
                                // matching item. An empty or DBNull field is stored as an empty
                                // string, because DataRow values are converted with ToString.
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Metodo2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Color");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Color2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Aspecto");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Aspecto2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Densidad");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Densidad2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Proteínas");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Proteinas2"].ToString());
                                // Glucose and leukocyte items come in a dog and a cat version. The
                                // pet's old esp decides: "1" picks the canine item and any other
                                // value picks the feline one.
                                if (rcClientes.Tables["Mascotas"].Find(idm)["esp"].ToString() == "1")
                                    IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Glucosa canino");
                                else
                                    IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Glucosa felino");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Glucosa2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Biliares");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Biliares2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Sangre");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Sangre2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cetónicos");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Cetonicos2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Células");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Celulas2"].ToString());
                                if (rcClientes.Tables["Mascotas"].Find(idm)["esp"].ToString() == "1")
                                    IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Leucocitos canino");
                                else
                                    IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Leucocitos felino");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Leucositos2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Eritrocitos");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Eritrocitos2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cilindros");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Cilindros2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cristales");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Cristales2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Bacterias");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Bacterias2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Ph");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Ph2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Otros");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["Otros2"].ToString());

                            }

                        }

                    }

                }

                // Each stool test becomes a clinical record by the administrator, holding a
                // "Coproparasitológico" study with three text items: technique, biochemical
                // identification and sensitive antiparasitic.
                DataTable dtCoproparasitologico = rcClientes.ExecuteDataTable("SELECT * FROM MACopro");
                foreach (DataRow row in dtCoproparasitologico.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        int IDUsuario = idUsuarioAdministracionInt;
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), IDUsuario, DateTime.Parse(row["fecha"].ToString()));
                        if (IDExpediente != null)
                        {
                            object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Coproparasitológico");
                            // Unlike the urine test, this study is created with no observation
                            // text. Only the three detail fields carry data.
                            object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                            if (IDMascotasEC != null)
                            {
                                object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Técnica");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["tecnica2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Identificación bioquímica");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["identbio2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Antiparasitario sensible");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["antipsen2"].ToString());
                            }

                        }

                    }

                }

                // Each culture becomes a clinical record holding a "Cultivo antibiograma" study
                // with four items. Its sample-type value is read from the old column spelled
                // tmuetra2.
                DataTable dtCultivoSensibilidad = rcClientes.ExecuteDataTable("SELECT * FROM MACultivo");
                foreach (DataRow row in dtCultivoSensibilidad.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        int IDUsuario = idUsuarioAdministracionInt;
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), IDUsuario, DateTime.Parse(row["fecha"].ToString()));
                        if (IDExpediente != null)
                        {
                            object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Cultivo antibiograma");
                            object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                            if (IDMascotasEC != null)
                            {
                                object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tipo muestra");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["tmuetra2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tipo coloración");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["tcol2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Identificación bioquímica");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["identmues2"].ToString());
                                IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Antibiótico sensible");
                                InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["tantsen2"].ToString());
                            }

                        }

                    }

                }

                // Blood counts are imported only for pets whose old esp is 1 or 2. A pet whose Esp
                // lookup returns null, or whose value is above 2, gets no clinical record for that
                // row at all.
                DataTable dtHemograma = rcClientes.ExecuteDataTable("SELECT * FROM MAHemograma");
                foreach (DataRow row in dtHemograma.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        int IDUsuario = idUsuarioAdministracionInt;
                        // The old idm is put into the SQL text as it is, so it must be numeric for
                        // the query to parse.
                        object esp = rcClientes.ExecuteScalar("SELECT Esp FROM Mascotas WHERE IDM = " + row["idm"].ToString());
                        if (esp != null && int.Parse(esp.ToString()) <= 2)
                        {
                            object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), IDUsuario, DateTime.Parse(row["fec"].ToString()));
                            if (IDExpediente != null)
                            {
                                // Esp "1" uses the canine product and items. The only other value
                                // that can reach this point is 2, which goes to the feline branch.
                                if (esp.ToString() == "1")
                                {
                                    object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Hematología canina");
                                    object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                                    if (IDMascotasEC != null)
                                    {
                                        object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hematocrito canino");
                                        // The old table stores results in columns named "1" to
                                        // "22", and they are mapped to items by position. For
                                        // example, column "1" is the hematocrit and column "6" the
                                        // leukocytes.
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["1"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hemoglobina canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["2"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hematies canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["3"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Concentración media Hb. Glob. canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["4"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Volumen globular medio canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["5"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Leucocitos canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["6"].ToString());
                                        // Neutrophils, juvenile neutrophils, eosinophils,
                                        // lymphocytes and monocytes each exist twice in
                                        // EstudiosCItems, told apart by the unit's name. Columns 7
                                        // to 12 go to the versions whose unit is not '%', and
                                        // columns 13 to 18 go to the versions whose unit is '%'.
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["7"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos Juv.' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["8"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Eosinófilos canino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["9"].ToString());
                                        // Basófilos is found by name alone, so columns "10" and
                                        // "16" both go to whichever single item FindDescriptor
                                        // returns.
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Basófilos");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["10"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Linfocitos canino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["11"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Monocitos canino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["12"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["13"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos Juv.' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["14"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Eosinófilos canino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["15"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Basófilos");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["16"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Linfocitos canino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["17"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Monocitos canino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["18"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Plaquetas canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["19"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tiempo de coagulación canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["20"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tiempo de sangría canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["21"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tiempo de protombina");
                                        // The canine count has 22 columns. The extra one, column
                                        // "22", goes to the prothrombin-time item, which has no
                                        // feline counterpart below.
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["22"].ToString());
                                    }
                                }
                                else
                                {
                                    // The feline count uses the same column layout for columns 1
                                    // to 21, but with feline items. Neutrophils appear as mature
                                    // and band forms instead of plain and juvenile.
                                    object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Hematología felina");
                                    object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                                    if (IDMascotasEC != null)
                                    {
                                        object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hematocrito felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["1"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hemoglobina felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["2"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Hematies felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["3"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Concentración media Hb. Glob. felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["4"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Volumen globular medio felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["5"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Leucocitos felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["6"].ToString());
                                        // As in the canine branch, the unit name splits each cell
                                        // type. Columns 7 to 12 go to the non-'%' items and
                                        // columns 13 to 18 to the '%' items.
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos maduros' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["7"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos en banda' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["8"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Eosinófilos felino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["9"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Basófilos");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["10"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Linfocitos felino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["11"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Monocitos felino' AND ProductosUnidades.Nombre <> '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["12"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos maduros' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["13"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Neutrófilos en banda' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["14"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Eosinófilos felino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["15"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Basófilos");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["16"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Linfocitos felino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["17"].ToString());
                                        IDItem = Lg.rc.ExecuteScalar("SELECT EstudiosCItems.ID FROM EstudiosCItems LEFT JOIN ProductosUnidades ON EstudiosCItems.IDUnidad = ProductosUnidades.ID WHERE EstudiosCItems.Item = 'Monocitos felino' AND ProductosUnidades.Nombre = '%'");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["18"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Plaquetas felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["19"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tiempo de coagulación felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["20"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Tiempo de sangría felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["21"].ToString());
                                    }
                                }
                            }
                        }
                    }
                }

                // Blood chemistry follows the same species filter as the blood count: only old Esp
                // 1 or 2 is imported, and 1 is treated as dog.
                DataTable dtBioquimica = rcClientes.ExecuteDataTable("SELECT * FROM MABio");
                foreach (DataRow row in dtBioquimica.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        int IDUsuario = idUsuarioAdministracionInt;
                        object esp = rcClientes.ExecuteScalar("SELECT Esp FROM Mascotas WHERE IDM = " + row["idm"].ToString());
                        if (esp != null && int.Parse(esp.ToString()) <= 2)
                        {
                            object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), IDUsuario, DateTime.Parse(row["fec"].ToString()));
                            if (IDExpediente != null)
                            {
                                if (esp.ToString() == "1")
                                {
                                    object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Bioquímica sanguínea caninos");
                                    object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                                    if (IDMascotasEC != null)
                                    {
                                        // Canine chemistry maps columns "1" to "25" by position.
                                        // The order differs from the feline layout, for example
                                        // column "1" is uric acid here but total protein for cats.
                                        object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Ácido úrico");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["1"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Albúminas canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["2"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Globulinas canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["3"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Alb. : Glob.");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["4"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Creatinina canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["5"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Glucosa canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["6"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cálcio");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["7"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Fósforo canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["8"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Amilasa");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["9"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Colesterol canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["10"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Triglicéridos canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["11"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Fosfata alcalina canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["12"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Bilirrubina total canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["13"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Bilirrubina dir");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["14"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Bilirrubina indirecta");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["15"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Fibrinógeno");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["16"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Proteínas totales canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["17"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("GOT canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["18"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("GPT canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["19"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Lipasa");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["20"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("GGT");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["21"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("T3");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["22"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("T4");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["23"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("CPK");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["24"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Úrea canino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["25"].ToString());
                                    }
                                }
                                else
                                {
                                    // Feline chemistry maps columns "1" to "19". Columns "3" and
                                    // "10" both go to the Globulinas felino item, so such a study
                                    // gets two detail rows for it.
                                    object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Bioquímica sanguínea felinos");
                                    object IDMascotasEC = InsertMascotasEC(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, null);
                                    if (IDMascotasEC != null)
                                    {
                                        object IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Proteínas totales felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["1"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Albúminas felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["2"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Globulinas felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["3"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Alb. : Glob.");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["4"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Úrea felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["5"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Creatinina felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["6"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Glucosa felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["7"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cálcio");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["8"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Fósforo felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["9"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Globulinas felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["10"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Colesterol felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["11"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Triglicéridos felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["12"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("GOT felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["13"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("GPT felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["14"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Fosfata alcalina felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["15"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Bilirrubina total felino");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["16"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Potasio");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["17"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Sodio");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["18"].ToString());
                                        IDItem = Lg.rc.Tables["EstudiosCItems"].FindDescriptor("Cloro");
                                        InsertMascotasECDetalle(int.Parse(IDMascotasEC.ToString()), int.Parse(IDItem.ToString()), row["19"].ToString());
                                    }
                                }

                            }
                        }

                    }

                }

                // Each X-ray becomes a clinical record by the administrator with a "Radiografía"
                // imaging entry. Its text is est and desc joined with " - ", so "Tórax" and
                // "normal" give "Tórax - normal".
                DataTable dtRayos = rcClientes.ExecuteDataTable("SELECT * FROM MRayos");
                foreach (DataRow row in dtRayos.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        object IDUsuario = idUsuarioAdministracionInt;
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()));
                        if (IDExpediente != null)
                        {
                            object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Radiografía");
                            InsertMascotasEI(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, row["est"].ToString() + " - " + row["desc"]);
                            // A single image is looked for at mascotas\ray\<idm><idray>.bmp, for
                            // example 125.bmp for idm 12 and idray 5.
                            string strFichero = rutaALasBasesViejas + "\\mascotas\\ray\\" + row["idm"] + row["idray"] + ".bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                        }

                    }
                }

                // Ultrasound rows follow the X-ray pattern with product "Ecografía" and up to six
                // images.
                DataTable dtEcografias = rcClientes.ExecuteDataTable("SELECT * FROM MEco");
                foreach (DataRow row in dtEcografias.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        object IDUsuario = idUsuarioAdministracionInt;
                        object IDExpediente = InsertMascotasClinica(int.Parse(IDMascota.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()));
                        if (IDExpediente != null)
                        {
                            object IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Ecografía");
                            InsertMascotasEI(int.Parse(IDExpediente.ToString()), int.Parse(IDProducto.ToString()), null, row["est"].ToString() + " - " + row["desc"]);
                            // Image names are idm, ideco and a digit from 1 to 6 with no
                            // separator, so idm 12 with ideco 5 gives 1251.bmp to 1256.bmp. Files
                            // that do not exist are skipped one by one.
                            string strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "1.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "2.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "3.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "4.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "5.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                            strFichero = rutaALasBasesViejas + "\\mascotas\\eco\\" + row["idm"] + row["ideco"] + "6.bmp";
                            if (Once.Lib.IO.IsExistingFile(strFichero))
                                LogicaGlobal.Lg.InsertRecursos("MascotasEI", int.Parse(IDExpediente.ToString()), ref strFichero, null, null);
                        }

                    }
                }

                // Product categories have to exist before the articles are imported, because
                // articles are placed in a category by its name.
                DataTable dtCategorias = rcFinanzas.ExecuteDataTable("SELECT * FROM FLCategorias");
                foreach (DataRow row in dtCategorias.Rows)
                {
                    // A category is a supply category when its suministro code is "p" or "c".
                    object suministro = false;
                    if (row["suministro"].ToString() == "p" || row["suministro"].ToString() == "c")
                        suministro = true;
                    object esServicios = false;
                    // Only a category named exactly "Servicios" is flagged as services.
                    if (row["Nom"].ToString() == "Servicios")
                        esServicios = true;
                    object esAlimento = false;
                    // The food flag is set when the lowercased name contains "alimento", so
                    // "Alimentos Balanceados" counts and "Accesorios" does not.
                    if (row["Nom"].ToString().ToLower().IndexOf("alimento") != -1)
                        esAlimento = true;
                    // The old PorcentajeGanancia value is passed along unchanged.
                    InsertProductosCategorias(row["Nom"].ToString(), null, suministro, esServicios, row["PorcentajeGanancia"], esAlimento);
                }


                DataTable dtArticulos = rcFinanzas.ExecuteDataTable("SELECT * FROM Articulos");
                foreach (DataRow row in dtArticulos.Rows)
                {
                    // The old category id is turned into a name and matched by name in the new
                    // table. If the old category no longer exists, ExecuteScalar returns null and
                    // idcat stays null.
                    object idcat = rcFinanzas.ExecuteScalar("SELECT Nom FROM FLCategorias WHERE IDCat = " + row["idcat"].ToString());
                    // FindDescriptor on ProductosCategorias turns the old category name into the
                    // new category ID.
                    if (idcat != null)
                        idcat = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(idcat.ToString());
                    // Articles whose category cannot be resolved go into a "Categoría eliminada"
                    // category. It is created the first time it is needed and reused afterwards.
                    if (idcat == null)
                    {
                        if (!Lg.rc.Tables["ProductosCategorias"].Exists("Nombre", "Categoría eliminada"))
                            Lg.rc.ExecuteNonQuery("INSERT INTO ProductosCategorias (Nombre, EsCategoriaServicios) VALUES ('Categoría eliminada', 0)");
                        idcat = Lg.rc.Tables["ProductosCategorias"].FindDescriptor("Categoría eliminada");
                    }
                    // The old unit text is matched by name. An unknown unit falls back to "u", and
                    // that unit has to exist, because IDUnidad.ToString() is called on the insert
                    // line.
                    object IDUnidad = Lg.rc.Tables["ProductosUnidades"].FindDescriptor(row["uni"].ToString());
                    if (IDUnidad == null)
                        IDUnidad = Lg.rc.Tables["ProductosUnidades"].FindDescriptor("u");
                    // The cost stored is net cost plus tax. For example, costoNeto 100 and
                    // CostoImp 21 give CostoBruto 121. Both fields must parse as decimals.
                    decimal CostoBruto = decimal.Parse(row["costoNeto"].ToString()) + decimal.Parse(row["CostoImp"].ToString());
                    int p1Calcular = int.Parse(row["p1Calcular"].ToString());
                    // In each of the four price calculation modes, the old value 4 is stored as 3,
                    // and other values pass through unchanged.
                    if (p1Calcular == 4)
                        p1Calcular = 3;
                    int p2Calcular = int.Parse(row["p2Calcular"].ToString());
                    if (p2Calcular == 4)
                        p2Calcular = 3;
                    int p3Calcular = int.Parse(row["p3Calcular"].ToString());
                    if (p3Calcular == 4)
                        p3Calcular = 3;
                    int p4Calcular = int.Parse(row["p4Calcular"].ToString());
                    if (p4Calcular == 4)
                        p4Calcular = 3;
                    // Min is the one numeric field read with TryParse. A blank or non-numeric
                    // value leaves min at 0, where the other decimal fields throw instead.
                    decimal min = default(decimal);
                    decimal.TryParse(row["Min"].ToString(), out min);
                    // The same ventaImp value is passed for all four sale taxes. The last argument
                    // is the old ida, and supply plans, consumption, expiry dates, purchases,
                    // sales and agenda later find the product by searching Productos.Notas for it.
                    object idProducto = LogicaGlobal.Lg.Finanzas.InsertProductos(row["Nom"].ToString(), int.Parse(idcat.ToString()), decimal.Parse(row["can"].ToString()), int.Parse(IDUnidad.ToString()), decimal.Parse(row["canUni"].ToString()), CostoBruto, decimal.Parse(row["p1"].ToString()), decimal.Parse(row["p2"].ToString()), decimal.Parse(row["p3"].ToString()), decimal.Parse(row["p4"].ToString()), decimal.Parse(row["ventaImp"].ToString()), decimal.Parse(row["ventaImp"].ToString()), decimal.Parse(row["ventaImp"].ToString()), decimal.Parse(row["ventaImp"].ToString()), min, row["CodigoProveedor"].ToString(), row["cb"].ToString(), decimal.Parse(row["p1Porcentaje"].ToString()), decimal.Parse(row["p2Porcentaje"].ToString()), decimal.Parse(row["p3Porcentaje"].ToString()), decimal.Parse(row["p4Porcentaje"].ToString()), p1Calcular, p2Calcular, p3Calcular, p4Calcular, decimal.Zero, row["vto"], row["ida"]);
                    // Articles in old category 2 also get one ProductosServicios row for each
                    // matching old Servicios row, carrying that row's tiempo value.
                    if (row["idcat"].ToString() == "2" && idProducto != null)
                    {
                        DataTable dtServicios = rcFinanzas.ExecuteDataTable("SELECT * FROM Servicios WHERE IDA = " + row["ida"].ToString());
                        foreach (DataRow rowServicio in dtServicios.Rows)
                            InsertProductosServicios(int.Parse(idProducto.ToString()), int.Parse(rowServicio["tiempo"].ToString()), null, null, null, false, false);
                    }


                }

                // ArtPlan rows become pet supply records. They need both the pets and the products
                // imported above.
                DataTable dtSuministroFinanzas = rcClientes.ExecuteDataTable("SELECT * FROM ArtPlan");
                foreach (DataRow row in dtSuministroFinanzas.Rows)
                {
                    object fechaUltimaVacunaAntiRabica = null;
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        // The product is first looked up by the old ida stored in Notas. Only when
                        // that fails is it matched by the article's name from the old Articulos
                        // table.
                        object id = Lg.rc.Tables["Productos"].FindScalar("Notas", row["ida"], "ID");
                        if (id == null)
                        {
                            object nombreProducto = rcFinanzas.Tables["Articulos"].FindScalar("ida", row["ida"], "nom");
                            if (nombreProducto != null)
                                id = Lg.rc.Tables["Productos"].FindScalar("Nombre", nombreProducto, "ID");
                        }

                        if (id != null)
                        {
                            DateTime fechaSuministroProximo = DateTime.MinValue;
                            // The old Si code decides the dates. With 1 or 3, the next date comes
                            // from rep, and Col, when set, replaces rep as the last rabies shot.
                            // With 0 or 2, only the next date is set, from rep. With 4, both dates
                            // come from Col. Any other code, or an empty rep with 0 or 2 or an empty
                            // Col with 4, leaves the next date at DateTime.MinValue and the rabies
                            // date null.
                            if (row["Si"].ToString() == "1" || row["Si"].ToString() == "3")
                            {
                                if (row["rep"] != DBNull.Value)
                                {
                                    fechaSuministroProximo = DateTime.Parse(row["rep"].ToString());
                                    fechaUltimaVacunaAntiRabica = DateTime.Parse(row["rep"].ToString());
                                }
                                if (row["Col"] != DBNull.Value)
                                    fechaUltimaVacunaAntiRabica = DateTime.Parse(row["Col"].ToString());
                            }
                            else if ((row["Si"].ToString() == "0" || row["Si"].ToString() == "2") && row["rep"] != DBNull.Value)
                                fechaSuministroProximo = DateTime.Parse(row["rep"].ToString());
                            else if (row["Si"].ToString() == "4" && row["Col"] != DBNull.Value)
                            {
                                fechaUltimaVacunaAntiRabica = DateTime.Parse(row["Col"].ToString());
                                fechaSuministroProximo = DateTime.Parse(row["col"].ToString());
                            }
                            // Every supply record is written as the administrator. When none of
                            // the date branches above applies, fechaSuministroProximo is passed as
                            // DateTime.MinValue.
                            object IDUsuario = idUsuarioAdministracionInt;
                            InsertSuministro(int.Parse(IDUsuario.ToString()), int.Parse(IDMascota.ToString()), int.Parse(id.ToString()), fechaSuministroProximo, fechaUltimaVacunaAntiRabica);
                        }
                    }
                }

                // Boarding stays are copied with their entry date (fent) and exit date (fsal).
                // Both fields must parse as dates.
                DataTable dtHopedaje = rcClientes.ExecuteDataTable("SELECT * FROM MHospedaje");
                // CantidadCaniles must be numeric. A null value makes this line throw before any
                // boarding row is read.
                int cantidadBoxesHospedaje = int.Parse(rcSoporte.ExecuteScalar("SELECT CantidadCaniles FROM Configuracion").ToString());
                foreach (DataRow row in dtHopedaje.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        // The old kennel number idcanil is used directly as the box number.
                        int numBox = int.Parse(row["idcanil"].ToString());
                        PropietariosClass.TiposHospedaje tipo = PropietariosClass.TiposHospedaje.Hospedaje;
                        // A tip of "r" becomes a reservation, and any other value a regular stay.
                        if (row["tip"].ToString() == "r")
                            tipo = PropietariosClass.TiposHospedaje.Reserva;
                        Lg.Propietarios.InsertMascotasHospedaje(int.Parse(IDMascota.ToString()), DateTime.Parse(row["fent"].ToString()), DateTime.Parse(row["fsal"].ToString()), tipo, numBox);
                    }


                }

                // Each old regimen becomes a supply plan. Its reg field is a comma list that
                // alternates product id and number, ending at 9999.
                DataTable dtRegimen = rcSoporte.ExecuteDataTable("SELECT * FROM Regimen");
                // bandera is declared outside the row loop, so the alternation carries over from
                // one regimen row to the next. After "12,30,9999" it is back to true, but after
                // "12,9999" the next row starts on a number.
                bool bandera = true;
                foreach (DataRow rowRegimen in dtRegimen.Rows)
                {
                    string diasProductos = "";
                    // Builds the plan string from the list. Product tokens become ">" plus the new
                    // product ID and the tokens after them become "+" plus the number. For
                    // example, "12,30,15,60,9999" with new IDs 101 and 105 gives ">101+30>105+60".
                    // When a product is not found, its ">id" is left out but the following
                    // "+number" is still appended.
                    foreach (string nro in rowRegimen["reg"].ToString().Split(','))
                    {
                        // The break comes before the toggle, so reaching 9999 leaves bandera as it
                        // was for that token.
                        if (nro == "9999")
                            break;
                        if (bandera)
                        {
                            object IDProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", nro, "ID");
                            if (IDProducto == null)
                            {
                                object buscaArticulo = rcFinanzas.Tables["Articulos"].FindScalar("ida", nro, "nom");
                                if (buscaArticulo != null)
                                    IDProducto = Lg.rc.Tables["Productos"].FindScalar("Nombre", buscaArticulo, "ID");
                            }
                            if (IDProducto != null)
                                diasProductos = diasProductos + ">" + IDProducto.ToString();
                        }
                        else
                            diasProductos = diasProductos + "+" + nro;
                        bandera = !bandera;
                    }
                    InsertSuministroPlan(rowRegimen["nom"], diasProductos, null, null);
                }

                // Each old consumption row becomes a supply record whose due date is projected
                // forward from today.
                DataTable dtConsumo = rcClientes.ExecuteDataTable("SELECT * FROM Consumo");
                foreach (DataRow row in dtConsumo.Rows)
                {
                    object IDMascota = row["idm"];
                    IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                    if (IDMascota != null)
                    {
                        object IDProducto;
                        // The product is looked up the same way as for supply plans: first by old
                        // ida in Notas, then by the old article name.
                        object buscaProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", row["ida"], "ID");
                        if (buscaProducto != null)
                            IDProducto = buscaProducto;
                        else
                        {
                            object buscaArticulo = rcFinanzas.Tables["Articulos"].FindScalar("ida", row["ida"], "nom");
                            if (buscaArticulo != null)
                                IDProducto = Lg.rc.Tables["Productos"].FindScalar("Nombre", buscaArticulo, "ID");
                            else
                                IDProducto = null;
                        }

                        if (IDProducto != null)
                        {
                            object IDUsuario = idUsuarioAdministracionInt;
                            // The row is imported only when both the quantity and the consumption
                            // rate are above zero, which also rules out dividing by zero.
                            if (decimal.Parse(row["can"].ToString()) > 0 && decimal.Parse(row["con"].ToString()) > 0)
                            {
                                // The number of days is quantity divided by rate, truncated toward
                                // zero. For example, can 10 and con 3 give 3.33, which becomes 3
                                // days, so the due date is today plus 3.
                                int diasDuracionPorConsumo = (int)(decimal.Parse(row["can"].ToString()) / decimal.Parse(row["con"].ToString()));
                                DateTime vence = DateTime.Today.AddDays(diasDuracionPorConsumo);
                                LogicaGlobal.Lg.Clinica.InsertMascotasSuministro(int.Parse(IDUsuario.ToString()), int.Parse(IDMascota.ToString()), int.Parse(IDProducto.ToString()), vence, null);
                            }
                        }
                    }

                }

                // This whole block runs only when os.mdb was found. It imports prepaid-medicine
                // staff, plans, members, inherited diseases and payments.
                if (rcOS != null)
                {
                    // Collectors, doctors and promoters become users of the matching UsuariosTipos
                    // type. Members below find their collector and promoter by matching these
                    // names in Usuarios.
                    DataTable dtCobradores = rcOS.ExecuteDataTable("SELECT * FROM Cobradores");
                    foreach (DataRow row in dtCobradores.Rows)
                    {
                        object tipoUsuario = Lg.rc.Tables["UsuariosTipos"].FindDescriptor("Cobrador");
                        LogicaGlobal.Lg.Usuarios.InsertUsuarios(row["nom"].ToString(), null, row["dir"], row["tel"], row["mail"], null, tipoUsuario, null, null);
                    }

                    DataTable dtMedicos = rcOS.ExecuteDataTable("SELECT * FROM Medicos");
                    foreach (DataRow row in dtMedicos.Rows)
                    {
                        object tipoUsuario = Lg.rc.Tables["UsuariosTipos"].FindDescriptor("Medico");
                        LogicaGlobal.Lg.Usuarios.InsertUsuarios(row["nom"].ToString(), null, row["dir"], row["tel"], row["mail"], null, tipoUsuario, null, null);
                    }

                    DataTable dtPromotores = rcOS.ExecuteDataTable("SELECT * FROM Promotores");
                    foreach (DataRow row in dtPromotores.Rows)
                    {
                        object tipoUsuario = Lg.rc.Tables["UsuariosTipos"].FindDescriptor("Promotor");
                        LogicaGlobal.Lg.Usuarios.InsertUsuarios(row["nom"].ToString(), null, row["dir"], row["tel"], row["mail"], null, tipoUsuario, null, null);
                    }

                    // InsertListaTiposIdentificacion is called once for each member row with that
                    // member's tipoDoc, so a document type shared by several members is passed
                    // several times.
                    DataTable dtTiposIdentificacion = rcOS.ExecuteDataTable("SELECT tipoDoc FROM Socios");
                    foreach (DataRow row in dtTiposIdentificacion.Rows)
                        InsertListaTiposIdentificacion(row["tipoDoc"].ToString());

                    DataTable dtPlanes = rcOS.ExecuteDataTable("SELECT * FROM Planes");
                    // Plan amounts must parse as decimals. Every plan is created with 0 as its
                    // third value.
                    foreach (DataRow row in dtPlanes.Rows)
                        InsertClientesOSPlanes(row["nom"].ToString(), decimal.Parse(row["monto"].ToString()), 0);

                    DataTable dtSocios = rcOS.ExecuteDataTable("SELECT * FROM Socios");
                    foreach (DataRow row in dtSocios.Rows)
                    {
                        // Members are matched to new clients by their old idc. Members whose
                        // client was not imported, whose plan name cannot be found in the old or
                        // new tables, are skipped.
                        object IDCliente = Lg.rc.Tables["ClientesAmpliado"].FindScalar("CodigoPersonalizado", row["idc"], "IDCliente");
                        if (IDCliente != null)
                        {
                            object nombrePlan = rcOS.Tables["Planes"].FindScalar("id", row["plan"], "nom");
                            if (nombrePlan != null)
                            {
                                object IDClientesOSPlan = Lg.rc.Tables["ClientesOsPlanes"].FindDescriptor(nombrePlan.ToString());
                                if (IDClientesOSPlan != null)
                                {
                                    object IDListaTiposIdentificacion = Lg.rc.Tables["ListaTiposIdentificacion"].FindDescriptor(row["tipoDoc"].ToString());
                                    // The old cobrador id is turned into the collector's name,
                                    // which is then matched in Usuarios. Either step failing
                                    // leaves IDUsuarioVendedor null. The promoter is resolved the
                                    // same way into the coordinator.
                                    object IDUsuarioVendedor = rcOS.Tables["Cobradores"].FindScalar("id", row["cobrador"], "nom");
                                    if (IDUsuarioVendedor != null)
                                        IDUsuarioVendedor = Lg.rc.Tables["Usuarios"].FindDescriptor(IDUsuarioVendedor.ToString());
                                    object IDUsuarioCoordinador = rcOS.Tables["Promotores"].FindScalar("id", row["promotor"], "nom");
                                    if (IDUsuarioCoordinador != null)
                                        IDUsuarioCoordinador = Lg.rc.Tables["Usuarios"].FindDescriptor(IDUsuarioCoordinador.ToString());
                                    // Each address field has "" appended, so a DBNull or null
                                    // field becomes an empty string. The document type, document
                                    // number and birth date from os.mdb are written onto the
                                    // client's extended data.
                                    UpdateClientesAmpliado(IDCliente, int.Parse(IDCliente.ToString()), IDListaTiposIdentificacion, row["nrodoc"], row["fechanac"], null, null, null, null, null, null, null, null, row["calle2"] + "", row["nro"] + "", row["entre2"] + "", row["y2"] + "", row["barrio2"] + "", row["manzana"] + "", row["casa"] + "", row["torre"] + "", row["piso"] + "", row["departamento"] + "", null, null, IDUsuarioVendedor, null, IDUsuarioCoordinador, null);
                                    // After the extended data is updated, the client is enrolled
                                    // in the resolved plan, keeping the old request number
                                    // (nrosolicitud).
                                    InsertClientesOS(int.Parse(IDCliente.ToString()), int.Parse(IDClientesOSPlan.ToString()), null, row["nrosolicitud"], null, null);
                                }
                            }
                        }
                    }

                    // For each associated pet, every true flag column becomes one family-history
                    // entry pointing at the diagnosis with the matching name.
                    DataTable dtEnfermedadesHereditarias = rcOS.ExecuteDataTable("SELECT * FROM MascotasAsociadas");
                    foreach (DataRow row in dtEnfermedadesHereditarias.Rows)
                    {
                        object IDMascota = row["idm"];
                        IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", IDMascota, "IDMascota");
                        if (IDMascota != null)
                        {
                            object IDDiagnostico = null;
                            // Every flag column must hold a value that bool.Parse accepts. A
                            // DBNull gives "" and throws. A diagnosis name not found in
                            // Diagnosticos leaves IDDiagnostico null, and its ToString() then
                            // throws.
                            if (bool.Parse(row["oftalmologicas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Oftalmológicas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["aparato digestivo"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Aparato digestivo");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["aparato respiratorio"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Aparato respiratorio");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["cardiovascular"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Cardiovascular");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["diabetes"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Diabetes");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["renales"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Renales");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["tiroideas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Tiroideas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["abortos"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Abortos");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["alergia"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Alergias");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["preñez actual"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Preñez actual");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["neurologicas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Neurológicas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["cesareas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Cesáreas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["Dislapsia caderas"].ToString()))
                            {
                                // The old column names are spelled "Dislapsia", while the target
                                // diagnoses are found as "Displacia caderas" and "Displacia
                                // codos".
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Displacia caderas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["otitis"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Otítis");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["Dislapsia codo"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Displacia codos");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["tumores"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Tumores");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["enfInfectologicas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Infectológicas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["enfLoonoticas"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Loonóticas");
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), null);
                            }
                            if (bool.Parse(row["otras"].ToString()))
                            {
                                IDDiagnostico = Lg.rc.Tables["Diagnosticos"].FindDescriptor("Otras");
                                // Only the "otras" flag carries free text: the old totras field is
                                // stored with the entry.
                                InsertMascotasAntecedentesFamiliares(int.Parse(IDMascota.ToString()), 10, int.Parse(IDDiagnostico.ToString()), row["totras"]);
                            }
                        }

                    }

                    // Plan payments are attached to the client found by old idc. Payments for
                    // clients that were not imported are dropped.
                    DataTable dtPagos = rcOS.ExecuteDataTable("SELECT * FROM Pagos");
                    foreach (DataRow row in dtPagos.Rows)
                    {
                        object IDCliente = row["idc"];
                        IDCliente = Lg.rc.Tables["ClientesAmpliado"].FindScalar("CodigoPersonalizado", IDCliente, "IDCliente");
                        if (IDCliente != null)
                            InsertClientesOSPagos(int.Parse(IDCliente.ToString()), DateTime.Parse(row["fec"].ToString()), decimal.Parse(row["pago"].ToString()));
                    }
                }

                // Product expiry entries are matched only by the old ida in Notas. Unlike supply
                // plans, there is no fallback by article name.
                DataTable dtVencimientos = rcFinanzas.ExecuteDataTable("SELECT * FROM ArtVenc");
                foreach (DataRow row in dtVencimientos.Rows)
                {
                    object IDProducto = row["ida"];
                    IDProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", IDProducto, "ID");
                    if (IDProducto != null)
                        InsertProductosVencimientos(int.Parse(IDProducto.ToString()), decimal.Parse(row["can"].ToString()), null, DateTime.Parse(row["ven"].ToString()));

                }

                // Tax types are imported before suppliers, because each supplier resolves its iva
                // id through the old TiposFiscal name into the new list.
                DataTable dtFacFiscales = rcFinanzas.ExecuteDataTable("SELECT * FROM TiposFiscal");
                foreach (DataRow row in dtFacFiscales.Rows)
                    InsertListaTiposFiscales(row["Nombre"].ToString());

                DataTable dtProveedores = rcFinanzas.ExecuteDataTable("SELECT * FROM Proveedores");
                foreach (DataRow row in dtProveedores.Rows)
                {
                    object auxTipoFact = rcFinanzas.Tables["TiposFiscal"].FindScalar("ID", row["iva"], "Nombre");
                    if (auxTipoFact != null)
                        auxTipoFact = Lg.rc.Tables["ListaTiposFiscales"].FindDescriptor(auxTipoFact.ToString());
                    // The last argument is the old idp. Purchases later find their supplier by
                    // searching Proveedores.Notas for it.
                    InsertProveedores(row["Nom"].ToString(), null, row["dir"], row["tel"], row["mail"], auxTipoFact, row["cuit"], null, null, row["idp"]);
                }

                // Five receipt types are created from the old Configuracion columns Comprobante1
                // to Comprobante5 and their symbols. They must exist before purchases and sales,
                // which turn their old tfac number into one of these names.
                object comprobanteStr = rcSoporte.ExecuteScalar("SELECT Comprobante1 FROM Configuracion");
                object simboloComprobanteStr = rcSoporte.ExecuteScalar("SELECT SimboloComprobante1 FROM Configuracion");
                // The first three types carry their own series and next-number counters from
                // Configuracion. The counters must be numeric, because they go through int.Parse.
                object numeroSerieIdInt = rcSoporte.ExecuteScalar("SELECT contadorFacASerie FROM Configuracion");
                object numeroInt = rcSoporte.ExecuteScalar("SELECT contadorFacA FROM Configuracion");
                InsertListaTiposComprobantes(comprobanteStr.ToString(), simboloComprobanteStr, int.Parse(numeroSerieIdInt.ToString()), int.Parse(numeroInt.ToString()));
                comprobanteStr = rcSoporte.ExecuteScalar("SELECT Comprobante2 FROM Configuracion");
                simboloComprobanteStr = rcSoporte.ExecuteScalar("SELECT SimboloComprobante2 FROM Configuracion");
                numeroSerieIdInt = rcSoporte.ExecuteScalar("SELECT contadorFacBSerie FROM Configuracion");
                numeroInt = rcSoporte.ExecuteScalar("SELECT contadorFacB FROM Configuracion");
                InsertListaTiposComprobantes(comprobanteStr.ToString(), simboloComprobanteStr, int.Parse(numeroSerieIdInt.ToString()), int.Parse(numeroInt.ToString()));
                comprobanteStr = rcSoporte.ExecuteScalar("SELECT Comprobante3 FROM Configuracion");
                simboloComprobanteStr = rcSoporte.ExecuteScalar("SELECT SimboloComprobante3 FROM Configuracion");
                numeroSerieIdInt = rcSoporte.ExecuteScalar("SELECT contadorVentaSerie FROM Configuracion");
                numeroInt = rcSoporte.ExecuteScalar("SELECT contadorVenta FROM Configuracion");
                InsertListaTiposComprobantes(comprobanteStr.ToString(), simboloComprobanteStr, int.Parse(numeroSerieIdInt.ToString()), int.Parse(numeroInt.ToString()));
                comprobanteStr = rcSoporte.ExecuteScalar("SELECT Comprobante4 FROM Configuracion");
                simboloComprobanteStr = rcSoporte.ExecuteScalar("SELECT SimboloComprobante4 FROM Configuracion");
                // Types 4 and 5 have no series counter in the old configuration, so their series
                // is set to 0.
                numeroSerieIdInt = 0;
                numeroInt = rcSoporte.ExecuteScalar("SELECT contadorR FROM Configuracion");
                InsertListaTiposComprobantes(comprobanteStr.ToString(), simboloComprobanteStr, int.Parse(numeroSerieIdInt.ToString()), int.Parse(numeroInt.ToString()));
                comprobanteStr = rcSoporte.ExecuteScalar("SELECT Comprobante5 FROM Configuracion");
                simboloComprobanteStr = rcSoporte.ExecuteScalar("SELECT SimboloComprobante5 FROM Configuracion");
                numeroSerieIdInt = 0;
                numeroInt = rcSoporte.ExecuteScalar("SELECT contadorT FROM Configuracion");
                InsertListaTiposComprobantes(comprobanteStr.ToString(), simboloComprobanteStr, int.Parse(numeroSerieIdInt.ToString()), int.Parse(numeroInt.ToString()));


                // DefaultEmite holds a number n that picks column Comprobante<n>. For example, 2
                // reads Comprobante2, and that name is then matched in the new list to set the
                // default receipt type.
                object tipoFactura = rcSoporte.ExecuteScalar("SELECT DefaultEmite FROM Configuracion");
                if (tipoFactura != null)
                    tipoFactura = rcSoporte.ExecuteScalar("SELECT Comprobante" + tipoFactura.ToString() + " FROM Configuracion");
                if (tipoFactura != null)
                    tipoFactura = Lg.rc.Tables["ListaTiposComprobantes"].FindDescriptor(tipoFactura.ToString());
                if (tipoFactura != null)
                    Config.Cfg.Finanzas.IDTipoComprobanteDefecto = int.Parse(tipoFactura.ToString());


                // Each old purchase becomes a new purchase with its details and payments.
                // Purchases whose supplier cannot be found by old idp are skipped entirely.
                DataTable dtCompras = rcFinanzas.ExecuteDataTable("SELECT * FROM Compras");
                foreach (DataRow row in dtCompras.Rows)
                {
                    object IDProveedor = Lg.rc.Tables["Proveedores"].FindScalar("Notas", row["idp"], "ID");
                    if (IDProveedor != null)
                    {
                        object IDUsuario = Lg.rc.Tables["Usuarios"].FindScalar("Notas", row["idu"], "ID");
                        if (IDUsuario == null)
                            IDUsuario = idUsuarioAdministracionInt;
                        bool esPresupuesto = false;
                        // An old tip of "3" marks the purchase as a quote.
                        if (row["tip"].ToString() == "3")
                            esPresupuesto = true;
                        // The total with charges adds the surcharge as a percentage of tot. For
                        // example, tot 200 and recargo 10 give 200 + 20 = 220.
                        decimal auxTotalConImpuestos = decimal.Parse(row["tot"].ToString());
                        auxTotalConImpuestos += (auxTotalConImpuestos * decimal.Parse(row["recargo"].ToString())) / 100;
                        // The old tfac number selects the Comprobante<tfac> column, and that
                        // column's name is matched in ListaTiposComprobantes to get the new
                        // receipt ID.
                        object comprobanteDesc = rcSoporte.ExecuteScalar("SELECT Comprobante" + row["tfac"].ToString() + " FROM Configuracion");
                        comprobanteDesc = Lg.rc.Tables["ListaTiposComprobantes"].FindScalar("Nombre", comprobanteDesc, "ID");
                        object IDCompra = LogicaGlobal.Lg.Finanzas.InsertCompras(int.Parse(IDProveedor.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), decimal.Parse(row["tot"].ToString()), decimal.Parse(row["recargo"].ToString()), auxTotalConImpuestos, comprobanteDesc, row["fac"].ToString(), esPresupuesto);
                        DataTable dtComprasDetalle = rcFinanzas.ExecuteDataTable("SELECT * FROM ComprasDetalle WHERE IDCompra = " + row["idcompra"].ToString());
                        foreach (DataRow rowDetalle in dtComprasDetalle.Rows)
                        {
                            // Detail lines whose product cannot be found by old ida are attached
                            // to a shared "Producto eliminado" product. It is created once under
                            // the "Accesorios" category with unit "u", and both of those must
                            // exist.
                            object IDProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", rowDetalle["ida"], "ID");
                            object idunidad = null;
                            if (IDProducto == null)
                            {
                                if (!Lg.rc.Tables["Productos"].Exists("Nombre", "Producto eliminado"))
                                {
                                    object categoriaEliminada = Lg.rc.Tables["ProductosCategorias"].FindDescriptor("Accesorios");
                                    idunidad = Lg.rc.Tables["ProductosUnidades"].FindDescriptor("u");
                                    Lg.rc.ExecuteNonQuery("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad) VALUES ('Producto eliminado'," + categoriaEliminada.ToString() + ", " + idunidad.ToString() + ")");
                                }
                                IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Producto eliminado");
                            }
                            // idunidad is looked up again here from the detail's own unit name,
                            // replacing the value used to create the placeholder product. An
                            // unknown unit name leaves it null, and ToString() then throws.
                            idunidad = Lg.rc.Tables["ProductosUnidades"].FindScalar("Nombre", rowDetalle["uni"], "ID");
                            LogicaGlobal.Lg.Finanzas.InsertComprasDetalle(int.Parse(IDCompra.ToString()), int.Parse(IDProducto.ToString()), decimal.Parse(rowDetalle["cos"].ToString()), decimal.Parse(rowDetalle["can"].ToString()), idunidad.ToString(), 0, 0);
                        }
                        object auxTipoPagoInt = row["tip"];
                        // A tip of "1" records one cash payment for tot, dated at the moment of
                        // migration rather than on the purchase date.
                        if (auxTipoPagoInt.ToString() == "1")
                        {
                            auxTipoPagoInt = Lg.rc.Tables["ListaTiposPagos"].FindDescriptor("Efectivo");
                            LogicaGlobal.Lg.Finanzas.InsertComprasPagos(int.Parse(IDCompra.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Now, int.Parse(auxTipoPagoInt.ToString()), decimal.Parse(row["tot"].ToString()), null, null, false);
                        }
                        else
                        {
                            // Other purchases get one cash payment per old CtaCtePagosP row, with
                            // that row's own date and amount, as long as the purchase's CtaCteP
                            // cancelado value is false. That value is queried again for each
                            // payment row.
                            auxTipoPagoInt = Lg.rc.Tables["ListaTiposPagos"].FindDescriptor("Efectivo");
                            DataTable dtCtaCte = rcFinanzas.ExecuteDataTable("SELECT * FROM CtaCtePagosP WHERE IDCompra = " + row["idCompra"].ToString());
                            foreach (DataRow rowCtaCtePago in dtCtaCte.Rows)
                            {
                                if (!bool.Parse(rcFinanzas.ExecuteScalar("SELECT cancelado FROM CtaCteP WHERE IDCompra = " + row["idCompra"].ToString()).ToString()))
                                {
                                    // The payment's user is resolved from the purchase's old idu,
                                    // not from the payment row, with the administrator as
                                    // fallback.
                                    IDUsuario = Lg.rc.Tables["Usuarios"].FindScalar("Notas", row["idu"], "ID");
                                    if (IDUsuario == null)
                                        IDUsuario = idUsuarioAdministracionInt;
                                    LogicaGlobal.Lg.Finanzas.InsertComprasPagos(int.Parse(IDCompra.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(rowCtaCtePago["fec"].ToString()), int.Parse(auxTipoPagoInt.ToString()), decimal.Parse(rowCtaCtePago["pago"].ToString()), null, null, false);
                                }
                            }
                        }
                    }

                }

                DataTable dtGastos = rcFinanzas.ExecuteDataTable("SELECT * FROM Gastos");
                // Old expenses are imported as purchases from a "Gastos varios" supplier. The
                // supplier is created once, and only when at least one expense exists.
                if (dtGastos.Rows.Count > 0)
                {
                    object IDProveedorGastosVarios = InsertProveedores("Gastos varios", null, null, null, null, null, null, null, null, null);
                    // The "Gastos varios" product must already exist in the target. When it does
                    // not, no expense row is imported.
                    object IDProductoGastosVarios = Lg.rc.Tables["Productos"].FindDescriptor("Gastos varios");
                    if (IDProductoGastosVarios != null)
                    {
                        foreach (DataRow row in dtGastos.Rows)
                        {
                            object IDUsuario = Lg.rc.Tables["Usuarios"].FindScalar("Notas", row["idu"], "ID");
                            if (IDUsuario == null)
                                IDUsuario = idUsuarioAdministracionInt;
                            // Each expense becomes a purchase with no surcharge and total equal to
                            // tot. It has one detail line of quantity 1 in unit "u" at cost tot.
                            object IDCompra = LogicaGlobal.Lg.Finanzas.InsertCompras(IDProveedorGastosVarios, int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), decimal.Parse(row["tot"].ToString()), 0, decimal.Parse(row["tot"].ToString()), null, row["fac"], false);
                            if (IDCompra != null)
                                LogicaGlobal.Lg.Finanzas.InsertComprasDetalle(int.Parse(IDCompra.ToString()), int.Parse(IDProductoGastosVarios.ToString()), decimal.Parse(row["tot"].ToString()), 1, "u", 0, 0);
                        }

                    }

                }

                // Internal-use rows are recorded as the administrator in unit "u". Rows whose
                // product cannot be found by old ida are skipped.
                DataTable dtUsoInterno = rcFinanzas.ExecuteDataTable("SELECT * FROM UsoInterno");
                foreach (DataRow row in dtUsoInterno.Rows)
                {
                    object IDUsuario = idUsuarioAdministracionInt;
                    object IDProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", row["ida"], "ID");
                    if (IDProducto != null)
                    {
                        object unidad = Lg.rc.Tables["ProductosUnidades"].FindDescriptor("u");
                        InsertUsoInterno(int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), int.Parse(IDProducto.ToString()), decimal.Parse(row["can"].ToString()), int.Parse(unidad.ToString()));
                    }
                }


                DataTable dtVentas = rcFinanzas.ExecuteDataTable("SELECT * FROM Ventas");
                foreach (DataRow row in dtVentas.Rows)
                {
                    // The sale's client is taken from its pet's owner when the old idm matches a
                    // pet, and otherwise from the old idc. If neither matches, the sale is still
                    // inserted, with null client and pet.
                    object IDMascota = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", row["idm"], "IDMascota");
                    object IDCliente = null;
                    if (IDMascota != null)
                        IDCliente = Lg.Propietarios.GetIDCliente(int.Parse(IDMascota.ToString()));
                    if (IDCliente == null)
                        IDCliente = Lg.rc.Tables["ClientesAmpliado"].FindScalar("CodigoPersonalizado", row["idc"], "IDCliente");
                    object IDUsuario = Lg.rc.Tables["Usuarios"].FindScalar("Notas", row["idu"], "ID");
                    if (IDUsuario == null)
                        IDUsuario = idUsuarioAdministracionInt;
                    bool esPresupuesto = false;
                    if (row["tip"].ToString() == "3")
                        esPresupuesto = true;
                    // auxTotalSinDescuentos is always the old tot. total is also tot unless there
                    // is a surcharge, in which case it becomes the sum of the detail subtotals.
                    // For example, tot 500, recargo 5 and subtotals adding up to 525 give total
                    // 525 and auxTotalSinDescuentos 500.
                    decimal auxTotalSinDescuentos = decimal.Parse(row["tot"].ToString());
                    decimal total = decimal.Parse(row["tot"].ToString());
                    decimal recargo = decimal.Parse(row["recargo"].ToString());
                    if (recargo != 0)
                        total = decimal.Parse(rcFinanzas.ExecuteScalar("SELECT SUM(VentasDetalle.Sub) FROM VentasDetalle WHERE IDVenta = " + row["IDVenta"].ToString()).ToString());
                    object comprobanteDesc = rcSoporte.ExecuteScalar("SELECT Comprobante" + row["tfac"].ToString() + " FROM Configuracion");
                    comprobanteDesc = Lg.rc.Tables["ListaTiposComprobantes"].FindScalar("Nombre", comprobanteDesc, "ID");
                    // The old idv and idvSerie numbers are passed so that the sale keeps its old
                    // receipt number.
                    object idVenta = InsertVentas(IDCliente, IDMascota, int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), total, recargo, auxTotalSinDescuentos, comprobanteDesc, row["idv"], row["idvSerie"].ToString(), true, esPresupuesto);
                    DataTable dtVentasDetalle = rcFinanzas.ExecuteDataTable("SELECT * FROM VentasDetalle WHERE IDVenta = " + row["idVenta"].ToString());
                    foreach (DataRow rowDetalleVentas in dtVentasDetalle.Rows)
                    {
                        object IDProducto = Lg.rc.Tables["Productos"].FindScalar("Notas", rowDetalleVentas["ida"], "ID");
                        object idunidad = null;
                        // Sale details fall back to the same "Producto eliminado" placeholder used
                        // for purchases. It is created only if the purchase loop has not created
                        // it already.
                        if (IDProducto == null)
                        {
                            if (!Lg.rc.Tables["Productos"].Exists("Nombre", "Producto eliminado"))
                            {
                                object categoriaEliminada = Lg.rc.Tables["ProductosCategorias"].FindDescriptor("Accesorios");
                                idunidad = Lg.rc.Tables["ProductosUnidades"].FindDescriptor("u");
                                Lg.rc.ExecuteNonQuery("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad) VALUES ('Producto eliminado'," + categoriaEliminada.ToString() + ", " + idunidad.ToString() + ")");
                            }
                            IDProducto = Lg.rc.Tables["Productos"].FindDescriptor("Producto eliminado");
                        }
                        // A DBNull tax on a detail line is stored as 0. Any other value must parse
                        // as a decimal.
                        decimal auxImpuesto = 0;
                        if (rowDetalleVentas["Impuesto"] != DBNull.Value)
                            auxImpuesto = decimal.Parse(rowDetalleVentas["Impuesto"].ToString());
                        // The detail's unit is passed as the old unit text, and its sub value is
                        // kept as the line subtotal.
                        InsertVentasDetalle(int.Parse(idVenta.ToString()), int.Parse(IDProducto.ToString()), decimal.Parse(rowDetalleVentas["pu"].ToString()), decimal.Parse(rowDetalleVentas["can"].ToString()), rowDetalleVentas["uni"].ToString(), auxImpuesto, 0, decimal.Parse(rowDetalleVentas["sub"].ToString()));
                    }
                    object auxTipoPagoInt = row["tip"];
                    // Old payment types 1, 4 and 5 become a single cash payment on the sale date
                    // for auxTotalSinDescuentos.
                    if (auxTipoPagoInt.ToString() == "1" || auxTipoPagoInt.ToString() == "4" || auxTipoPagoInt.ToString() == "5")
                    {
                        auxTipoPagoInt = Lg.rc.Tables["ListaTiposPagos"].FindDescriptor("Efectivo");
                        if (esPresupuesto)
                            InsertVentasPagos(int.Parse(idVenta.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), int.Parse(auxTipoPagoInt.ToString()), 0, null, null, true);
                        else
                            InsertVentasPagos(int.Parse(idVenta.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(row["fec"].ToString()), int.Parse(auxTipoPagoInt.ToString()), auxTotalSinDescuentos, null, null, false);
                    }
                    else
                    {
                        // Other types are treated as on-account sales. Each old CtaCtePagosC row
                        // with Pago > 0 becomes a cash payment with its own date. When there are
                        // none, a zero payment dated at the moment of migration is recorded.
                        auxTipoPagoInt = Lg.rc.Tables["ListaTiposPagos"].FindDescriptor("Efectivo");
                        DataTable dtCtaCte = rcFinanzas.ExecuteDataTable("SELECT * FROM CtaCtePagosC WHERE IDVenta = " + row["idVenta"].ToString() + " AND Pago > 0");
                        if (dtCtaCte.Rows.Count == 0)
                            InsertVentasPagos(int.Parse(idVenta.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Now, int.Parse(auxTipoPagoInt.ToString()), 0, null, null, esPresupuesto);
                        else
                        {
                            foreach (DataRow rowCtaCtePago in dtCtaCte.Rows)
                            {
                                IDUsuario = Lg.rc.Tables["Usuarios"].FindScalar("Notas", row["idu"], "ID");
                                if (IDUsuario == null)
                                    IDUsuario = idUsuarioAdministracionInt;
                                InsertVentasPagos(int.Parse(idVenta.ToString()), int.Parse(IDUsuario.ToString()), DateTime.Parse(rowCtaCtePago["fec"].ToString()), int.Parse(auxTipoPagoInt.ToString()), decimal.Parse(rowCtaCtePago["pago"].ToString()), null, null, esPresupuesto);
                            }
                        }
                    }
                }

                DataTable dtAgenda = rcSoporte.ExecuteDataTable("SELECT * FROM TareasAgenda");
                // Every agenda entry is imported with mode 2 and assigned to the administrator.
                int modo = 2;
                foreach (DataRow rowAgenda in dtAgenda.Rows)
                {
                    object auxFecha = rowAgenda["dia"];
                    object auxHora = rowAgenda["hor"];
                    // Rows with no dia or no hor are skipped, as are rows whose tip cannot be
                    // matched to a product by old ida in Notas.
                    if (!(auxFecha == null || auxFecha.ToString() == "" || auxHora == null || auxHora.ToString() == ""))
                    {
                        bool estado = bool.Parse(rowAgenda["est"].ToString());
                        object clienteID = rowAgenda["ida"];
                        object auxTipo = Lg.rc.Tables["Productos"].FindScalar("Notas", rowAgenda["tip"], "ID");
                        if (auxTipo != null)
                        {
                            if (auxTipo.ToString() != "")
                            {
                                // Only the time of day is taken from hor and added to the date in
                                // dia. For example, an hor of 14:30:00 puts the entry at 14:30 on
                                // that day.
                                DateTime auxHoraDate = DateTime.Parse(auxHora.ToString());
                                TimeSpan auxHoraSpan = new TimeSpan(auxHoraDate.Hour, auxHoraDate.Minute, auxHoraDate.Second);
                                DateTime fechaHora = DateTime.Parse(auxFecha.ToString()).Add(auxHoraSpan);
                                object avisar = null;
                                // The alarm is built the same way, using the alarm's time of day
                                // on the entry's date. With no ala value, avisar stays null.
                                if (rowAgenda["ala"] != null && rowAgenda["ala"].ToString() != "")
                                {
                                    DateTime alarmaDate = DateTime.Parse(rowAgenda["ala"].ToString());
                                    avisar = DateTime.Parse(auxFecha.ToString()).Add(new TimeSpan(alarmaDate.Hour, alarmaDate.Minute, alarmaDate.Second));
                                }
                                // Rows with a DBNull ida are not imported. Otherwise ida is first
                                // tried as an old pet code; when that matches, the entry gets the
                                // pet and its owner from GetClienteByIDMascota_DoctorVet.
                                if (clienteID != DBNull.Value)
                                {
                                    clienteID = Lg.rc.Tables["MascotasAmpliado"].FindScalar("CodigoPersonalizado", rowAgenda["ida"], "IDMascota");
                                    if (clienteID != null && clienteID.ToString() != "")
                                        InsertAgenda(rowAgenda["des"], fechaHora, avisar, idUsuarioAdministracionInt, modo, auxTipo, clienteID, ((IDNombre)LogicaGlobal.Lg.Propietarios.GetClienteByIDMascota_DoctorVet(int.Parse(clienteID.ToString()))).Id, estado, null);
                                    else
                                    {
                                        // When ida matches no pet, it is tried as an old client
                                        // code. The entry is inserted with no pet, and with a null
                                        // client if that lookup also fails.
                                        clienteID = Lg.rc.Tables["ClientesAmpliado"].FindScalar("CodigoPersonalizado", rowAgenda["ida"], "IDCliente");
                                        InsertAgenda(rowAgenda["des"], fechaHora, avisar, idUsuarioAdministracionInt, modo, auxTipo, null, clienteID, estado, null);
                                    }
                                }
                            }
                        }
                    }
                }

                // Each profile threshold is copied from the old configuration only when its value
                // is not DBNull. Values that are present must parse as integers.
                object perfil = rcSoporte.ExecuteScalar("SELECT RegistrosIncumplidorTurnos FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.AlgunasVecesOlvidaCitasMinimoRegistros = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT PorcentajeIncumplidorTurnos FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.AlgunasVecesOlvidaCitasPorcentaje = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT RegistrosDemoraDeudas FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.DemoraDeudasMinimoRegistros = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT PorcentajeDemoraDeudas FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.DemoraDeudasPorcentaje = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT RegistrosDeudor FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.DeudorMinimoRegistros = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT TiempoDeudor FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.DeudorDiasDeuda = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT RegistrosBuenosCompradores FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.BuenCompradorMinimoRegistros = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT totalbuenoscompradores FROM Configuracion");
                // This value is parsed as a decimal and then truncated, so 1500.75 becomes 1500.
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.BuenCompradorTotalVenta = (int)decimal.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT PorcentajeBuenosCompradores FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.BuenCompradorPorcentaje = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT RegistrosFrecuente FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.FrecuenteMinimoRegistros = int.Parse(perfil.ToString());
                perfil = rcSoporte.ExecuteScalar("SELECT TiempoFrecuente FROM Configuracion");
                if (perfil != DBNull.Value)
                    Config.Cfg.Perfil.FrecuenteDias = int.Parse(perfil.ToString());

                // The client flags are recomputed after sales, payments and agenda are imported,
                // using the profile thresholds just stored in Config.Cfg.Perfil.
                foreach (DataRow rowCliente in Lg.rc.Tables["Clientes"].Select().Rows)
                {
                    int IDCliente = int.Parse(rowCliente["ID"].ToString());
                    LogicaGlobal.Lg.Finanzas.UpdateFlagClientesDeuda(IDCliente);
                    if (LogicaGlobal.Lg.Finanzas.EsBuenComprador(IDCliente, Config.Cfg.Perfil))
                        LogicaGlobal.Lg.Finanzas.UpdateFlagClientesBuenComprador(IDCliente, true);
                    int carga = 1;
                    // carga starts at 1 and is passed by ref, so EsFrecuente can change it. Its
                    // value is not read afterwards.
                    if (LogicaGlobal.Lg.Finanzas.EsFrecuente(IDCliente, DateTime.Now, ref carga, Config.Cfg.Perfil.FrecuenteDias, Config.Cfg.Perfil.FrecuenteMinimoRegistros))
                        LogicaGlobal.Lg.Finanzas.UpdateFlagClientesFrecuente(IDCliente, true);
                }

                // Each new pet's last-food flag is updated from the supply data imported above.
                foreach (DataRow rowMascota in Lg.rc.Tables["Mascotas"].Select().Rows)
                {
                    int IDMascota = int.Parse(rowMascota["ID"].ToString());
                    LogicaGlobal.Lg.Finanzas.UpdateFlagUltimoAlimentoConsumido(IDMascota);
                }

                // Prepaid medicine is switched on in the settings only when os.mdb exists and its
                // Socios table has rows.
                if (rcOS != null && rcOS.Tables["Socios"].RowsCount > 0)
                    Config.Cfg.General.UsarMedicinaPrepaga = true;

                // For each listed product category, the code looks for the reminder template with
                // that category and medium. Letter templates use Vacunas, Antiparasitarios and
                // Anticonceptivos, and e-mail templates use Vacunas, Antiparasitarios and
                // Alimentos.
                object IDProductosCategoriasVacunasVD6 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Vacunas);
                if (IDProductosCategoriasVacunasVD6 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Carta).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasVacunasVD6.ToString());
                    // The result of reading the old MensajeriaVencimientosCarta setting is passed
                    // through RemplazosTagsMensajeria before it is stored.
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosCarta FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    // A template is rewritten only when it exists and the converted text is not
                    // empty. It gets the subject "Aviso de <V1>".
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Carta, IDProductosCategoriasVacunasVD6, texto.ToString(), "Aviso de <V1>");
                }
                object IDProductosCategoriasAntiparasitariosVD6 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Antiparasitarios);
                if (IDProductosCategoriasAntiparasitariosVD6 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Carta).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasAntiparasitariosVD6.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosCarta FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Carta, IDProductosCategoriasAntiparasitariosVD6, texto.ToString(), "Aviso de <V1>");
                }
                object IDProductosCategoriasAnticonceptivosVD6 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Anticonceptivos);
                if (IDProductosCategoriasAnticonceptivosVD6 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Carta).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasAnticonceptivosVD6.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosCarta FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Carta, IDProductosCategoriasAnticonceptivosVD6, texto.ToString(), "Aviso de <V1>");
                }
                object IDProductosCategoriasVacunasVD7 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Vacunas);
                if (IDProductosCategoriasVacunasVD7 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Email).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasVacunasVD7.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosMail FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Email, IDProductosCategoriasVacunasVD7, texto.ToString(), "Aviso de <V1>");
                }
                object IDProductosCategoriasAntiparasitariosVD7 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Antiparasitarios);
                if (IDProductosCategoriasAntiparasitariosVD7 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Email).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasAntiparasitariosVD7.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosMail FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Email, IDProductosCategoriasAntiparasitariosVD7, texto.ToString(), "Aviso de <V1>");
                }
                // The Antiparasitarios e-mail template is looked up and rewritten a second time
                // here, with the same arguments as the block above.
                object IDProductosCategoriasAntiparasitariosVD7b = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Antiparasitarios);
                if (IDProductosCategoriasAntiparasitariosVD7b != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Email).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasAntiparasitariosVD7b.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaVencimientosMail FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Email, IDProductosCategoriasAntiparasitariosVD7b, texto.ToString(), "Aviso de <V1>");
                }
                object IDProductosCategoriasAlimentoVD7 = Lg.rc.Tables["ProductosCategorias"].FindDescriptor(Properties.Resources.Datos_ProductosCategorias_Alimentos);
                if (IDProductosCategoriasAlimentoVD7 != null)
                {
                    object IDMensajeriaTexto = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                        + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " AND TiposMediosTareasDoctorVet = "
                        + ((int)TiposMediosTareasDoctorVet.Email).ToString() + " AND MensajeriaTextos.IDCategoriaAux = " + IDProductosCategoriasAlimentoVD7.ToString());
                    object texto = rcSoporte.ExecuteDataTable("SELECT MensajeriaAlimento FROM Configuracion");
                    if (texto != null)
                        texto = RemplazosTagsMensajeria(texto);
                    if (IDMensajeriaTexto != null && texto != null && texto.ToString() != "")
                        LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTexto, (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto, (int)TiposMediosTareasDoctorVet.Email, IDProductosCategoriasAlimentoVD7, texto.ToString(), "Aviso de <V1>");
                }

                // The templates below are not tied to a category. Each is found by task type and
                // medium alone and overwritten with the matching old setting under the same
                // existence and non-empty checks.
                object IDMensajeriaTextoClienteNuevo = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.AgradecimientoNuevosClientes).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoNuevoCliente = rcSoporte.ExecuteDataTable("SELECT MensajeriaNuevoCliente FROM Configuracion");
                if (auxTextoNuevoCliente != null)
                    auxTextoNuevoCliente = RemplazosTagsMensajeria(auxTextoNuevoCliente);
                if (IDMensajeriaTextoClienteNuevo != null && auxTextoNuevoCliente != null && auxTextoNuevoCliente.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoClienteNuevo, (int)TiposTareasDoctorVet.AgradecimientoNuevosClientes, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoNuevoCliente.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoMailsDeudores = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.AvisoDeuda).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoDeudoresMail = rcSoporte.ExecuteDataTable("SELECT MensajeriaDeudoresMail FROM Configuracion");
                if (auxTextoDeudoresMail != null)
                    auxTextoDeudoresMail = RemplazosTagsMensajeria(auxTextoDeudoresMail);
                if (IDMensajeriaTextoMailsDeudores != null && auxTextoDeudoresMail != null && auxTextoDeudoresMail.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoMailsDeudores, (int)TiposTareasDoctorVet.AvisoDeuda, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoDeudoresMail.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoCartasDeudores = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.AvisoDeuda).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Carta).ToString());
                object auxTextoDeudoresCarta = rcSoporte.ExecuteDataTable("SELECT MensajeriaDeudoresCarta FROM Configuracion");
                if (auxTextoDeudoresCarta != null)
                    auxTextoDeudoresCarta = RemplazosTagsMensajeria(auxTextoDeudoresCarta);
                if (IDMensajeriaTextoCartasDeudores != null && auxTextoDeudoresCarta != null && auxTextoDeudoresCarta.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoCartasDeudores, (int)TiposTareasDoctorVet.AvisoDeuda, (int)TiposMediosTareasDoctorVet.Carta, null, auxTextoDeudoresCarta.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoFrecuente = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.AvisoExFrecuente).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoFrecuente = rcSoporte.ExecuteDataTable("SELECT MensajeriaFrecuente FROM Configuracion");
                if (auxTextoFrecuente != null)
                    auxTextoFrecuente = RemplazosTagsMensajeria(auxTextoFrecuente);
                if (IDMensajeriaTextoFrecuente != null && auxTextoFrecuente != null && auxTextoFrecuente.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoFrecuente, (int)TiposTareasDoctorVet.AvisoExFrecuente, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoFrecuente.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoMedicinaPrepaga = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.MedicinaPrepaga).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoMedicinaPrepaga = rcSoporte.ExecuteDataTable("SELECT MensajeriaMedicinaPrepaga FROM Configuracion");
                if (auxTextoMedicinaPrepaga != null)
                    auxTextoMedicinaPrepaga = RemplazosTagsMensajeria(auxTextoMedicinaPrepaga);
                if (IDMensajeriaTextoMedicinaPrepaga != null && auxTextoMedicinaPrepaga != null && auxTextoMedicinaPrepaga.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoMedicinaPrepaga, (int)TiposTareasDoctorVet.MedicinaPrepaga, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoMedicinaPrepaga.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoMailsCumple = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoMailCumple = rcSoporte.ExecuteDataTable("SELECT MensajeriaCumpleMail FROM Configuracion");
                if (auxTextoMailCumple != null)
                    auxTextoMailCumple = RemplazosTagsMensajeria(auxTextoMailCumple);
                if (IDMensajeriaTextoMailsCumple != null && auxTextoMailCumple != null && auxTextoMailCumple.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoMailsCumple, (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoMailCumple.ToString(), "Aviso de <V1>");
                // The lookup here uses Recordatorio_Cumpleaños_Cliente to find the ID, while the
                // update writes Recordatorio_Cumpleaños_ClienteDestacado.
                object IDMensajeriaTextoMailsCumpleDestacados = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoMailCumpleDestacados = rcSoporte.ExecuteDataTable("SELECT MensajeriaCumpleMailDestacados FROM Configuracion");
                if (auxTextoMailCumpleDestacados != null)
                    auxTextoMailCumpleDestacados = RemplazosTagsMensajeria(auxTextoMailCumpleDestacados);
                if (IDMensajeriaTextoMailsCumpleDestacados != null && auxTextoMailCumpleDestacados != null && auxTextoMailCumpleDestacados.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoMailsCumpleDestacados, (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoMailCumpleDestacados.ToString(), "Aviso de <V1>");
                object IDMensajeriaTextoMailsTurnos = Lg.rc.ExecuteScalar("SELECT ID FROM MensajeriaTextos WHERE TiposTareasDoctorVet = "
                    + ((int)TiposTareasDoctorVet.RecordatorioTurno).ToString() + " AND TiposMediosTareasDoctorVet = "
                    + ((int)TiposMediosTareasDoctorVet.Email).ToString());
                object auxTextoMailTurnos = rcSoporte.ExecuteDataTable("SELECT MensajeriaTurno FROM Configuracion");
                if (auxTextoMailTurnos != null)
                    auxTextoMailTurnos = RemplazosTagsMensajeria(auxTextoMailTurnos);
                if (IDMensajeriaTextoMailsTurnos != null && auxTextoMailTurnos != null && auxTextoMailTurnos.ToString() != "")
                    LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(IDMensajeriaTextoMailsTurnos, (int)TiposTareasDoctorVet.RecordatorioTurno, (int)TiposMediosTareasDoctorVet.Email, null, auxTextoMailTurnos.ToString(), "Aviso de <V1>");

                // The clinic's name, owner, address and phones are copied from the first value
                // that ExecuteScalar returns from the old Veterinaria table. A missing value
                // throws on ToString.
                Config.Cfg.General.DatosVeterinaria.RazonSocial = rcSoporte.ExecuteScalar("SELECT Nom FROM Veterinaria").ToString();
                Config.Cfg.General.DatosVeterinaria.Propietario = rcSoporte.ExecuteScalar("SELECT Pro FROM Veterinaria").ToString();
                Config.Cfg.General.DatosVeterinaria.Direccion = rcSoporte.ExecuteScalar("SELECT Dir FROM Veterinaria").ToString();
                Config.Cfg.General.DatosVeterinaria.Telefonos = rcSoporte.ExecuteScalar("SELECT Tel FROM Veterinaria").ToString();

                // Mail settings are copied only when the old user name and password are both
                // present. The host and port come from GetServerPort for the user's address. When
                // that returns null, no mail setting is changed.
                object userMailStr = rcSoporte.ExecuteScalar("SELECT UsuarioMail FROM Configuracion");
                object passwordMailStr = rcSoporte.ExecuteScalar("SELECT PasswordMail FROM Configuracion");
                if (userMailStr != DBNull.Value && passwordMailStr != DBNull.Value)
                {
                    Once.Lib.Mail.Email_Server_Port serverAndPort = Once.Lib.Mail.Email.GetServerPort(userMailStr.ToString());
                    if (serverAndPort != null)
                    {
                        Config.Cfg.Email.EmailData.User = userMailStr.ToString();
                        Config.Cfg.Email.EmailData.Port = serverAndPort.Port;
                        Config.Cfg.Email.EmailData.Host = serverAndPort.Server;
                        Config.Cfg.Email.EmailData.Password = passwordMailStr.ToString();
                    }
                }

                object auxIdSelvoLix = Config.Cfg.IDSelvoLix;


                PutPagoSelvoLixATresMeses();

                // Settings are saved only after every Config.Cfg value above has been set. An
                // exception earlier in the method means none of those setting changes are saved.
                Config.Cfg.Save();
                // Compaction is the last step before the method reports success.
                Lg.rc.CompactAccessDB();
                return true;
            }
        }
    }
}
