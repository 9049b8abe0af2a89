/*
 * Writes rows to ClientesAmpliado, ClientesOS, ClientesOSPagos, MascotasAmpliado,
 * MascotasAntecedentesFamiliares, ProductosVencimientos, ProductosServicios, Proveedores and three
 * Lista lookup tables by building SQL text and running it through Lg.rc. Most methods first test
 * their preconditions with Exists or ExistsID on Lg.rc.Tables and return null at the first
 * failure, so a rejected call writes nothing. Each method then turns its arguments into SQL
 * literals, or the word NULL for null or empty values, joins them into one statement and passes it
 * to ExecuteNonQuery. The inserts return GetLastIdentity of their table and the single update
 * returns the key it was given. The methods keep no state of their own; they share only the Lg.rc
 * object, and each check and the write that follows it are separate calls.
 */
namespace SelvoLix
{
    using System;
    using System.Globalization;
    using Once.Data;
    using Once.LogicaGlobal;
    
    partial class Logica
    {
        internal partial class UpdateClass
        {
            #region ClientesAmpliado

            /// <summary>
            /// Adds the extended-data row for one client. It returns null without writing when the
            /// client already has a row, or when any lookup ID that was given is missing from its
            /// table. Otherwise it writes thirty columns in one INSERT and returns GetLastIdentity
            /// of ClientesAmpliado. The object parameters take null or an empty string to mean
            /// NULL, so a caller can pass unset values without converting them first.
            /// </summary>
            internal object InsertClientesAmpliado(int IDCliente, object IDTipoIdentificacionRegional, object ValorIdentificacionRegional,
                object IDMarketing, object FechaNacimiento, object IDEstadoCivil, object Empresa, object Cargo,
                object TelefonosLaborales, object PaginaWeb, object IDTipoFiscal, object ValorFiscal,
                object ListaPrecios, object Calle, object Numero, object Entre, object Y, object Barrio,
                object Manzana, object Casa, object Torre, object Piso, object Departamento, object Zona,
                object CodigoZona, object IDCobrador, object IDVendedor, object IDPromotor, object Notas,
				object CodigoPersonalizado)
            {
                // The duplicate test on IDCliente runs before anything else. A second call for the
                // same client returns null before any lookup check or write, which keeps this
                // table at one row per client.
                if (Lg.rc.Tables["ClientesAmpliado"].Exists("IDCliente", IDCliente))
                    return null;

                if (IDCliente.ToString() == "")
                    return null;

                // Each lookup check runs only when its argument is not null. A null skips the
                // lookup and later becomes NULL in the statement. All checks finish before any SQL
                // is built, so a rejected call leaves every table unchanged.
                if (IDTipoIdentificacionRegional != null)
                    if (!Lg.rc.Tables["ListaTiposIdentificacion"].Exists("ID", IDTipoIdentificacionRegional))
                        return null;

                // IDMarketing is validated against ClientesMarketing. UpdateClientesAmpliado takes
                // no IDMarketing, so the value set here stays in place after later updates.
                if (IDMarketing != null)
                    if (!Lg.rc.Tables["ClientesMarketing"].Exists("ID", IDMarketing))
                        return null;

                if (IDEstadoCivil != null)
                    if (!Lg.rc.Tables["ListaEstadosCiviles"].Exists("ID", IDEstadoCivil))
                        return null;

                if (IDTipoFiscal != null)
                    if (!Lg.rc.Tables["ListaTiposFiscales"].Exists("ID", IDTipoFiscal))
                        return null;

                // The collector, seller and promoter IDs are all checked against the same Usuarios
                // table. Any existing user ID therefore passes for any of the three roles.
                if (IDCobrador != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDCobrador))
                        return null;

                if (IDVendedor != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDVendedor))
                        return null;

                if (IDPromotor != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDPromotor))
                        return null;

				// CodigoPersonalizado is converted first, but its literal is appended last in
				// VALUES to match its place at the end of the column list. Moving either the
				// column name or the literal without the other shifts the value into a different
				// column.
				string SQLString0 = "";
				// Null and the empty string are treated alike. Both produce the bare word NULL,
				// not a quoted empty text, so the column is left empty rather than holding an
				// empty string.
				if (CodigoPersonalizado == null || CodigoPersonalizado.ToString() == "")
                    SQLString0 = "NULL";
				else
					SQLString0 = Lg.rc.GetSQLString(CodigoPersonalizado.ToString());


				// IDCliente is an int, so its decimal text goes into the statement unquoted. For
				// example, client 42 becomes the literal 42.
				string SQLString1 = IDCliente.ToString();
                
                string SQLString2 = "";
                // ID columns are written with plain ToString and no quoting, so the text must
                // already be a valid numeric literal. The Exists check above has confirmed the
                // value is present in ListaTiposIdentificacion.
                if (IDTipoIdentificacionRegional == null || IDTipoIdentificacionRegional.ToString() == "")
                    SQLString2 = "NULL";
                else
                    SQLString2 = IDTipoIdentificacionRegional.ToString();

                string SQLString3 = "";
                // Text columns pass through Lg.rc.GetSQLString, which produces the literal placed
                // in the statement. For example, a ValorIdentificacionRegional of null or ""
                // yields NULL, and any other value yields the result of GetSQLString.
                if (ValorIdentificacionRegional == null || ValorIdentificacionRegional.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = Lg.rc.GetSQLString(ValorIdentificacionRegional.ToString());

                string SQLString4 = "";
                if (IDMarketing == null || IDMarketing.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = IDMarketing.ToString();

                string SQLString5 = "";
                // The birth date is rebuilt from its ToString text with DateTime.Parse, which uses
                // the current culture. A DateTime argument round-trips, but text that cannot be
                // parsed throws FormatException before ExecuteNonQuery runs. The parsed value is
                // then formatted by the two-argument GetSQLString overload.
                if (FechaNacimiento == null || FechaNacimiento.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(DateTime.Parse(FechaNacimiento.ToString()), true);

                string SQLString6 = "";
                if (IDEstadoCivil == null || IDEstadoCivil.ToString() == "")
                    SQLString6 = "NULL";
                else
                    SQLString6 = IDEstadoCivil.ToString();

                // Empresa, Cargo, TelefonosLaborales and PaginaWeb use the same text pattern: null
                // or empty becomes NULL, and anything else becomes a GetSQLString literal.
                string SQLString7 = "";
                if (Empresa == null || Empresa.ToString() == "")
                    SQLString7 = "NULL";
                else
                    SQLString7 = Lg.rc.GetSQLString(Empresa.ToString());

                string SQLString8 = "";
                if (Cargo == null || Cargo.ToString() == "")
                    SQLString8 = "NULL";
                else
                    SQLString8 = Lg.rc.GetSQLString(Cargo.ToString());

                string SQLString9 = "";
                if (TelefonosLaborales == null || TelefonosLaborales.ToString() == "")
                    SQLString9 = "NULL";
                else
                    SQLString9 = Lg.rc.GetSQLString(TelefonosLaborales.ToString());

                string SQLString10 = "";
                if (PaginaWeb == null || PaginaWeb.ToString() == "")
                    SQLString10 = "NULL";
                else
                    SQLString10 = Lg.rc.GetSQLString(PaginaWeb.ToString());

                // IDTipoFiscal was checked against ListaTiposFiscales above; here it is written
                // unquoted like the other IDs.
                string SQLString11 = "";
                if (IDTipoFiscal == null || IDTipoFiscal.ToString() == "")
                    SQLString11 = "NULL";
                else
                    SQLString11 = IDTipoFiscal.ToString();

                string SQLString12 = "";
                if (ValorFiscal == null || ValorFiscal.ToString() == "")
                    SQLString12 = "NULL";
                else
                    SQLString12 = Lg.rc.GetSQLString(ValorFiscal.ToString());

                string SQLString13 = "";
                // ListaPrecios is not checked against any table. Instead it is reduced to a whole
                // number using the invariant culture. An int 3 or the string "3" both give 3, and
                // a double 2.6 rounds to 3. A string such as "3.0" throws FormatException because
                // Int64 parsing accepts no decimal point.
                if (ListaPrecios == null || ListaPrecios.ToString() == "")
                    SQLString13 = "NULL";
                else
                    SQLString13 = Convert.ToInt64(ListaPrecios, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                // The address fields from Calle to CodigoZona are all free text, written through
                // GetSQLString, or as NULL when null or empty.
                string SQLString14 = "";
                if (Calle == null || Calle.ToString() == "")
                    SQLString14 = "NULL";
                else
                    SQLString14 = Lg.rc.GetSQLString(Calle.ToString());

                string SQLString15 = "";
                if (Numero == null || Numero.ToString() == "")
                    SQLString15 = "NULL";
                else
                    SQLString15 = Lg.rc.GetSQLString(Numero.ToString());

                string SQLString16 = "";
                if (Entre == null || Entre.ToString() == "")
                    SQLString16 = "NULL";
                else
                    SQLString16 = Lg.rc.GetSQLString(Entre.ToString());

                string SQLString17 = "";
                if (Y == null || Y.ToString() == "")
                    SQLString17 = "NULL";
                else
                    SQLString17 = Lg.rc.GetSQLString(Y.ToString());

                string SQLString18 = "";
                if (Barrio == null || Barrio.ToString() == "")
                    SQLString18 = "NULL";
                else
                    SQLString18 = Lg.rc.GetSQLString(Barrio.ToString());

                string SQLString19 = "";
                if (Manzana == null || Manzana.ToString() == "")
                    SQLString19 = "NULL";
                else
                    SQLString19 = Lg.rc.GetSQLString(Manzana.ToString());

                string SQLString20 = "";
                if (Casa == null || Casa.ToString() == "")
                    SQLString20 = "NULL";
                else
                    SQLString20 = Lg.rc.GetSQLString(Casa.ToString());

                string SQLString21 = "";
                if (Torre == null || Torre.ToString() == "")
                    SQLString21 = "NULL";
                else
                    SQLString21 = Lg.rc.GetSQLString(Torre.ToString());

                string SQLString22 = "";
                if (Piso == null || Piso.ToString() == "")
                    SQLString22 = "NULL";
                else
                    SQLString22 = Lg.rc.GetSQLString(Piso.ToString());

                string SQLString23 = "";
                if (Departamento == null || Departamento.ToString() == "")
                    SQLString23 = "NULL";
                else
                    SQLString23 = Lg.rc.GetSQLString(Departamento.ToString());

                string SQLString24 = "";
                if (Zona == null || Zona.ToString() == "")
                    SQLString24 = "NULL";
                else
                    SQLString24 = Lg.rc.GetSQLString(Zona.ToString());

                string SQLString25 = "";
                if (CodigoZona == null || CodigoZona.ToString() == "")
                    SQLString25 = "NULL";
                else
                    SQLString25 = Lg.rc.GetSQLString(CodigoZona.ToString());

                string SQLString26 = "";
                // The user IDs checked against Usuarios above are written unquoted, or as NULL
                // when absent.
                if (IDCobrador == null || IDCobrador.ToString() == "")
                    SQLString26 = "NULL";
                else
                    SQLString26 = IDCobrador.ToString();

                string SQLString27 = "";
                if (IDVendedor == null || IDVendedor.ToString() == "")
                    SQLString27 = "NULL";
                else
                    SQLString27 = IDVendedor.ToString();

                string SQLString28 = "";
                if (IDPromotor == null || IDPromotor.ToString() == "")
                    SQLString28 = "NULL";
                else
                    SQLString28 = IDPromotor.ToString();

                string SQLString29 = "";
                // Notas follows the text pattern: null or empty gives NULL.
                if (Notas == null || Notas.ToString() == "")
                    SQLString29 = "NULL";
                else
                    SQLString29 = Lg.rc.GetSQLString(Notas.ToString());

                // The column list and the VALUES list follow one fixed order: SQLString1 through
                // SQLString29, then SQLString0 for CodigoPersonalizado. A new column must be added
                // at the same position in both lists, or every later value lands in the wrong
                // column.
                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesAmpliado "+
					"(IDCliente, IDTipoIdentificacionRegional, ValorIdentificacionRegional, IDMarketing, FechaNacimiento, IDEstadoCivil, Empresa, Cargo, " +
                    "TelefonosLaborales, PaginaWeb, IDTipoFiscal, ValorFiscal, " +
                    "ListaPrecios, Calle, Numero, Entre, Y, Barrio, Manzana, Casa, Torre, Piso, Departamento, Zona, CodigoZona, " +
                    "IDCobrador, IDVendedor, IDPromotor, Notas, CodigoPersonalizado) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ", " + SQLString5 + ", " + SQLString6 + ", " + SQLString7 + ", " + SQLString8 + ", " +
                    SQLString9 + ", " + SQLString10 + ", " + SQLString11 + ", " + SQLString12 + ", " +
                    SQLString13 + ", " + SQLString14 + ", " + SQLString15 + ", " + SQLString16 + ", " + SQLString17 + ", " + SQLString18 + ", " +
                        SQLString19 + ", " + SQLString20 + ", " + SQLString21 + ", " + SQLString22 + ", " + SQLString23 + ", " + SQLString24 + ", " +
                        SQLString25 + ", " + SQLString26 + ", " + SQLString27 + ", " + SQLString28 + ", " + SQLString29 + ", " + SQLString0 + ")");

                // The null returns above signal a failed precondition. Here the method returns
                // what GetLastIdentity reports for ClientesAmpliado after the insert, not the
                // IDCliente argument.
                return Lg.rc.Tables["ClientesAmpliado"].GetLastIdentity();
            }

            /// <summary>
            /// Rewrites every editable column of an existing extended-data row in one UPDATE. A
            /// null or empty argument clears its column to NULL; it does not leave the stored value
            /// in place. IDMarketing and CodigoPersonalizado are neither parameters nor in the SET
            /// list, so they keep the values InsertClientesAmpliado wrote. The method returns null
            /// if the row or any given lookup ID is missing, and pkValue otherwise.
            /// </summary>
            internal object UpdateClientesAmpliado(object pkValue, int IDCliente, object IDTipoIdentificacionRegional,
                object ValorIdentificacionRegional, object FechaNacimiento, object IDEstadoCivil,
                object Empresa, object Cargo, object TelefonosLaborales, object PaginaWeb, object IDTipoFiscal,
                object ValorFiscal, object ListaPrecios, object Calle, object Numero, object Entre, object Y,
                object Barrio, object Manzana, object Casa, object Torre, object Piso, object Departamento,
                object Zona, object CodigoZona, object IDCobrador, object IDVendedor, object IDPromotor, object Notas)
            {
                // ExistsID tests pkValue against the table's key. When it fails, the method
                // returns null before validating or writing anything.
                if (!Lg.rc.Tables["ClientesAmpliado"].ExistsID(pkValue))
                    return null;

                // These lookup checks match the ones in the insert: each runs only for a non-null
                // argument.
                if (IDTipoIdentificacionRegional != null)
                    if (!Lg.rc.Tables["ListaTiposIdentificacion"].Exists("ID", IDTipoIdentificacionRegional))
                        return null;

                if (IDEstadoCivil != null)
                    if (!Lg.rc.Tables["ListaEstadosCiviles"].Exists("ID", IDEstadoCivil))
                        return null;

                if (IDTipoFiscal != null)
                    if (!Lg.rc.Tables["ListaTiposFiscales"].Exists("ID", IDTipoFiscal))
                        return null;

                if (IDCobrador != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDCobrador))
                        return null;

                if (IDVendedor != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDVendedor))
                        return null;

                if (IDPromotor != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDPromotor))
                        return null;


                // IDCliente is also written in the SET list, so the row's client ID becomes this
                // argument, while the WHERE clause selects the row by pkValue.
                string SQLString = IDCliente.ToString();
                
                string SQLString1 = "";
                if (IDTipoIdentificacionRegional == null || IDTipoIdentificacionRegional.ToString() == "")
                    SQLString1 = "NULL";
                else
                    SQLString1 = IDTipoIdentificacionRegional.ToString();

                string SQLString2 = "";
                if (ValorIdentificacionRegional == null || ValorIdentificacionRegional.ToString() == "")
                    SQLString2 = "NULL";
                else
                    SQLString2 = Lg.rc.GetSQLString(ValorIdentificacionRegional.ToString());

                string SQLString3 = "";
                // The date is parsed with DateTime.Parse as in the insert, then formatted through
                // Access.GetSQLString. An unparsable value throws before the UPDATE is sent.
                if (FechaNacimiento == null || FechaNacimiento.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = Access.GetSQLString(DateTime.Parse(FechaNacimiento.ToString()));

                string SQLString4 = "";
                if (IDEstadoCivil == null || IDEstadoCivil.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = IDEstadoCivil.ToString();

                string SQLString5 = "";
                if (Empresa == null || Empresa.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(Empresa.ToString());

                string SQLString6 = "";
                if (Cargo == null || Cargo.ToString() == "")
                    SQLString6 = "NULL";
                else
                    SQLString6 = Lg.rc.GetSQLString(Cargo.ToString());

                string SQLString7 = "";
                if (TelefonosLaborales == null || TelefonosLaborales.ToString() == "")
                    SQLString7 = "NULL";
                else
                    SQLString7 = Lg.rc.GetSQLString(TelefonosLaborales.ToString());

                string SQLString8 = "";
                if (PaginaWeb == null || PaginaWeb.ToString() == "")
                    SQLString8 = "NULL";
                else
                    SQLString8 = Lg.rc.GetSQLString(PaginaWeb.ToString());

                string SQLString9 = "";
                if (IDTipoFiscal == null || IDTipoFiscal.ToString() == "")
                    SQLString9 = "NULL";
                else
                    SQLString9 = IDTipoFiscal.ToString();

                string SQLString10 = "";
                if (ValorFiscal == null || ValorFiscal.ToString() == "")
                    SQLString10 = "NULL";
                else
                    SQLString10 = Lg.rc.GetSQLString(ValorFiscal.ToString());

                string SQLString11 = "";
                // This uses the same whole-number step as the insert, so a double 2.6 is stored as
                // 3 and the string "3.0" throws FormatException.
                if (ListaPrecios == null || ListaPrecios.ToString() == "")
                    SQLString11 = "NULL";
                else
                    SQLString11 = Convert.ToInt64(ListaPrecios, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                string SQLString12 = "";
                if (Calle == null || Calle.ToString() == "")
                    SQLString12 = "NULL";
                else
                    SQLString12 = Lg.rc.GetSQLString(Calle.ToString());

                string SQLString13 = "";
                if (Numero == null || Numero.ToString() == "")
                    SQLString13 = "NULL";
                else
                    SQLString13 = Lg.rc.GetSQLString(Numero.ToString());

                string SQLString14 = "";
                if (Entre == null || Entre.ToString() == "")
                    SQLString14 = "NULL";
                else
                    SQLString14 = Lg.rc.GetSQLString(Entre.ToString());

                string SQLString15 = "";
                if (Y == null || Y.ToString() == "")
                    SQLString15 = "NULL";
                else
                    SQLString15 = Lg.rc.GetSQLString(Y.ToString());

                string SQLString16 = "";
                if (Barrio == null || Barrio.ToString() == "")
                    SQLString16 = "NULL";
                else
                    SQLString16 = Lg.rc.GetSQLString(Barrio.ToString());

                string SQLString17 = "";
                if (Manzana == null || Manzana.ToString() == "")
                    SQLString17 = "NULL";
                else
                    SQLString17 = Lg.rc.GetSQLString(Manzana.ToString());

                string SQLString18 = "";
                if (Casa == null || Casa.ToString() == "")
                    SQLString18 = "NULL";
                else
                    SQLString18 = Lg.rc.GetSQLString(Casa.ToString());

                string SQLString19 = "";
                if (Torre == null || Torre.ToString() == "")
                    SQLString19 = "NULL";
                else
                    SQLString19 = Lg.rc.GetSQLString(Torre.ToString());

                string SQLString20 = "";
                if (Piso == null || Piso.ToString() == "")
                    SQLString20 = "NULL";
                else
                    SQLString20 = Lg.rc.GetSQLString(Piso.ToString());

                string SQLString21 = "";
                if (Departamento == null || Departamento.ToString() == "")
                    SQLString21 = "NULL";
                else
                    SQLString21 = Lg.rc.GetSQLString(Departamento.ToString());

                string SQLString22 = "";
                if (Zona == null || Zona.ToString() == "")
                    SQLString22 = "NULL";
                else
                    SQLString22 = Lg.rc.GetSQLString(Zona.ToString());

                string SQLString23 = "";
                if (CodigoZona == null || CodigoZona.ToString() == "")
                    SQLString23 = "NULL";
                else
                    SQLString23 = Lg.rc.GetSQLString(CodigoZona.ToString());

                string SQLString24 = "";
                if (IDCobrador == null || IDCobrador.ToString() == "")
                    SQLString24 = "NULL";
                else
                    SQLString24 = IDCobrador.ToString();

                string SQLString25 = "";
                if (IDVendedor == null || IDVendedor.ToString() == "")
                    SQLString25 = "NULL";
                else
                    SQLString25 = IDVendedor.ToString();

                string SQLString26 = "";
                if (IDPromotor == null || IDPromotor.ToString() == "")
                    SQLString26 = "NULL";
                else
                    SQLString26 = IDPromotor.ToString();

                string SQLString27 = "";
                if (Notas == null || Notas.ToString() == "")
                    SQLString27 = "NULL";
                else
                    SQLString27 = Lg.rc.GetSQLString(Notas.ToString());

                // Every SET column is rewritten on each call. The WHERE clause compares IDCliente
                // with pkValue converted to Int32 using the invariant culture: pkValue "42" or 42L
                // both give 42, and a value outside the Int32 range throws OverflowException.
                Lg.rc.ExecuteNonQuery("UPDATE ClientesAmpliado SET IDCliente = " + SQLString +
                    ", IDTipoIdentificacionRegional = " + SQLString1 + ", ValorIdentificacionRegional = " + SQLString2 + ", FechaNacimiento = " + SQLString3 +
                    ", IDEstadoCivil = " + SQLString4 + ", Empresa = " + SQLString5 + ", Cargo = " + SQLString6 + ", " +
                    "TelefonosLaborales = " + SQLString7 + ", PaginaWeb = " + SQLString8 + ", IDTipoFiscal = " + SQLString9 + ", ValorFiscal = " + SQLString10 + ", ListaPrecios = " + SQLString11 + ", " +
                    "Calle = " + SQLString12 + ", Numero = " + SQLString13 + ", Entre = " + SQLString14 + ", Y = " + SQLString15 + ", Barrio = " + SQLString16 + ", Manzana = " + SQLString17 + ", Casa = " + SQLString18 + ", " +
                    "Torre = " + SQLString19 + ", Piso = " + SQLString20 + ", Departamento = " + SQLString21 + ", Zona = " + SQLString22 + ", CodigoZona = " + SQLString23 + ", IDCobrador = " + SQLString24 + ", " +
                    "IDVendedor = " + SQLString25 + ", IDPromotor = " + SQLString26 + ", Notas = " + SQLString27 +
                    " WHERE IDCliente = " + Convert.ToInt32(pkValue, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));

                // pkValue is returned after ExecuteNonQuery; the code does not read how many rows
                // the statement changed.
                return pkValue;
            }

            #endregion ClientesAmpliado

            /// <summary>
            /// Adds the ClientesOS row for one client. IDPlan must exist in ClientesOSPlanes, and
            /// IDFormaPago, when given, must exist in ClientesOSFormasPago. Grupo and
            /// NumeroSolicitud become text literals, and FechaHastaVigencia is parsed as a date.
            /// Null or empty optional values become NULL.
            /// </summary>
            internal object InsertClientesOS(int IDCliente, int IDPlan, object Grupo, object NumeroSolicitud,
                    object FechaHastaVigencia, object IDFormaPago)
            {
                // The duplicate guard keeps one ClientesOS row per client; a second call for the
                // same client returns null.
                if (Lg.rc.Tables["ClientesOS"].Exists("IDCliente", IDCliente))
                    return null;

                if (IDCliente.ToString() == "")
                    return null;

                // IDPlan is an int, so it cannot be null and the plan lookup always runs. An
                // unknown plan rejects the whole insert.
                if (!Lg.rc.Tables["ClientesOSPlanes"].Exists("ID", IDPlan))
                    return null;

                if (IDPlan.ToString() == "")
                    return null;

                // IDFormaPago is optional: null skips the check and is written as NULL.
                if (IDFormaPago != null)
                    if (!Lg.rc.Tables["ClientesOSFormasPago"].Exists("ID", IDFormaPago))
                        return null;


                string SQLString1 = IDCliente.ToString();
                
                string SQLString2 = IDPlan.ToString();
                
                string SQLString3 = "";
                if (Grupo == null || Grupo.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = Lg.rc.GetSQLString(Grupo.ToString());

                string SQLString4 = "";
                if (NumeroSolicitud == null || NumeroSolicitud.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = Lg.rc.GetSQLString(NumeroSolicitud.ToString());

                string SQLString5 = "";
                // The validity date goes through DateTime.Parse under the current culture and then
                // through the two-argument GetSQLString. Unparsable text throws FormatException
                // before the insert.
                if (FechaHastaVigencia == null || FechaHastaVigencia.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(DateTime.Parse(FechaHastaVigencia.ToString()), true);

                string SQLString6 = "";
                if (IDFormaPago == null || IDFormaPago.ToString() == "")
                    SQLString6 = "NULL";
                else
                    SQLString6 = IDFormaPago.ToString();

                // The six values follow the column order exactly: client, plan, group, request
                // number, date, payment form.
                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesOS " +
                    "(IDCliente, IDPlan, Grupo, NumeroSolicitud, FechaHastaVigencia, IDFormaPago) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ", " + SQLString5 + ", " +
                    SQLString6 + ")");

                // The method returns GetLastIdentity of ClientesOS once the row is written.
                return Lg.rc.Tables["ClientesOS"].GetLastIdentity();
            }

            /// <summary>
            /// Adds one named identification type. A name that already exists, or a null or empty
            /// name, returns null. Entries added here are what the IDTipoIdentificacionRegional
            /// checks in InsertClientesAmpliado and UpdateClientesAmpliado look up.
            /// </summary>
            internal object InsertListaTiposIdentificacion(string Nombre)
            {
                if (Lg.rc.Tables["ListaTiposIdentificacion"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;


                // The name is the only column; GetSQLString builds its literal.
                string SQLString = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO ListaTiposIdentificacion " +
                    "(Nombre) " +
                    "VALUES (" + SQLString + ")");

                return Lg.rc.Tables["ListaTiposIdentificacion"].GetLastIdentity();
            }

            /// <summary>
            /// Adds the extended-data row for one pet, keyed by IDMascota. Habitat, diet and height
            /// are optional IDs, each checked against its own Mascotas lookup table. Distinguishing
            /// marks and the custom code are optional text.
            /// </summary>
            internal object InsertMascotasAmpliado(int IDMascota, object IDHabitat, object IDDieta, object IDAltura, object SeñasParticulares,
				object CodigoPersonalizado)
            {
                // A pet that already has a row is rejected, which keeps one row per pet.
                // InsertMascotasAntecedentesFamiliares depends on this row existing.
                if (Lg.rc.Tables["MascotasAmpliado"].Exists("IDMascota", IDMascota))
                    return null;

                if (IDMascota.ToString() == "")
                    return null;

                // Each optional ID is looked up only when it is not null; a null is stored as
                // NULL.
                if (IDHabitat != null)
                    if (!Lg.rc.Tables["MascotasHabitats"].Exists("ID", IDHabitat))
                        return null;

                if (IDDieta != null)
                    if (!Lg.rc.Tables["MascotasDietas"].Exists("ID", IDDieta))
                        return null;

                if (IDAltura != null)
                    if (!Lg.rc.Tables["MascotasAlturas"].Exists("ID", IDAltura))
                        return null;


                string SQLString1 = IDMascota.ToString();
                
                string SQLString2 = "";
                if (IDHabitat == null || IDHabitat.ToString() == "")
                    SQLString2 = "NULL";
                else
                    SQLString2 = IDHabitat.ToString();

                string SQLString3 = "";
                if (IDDieta == null || IDDieta.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = IDDieta.ToString();

                string SQLString4 = "";
                if (IDAltura == null || IDAltura.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = IDAltura.ToString();

                string SQLString5 = "";
                if (SeñasParticulares == null || SeñasParticulares.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(SeñasParticulares.ToString());

				// CodigoPersonalizado goes last in VALUES, matching its place at the end of the
				// column list, the same arrangement as in InsertClientesAmpliado.
				string SQLString0 = "";
				if (CodigoPersonalizado == null || CodigoPersonalizado.ToString() == "")
					SQLString0 = "NULL";
				else
					SQLString0 = Lg.rc.GetSQLString(CodigoPersonalizado.ToString());

                // Six values follow the listed column order.
                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasAmpliado " +
                    "(IDMascota, IDHabitat, IDDieta, IDAltura, SeñasParticulares, CodigoPersonalizado) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ", " + SQLString5 + ", " +
					SQLString0 + ")");

                return Lg.rc.Tables["MascotasAmpliado"].GetLastIdentity();
            }

            /// <summary>
            /// Records one family-history entry linking a pet, a subject and a pathology. The pet
            /// test here is the reverse of the one in InsertMascotasAmpliado: the pet must already
            /// have a MascotasAmpliado row, so that insert has to run first. There is no duplicate
            /// check, so the same pet, subject and pathology can be stored more than once.
            /// </summary>
            internal object InsertMascotasAntecedentesFamiliares(int IDMascota, int IDSujeto, int IDPatologia, object Notas)
            {
                if (!Lg.rc.Tables["MascotasAmpliado"].Exists("IDMascota", IDMascota))
                    return null;

                if (IDMascota.ToString() == "")
                    return null;

                // IDSujeto must exist in MascotasAntecedentesFamiliaresSujetos.
                if (!Lg.rc.Tables["MascotasAntecedentesFamiliaresSujetos"].Exists("ID", IDSujeto))
                    return null;

                if (IDSujeto.ToString() == "")
                    return null;

                // IDPatologia is checked against the Diagnosticos table, so any diagnosis ID is
                // accepted as a pathology.
                if (!Lg.rc.Tables["Diagnosticos"].Exists("ID", IDPatologia))
                    return null;

                if (IDPatologia.ToString() == "")
                    return null;


                string SQLString1 = IDMascota.ToString();
                
                string SQLString2 = IDSujeto.ToString();
                
                string SQLString3 = IDPatologia.ToString();
                
                // Notas is the only optional column: null or empty gives NULL.
                string SQLString4 = "";
                if (Notas == null || Notas.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = Lg.rc.GetSQLString(Notas.ToString());

                // Three unquoted IDs and the notes literal, in column order.
                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasAntecedentesFamiliares " +
                    "(IDMascota, IDSujeto, IDPatologia, Notas) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ")");

                return Lg.rc.Tables["MascotasAntecedentesFamiliares"].GetLastIdentity();
            }

            /// <summary>
            /// Appends one payment row for a client. The method makes no Exists call, so the client
            /// is not looked up here. Repeated calls add further payments, because nothing checks
            /// for an existing row.
            /// </summary>
            internal object InsertClientesOSPagos(int IDCliente, DateTime Fecha, decimal Monto)
            {
                if (IDCliente.ToString() == "")
                    return null;

                if (Fecha.ToString() == "")
                    return null;

                if (Monto.ToString() == "")
                    return null;


                string SQLString = IDCliente.ToString();
                
                // Fecha is already a DateTime, so it is passed straight to the two-argument
                // GetSQLString overload with no parsing step.
                string SQLString1 = Lg.rc.GetSQLString(Fecha, true);
                
                // The decimal amount is formatted by the decimal overload of GetSQLString, not by
                // ToString, so it does not depend on the current culture's decimal separator
                // unless that overload does.
                string SQLString2 = Lg.rc.GetSQLString(Monto);

                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesOSPagos " +
                    "(IDCliente, Fecha, Monto) " +
                    "VALUES (" + SQLString + ", " + SQLString1 + ", " + SQLString2 + ")");

                // The method returns GetLastIdentity of ClientesOSPagos once the row is written.
                return Lg.rc.Tables["ClientesOSPagos"].GetLastIdentity();
            }

            /// <summary>
            /// Adds an expiry batch for an existing product. The product must exist in Productos,
            /// and repeated calls add further batches for the same product. FechaElaboracion is
            /// optional, while FechaVencimiento is required as a DateTime.
            /// </summary>
            internal object InsertProductosVencimientos(int IDProducto, decimal Cantidad, object FechaElaboracion, DateTime FechaVencimiento)
            {
                // An unknown IDProducto rejects the insert before anything is built.
                if (!Lg.rc.Tables["Productos"].Exists("ID", IDProducto))
                    return null;

                if (IDProducto.ToString() == "")
                    return null;

                if (Cantidad.ToString() == "")
                    return null;

                if (FechaVencimiento.ToString() == "")
                    return null;


                string SQLString1 = IDProducto.ToString();
                
                // Cantidad is a decimal and goes through the decimal overload of GetSQLString.
                string SQLString2 = Lg.rc.GetSQLString(Cantidad);
                
                string SQLString3 = "";
                // The manufacturing date is optional. Null or empty gives NULL; any other value is
                // parsed with DateTime.Parse and throws FormatException if the text is not a date.
                if (FechaElaboracion == null || FechaElaboracion.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = Lg.rc.GetSQLString(DateTime.Parse(FechaElaboracion.ToString()), true);

                // The expiry date needs no parsing because it arrives as a DateTime.
                string SQLString4 = Lg.rc.GetSQLString(FechaVencimiento, true);

                Lg.rc.ExecuteNonQuery("INSERT INTO ProductosVencimientos " +
                    "(IDProducto, Cantidad, FechaElaboracion, FechaVencimiento) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ")");

                return Lg.rc.Tables["ProductosVencimientos"].GetLastIdentity();
            }

            /// <summary>
            /// Adds a supplier whose Nombre must be new and non-empty. IDRegion, when given, must
            /// exist in ListaRegiones, and IDTipoFiscal, when given, must exist in
            /// ListaTiposFiscales. The remaining fields are optional text, each stored as NULL when
            /// null or empty.
            /// </summary>
            internal object InsertProveedores(string Nombre, object IDRegion, object Direccion, object Telefonos, object Emails,
                    object IDTipoFiscal, object ValorFiscal, object PaginaWeb, object Representantes, object Notas)
            {
                // Supplier names are unique: an existing Nombre returns null.
                if (Lg.rc.Tables["Proveedores"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;

                if (IDRegion != null)
                    if (!Lg.rc.Tables["ListaRegiones"].Exists("ID", IDRegion))
                        return null;

                if (IDTipoFiscal != null)
                    if (!Lg.rc.Tables["ListaTiposFiscales"].Exists("ID", IDTipoFiscal))
                        return null;


                // Nombre is required, so it is always a GetSQLString literal and never NULL.
                string SQLString1 = Lg.rc.GetSQLString(Nombre);
                
                string SQLString2 = "";
                if (IDRegion == null || IDRegion.ToString() == "")
                    SQLString2 = "NULL";
                else
                    SQLString2 = IDRegion.ToString();

                string SQLString3 = "";
                if (Direccion == null || Direccion.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = Lg.rc.GetSQLString(Direccion.ToString());

                string SQLString4 = "";
                if (Telefonos == null || Telefonos.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = Lg.rc.GetSQLString(Telefonos.ToString());

                string SQLString5 = "";
                if (Emails == null || Emails.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(Emails.ToString());

                string SQLString6 = "";
                if (IDTipoFiscal == null || IDTipoFiscal.ToString() == "")
                    SQLString6 = "NULL";
                else
                    SQLString6 = IDTipoFiscal.ToString();

                string SQLString7 = "";
                if (ValorFiscal == null || ValorFiscal.ToString() == "")
                    SQLString7 = "NULL";
                else
                    SQLString7 = Lg.rc.GetSQLString(ValorFiscal.ToString());

                string SQLString8 = "";
                if (PaginaWeb == null || PaginaWeb.ToString() == "")
                    SQLString8 = "NULL";
                else
                    SQLString8 = Lg.rc.GetSQLString(PaginaWeb.ToString());

                string SQLString9 = "";
                if (Representantes == null || Representantes.ToString() == "")
                    SQLString9 = "NULL";
                else
                    SQLString9 = Lg.rc.GetSQLString(Representantes.ToString());

                string SQLString10 = "";
                if (Notas == null || Notas.ToString() == "")
                    SQLString10 = "NULL";
                else
                    SQLString10 = Lg.rc.GetSQLString(Notas.ToString());

                // Ten values follow the listed column order, with IDRegion and IDTipoFiscal
                // unquoted and the rest as literals.
                Lg.rc.ExecuteNonQuery("INSERT INTO Proveedores " +
                    "(Nombre, IDRegion, Direccion, Telefonos, Emails, IDTipoFiscal, ValorFiscal, PaginaWeb, Representantes, Notas) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ", " + SQLString5 + ", " +
                    SQLString6 + ", " + SQLString7 + ", " + SQLString8 + ", " + SQLString9 + ", " + SQLString10 + ")");

                return Lg.rc.Tables["Proveedores"].GetLastIdentity();
            }

            /// <summary>
            /// Adds one named fiscal type, rejecting duplicate or empty names. Rows added here are
            /// what the IDTipoFiscal checks in InsertClientesAmpliado, UpdateClientesAmpliado and
            /// InsertProveedores look up.
            /// </summary>
            internal object InsertListaTiposFiscales(string Nombre)
            {
                if (Lg.rc.Tables["ListaTiposFiscales"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;


                // The name literal is the only value in the INSERT.
                string SQLString = Lg.rc.GetSQLString(Nombre);

                Lg.rc.ExecuteNonQuery("INSERT INTO ListaTiposFiscales " +
                    "(Nombre) " +
                    "VALUES (" + SQLString + ")");

                return Lg.rc.Tables["ListaTiposFiscales"].GetLastIdentity();
            }

            /// <summary>
            /// Adds one voucher type with a unique, non-empty name. DenominacionCorta is optional
            /// text. Serie and Numero are ints written unquoted.
            /// </summary>
            internal object InsertListaTiposComprobantes(string Nombre, object DenominacionCorta, int Serie, int Numero)
            {
                if (Lg.rc.Tables["ListaTiposComprobantes"].Exists("Nombre", Nombre))
                    return null;

                if (Nombre == null || Nombre.ToString() == "")
                    return null;

                if (Serie.ToString() == "")
                    return null;

                if (Numero.ToString() == "")
                    return null;


                string SQLString1 = Lg.rc.GetSQLString(Nombre);
                
                string SQLString2 = "";
                if (DenominacionCorta == null || DenominacionCorta.ToString() == "")
                    SQLString2 = "NULL";
                else
                    SQLString2 = Lg.rc.GetSQLString(DenominacionCorta.ToString());

                // Serie and Numero use plain ToString, so the value 12 becomes the literal 12.
                string SQLString3 = Serie.ToString();
                
                string SQLString4 = Numero.ToString();

                // Four values follow the listed column order.
                Lg.rc.ExecuteNonQuery("INSERT INTO ListaTiposComprobantes " +
                    "(Nombre, DenominacionCorta, Serie, Numero) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ")");

                return Lg.rc.Tables["ListaTiposComprobantes"].GetLastIdentity();
            }

            /// <summary>
            /// Adds the service details for one product, at most one row per IDProducto.
            /// IDUsuarioComunmenteAsignado, when given, must exist in Usuarios. The two icon paths
            /// are optional text, and the two flags are written as numbers.
            /// </summary>
            internal object InsertProductosServicios(int IDProducto, int TiempoPromedio, object IDUsuarioComunmenteAsignado,
                    object RutaIconoAgenda, object RutaIconoAgendaChico, bool EsEstudioComplementario, bool EsEstudioPorImagen)
            {
                // A product that already has a service row is rejected with null.
                if (Lg.rc.Tables["ProductosServicios"].Exists("IDProducto", IDProducto))
                    return null;

                if (IDProducto.ToString() == "")
                    return null;

                if (TiempoPromedio.ToString() == "")
                    return null;

                // The usually assigned user is optional: null skips the Usuarios lookup and is
                // stored as NULL.
                if (IDUsuarioComunmenteAsignado != null)
                    if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuarioComunmenteAsignado))
                        return null;


                string SQLString1 = IDProducto.ToString();
                
                string SQLString2 = TiempoPromedio.ToString();
                
                string SQLString3 = "";
                if (IDUsuarioComunmenteAsignado == null || IDUsuarioComunmenteAsignado.ToString() == "")
                    SQLString3 = "NULL";
                else
                    SQLString3 = IDUsuarioComunmenteAsignado.ToString();

                string SQLString4 = "";
                if (RutaIconoAgenda == null || RutaIconoAgenda.ToString() == "")
                    SQLString4 = "NULL";
                else
                    SQLString4 = Lg.rc.GetSQLString(RutaIconoAgenda.ToString());

                string SQLString5 = "";
                if (RutaIconoAgendaChico == null || RutaIconoAgendaChico.ToString() == "")
                    SQLString5 = "NULL";
                else
                    SQLString5 = Lg.rc.GetSQLString(RutaIconoAgendaChico.ToString());

                // Booleans are written as numbers, with true as -1 and false as 0. For example,
                // EsEstudioComplementario true and EsEstudioPorImagen false end the VALUES list
                // with -1, 0.
                string SQLString6 = "0";
                if (EsEstudioComplementario)
                    SQLString6 = "-1";

                string SQLString7 = "0";
                if (EsEstudioPorImagen)
                    SQLString7 = "-1";


                // Seven values follow the listed column order, with the two flags last.
                Lg.rc.ExecuteNonQuery("INSERT INTO ProductosServicios " +
                    "(IDProducto, TiempoPromedio, IDUsuarioComunmenteAsignado, RutaIconoAgenda, RutaIconoAgendaChico, " +
                    "EsEstudioComplementario, EsEstudioPorImagen) " +
                    "VALUES (" + SQLString1 + ", " + SQLString2 + ", " + SQLString3 + ", " + SQLString4 + ", " + SQLString5 + ", " +
                    SQLString6 + ", " + SQLString7 + ")");

                // The method returns GetLastIdentity of ProductosServicios once the row is
                // written.
                return Lg.rc.Tables["ProductosServicios"].GetLastIdentity();
            }
        }
    }
}
