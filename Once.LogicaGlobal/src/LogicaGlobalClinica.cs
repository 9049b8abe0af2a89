/*
 * Implements clinic operations on the ClinicaClass partial. Each insert, update or delete builds a
 * SQL statement by concatenating values into text and runs it through Lg.rc. Blank or null
 * optional inputs become the literal NULL. Most mutators first check through Lg.rc.Tables that the
 * target and referenced rows exist. They return null when one is missing, and otherwise the key or
 * the new identity. Planned supplies in Suministro are tied to SuministroTemporal cadence rows, so
 * marking a supply done can insert the next planned dose and repoint the cadence row. The read
 * methods summarise overdue and pending doses for a pet, shift pending dates after a late dose,
 * and bind a WinForms grid of planned supplies.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class ClinicaClass
        {

            #region SUMINISTRO

            /// <summary>
            /// Returns null when ExistsID finds no SuministroPlan row with this key. Otherwise it
            /// overwrites Nombre and PlanStr and returns pkValue unchanged, without looking at how
            /// many rows the UPDATE touched.
            /// </summary>
            public object UpdateSuministroPlan(object pkValue, string Nombre, string Plan)
            {
                if (!Lg.rc.Tables["SuministroPlan"].ExistsID(pkValue)) return null;

                // Nombre is dereferenced here, so a null name throws a NullReferenceException.
                // Plan, by contrast, falls back to an empty string before conversion.
                string _nombre = Lg.rc.GetSQLString(Nombre.ToString());
                string _plan = Lg.rc.GetSQLString(Plan ?? "");

                Lg.rc.ExecuteNonQuery("UPDATE SuministroPlan SET Nombre = " + _nombre + ", PlanStr = " + _plan + " WHERE ID = " + pkValue.ToString());

                return pkValue;
            }

            /// <summary>
            /// Returns pkValue only when ExecuteNonQuery reports more than zero affected rows. Null
            /// comes back both when ExistsID finds no row and when the DELETE removes nothing.
            /// </summary>
            public object DeleteSuministroPlan(object pkValue, bool returnNullOnRelateFks)
            {
                if (!Lg.rc.Tables["SuministroPlan"].ExistsID(pkValue)) return null;

                if (Lg.rc.ExecuteNonQuery("DELETE FROM SuministroPlan WHERE SuministroPlan.ID = " + pkValue.ToString()) > 0) return pkValue;
                else return null;

            }

            #endregion

            #region CLINICA

            /// <summary>
            /// A null or empty birth date yields an empty string instead of an age. Any other value
            /// is parsed with DateTime.Parse under the current culture, so unreadable text throws
            /// FormatException. The age is then measured up to DateTime.Now by
            /// Once.Lib.Common.GetEdad.
            /// </summary>
            public string GetEdad(object nacimiento)
            {
                if (nacimiento == null || nacimiento.ToString() == "")
                    return "";
                else
                    return Once.Lib.Common.GetEdad(DateTime.Parse(nacimiento.ToString()), DateTime.Now);
            }

            /// <summary>
            /// The pet and the user must both exist, or null is returned before anything is
            /// written. On success the returned key is whatever GetLastIdentity reports for
            /// MascotasClinica after the INSERT.
            /// </summary>
            public object InsertMascotasClinica(int IDMascota, int IDUsuario, DateTime Fecha)
            {
                if (!Lg.rc.Tables["Mascotas"].ExistsID(IDMascota)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                string _IDMascota = IDMascota.ToString();
                string _IDUsuario = IDUsuario.ToString();
                string _Fecha = Lg.rc.GetSQLString(Fecha, false);


                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasClinica (IDMascota, IDUsuario, Fecha) VALUES (" + _IDMascota + ", " + _IDUsuario + ", " + _Fecha + ")");
                return Lg.rc.Tables["MascotasClinica"].GetLastIdentity();
            }

            /// <summary>
            /// Three guards run in order: the visit itself, then the pet, then the user. The first
            /// one that fails returns null with no write. All three columns are rewritten together,
            /// so callers must pass current values even for fields they do not mean to change.
            /// </summary>
            public object UpdateMascotasClinica(object pkValue, int IDMascota, int IDUsuario, DateTime Fecha)
            {
                if (!Lg.rc.Tables["MascotasClinica"].ExistsID(pkValue)) return null;
                if (!Lg.rc.Tables["Mascotas"].ExistsID(IDMascota)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                string _IDMascota = IDMascota.ToString();
                string _IDUsuario = IDUsuario.ToString();
                string _Fecha = Lg.rc.GetSQLString(Fecha);


                Lg.rc.ExecuteNonQuery("UPDATE MascotasClinica SET IDMascota = " + _IDMascota + ", IDUsuario = " + _IDUsuario + ", Fecha = " + _Fecha + " WHERE ID = " + pkValue.ToString());
                return pkValue;
            }

            /// <summary>
            /// Attachments are removed before the visit row. The loops cover Recursos rows tagged
            /// MascotasClinica, MascotasClinicaExploracion or MascotasEI whose IDEntidad equals
            /// this visit's key. Those removals stay done even if the final DELETE then affects no
            /// rows and null is returned.
            /// </summary>
            public object DeleteMascotasClinica(object pkValue)
            {
                if (!Lg.rc.Tables["MascotasClinica"].ExistsID(pkValue)) return null;

                //Para que se eliminen los archivos adjuntos de la base de datos.
                //Borrado de recursos
                DataRowCollection filasRecursos = Lg.rc.Tables["Recursos"].Select("TablaEntidad LIKE 'MascotasClinica' AND IDEntidad = " + pkValue.ToString()).Rows;
                // LIKE with no wildcard matches the tag text exactly. Each matching Recursos ID is
                // passed on its own to Lg.DeleteRecursos.
                for (int i = 0; i < filasRecursos.Count; i++)
                {
                    Lg.DeleteRecursos(filasRecursos[i]["ID"]);
                }

                // Exploration attachments are matched on the same visit key, pkValue, through
                // IDEntidad.
                DataRowCollection filasRecursosExp = Lg.rc.Tables["Recursos"].Select("TablaEntidad LIKE 'MascotasClinicaExploracion' AND IDEntidad = " + pkValue.ToString()).Rows;
                for (int i = 0; i < filasRecursosExp.Count; i++)
                {
                    Lg.DeleteRecursos(filasRecursosExp[i]["ID"]);
                }

                // The MasEI-tagged attachments are matched the same way. After this loop,
                // attachments of all three tags pointing at this visit have been handed to
                // Lg.DeleteRecursos.
                DataRowCollection filasRecursosEI = Lg.rc.Tables["Recursos"].Select("TablaEntidad LIKE 'MascotasEI' AND IDEntidad = " + pkValue.ToString()).Rows;
                for (int i = 0; i < filasRecursosEI.Count; i++)
                {
                    Lg.DeleteRecursos(filasRecursosEI[i]["ID"]);
                }

                // A positive affected-row count from ExecuteNonQuery counts as success and returns
                // pkValue. Zero gives null.
                if (Lg.rc.ExecuteNonQuery("DELETE FROM MascotasClinica WHERE MascotasClinica.ID = " + pkValue.ToString()) > 0) return pkValue;
                else return null;

            }

            /// <summary>
            /// Writes an exploration row under IDMascotasClinica as given, with no existence check,
            /// and returns the key from GetLastIdentity for MascotasClinicaExploracion.
            /// </summary>
            public object InsertMascotasClinicaExploracion(int IDMascotasClinica, object Temperatura, object Peso, object RtfCode, string textoSimple)
            {
                string _IDMascotasClinica = IDMascotasClinica.ToString();
                string _Temperatura;
                string _Peso;
                string _RtfCode;
                string _textoSimple;


                // Each optional input maps null, or an empty ToString(), to the literal NULL.
                // Numbers go through Decimal.Parse under the current culture first: with a
                // comma-decimal culture, "38,5" becomes 38.5. Non-numeric text throws
                // FormatException before any SQL runs.
                if (Temperatura == null || Temperatura.ToString() == "")
                    _Temperatura = "NULL";
                else
                    _Temperatura = Lg.rc.GetSQLString(Decimal.Parse(Temperatura.ToString()));

                if (Peso == null || Peso.ToString() == "")
                    _Peso = "NULL";
                else
                    _Peso = Lg.rc.GetSQLString(Decimal.Parse(Peso.ToString()));

                // RtfCode and textoSimple follow the same blank-to-NULL rule. textoSimple ends up
                // in the Texto column.
                if (RtfCode == null || RtfCode.ToString() == "")
                    _RtfCode = "NULL";
                else
                    _RtfCode = Lg.rc.GetSQLString(RtfCode.ToString());

                if (textoSimple == null || textoSimple.ToString() == "")
                    _textoSimple = "NULL";
                else
                    _textoSimple = Lg.rc.GetSQLString(textoSimple.ToString());

                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasClinicaExploracion (IDMascotasClinica, Temperatura, Peso, RtfCode, Texto) VALUES (" + _IDMascotasClinica + ", " +
                    _Temperatura + ", " + _Peso + ", " + _RtfCode + ", " + _textoSimple + ")");

                return Lg.rc.Tables["MascotasClinicaExploracion"].GetLastIdentity();
            }

            /// <summary>
            /// Returns null when ExistsID finds no MascotasClinicaExploracion row for pkValue.
            /// Otherwise it rewrites temperature, weight, RtfCode and Texto together, with blanks
            /// becoming NULL, and returns pkValue.
            /// </summary>
            public object UpdateMascotasClinicaExploracion(object pkValue, object Temperatura, object Peso, object RtfCode, string textoSimple)
            {
                if (!Lg.rc.Tables["MascotasClinicaExploracion"].ExistsID(pkValue)) return null;

                string _Temperatura;
                string _Peso;
                string _RtfCode;
                string _textoSimple;

                // Decimal.Parse runs before any SQL, so a non-numeric temperature or weight throws
                // and nothing is written.
                if (Temperatura == null || Temperatura.ToString() == "")
                    _Temperatura = "NULL";
                else
                    _Temperatura = Lg.rc.GetSQLString(Decimal.Parse(Temperatura.ToString()));

                if (Peso == null || Peso.ToString() == "")
                    _Peso = "NULL";
                else
                    _Peso = Lg.rc.GetSQLString(Decimal.Parse(Peso.ToString()));

                if (RtfCode == null || RtfCode.ToString() == "")
                    _RtfCode = "NULL";
                else
                    _RtfCode = Lg.rc.GetSQLString(RtfCode.ToString());

                if (textoSimple == null || textoSimple.ToString() == "")
                    _textoSimple = "NULL";
                else
                    _textoSimple = Lg.rc.GetSQLString(textoSimple.ToString());



                Lg.rc.ExecuteNonQuery("UPDATE MascotasClinicaExploracion SET Temperatura = " +
                _Temperatura + ", Peso = " + _Peso + ", RtfCode = " + _RtfCode + ", Texto = " + _textoSimple + " WHERE IDMascotasClinica = " + pkValue.ToString());
                return pkValue;
            }

            /// <summary>
            /// Actualiza el peso en la tabla mascotas
            /// </summary>
            public void UpdatePesoMascota(int idMascota, Decimal peso)
            {

                // There is no existence check and no return value. If idMascota matches no pet,
                // the UPDATE simply changes nothing. The Decimal weight is converted with
                // GetSQLString.
                string sqlCommand = "UPDATE Mascotas SET Peso = " + Lg.rc.GetSQLString(peso) + " WHERE ID = " + idMascota;
                Lg.rc.ExecuteNonQuery(sqlCommand);
            }


            /// <summary>
            /// Checks the user and the product before writing. A null or empty FechaSuministro
            /// stores NULL, which the rest of this region reads as a dose not yet given. Any other
            /// value is re-parsed with DateTime.Parse first. Returns the new Suministro key from
            /// GetLastIdentity.
            /// </summary>
            public object InsertMascotasSuministro(int IDUsuario, int IDMascota, int IDProducto, DateTime FechaTentativa, Object FechaSuministro)
            {
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                if (!Lg.rc.Tables["Productos"].ExistsID(IDProducto)) return null;

                string _IDUsuario = IDUsuario.ToString();
                string _IDMascota = IDMascota.ToString();
                string _IDProducto = IDProducto.ToString();
                string _FechaTentativa = Lg.rc.GetSQLString(FechaTentativa);
                string _FechaSuministro;
                if (FechaSuministro == null || FechaSuministro.ToString() == "")
                    _FechaSuministro = "NULL";
                else
                    _FechaSuministro = Lg.rc.GetSQLString(DateTime.Parse(FechaSuministro.ToString()));


                Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDMascota, IDProducto, FechaTentativa, FechaSuministro) VALUES (" +
                    _IDUsuario + ", " + _IDMascota + ", " + _IDProducto + ", " + _FechaTentativa + ", " + _FechaSuministro + ")");

                return Lg.rc.Tables["Suministro"].GetLastIdentity();
            }

            /// <summary>
            /// Updates a planned supply and, when a supply date is given, advances its cadence.
            /// Returns null on any failed existence check. Otherwise it returns pkValue when no
            /// next dose is created, or an "old:new" string when one is.
            /// </summary>
            public object UpdateMascotasSuministro(object pkValue, int IDUsuario, int IDMascota, int IDProducto, object FechaTentativa, object FechaSuministro)
            {
                if (!Lg.rc.Tables["Suministro"].ExistsID(pkValue)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                if (!Lg.rc.Tables["Productos"].ExistsID(IDProducto)) return null;

                string _IDUsuario = IDUsuario.ToString();
                string _IDMascota = IDMascota.ToString();
                string _IDProducto = IDProducto.ToString();
                // _FechaTentativa staying empty acts as the flag for the UPDATE form below. A null
                // FechaTentativa selects the form that leaves that column untouched.
                string _FechaTentativa = "";
                if (FechaTentativa != null)
                    _FechaTentativa = Lg.rc.GetSQLString(DateTime.Parse(FechaTentativa.ToString()));
                string _FechaSuministro;
                if (FechaSuministro == null || FechaSuministro.ToString() == "")
                    _FechaSuministro = "NULL";
                else
                    _FechaSuministro = Lg.rc.GetSQLString(DateTime.Parse(FechaSuministro.ToString()));

                if (_FechaTentativa != "")
                {
                    Lg.rc.ExecuteNonQuery("UPDATE Suministro SET IDUsuario = " + _IDUsuario + ", IDMascota = " + _IDMascota +
                        ", IDProducto = " + _IDProducto + ", FechaTentativa = " + _FechaTentativa + ", FechaSuministro = " + _FechaSuministro + " WHERE ID = " + pkValue.ToString());
                }
                else
                {
                    Lg.rc.ExecuteNonQuery("UPDATE Suministro SET IDUsuario = " + _IDUsuario + ", IDMascota = " + _IDMascota +
                        ", IDProducto = " + _IDProducto + ", FechaSuministro = " + _FechaSuministro + " WHERE ID = " + pkValue.ToString());
                }

                // Only a real supply date triggers the cadence step. The SuministroTemporal row is
                // located with Find(pkValue), and a supply with no matching cadence row gets no
                // follow-up dose.
                if (FechaSuministro != null && FechaSuministro.ToString() != "")
                {
                    //Comprobar cadencia
                    DataRow row = Lg.rc.Tables["SuministroTemporal"].Find(pkValue); //Función no sensible a mayúsculas-minúsculas en el indice
                    if (row != null)
                    {
                        object ret;
                        // Consumption takes precedence over a fixed cadence. When ConsumoDia is
                        // filled, the gap is GetDiasConsumo(IDProducto, ConsumoDia) days;
                        // otherwise CadenciaDia is parsed as whole days. Example: supplied on day
                        // 5, CadenciaDia 30, no ConsumoDia gives a new dose planned for day 35.
                        // The new row has no supply date, so this step does not cascade.
                        if (row["ConsumoDia"].ToString() != "") //Si tiene consumo diario, la cadencia es por consumo
                        {
                            ret = InsertMascotasSuministro(IDUsuario, IDMascota, IDProducto, DateTime.Parse(FechaSuministro.ToString()).AddDays(GetDiasConsumo(IDProducto, float.Parse(row["ConsumoDia"].ToString()))), null);
                        }
                        else
                        {
                            ret = InsertMascotasSuministro(IDUsuario, IDMascota, IDProducto, DateTime.Parse(FechaSuministro.ToString()).AddDays(int.Parse(row["CadenciaDia"].ToString())), null);
                        }
                        // The cadence row is rewritten with the new supply's ID in IDSuministro.
                        // It keeps its CadenciaDia, ConsumoDia and FechaInicio, so the cadence now
                        // points at the newly planned dose.
                        UpdateMascotasSuministroTemporal(pkValue, int.Parse(ret.ToString()), row["CadenciaDia"], row["ConsumoDia"], row["FechaInicio"]);

                        // pkValue is an object, so += with a string concatenates. With pkValue 12
                        // and a new key 13, the method returns the string "12:13" instead of the
                        // bare key.
                        pkValue += ":" + ret.ToString();
                    }
                }

                return pkValue;
            }


            /// <summary>
            /// Carries the delay of the most recently planned dose that was actually given over to
            /// every later dose still pending for the pet. Rows without FechaTentativa are left out
            /// because they have no planned date to measure a delay against.
            /// </summary>
            public void AjustarIntervalosDosis(int idMascota)
            {
                //obtener el ultimo suministro realizado que tenga fechatentativa (ya que si lo hubieran realizado por el panel sin fechatentativa no se guardaría la diferencia)

                string sqlCommand = "SELECT ID, FechaTentativa, FechaSuministro FROM Suministro " +
                                                 " WHERE IDMascota = " + idMascota + " AND FechaTentativa IS NOT NULL AND FechaSuministro IS NOT NULL " +
                                                 " ORDER BY FechaTentativa DESC";
                DataTable tablaAux = Lg.rc.ExecuteDataTable(sqlCommand);

                if (tablaAux.Rows.Count > 0)
                {
                    // Because of ORDER BY FechaTentativa DESC, row 0 is the given dose with the
                    // latest planned date. It becomes the reference for the shift.
                    object IDSuministro = tablaAux.Rows[0]["ID"];
                    DateTime FechaTentativa = DateTime.Parse(tablaAux.Rows[0]["FechaTentativa"].ToString());
                    DateTime FechaSum = DateTime.Parse(tablaAux.Rows[0]["FechaSuministro"].ToString());
                    // Only date parts are compared, so the shift is in whole days and can be
                    // negative. Planned day 10 and given day 13 yields 3; given day 8 yields -2.
                    int diferenciaDias = (int)(FechaSum.Date - FechaTentativa.Date).TotalDays;

                    //Obtener los registros posteriores a FechaTentativa que no se han suministrado (sólo actualizo FechaTentativa)
                    sqlCommand = "SELECT * FROM Suministro WHERE IDMascota = " + idMascota + " AND FechaTentativa > " + Lg.rc.GetSQLString(FechaTentativa) + " AND FechaSuministro IS NULL";

                    // Picks doses that are still pending (no FechaSuministro) and planned after
                    // the reference date. Only their FechaTentativa changes.
                    tablaAux = Lg.rc.ExecuteDataTable(sqlCommand);

                    if (tablaAux.Rows.Count > 0)
                    {
                        foreach (DataRow rowAux in tablaAux.Rows)
                        {
                            // Each pending row is shifted by the same day count inside the
                            // database using DATEADD. SQL Server receives the interval d bare;
                            // every other provider gets it quoted as 'd', the form Access-style
                            // DateAdd takes. With a shift of 3, a dose planned for day 40 moves to
                            // day 43.
                            sqlCommand = "UPDATE Suministro SET FechaTentativa = DATEADD(" + (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.SqlServer ? "d" : "'d'") + ", " + diferenciaDias + ", FechaTentativa) WHERE ID = " + rowAux["ID"];
                            Lg.rc.ExecuteNonQuery(sqlCommand);
                        }
                        // The reference dose's FechaTentativa is then set equal to its
                        // FechaSuministro. Its gap becomes zero, so if a later call picks it
                        // again, diferenciaDias is 0 and the pending doses are not shifted twice.
                        // This runs only when pending rows were found.
                        sqlCommand = "UPDATE Suministro SET FechaTentativa = FechaSuministro WHERE ID = " + IDSuministro.ToString();
                        Lg.rc.ExecuteNonQuery(sqlCommand);
                    }
                }
            }


            /// <summary>
            /// Toggles the supplied state by calling UpdateMascotasSuministro with the row's stored
            /// user, pet, product and planned date. An unsupplied row gets DateTime.Now as its
            /// supply date, which also fires the cadence step. An already supplied row passes null,
            /// which writes NULL and returns it to pending.
            /// </summary>
            public object UpdateMascotasSuministroSetRealizado(object pkValue)
            {
                DataRow row = Lg.rc.Tables["Suministro"].Find(pkValue); //Función no sensible a mayúsculas-minúsculas en el indice
                if (row == null) return null;

                object Fecha = null;
                if (row["FechaSuministro"] == DBNull.Value)
                    Fecha = DateTime.Now;

                // int.Parse on the stored IDs requires those columns to be filled. DBNull converts
                // to an empty string, and int.Parse then throws FormatException.
                return UpdateMascotasSuministro(pkValue, int.Parse(row["IDUsuario"].ToString()), int.Parse(row["IDMascota"].ToString()), int.Parse(row["IDProducto"].ToString()), DateTime.Parse(row["FechaTentativa"].ToString()), Fecha);

            }

            /// <summary>
            /// Stores a cadence rule for a supply. The update methods read ConsumoDia first and
            /// fall back to CadenciaDia. Every value is converted from its ToString() text, and
            /// null or empty becomes NULL. Returns the key GetLastIdentity gives for
            /// SuministroTemporal.
            /// </summary>
            public object InsertMascotasSuministroTemporal(int IDSuministro, object CadenciaDia, object ConsumoDia, object FechaInicio)
            {
                string _IDSuministro = IDSuministro.ToString();
                string _CadenciaDia;
                if (CadenciaDia == null || CadenciaDia.ToString() == "")
                    _CadenciaDia = "NULL";
                else
                    _CadenciaDia = Lg.rc.GetSQLString(CadenciaDia.ToString());
                string _ConsumoDia;
                if (ConsumoDia == null || ConsumoDia.ToString() == "")
                    _ConsumoDia = "NULL";
                else
                    _ConsumoDia = Lg.rc.GetSQLString(ConsumoDia.ToString());
                string _FechaInicio;
                if (FechaInicio == null || FechaInicio.ToString() == "")
                    _FechaInicio = "NULL";
                else
                    _FechaInicio = Lg.rc.GetSQLString(FechaInicio.ToString());


                Lg.rc.ExecuteNonQuery("INSERT INTO SuministroTemporal (IDSuministro, CadenciaDia, ConsumoDia, FechaInicio) VALUES (" +
                    _IDSuministro + ", " + _CadenciaDia + ", " + _ConsumoDia + ", " + _FechaInicio + ")");

                return Lg.rc.Tables["SuministroTemporal"].GetLastIdentity();
            }

            /// <summary>
            /// Returns null when ExistsID finds no SuministroTemporal row for pkValue. Otherwise it
            /// rewrites all four columns, with blanks as NULL, and returns pkValue.
            /// UpdateMascotasSuministro calls it with the newly inserted supply's ID to carry the
            /// cadence forward.
            /// </summary>
            public object UpdateMascotasSuministroTemporal(object pkValue, int IDSuministro, object CadenciaDia, object ConsumoDia, object FechaInicio)
            {
                if (!Lg.rc.Tables["SuministroTemporal"].ExistsID(pkValue)) return null;

                string _IDSuministro = IDSuministro.ToString();
                string _CadenciaDia;
                if (CadenciaDia == null || CadenciaDia.ToString() == "")
                    _CadenciaDia = "NULL";
                else
                    _CadenciaDia = Lg.rc.GetSQLString(CadenciaDia.ToString());
                string _ConsumoDia;
                if (ConsumoDia == null || ConsumoDia.ToString() == "")
                    _ConsumoDia = "NULL";
                else
                    _ConsumoDia = Lg.rc.GetSQLString(ConsumoDia.ToString());
                string _FechaInicio;
                if (FechaInicio == null || FechaInicio.ToString() == "")
                    _FechaInicio = "NULL";
                else
                    _FechaInicio = Lg.rc.GetSQLString(FechaInicio.ToString());

                Lg.rc.ExecuteNonQuery("UPDATE SuministroTemporal SET IDSuministro = " + _IDSuministro + ", CadenciaDia = " + _CadenciaDia +
                    ", ConsumoDia = " + _ConsumoDia + ", FechaInicio = " + _FechaInicio + " WHERE IDSuministro = " + pkValue.ToString());
                return pkValue;
            }

            /// <summary>
            /// Fills grd with the planned supplies of one pet or client and hands the loaded table
            /// back through tablaDatos. For SelvoLix the filter column is Suministro.IDMascota; for
            /// any other application type it is Suministro.IDCliente. idMascota_Cliente must
            /// therefore be the matching kind of key.
            /// </summary>
            public void CargarGrillaVacunacion(ref DataGridView grd, ref DataTable tablaDatos, int idMascota_Cliente)
            {
                string sqlCommand = "";
                string tipoSuministro = "";

                // obtener información específica de la mascota o cliente
                if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                    tipoSuministro = "Mascota";
                else //VETERINARIA o FARMACIA
                    tipoSuministro = "Cliente";

                //Caso de ambigüedad
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // Both SELECTs must yield columns named Productos.Nombre and
                    // ProductosCategorias.Nombre, because the header code below looks them up by
                    // those names. The OleDb branch leaves the two clashing Nombre columns
                    // unaliased and relies on the provider qualifying them with their table. The
                    // other branch produces the same names through explicit aliases.
                    sqlCommand = "SELECT Suministro.ID, Productos.Nombre, ProductosCategorias.Nombre, Suministro.FechaTentativa, Suministro.FechaSuministro " +
                                                 " FROM ((Suministro LEFT JOIN Productos ON Productos.ID = Suministro.IDProducto) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                                                 " WHERE Suministro.ID" + tipoSuministro + " = " + idMascota_Cliente;
                }
                else
                {
                    sqlCommand = "SELECT Suministro.ID, Productos.Nombre AS 'Productos.Nombre', ProductosCategorias.Nombre AS 'ProductosCategorias.Nombre', Suministro.FechaTentativa, Suministro.FechaSuministro " +
                                                 " FROM ((Suministro LEFT JOIN Productos ON Productos.ID = Suministro.IDProducto) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                                                 " WHERE Suministro.ID" + tipoSuministro + " = " + idMascota_Cliente;



                }

                // recuperar los datos en el tipo DataTable
                tablaDatos = Lg.rc.ExecuteDataTable(sqlCommand);

                //Eliminar columnas de la grilla, si hubiera
                grd.Columns.Clear();

                // Columns are cleared before rebinding so the Imagen and SiNo columns added by an
                // earlier call are not duplicated. Binding then regenerates one grid column for
                // each DataTable column.
                grd.DataSource = tablaDatos;

                //Algunas propiedades útiles
                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AllowUserToResizeRows = false;
                // Read-only mode, plus the disabled add, delete and resize options, keep the grid
                // a plain display of tablaDatos.
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.None;

                // columnas ocultas
                grd.Columns["ID"].Visible = false;

                // títulos de columnas
                grd.Columns["Productos.Nombre"].HeaderText = Properties.Resources.planificadas_Producto;

                // Header captions come from Properties.Resources rather than from the SQL column
                // names.
                grd.Columns["ProductosCategorias.Nombre"].HeaderText = Properties.Resources.planificadas_Categoria;
                grd.Columns["FechaTentativa"].HeaderText = Properties.Resources.planificadas_FechaTentativa1;
                grd.Columns["FechaTentativa"].DefaultCellStyle.Format = "d"; //Mostrar sólo la fecha
                grd.Columns["FechaSuministro"].HeaderText = Properties.Resources.planificadas_FechaSuministro;
                grd.Columns["FechaSuministro"].DefaultCellStyle.Format = "d"; //Mostrar sólo la fecha

                // columnas adicionales
                DataGridViewImageColumn colImage = new DataGridViewImageColumn();
                // An unbound image column is inserted at position 0 and an unbound SiNo text
                // column is appended at the end. Neither has a DataPropertyName, so the binding
                // does not fill their cells.
                colImage.Name = "Imagen";
                colImage.HeaderText = "";
                grd.Columns.Insert(0, colImage);

                DataGridViewTextBoxColumn colSiNo = new DataGridViewTextBoxColumn();
                colSiNo.Name = "SiNo";
                colSiNo.HeaderText = Properties.Resources.planificadas_Suministrado;
                grd.Columns.Add(colSiNo);

                // formato
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                // Column widths are set after AutoSizeColumnsMode becomes Fill. Productos.Nombre
                // is widened by 100 on top of its current width.
                colImage.Width = 25;
                colSiNo.Width = 100;
                grd.Columns["Productos.Nombre"].Width += 100;


                //Recuperar preferencias
                if (Once.Config.Config.Cfg.General.PlanificadasOrdenColumna != "")
                    grd.Sort(grd.Columns[Once.Config.Config.Cfg.General.PlanificadasOrdenColumna], Once.Config.Config.Cfg.General.PlanificadasOrdenColumnaDireccion);

                // The saved sort column and direction are applied just above, and skipped when no
                // column name is saved. Any first selected row is then deselected so the grid
                // opens with nothing highlighted.
                if (grd.SelectedRows.Count > 0)
                    grd.Rows[grd.SelectedRows[0].Index].Selected = false; //reset

                // FullRowSelect is switched on only after the selection reset above.
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                // eventos
                grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grd_RowPrePaint);
                grd.CellFormatting += new DataGridViewCellFormattingEventHandler(grd_CellFormatting);
                grd.Sorted += new EventHandler(grd_Sorted);
            }

            #endregion

            #region HISTORIAL


            /// <summary>
            /// The client and the user must exist, or null is returned with no write. Here Fecha
            /// goes through the two-argument GetSQLString with false, as in InsertMascotasClinica.
            /// RtfCode and textoSimple become NULL when blank, and textoSimple lands in Texto.
            /// Returns the key from GetLastIdentity.
            /// </summary>
            public object InsertClientesHistorial(int IDCliente, int IDUsuario, DateTime Fecha, object RtfCode, string textoSimple)
            {

                if (!Lg.rc.Tables["clientes"].ExistsID(IDCliente)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                string _IDCliente = IDCliente.ToString();
                string _IDUsuario = IDUsuario.ToString();
                string _Fecha = Lg.rc.GetSQLString(Fecha, false);
                string _RtfCode;
                if (RtfCode == null || RtfCode.ToString() == "")
                    _RtfCode = "NULL";
                else
                    _RtfCode = Lg.rc.GetSQLString(RtfCode.ToString());
                string _textoSimple;
                if (textoSimple == null || textoSimple.ToString() == "")
                    _textoSimple = "NULL";
                else
                    _textoSimple = Lg.rc.GetSQLString(textoSimple.ToString());

                Lg.rc.ExecuteNonQuery("INSERT INTO ClientesHistorial (IDCliente, IDUsuario, Fecha, RtfCode, Texto) VALUES (" + _IDCliente + ", " + _IDUsuario + ", " + _Fecha + ", " + _RtfCode + ", " + _textoSimple + ")");
                return Lg.rc.Tables["ClientesHistorial"].GetLastIdentity();
            }

            /// <summary>
            /// Guards check the entry, then the client, then the user, and the first miss returns
            /// null. All five data columns are rewritten, so callers must pass every current value.
            /// </summary>
            public object UpdateClientesHistorial(object pkValue, int IDCliente, int IDUsuario, DateTime Fecha, object RtfCode, string textoSimple)
            {
                if (!Lg.rc.Tables["ClientesHistorial"].ExistsID(pkValue)) return null;
                if (!Lg.rc.Tables["Clientes"].ExistsID(IDCliente)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                string _IDCliente = IDCliente.ToString();
                string _IDUsuario = IDUsuario.ToString();
                string _Fecha = Lg.rc.GetSQLString(Fecha);
                string _RtfCode;
                if (RtfCode == null || RtfCode.ToString() == "")
                    _RtfCode = "NULL";
                else
                    _RtfCode = Lg.rc.GetSQLString(RtfCode.ToString());
                string _textoSimple;
                if (textoSimple == null || textoSimple.ToString() == "")
                    _textoSimple = "NULL";
                else
                    _textoSimple = Lg.rc.GetSQLString(textoSimple.ToString());


                Lg.rc.ExecuteNonQuery("UPDATE ClientesHistorial SET IDCliente = " + _IDCliente + ", IDUsuario = " + _IDUsuario + ", Fecha = " + _Fecha + ", RtfCode = " + _RtfCode + ", Texto = " + _textoSimple + " WHERE ID = " + pkValue.ToString());
                return pkValue;
            }

            /// <summary>
            /// Each Recursos row tagged ClientesHistorial whose IDEntidad is this entry goes to
            /// Lg.DeleteRecursos before the entry is removed. Returns pkValue if the DELETE
            /// affected rows, and null otherwise.
            /// </summary>
            public object DeleteClientesHistorial(object pkValue)
            {
                if (!Lg.rc.Tables["ClientesHistorial"].ExistsID(pkValue)) return null;

                //Para que se eliminen los archivos adjuntos de la base de datos.
                DataRowCollection filasRecursos = Lg.rc.Tables["Recursos"].Select("TablaEntidad LIKE 'ClientesHistorial' AND IDEntidad = " + pkValue.ToString()).Rows;

                for (int i = 0; i < filasRecursos.Count; i++)
                {
                    Lg.DeleteRecursos(filasRecursos[i]["ID"]);
                }
                if (Lg.rc.ExecuteNonQuery("DELETE FROM ClientesHistorial WHERE ClientesHistorial.ID = " + pkValue.ToString()) > 0) return pkValue;
                else return null;

            }

            #endregion

            #region PLANIFICADAS

            /// <summary>
            /// Client-side twin of InsertMascotasSuministro: the row is keyed to IDCliente instead
            /// of IDMascota. User and product are checked first. A blank FechaSuministro stores
            /// NULL, meaning not yet supplied.
            /// </summary>
            public object InsertClientesSuministro(int IDUsuario, int IDCliente, int IDProducto, DateTime FechaTentativa, Object FechaSuministro)
            {
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                if (!Lg.rc.Tables["Productos"].ExistsID(IDProducto)) return null;

                string _IDUsuario = IDUsuario.ToString();
                string _IDCliente = IDCliente.ToString();
                string _IDProducto = IDProducto.ToString();
                string _FechaTentativa = Lg.rc.GetSQLString(FechaTentativa);
                string _FechaSuministro;
                if (FechaSuministro == null || FechaSuministro.ToString() == "")
                    _FechaSuministro = "NULL";
                else
                    _FechaSuministro = Lg.rc.GetSQLString(DateTime.Parse(FechaSuministro.ToString()));


                Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDCliente, IDProducto, FechaTentativa, FechaSuministro) VALUES (" +
                    _IDUsuario + ", " + _IDCliente + ", " + _IDProducto + ", " + _FechaTentativa + ", " + _FechaSuministro + ")");


                return Lg.rc.Tables["Suministro"].GetLastIdentity();
            }

            /// <summary>
            /// Uses the same guards and blank-to-NULL rule as UpdateMascotasSuministro.
            /// FechaTentativa is required and always rewritten, so there is a single UPDATE form.
            /// </summary>
            public object UpdateClientesSuministro(object pkValue, int IDUsuario, int IDCliente, int IDProducto, DateTime FechaTentativa, Object FechaSuministro)
            {
                if (!Lg.rc.Tables["Suministro"].ExistsID(pkValue)) return null;
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) return null;
                if (!Lg.rc.Tables["Productos"].ExistsID(IDProducto)) return null;

                string _IDUsuario = IDUsuario.ToString();
                string _IDCliente = IDCliente.ToString();
                string _IDProducto = IDProducto.ToString();
                string _FechaTentativa = Lg.rc.GetSQLString(FechaTentativa);
                string _FechaSuministro;
                if (FechaSuministro == null || FechaSuministro.ToString() == "")
                    _FechaSuministro = "NULL";
                else
                    _FechaSuministro = Lg.rc.GetSQLString(DateTime.Parse(FechaSuministro.ToString()));



                Lg.rc.ExecuteNonQuery("UPDATE Suministro SET IDUsuario = " + _IDUsuario + ", IDCliente = " + _IDCliente +
                    ", IDProducto = " + _IDProducto + ", FechaTentativa = " + _FechaTentativa + ", FechaSuministro = " + _FechaSuministro + " WHERE ID = " + pkValue.ToString());


                if (FechaSuministro != null && FechaSuministro.ToString() != "")
                {
                    //Comprobar cadencia
                    DataRow row = Lg.rc.Tables["SuministroTemporal"].Find(pkValue); //Función no sensible a mayúsculas-minúsculas en el indice
                    if (row != null)
                    {
                        object ret;
                        // Here the next dose is counted from FechaTentativa, the planned date, not
                        // from the supply date. Planned on day 10, supplied on day 13, with
                        // CadenciaDia 30, the new dose is planned for day 40. ConsumoDia still
                        // takes precedence through GetDiasConsumo.
                        if (row["ConsumoDia"].ToString() != "") //Si tiene consumo diario, la cadencia es por consumo
                        {
                            ret = InsertClientesSuministro(IDUsuario, IDCliente, IDProducto, FechaTentativa.AddDays(GetDiasConsumo(IDProducto, float.Parse(row["ConsumoDia"].ToString()))), null);
                        }
                        else
                        {
                            ret = InsertClientesSuministro(IDUsuario, IDCliente, IDProducto, FechaTentativa.AddDays(int.Parse(row["CadenciaDia"].ToString())), null);
                        }
                        // The cadence row goes to Lg.Clinica.UpdateSuministroTemporal with the new
                        // supply's ID and its existing cadence values. pkValue then becomes the
                        // "old:new" string, as in the pet version.
                        Lg.Clinica.UpdateSuministroTemporal(pkValue, int.Parse(ret.ToString()), row["CadenciaDia"], row["ConsumoDia"], row["FechaInicio"]);

                        pkValue += ":" + ret.ToString();
                    }
                }

                return pkValue;
            }

            /// <summary>
            /// Client version of the toggle. An unsupplied row is stamped with DateTime.Now; an
            /// already supplied one gets null and returns to pending. Null comes back when Find
            /// locates no row. IDCliente must be filled, since int.Parse of an empty value throws.
            /// </summary>
            public object UpdateSuministroClientesSetRealizado(object pkValue)
            {
                DataRow row = Lg.rc.Tables["Suministro"].Find(pkValue); //Función no sensible a mayúsculas-minúsculas en el indice

                if (row == null) return null;

                object Fecha = null;

                if (row["FechaSuministro"] == DBNull.Value)
                    Fecha = DateTime.Now;

                return UpdateClientesSuministro(pkValue, int.Parse(row["IDUsuario"].ToString()), int.Parse(row["IDCliente"].ToString()), int.Parse(row["IDProducto"].ToString()), DateTime.Parse(row["FechaTentativa"].ToString()), Fecha);
            }


            /// <summary>
            /// Counts a pet's unsupplied doses whose tentative day is before today. On SQL Server,
            /// DATEADD/DATEDIFF truncates the tentative date and GETDATE() to midnight before
            /// comparing them.
            /// </summary>
            public int GetEstadoProductosPlanificadosCantidadDeVencidasMascotas(int idMascota)
            {
                string sqlCommand = "";

                // DATEVALUE and DATE() drop the time of day on OleDb. A dose planned for any hour
                // today is therefore not counted; only doses from yesterday or earlier are.
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    sqlCommand = "SELECT * FROM Suministro WHERE Suministro.IDMascota = " + idMascota.ToString() + " AND DATEVALUE(Suministro.FechaTentativa) < DATE() AND Suministro.FechaSuministro IS NULL";
                }
                else if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.SqlServer)
                {
                    sqlCommand = "SELECT * FROM Suministro WHERE Suministro.IDMascota = " + idMascota.ToString() + " AND DATEADD(dd, 0, DATEDIFF(dd, 0, Suministro.FechaTentativa)) < DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE())) AND Suministro.FechaSuministro IS NULL";
                }
                // The result is the number of rows returned, so zero means no overdue doses for
                // the pet.
                return Lg.rc.ExecuteDataTable(sqlCommand).Rows.Count;
            }


            /// <summary>
            /// Combines two existence probes into one of four states. A pending dose planned from
            /// now on gives Pendientes, one planned before now gives Vencidas, both give
            /// PendienteYVencidas, and neither leaves Nada.
            /// </summary>
            public TiposEstadoSuministro GetEstadoProductosPlanificadosMascotas(int idMascota)
            {
                TiposEstadoSuministro estado = TiposEstadoSuministro.Nada;
                // comprobar si hay alguna pendiente planificada para hoy, salir en caso afirmativo
                string sqlCommand = "SELECT TOP 1 ID FROM Suministro WHERE IDMascota = " + idMascota.ToString() + " AND FechaSuministro IS NULL AND FechaTentativa >= " + Lg.rc.GetSQLString(DateTime.Now, true);
                // A non-null scalar is read as at least one matching row; the returned ID itself
                // is not used.
                if (Lg.rc.ExecuteScalar(sqlCommand) != null)
                    estado = TiposEstadoSuministro.Pendientes;

                // comprobar si hay alguna vencida planificada
                sqlCommand = "SELECT TOP 1 * FROM Suministro WHERE IDMascota = " + idMascota.ToString() + " AND FechaSuministro IS NULL AND FechaTentativa < " + Lg.rc.GetSQLString(DateTime.Now, true);
                if (Lg.rc.ExecuteScalar(sqlCommand) != null)
                {
                    if (estado == TiposEstadoSuministro.Pendientes)
                        estado = TiposEstadoSuministro.PendienteYVencidas;
                    else
                        estado = TiposEstadoSuministro.Vencidas;
                }

                return estado;
            }

            /// <summary>
            /// Obtiene la última no suministrada planificada de una mascota (ID)
            /// </summary>
            public object GetUltimaNoSuministradaMascotas(int idProducto, string tablaEntidad, int idEntidad)
            {
                // Rows are sorted by FechaTentativa ascending, so the last row is the pending dose
                // planned furthest ahead for that pet and product. Null comes back when none is
                // pending. The filter runs over Lg.rc.Tables["Suministro"] rather than a new
                // query.
                DataTable tabla = Lg.rc.Tables["Suministro"].Select("IDMascota = " + idEntidad.ToString() + " AND IDProducto = " + idProducto.ToString() + " AND FechaSuministro IS NULL", "FechaTentativa");
                if (tabla.Rows.Count == 0) return null;
                return tabla.Rows[tabla.Rows.Count - 1]["ID"];
            }
            #endregion

        }
    }
}
