/*
 * Builds INSERT and UPDATE statements as plain SQL text for the clinic's tables and runs each one
 * through Lg.rc.ExecuteNonQuery. Two helpers also rewrite message tags and reverse a per-character
 * offset against a seed string. Every Insert method follows one path: guard checks that can return
 * null, then one string per column, then a single INSERT, then the new key read back with
 * Lg.rc.Tables[...].GetLastIdentity. A null result means the row was refused before any SQL ran.
 * Several inserts need rows written by others first, for example Razas on Especies, Mascotas on
 * Clientes and Razas, and MascotasECDetalle on MascotasEC.
 */
using System;
using Once.Data;

namespace SelvoLix
{
    partial class Logica
    {
        partial class UpdateClass
        {

            #region Métodos

            /// <summary>
            /// Rewrites long placeholder tags in a message template into short ones. For example,
            /// "Hola &lt;NomCli&gt;, &lt;NomMas&gt; tiene turno &lt;FecDia&gt; a las
            /// &lt;HorTur&gt;" becomes "Hola &lt;P&gt;, &lt;M&gt; tiene turno &lt;F&gt; a las
            /// &lt;H&gt;". No short tag is also a long tag, so the order of the Replace calls does
            /// not change the result. String.Replace here matches case exactly, so "&lt;nomcli&gt;"
            /// is left untouched.
            /// </summary>
            private string RemplazosTagsMensajeria(object texto)
            {
                // texto is an object turned into text with ToString, so a null argument throws
                // NullReferenceException instead of giving an empty string.
                return texto.ToString().Replace("<NomCli>", "<P>").Replace("<NomMas>", "<M>").Replace("<TraMas>", "<U>").Replace("<FecDia>", "<F>").Replace("<RazVet>", "<V1>").Replace("<ProVet>", "<V2>").Replace("<DirVet>", "<V3>").Replace("<TelVet>", "<V4>").Replace("<HorTur>", "<H>");
            }

            /// <summary>
            /// Sets PlanificadasTarea to true and Email, SMS, Llamada, Carta and WhatsApp to false
            /// for the client's ClientesComunicacion rows. LlamadaIP is not touched. This only
            /// updates rows: if none exists for idCliente, the UPDATE matches nothing and creates
            /// nothing. The flags are therefore stored only after InsertClientesComunicacion has
            /// added the row.
            /// </summary>
            private void MarcarClienteConServicio(int idCliente)
            {
                // idCliente is an int, so appending it to the WHERE clause always gives a plain
                // number. Every boolean is formatted by the same GetSQLString overload that the
                // inserts use for their flags.
                Lg.rc.ExecuteNonQuery("UPDATE ClientesComunicacion SET PlanificadasTarea = " + Lg.rc.GetSQLString(true) + ", Email = " + Lg.rc.GetSQLString(false) + ", SMS = " + Lg.rc.GetSQLString(false) + ", Llamada = " + Lg.rc.GetSQLString(false) + ", Carta = " + Lg.rc.GetSQLString(false) + ", WhatsApp = " + Lg.rc.GetSQLString(false) + " WHERE IDCliente = " + idCliente);
            }

            /// <summary>
            /// Walks clave one character at a time and pairs each character with the next character
            /// of semilla, going back to the seed's first character after its last. Both characters
            /// become Windows-1252 bytes, and the seed byte is subtracted from the key byte. For
            /// example, a key byte of 200 with a seed byte of 50 gives 150, and the result gains
            /// (char)150. An empty clave returns an empty string.
            /// </summary>
            internal string DesEncriptaDrViejo(string clave, string semilla)
            {
                string res = "";
                // j starts at -1 so the first check below moves it to 0. Comparing it with
                // semilla.Length - 1 sends it back to 0 after the last seed character instead of
                // past the end. With a seed of length 3, j runs 0, 1, 2, 0, 1 and so on. An empty
                // semilla also sets j to 0, so Substring(0, 1) throws ArgumentOutOfRangeException
                // on the first character.
                int j = -1;
                for (int i = 0; i < clave.Length; i++)
                {
                    if (j == semilla.Length - 1)
                        j = 0;
                    else
                        j++;
                    // Substring(i, 1) is always one character long, so char.Parse returns exactly
                    // that character.
                    char car1 = char.Parse(clave.Substring(i, 1));
                    char car2 = char.Parse(semilla.Substring(j, 1));
                    // One GetBytes call encodes both characters, so car[0] is the key byte and
                    // car[1] is the seed byte. A character outside code page 1252 is encoded as
                    // the encoding's replacement byte, not as its own code.
                    byte[] car = System.Text.Encoding.GetEncoding(1252).GetBytes(new char[] { car1, car2 });
                    int codigo = (car[0] - car[1]);
                    if (codigo > 255)
                    {
                        codigo = codigo - 255;
                    }
                    res += ((char)codigo).ToString();
                }

                return res;
            }

            #endregion

            #region Generated methods

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasEspecies(string Nombre)
            {
                // The duplicate check runs before the empty check, so Exists receives Nombre even
                // when it is null or empty. A name already in MascotasEspecies returns null and
                // inserts nothing, so this method never stores the same species name twice.
                if (Lg.rc.Tables["MascotasEspecies"].Exists("Nombre", Nombre))
                    return null;

                // A null or empty name is refused with null, so this method never writes an empty
                // Nombre.
                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasEspecies (Nombre) VALUES (" + sNombre + ")");
                // GetLastIdentity is read on the same table right after the INSERT. The value it
                // returns is what callers pass on as IDEspecie to InsertMascotasRazas, and as
                // IDEspecieAux to InsertSuministroPlan.
                return Lg.rc.Tables["MascotasEspecies"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasPelajesPelos(string Nombre)
            {
                // Uses the same guard order as InsertMascotasEspecies: a name already in
                // MascotasPelajesPelos, or a null or empty name, returns null. The ID returned
                // here is what InsertMascotas checks for IDPelajePelo.
                if (Lg.rc.Tables["MascotasPelajesPelos"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasPelajesPelos (Nombre) VALUES (" + sNombre + ")");
                return Lg.rc.Tables["MascotasPelajesPelos"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasRazas(string Nombre, object IDEspecie)
            {
                // The duplicate check looks at Nombre alone, not at Nombre together with
                // IDEspecie. A breed name already stored under one species therefore cannot be
                // added under another.
                if (Lg.rc.Tables["MascotasRazas"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                // Only a non-null IDEspecie is checked against MascotasEspecies.ID; null skips the
                // check and is written as NULL. An empty string is not null, so it is still passed
                // to Exists before it could reach the NULL branch below.
                if (IDEspecie != null && !Lg.rc.Tables["MascotasEspecies"].Exists("ID", IDEspecie))
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sIDEspecie;
                // Integer keys are written without GetSQLString, so IDEspecie 7 becomes 7 in the
                // VALUES list, and null or empty becomes the literal NULL.
                if (IDEspecie == null || IDEspecie.ToString() == "")
                    sIDEspecie = "NULL";
                else
                    sIDEspecie = IDEspecie.ToString();

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasRazas (Nombre, IDEspecie) VALUES (" + sNombre + ", " + sIDEspecie + ")");
                return Lg.rc.Tables["MascotasRazas"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertListaRegiones(string Nombre, object Cp, object PrefijoTelefonico)
            {
                // Regions are kept unique by Nombre, and the duplicate test runs before the empty
                // test.
                if (Lg.rc.Tables["ListaRegiones"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sCp;
                // Cp and PrefijoTelefonico are optional and go through the text path of
                // GetSQLString. A postal code passed as the number 5000 is therefore formatted as
                // the string "5000", not as a bare number.
                if (Cp == null || Cp.ToString() == "")
                    sCp = "NULL";
                else
                    sCp = Lg.rc.GetSQLString(Cp.ToString());
                string sPrefijoTelefonico;
                if (PrefijoTelefonico == null || PrefijoTelefonico.ToString() == "")
                    sPrefijoTelefonico = "NULL";
                else
                    sPrefijoTelefonico = Lg.rc.GetSQLString(PrefijoTelefonico.ToString());

                // The column list and the VALUES list must keep the same order. Adding a column
                // means adding it in both places and building its string above.
                Lg.rc.ExecuteNonQuery("INSERT INTO ListaRegiones (Nombre, Cp, PrefijoTelefonico) VALUES (" + sNombre + ", " + sCp + ", " + sPrefijoTelefonico + ")");
                return Lg.rc.Tables["ListaRegiones"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertClientesMarketing(string Nombre)
            {
                // Same pattern as the other single-name catalogs: an existing or empty Nombre
                // returns null, and otherwise the new ClientesMarketing ID is returned.
                if (Lg.rc.Tables["ClientesMarketing"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesMarketing (Nombre) VALUES (" + sNombre + ")");
                return Lg.rc.Tables["ClientesMarketing"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertClientes(string Nombre, object IDRegion, object Direccion, object Telefonos, object Emails, object IdentificacionRegional, object Notas, object FechaIngreso)
            {
                // Unlike the catalog inserts, there is no duplicate check on Nombre, so several
                // clients may share a name. Only a null or empty name is refused.
                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                // When IDRegion is given, it must name an existing ListaRegiones row, so
                // InsertListaRegiones must have created that region first. Null leaves the region
                // as NULL.
                if (IDRegion != null && !Lg.rc.Tables["ListaRegiones"].Exists("ID", IDRegion))
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sIDRegion;
                if (IDRegion == null || IDRegion.ToString() == "")
                    sIDRegion = "NULL";
                else
                    sIDRegion = IDRegion.ToString();
                string sDireccion;
                // Direccion, Telefonos, Emails, IdentificacionRegional and Notas are all optional
                // text. Each one becomes NULL when null or when its ToString is empty, and goes
                // through GetSQLString otherwise.
                if (Direccion == null || Direccion.ToString() == "")
                    sDireccion = "NULL";
                else
                    sDireccion = Lg.rc.GetSQLString(Direccion.ToString());
                string sTelefonos;
                if (Telefonos == null || Telefonos.ToString() == "")
                    sTelefonos = "NULL";
                else
                    sTelefonos = Lg.rc.GetSQLString(Telefonos.ToString());
                string sEmails;
                if (Emails == null || Emails.ToString() == "")
                    sEmails = "NULL";
                else
                    sEmails = Lg.rc.GetSQLString(Emails.ToString());
                string sIdentificacionRegional;
                if (IdentificacionRegional == null || IdentificacionRegional.ToString() == "")
                    sIdentificacionRegional = "NULL";
                else
                    sIdentificacionRegional = Lg.rc.GetSQLString(IdentificacionRegional.ToString());
                string sNotas;
                if (Notas == null || Notas.ToString() == "")
                    sNotas = "NULL";
                else
                    sNotas = Lg.rc.GetSQLString(Notas.ToString());
                string sFechaIngreso;
                // FechaIngreso may be a DateTime or a string, and either is turned into text and
                // read back with DateTime.Parse under the current culture. "03/04/2020" is read as
                // 3 April or as March 4 depending on that culture. Text that cannot be parsed
                // throws FormatException before the INSERT runs.
                if (FechaIngreso == null || FechaIngreso.ToString() == "")
                    sFechaIngreso = "NULL";
                else
                    sFechaIngreso = Lg.rc.GetSQLString(DateTime.Parse(FechaIngreso.ToString()), true);

                // There are eight columns, and the VALUES list must match the column list one for
                // one.
                Lg.rc.ExecuteNonQuery("INSERT INTO Clientes (Nombre, IDRegion, Direccion, Telefonos, Emails, IdentificacionRegional, Notas, FechaIngreso) VALUES (" + sNombre + ", " + sIDRegion + ", " + sDireccion + ", " + sTelefonos + ", " + sEmails + ", " + sIdentificacionRegional + ", " + sNotas + ", " + sFechaIngreso + ")");
                return Lg.rc.Tables["Clientes"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertClientesComunicacion(int IDCliente, object PlanificadasTarea, object Email, object Sms, object Llamada, object Carta, object WhatsApp, object LlamadaIP)
            {
                // Allows at most one ClientesComunicacion row per client. If a row already exists
                // for IDCliente, null is returned and that row is left as it is. Changing its
                // flags afterwards is done with an UPDATE such as MarcarClienteConServicio.
                if (Lg.rc.Tables["ClientesComunicacion"].Exists("IDCliente", IDCliente))
                    return null;

                if (IDCliente.ToString() == "")
                    return null;
                    
                string sIDCliente = IDCliente.ToString();
                string sPlanificadasTarea;
                // Each flag accepts a bool or text. bool.Parse accepts "True" or "false" in any
                // letter case and with surrounding whitespace. It throws FormatException on "1",
                // "0" or "Si", which stops the method before the INSERT.
                if (PlanificadasTarea == null || PlanificadasTarea.ToString() == "")
                    sPlanificadasTarea = "NULL";
                else
                    sPlanificadasTarea = Lg.rc.GetSQLString(bool.Parse(PlanificadasTarea.ToString()));
                string sEmail;
                if (Email == null || Email.ToString() == "")
                    sEmail = "NULL";
                else
                    sEmail = Lg.rc.GetSQLString(bool.Parse(Email.ToString()));
                string sSms;
                if (Sms == null || Sms.ToString() == "")
                    sSms = "NULL";
                else
                    sSms = Lg.rc.GetSQLString(bool.Parse(Sms.ToString()));
                string sLlamada;
                if (Llamada == null || Llamada.ToString() == "")
                    sLlamada = "NULL";
                else
                    sLlamada = Lg.rc.GetSQLString(bool.Parse(Llamada.ToString()));
                string sCarta;
                if (Carta == null || Carta.ToString() == "")
                    sCarta = "NULL";
                else
                    sCarta = Lg.rc.GetSQLString(bool.Parse(Carta.ToString()));
                string sWhatsApp;
                if (WhatsApp == null || WhatsApp.ToString() == "")
                    sWhatsApp = "NULL";
                else
                    sWhatsApp = Lg.rc.GetSQLString(bool.Parse(WhatsApp.ToString()));
                string sLlamadaIP;
                if (LlamadaIP == null || LlamadaIP.ToString() == "")
                    sLlamadaIP = "NULL";
                else
                    sLlamadaIP = Lg.rc.GetSQLString(bool.Parse(LlamadaIP.ToString()));

                // Eight columns are written. IDCliente is written as a bare number, and each flag
                // is written either as NULL or through the boolean overload of GetSQLString.
                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesComunicacion (IDCliente, PlanificadasTarea, Email, Sms, Llamada, Carta, WhatsApp, LlamadaIP) VALUES (" + sIDCliente + ", " + sPlanificadasTarea + ", " + sEmail + ", " + sSms + ", " + sLlamada + ", " + sCarta + ", " + sWhatsApp + ", " + sLlamadaIP + ")");
                return Lg.rc.Tables["ClientesComunicacion"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotas(int IDCliente, string Nombre, object IDRaza, object IDPelajePelo, object IDCaracter, object Nacimiento, object Peso, object IDSexo, object Deceso, object Chip, object CodigoPersonalizado, object Notas, object FechaIngreso)
            {
                // The owner must already exist in Clientes, so InsertClientes has to run first and
                // its returned ID is passed in here.
                if (!Lg.rc.Tables["Clientes"].Exists("ID", IDCliente))
                    return null;

                if (IDCliente.ToString() == "")
                    return null;
                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                // Each optional lookup ID (IDRaza, IDPelajePelo, IDCaracter, IDSexo) is checked
                // only when it is not null. An unknown ID refuses the whole insert with null,
                // rather than storing NULL for that column.
                if (IDRaza != null && !Lg.rc.Tables["MascotasRazas"].Exists("ID", IDRaza))
                    return null;
                if (IDPelajePelo != null && !Lg.rc.Tables["MascotasPelajesPelos"].Exists("ID", IDPelajePelo))
                    return null;
                if (IDCaracter != null && !Lg.rc.Tables["MascotasCaracteres"].Exists("ID", IDCaracter))
                    return null;
                if (IDSexo != null && !Lg.rc.Tables["MascotasSexos"].Exists("ID", IDSexo))
                    return null;
                // If CodigoPersonalizado is already present in MascotasAmpliado, the insert is
                // refused. Unlike the other optional values, this check has no null guard in front
                // of it.
                if (Lg.rc.Tables["MascotasAmpliado"].Exists("CodigoPersonalizado", CodigoPersonalizado))
                    return null;

                string sIDCliente = IDCliente.ToString();
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sIDRaza;
                if (IDRaza == null || IDRaza.ToString() == "")
                    sIDRaza = "NULL";
                else
                    sIDRaza = IDRaza.ToString();
                string sIDPelajePelo;
                if (IDPelajePelo == null || IDPelajePelo.ToString() == "")
                    sIDPelajePelo = "NULL";
                else
                    sIDPelajePelo = IDPelajePelo.ToString();
                string sIDCaracter;
                if (IDCaracter == null || IDCaracter.ToString() == "")
                    sIDCaracter = "NULL";
                else
                    sIDCaracter = IDCaracter.ToString();
                string sNacimiento;
                // Nacimiento uses the same parsing as FechaIngreso: DateTime.Parse under the
                // current culture, with NULL for null or empty.
                if (Nacimiento == null || Nacimiento.ToString() == "")
                    sNacimiento = "NULL";
                else
                    sNacimiento = Lg.rc.GetSQLString(DateTime.Parse(Nacimiento.ToString()), true);
                // Peso goes through decimal.Parse under the current culture. Where the decimal
                // separator is a comma, "4,5" is 4.5. Where the comma is a group separator, the
                // same text gives 45.
                string sPeso;
                if (Peso == null || Peso.ToString() == "")
                    sPeso = "NULL";
                else
                    sPeso = Lg.rc.GetSQLString(decimal.Parse(Peso.ToString()));
                string sIDSexo;
                if (IDSexo == null || IDSexo.ToString() == "")
                    sIDSexo = "NULL";
                else
                    sIDSexo = IDSexo.ToString();
                // Deceso goes through bool.Parse, so it must arrive as a bool or as "True" or
                // "False" text. Any other text throws before the INSERT.
                string sDeceso;
                if (Deceso == null || Deceso.ToString() == "")
                    sDeceso = "NULL";
                else
                    sDeceso = Lg.rc.GetSQLString(bool.Parse(Deceso.ToString()));
                string sChip;
                if (Chip == null || Chip.ToString() == "")
                    sChip = "NULL";
                else
                    sChip = Lg.rc.GetSQLString(Chip.ToString());
                string sNotas;
                if (Notas == null || Notas.ToString() == "")
                    sNotas = "NULL";
                else
                    sNotas = Lg.rc.GetSQLString(Notas.ToString());
                string sFechaIngreso;
                if (FechaIngreso == null || FechaIngreso.ToString() == "")
                    sFechaIngreso = "NULL";
                else
                    sFechaIngreso = Lg.rc.GetSQLString(DateTime.Parse(FechaIngreso.ToString()), true);

                // Twelve columns are written, from IDCliente to FechaIngreso. The VALUES order
                // must follow the column list exactly.
                Lg.rc.ExecuteNonQuery("INSERT INTO Mascotas (IDCliente, Nombre, IDRaza, IDPelajePelo, IDCaracter, Nacimiento, Peso, IDSexo, Deceso, Chip, Notas, FechaIngreso) VALUES (" + sIDCliente + ", " + sNombre + ", " + sIDRaza + ", " + sIDPelajePelo + ", " + sIDCaracter + ", " + sNacimiento + ", " + sPeso + ", " + sIDSexo + ", " + sDeceso + ", " + sChip + ", " + sNotas + ", " + sFechaIngreso + ")");
                return Lg.rc.Tables["Mascotas"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasCaracteres(string Nombre)
            {
                // Character names are kept unique by this method. The returned ID is what
                // InsertMascotas looks up in MascotasCaracteres for IDCaracter.
                if (Lg.rc.Tables["MascotasCaracteres"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasCaracteres (Nombre) VALUES (" + sNombre + ")");
                return Lg.rc.Tables["MascotasCaracteres"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertUsuarios(string Nombre, object IDRegion, object Direccion, object Telefonos, object Emails, object Contraseña, object IDTipo, object Notas, object IDPeriodoLaboral)
            {
                // Users are kept unique by Nombre. A repeated name returns null before the region
                // and type lookups run.
                if (Lg.rc.Tables["Usuarios"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                // When given, IDRegion must exist in ListaRegiones and IDTipo must exist in
                // UsuariosTipos. IDPeriodoLaboral has no lookup and is written as the number it
                // arrives as.
                if (IDRegion != null && !Lg.rc.Tables["ListaRegiones"].Exists("ID", IDRegion))
                    return null;
                if (IDTipo != null && !Lg.rc.Tables["UsuariosTipos"].Exists("ID", IDTipo))
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sIDRegion;
                if (IDRegion == null || IDRegion.ToString() == "")
                    sIDRegion = "NULL";
                else
                    sIDRegion = IDRegion.ToString();
                string sDireccion;
                if (Direccion == null || Direccion.ToString() == "")
                    sDireccion = "NULL";
                else
                    sDireccion = Lg.rc.GetSQLString(Direccion.ToString());
                string sTelefonos;
                if (Telefonos == null || Telefonos.ToString() == "")
                    sTelefonos = "NULL";
                else
                    sTelefonos = Lg.rc.GetSQLString(Telefonos.ToString());
                string sEmails;
                if (Emails == null || Emails.ToString() == "")
                    sEmails = "NULL";
                else
                    sEmails = Lg.rc.GetSQLString(Emails.ToString());
                string sContraseña;
                // Contraseña is written through the same text path of GetSQLString as the other
                // text columns, and becomes NULL when it is null or empty.
                if (Contraseña == null || Contraseña.ToString() == "")
                    sContraseña = "NULL";
                else
                    sContraseña = Lg.rc.GetSQLString(Contraseña.ToString());
                string sIDTipo;
                if (IDTipo == null || IDTipo.ToString() == "")
                    sIDTipo = "NULL";
                else
                    sIDTipo = IDTipo.ToString();
                string sNotas;
                if (Notas == null || Notas.ToString() == "")
                    sNotas = "NULL";
                else
                    sNotas = Lg.rc.GetSQLString(Notas.ToString());
                string sIDPeriodoLaboral;
                if (IDPeriodoLaboral == null || IDPeriodoLaboral.ToString() == "")
                    sIDPeriodoLaboral = "NULL";
                else
                    sIDPeriodoLaboral = IDPeriodoLaboral.ToString();

                // Nine columns are written. Any change to this list needs a matching change in the
                // VALUES concatenation.
                Lg.rc.ExecuteNonQuery("INSERT INTO Usuarios (Nombre, IDRegion, Direccion, Telefonos, Emails, Contraseña, IDTipo, Notas, IDPeriodoLaboral) VALUES (" + sNombre + ", " + sIDRegion + ", " + sDireccion + ", " + sTelefonos + ", " + sEmails + ", " + sContraseña + ", " + sIDTipo + ", " + sNotas + ", " + sIDPeriodoLaboral + ")");
                return Lg.rc.Tables["Usuarios"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasClinica(int IDMascota, int IDUsuario, DateTime Fecha)
            {
                // A visit needs both an existing pet and an existing user, and either one missing
                // returns null. Fecha is a DateTime value, so unlike the optional dates elsewhere
                // it is never NULL and needs no parsing.
                if (!Lg.rc.Tables["Mascotas"].Exists("ID", IDMascota))
                    return null;

                if (IDMascota.ToString() == "")
                    return null;
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                    return null;

                if (IDUsuario.ToString() == "")
                    return null;
                if (Fecha.ToString() == "")
                    return null;
                    
                string sIDMascota = IDMascota.ToString();
                string sIDUsuario = IDUsuario.ToString();
                string sFecha = Lg.rc.GetSQLString(Fecha, true);

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasClinica (IDMascota, IDUsuario, Fecha) VALUES (" + sIDMascota + ", " + sIDUsuario + ", " + sFecha + ")");
                // The returned ID is the key that the exploration, EC and EI inserts take as
                // IDMascotasClinica.
                return Lg.rc.Tables["MascotasClinica"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasClinicaExploracion(int IDMascotasClinica, object Temperatura, object Peso, object RtfCode, string textoSimple)
            {
                // Allows one exploration per visit: an existing MascotasClinicaExploracion row for
                // IDMascotasClinica returns null.
                if (Lg.rc.Tables["MascotasClinicaExploracion"].Exists("IDMascotasClinica", IDMascotasClinica))
                    return null;

                if (IDMascotasClinica.ToString() == "")
                    return null;
                    
                string sIDMascotasClinica = IDMascotasClinica.ToString();
                string sTemperatura;
                // Temperatura and Peso are optional decimals parsed under the current culture. A
                // decimal such as 38.5m is turned into text and parsed back under that same
                // culture, while text such as "38,5" is read by that culture's separator rules.
                if (Temperatura == null || Temperatura.ToString() == "")
                    sTemperatura = "NULL";
                else
                    sTemperatura = Lg.rc.GetSQLString(decimal.Parse(Temperatura.ToString()));
                string sPeso;
                if (Peso == null || Peso.ToString() == "")
                    sPeso = "NULL";
                else
                    sPeso = Lg.rc.GetSQLString(decimal.Parse(Peso.ToString()));
                string sRtfCode;
                if (RtfCode == null || RtfCode.ToString() == "")
                    sRtfCode = "NULL";
                else
                    sRtfCode = Lg.rc.GetSQLString(RtfCode.ToString());
                string sTextoCode;
                // textoSimple is written to the Texto column, and RtfCode to RtfCode. Each becomes
                // NULL when null or empty.
                if (textoSimple == null || textoSimple.ToString() == "")
                    sTextoCode = "NULL";
                else
                    sTextoCode = Lg.rc.GetSQLString(textoSimple.ToString());

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasClinicaExploracion (IDMascotasClinica, Temperatura, Peso, RtfCode, Texto) VALUES (" + sIDMascotasClinica + ", " + sTemperatura + ", " + sPeso + ", " + sRtfCode + ", " + sTextoCode + ")");
                return Lg.rc.Tables["MascotasClinicaExploracion"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasEC(int IDMascotasClinica, int IDEstudio_ProductosServicios, object Diagnostico, object Notas)
            {
                // Allows at most one EC row per visit, keyed by IDMascotasClinica. The study must
                // exist in ProductosServicios, where it is matched by the IDProducto column.
                if (Lg.rc.Tables["MascotasEC"].Exists("IDMascotasClinica", IDMascotasClinica))
                    return null;

                if (IDMascotasClinica.ToString() == "")
                    return null;
                if (!Lg.rc.Tables["ProductosServicios"].Exists("IDProducto", IDEstudio_ProductosServicios))
                    return null;

                if (IDEstudio_ProductosServicios.ToString() == "")
                    return null;
                    
                string sIDMascotasClinica = IDMascotasClinica.ToString();
                string sIDEstudio_ProductosServicios = IDEstudio_ProductosServicios.ToString();
                string sDiagnostico;
                if (Diagnostico == null || Diagnostico.ToString() == "")
                    sDiagnostico = "NULL";
                else
                    sDiagnostico = Lg.rc.GetSQLString(Diagnostico.ToString());
                string sNotas;
                if (Notas == null || Notas.ToString() == "")
                    sNotas = "NULL";
                else
                    sNotas = Lg.rc.GetSQLString(Notas.ToString());

                // Diagnostico goes through GetSQLString into the IDDiagnostico column.
                // IDEstudio_ProductosServicios, an int, is written as a bare number.
                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasEC (IDMascotasClinica, IDEstudio_ProductosServicios, IDDiagnostico, Notas) VALUES (" + sIDMascotasClinica + ", " + sIDEstudio_ProductosServicios + ", " + sDiagnostico + ", " + sNotas + ")");
                return Lg.rc.Tables["MascotasEC"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasECDetalle(int IDMascotasEC, int IDEstudiosCItem, string Valor)
            {
                // The parent check looks up IDMascotasEC in MascotasEC's IDMascotasClinica column,
                // the same column InsertMascotasEC keeps unique. The value passed must therefore
                // be a visit ID that already has an EC row.
                if (!Lg.rc.Tables["MascotasEC"].Exists("IDMascotasClinica", IDMascotasEC))
                    return null;

                if (IDMascotasEC.ToString() == "")
                    return null;
                // The item must already exist in EstudiosCItems, as created by
                // InsertEstudiosCItems.
                if (!Lg.rc.Tables["EstudiosCItems"].Exists("ID", IDEstudiosCItem))
                    return null;

                if (IDEstudiosCItem.ToString() == "")
                    return null;
                // Valor is required: null or empty returns null and inserts nothing.
                if (Valor == null || Valor.ToString() == "")
                    return null;

                string sIDMascotasEC = IDMascotasEC.ToString();
                string sIDEstudiosCItem = IDEstudiosCItem.ToString();
                string sValor = Lg.rc.GetSQLString(Valor);

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasECDetalle (IDMascotasEC, IDEstudiosCItem, Valor) VALUES (" + sIDMascotasEC + ", " + sIDEstudiosCItem + ", " + sValor + ")");
                return Lg.rc.Tables["MascotasECDetalle"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertEstudiosCItems(string Item, object IDUnidad, object Minimo, object Maximo)
            {
                // There is no duplicate check on Item, so the same item text can be added more
                // than once. Only a null or empty Item is refused.
                if (Item == null || Item.ToString() == "")
                    return null;
                // When given, IDUnidad must exist in ProductosUnidades; null is written as NULL.
                if (IDUnidad != null && !Lg.rc.Tables["ProductosUnidades"].Exists("ID", IDUnidad))
                    return null;
                    
                string sItem = Lg.rc.GetSQLString(Item);
                string sIDUnidad;
                if (IDUnidad == null || IDUnidad.ToString() == "")
                    sIDUnidad = "NULL";
                else
                    sIDUnidad = IDUnidad.ToString();
                string sMinimo;
                // Minimo and Maximo are separate optional decimals, and nothing here compares
                // them. Minimo 10 with Maximo 5 is stored exactly as given.
                if (Minimo == null || Minimo.ToString() == "")
                    sMinimo = "NULL";
                else
                    sMinimo = Lg.rc.GetSQLString(decimal.Parse(Minimo.ToString()));
                string sMaximo;
                if (Maximo == null || Maximo.ToString() == "")
                    sMaximo = "NULL";
                else
                    sMaximo = Lg.rc.GetSQLString(decimal.Parse(Maximo.ToString()));

                Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCItems (Item, IDUnidad, Minimo, Maximo) VALUES (" + sItem + ", " + sIDUnidad + ", " + sMinimo + ", " + sMaximo + ")");
                return Lg.rc.Tables["EstudiosCItems"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertMascotasEI(int IDMascotasClinica, int IDEstudio_ProductosServicios, object Diagnostico, object Notas)
            {
                // Follows InsertMascotasEC step for step against MascotasEI: one row per visit,
                // the study looked up in ProductosServicios.IDProducto, and Diagnostico written to
                // IDDiagnostico.
                if (Lg.rc.Tables["MascotasEI"].Exists("IDMascotasClinica", IDMascotasClinica))
                    return null;

                if (IDMascotasClinica.ToString() == "")
                    return null;
                if (!Lg.rc.Tables["ProductosServicios"].Exists("IDProducto", IDEstudio_ProductosServicios))
                    return null;

                if (IDEstudio_ProductosServicios.ToString() == "")
                    return null;
                    
                string sIDMascotasClinica = IDMascotasClinica.ToString();
                string sIDEstudio_ProductosServicios = IDEstudio_ProductosServicios.ToString();
                string sDiagnostico;
                if (Diagnostico == null || Diagnostico.ToString() == "")
                    sDiagnostico = "NULL";
                else
                    sDiagnostico = Lg.rc.GetSQLString(Diagnostico.ToString());
                string sNotas;
                if (Notas == null || Notas.ToString() == "")
                    sNotas = "NULL";
                else
                    sNotas = Lg.rc.GetSQLString(Notas.ToString());

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasEI (IDMascotasClinica, IDEstudio_ProductosServicios, IDDiagnostico, Notas) VALUES (" + sIDMascotasClinica + ", " + sIDEstudio_ProductosServicios + ", " + sDiagnostico + ", " + sNotas + ")");
                return Lg.rc.Tables["MascotasEI"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertProductosCategorias(string Nombre, object IDServicioAsociadoAux, object EsPlanificable, object EsCategoriaServicios, object PorcentajeGanancia, object EsCategoriaAlimentos)
            {
                // Category names are kept unique by this method. When IDServicioAsociadoAux is
                // given, it must match a ProductosServicios.IDProducto.
                if (Lg.rc.Tables["ProductosCategorias"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                if (IDServicioAsociadoAux != null && !Lg.rc.Tables["ProductosServicios"].Exists("IDProducto", IDServicioAsociadoAux))
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sIDServicioAsociadoAux;
                if (IDServicioAsociadoAux == null || IDServicioAsociadoAux.ToString() == "")
                    sIDServicioAsociadoAux = "NULL";
                else
                    sIDServicioAsociadoAux = IDServicioAsociadoAux.ToString();
                string sEsPlanificable;
                // The three Es* flags go through bool.Parse, and PorcentajeGanancia goes through
                // decimal.Parse. For example, 30 (as a number or the text "30") is parsed to 30m
                // before GetSQLString formats it, and null or empty becomes NULL.
                if (EsPlanificable == null || EsPlanificable.ToString() == "")
                    sEsPlanificable = "NULL";
                else
                    sEsPlanificable = Lg.rc.GetSQLString(bool.Parse(EsPlanificable.ToString()));
                string sEsCategoriaServicios;
                if (EsCategoriaServicios == null || EsCategoriaServicios.ToString() == "")
                    sEsCategoriaServicios = "NULL";
                else
                    sEsCategoriaServicios = Lg.rc.GetSQLString(bool.Parse(EsCategoriaServicios.ToString()));
                string sPorcentajeGanancia;
                if (PorcentajeGanancia == null || PorcentajeGanancia.ToString() == "")
                    sPorcentajeGanancia = "NULL";
                else
                    sPorcentajeGanancia = Lg.rc.GetSQLString(decimal.Parse(PorcentajeGanancia.ToString()));
                string sEsCategoriaAlimentos;
                if (EsCategoriaAlimentos == null || EsCategoriaAlimentos.ToString() == "")
                    sEsCategoriaAlimentos = "NULL";
                else
                    sEsCategoriaAlimentos = Lg.rc.GetSQLString(bool.Parse(EsCategoriaAlimentos.ToString()));

                // Six columns are written, in the same order as the parameters, and the VALUES
                // list must keep that order.
                Lg.rc.ExecuteNonQuery("INSERT INTO ProductosCategorias (Nombre, IDServicioAsociadoAux, EsPlanificable, EsCategoriaServicios, PorcentajeGanancia, EsCategoriaAlimentos) VALUES (" + sNombre + ", " + sIDServicioAsociadoAux + ", " + sEsPlanificable + ", " + sEsCategoriaServicios + ", " + sPorcentajeGanancia + ", " + sEsCategoriaAlimentos + ")");
                return Lg.rc.Tables["ProductosCategorias"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertSuministro(int IDUsuario, int IDMascota, int IDProducto, DateTime FechaTentativa, object FechaSuministro)
            {
                // The user must exist in Usuarios and the product in Productos, both matched by
                // ID. IDMascota has no lookup and is written as the number it arrives as.
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                    return null;

                if (IDUsuario.ToString() == "")
                    return null;
                if (IDMascota.ToString() == "")
                    return null;
                if (!Lg.rc.Tables["Productos"].Exists("ID", IDProducto))
                    return null;

                if (IDProducto.ToString() == "")
                    return null;
                if (FechaTentativa.ToString() == "")
                    return null;
                    
                string sIDUsuario = IDUsuario.ToString();
                string sIDMascota = IDMascota.ToString();
                string sIDProducto = IDProducto.ToString();
                // FechaTentativa is required and is already a DateTime. FechaSuministro is
                // optional and stays NULL until it is given; when given, it is parsed with
                // DateTime.Parse under the current culture.
                string sFechaTentativa = Lg.rc.GetSQLString(FechaTentativa, true);
                string sFechaSuministro;
                if (FechaSuministro == null || FechaSuministro.ToString() == "")
                    sFechaSuministro = "NULL";
                else
                    sFechaSuministro = Lg.rc.GetSQLString(DateTime.Parse(FechaSuministro.ToString()), true);

                Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDMascota, IDProducto, FechaTentativa, FechaSuministro) VALUES (" + sIDUsuario + ", " + sIDMascota + ", " + sIDProducto + ", " + sFechaTentativa + ", " + sFechaSuministro + ")");
                return Lg.rc.Tables["Suministro"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertSuministroPlan(object Nombre, string Plan, object IDEspecieAux, object EdadIdealHastaAux)
            {
                // Plans are kept unique by Nombre, yet Nombre itself is optional: a null or empty
                // name is written as NULL. The required field is Plan, and an empty Plan returns
                // null.
                if (Lg.rc.Tables["SuministroPlan"].Exists("Nombre", Nombre))
                    return null;

                if (Plan == null || Plan.ToString() == "")
                    return null;
                // When given, IDEspecieAux must exist in MascotasEspecies.
                if (IDEspecieAux != null && !Lg.rc.Tables["MascotasEspecies"].Exists("ID", IDEspecieAux))
                    return null;
                    
                string sNombre;
                if (Nombre == null || Nombre.ToString() == "")
                    sNombre = "NULL";
                else
                    sNombre = Lg.rc.GetSQLString(Nombre.ToString());
                string sPlan = Lg.rc.GetSQLString(Plan);
                string sIDEspecieAux;
                if (IDEspecieAux == null || IDEspecieAux.ToString() == "")
                    sIDEspecieAux = "NULL";
                else
                    sIDEspecieAux = IDEspecieAux.ToString();
                string sEdadIdealHastaAux;
                // EdadIdealHastaAux is written through the text path of GetSQLString even when a
                // number is passed, for example 12 becomes the string "12".
                if (EdadIdealHastaAux == null || EdadIdealHastaAux.ToString() == "")
                    sEdadIdealHastaAux = "NULL";
                else
                    sEdadIdealHastaAux = Lg.rc.GetSQLString(EdadIdealHastaAux.ToString());

                // Plan is stored in the PlanStr column, not in a column named Plan.
                Lg.rc.ExecuteNonQuery("INSERT INTO SuministroPlan (Nombre, PlanStr, IDEspecieAux, EdadIdealHastaAux) VALUES (" + sNombre + ", " + sPlan + ", " + sIDEspecieAux + ", " + sEdadIdealHastaAux + ")");
                return Lg.rc.Tables["SuministroPlan"].GetLastIdentity();
            }

            /// <summary>Inserta el registro y retorna el ID.</summary>
            internal object InsertClientesOSPlanes(string Nombre, decimal Monto, int Vigencia)
            {
                // There is no duplicate check: the only refusal is a null or empty Nombre. Monto
                // is formatted by the decimal overload of GetSQLString, and Vigencia, an int, is
                // written as a bare number. For example, Monto 1500.50m and Vigencia 12 fill the
                // last two VALUES slots.
                if (Nombre == null || Nombre.ToString() == "")
                    return null;
                if (Monto.ToString() == "")
                    return null;
                if (Vigencia.ToString() == "")
                    return null;
                    
                string sNombre = Lg.rc.GetSQLString(Nombre);
                string sMonto = Lg.rc.GetSQLString(Monto);
                string sVigencia = Vigencia.ToString();

                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesOSPlanes (Nombre, Monto, Vigencia) VALUES (" + sNombre + ", " + sMonto + ", " + sVigencia + ")");
                return Lg.rc.Tables["ClientesOSPlanes"].GetLastIdentity();
            }
            #endregion
        }
    }
}
