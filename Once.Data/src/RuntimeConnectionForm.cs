/*
 * Writes the values of an insert or edit form into the mapped tables, and offers small logging and
 * quoting helpers. Both GuardarDesdeForm overloads first drop the one-to-one sections whose inputs
 * are empty, together with their grids. They then fill the in-memory tables from the inputs, save
 * the base table and then the one-to-one tables keyed by the base key, and finally write each
 * grid's rows against that key. SaveTable picks INSERT or UPDATE from whether a key is given, and
 * returns an identity read after the statement.
 */
using System;
using System.Data.Common;

using System.Collections.Generic;

using Once.Data.RuntimeControls;
using Once.Lib;


namespace Once.Data
{
    public partial class RuntimeConnection
    {

        /// <summary>
        /// Guarda los datos de los controles del Insert Form dispuestos en listaEntradas, en la base de datos.
        /// </summary>
        /// <param name="listaEntradas">Controles de entrada del formulario</param>
        /// <param name="listaGrillas">Grillas relacionadas del formulario</param>
        /// <param name="puertoBase">Tabla base del formulario</param>
        /// <param name="listaPuertosUnoAUno">Tablas relacionadas uno a uno con la tabla base</param>
        /// <param name="listaSalidaIDS">Claves primarias de los registros guardados</param>
        internal bool GuardarDesdeForm(List<IEntradas> listaEntradas, List<RuntimeGridView> listaGrillas, string puertoBase, List<string> listaPuertosUnoAUno, out Dictionary<string, object> listaSalidaIDS)
        {
            // Empty sections are gathered first and removed from listaPuertosUnoAUno only after
            // this loop. Removing from a List while foreach walks it throws
            // InvalidOperationException.
            List<string> eliminarDeLista_PuertosUnoAUno = new List<string>();
            foreach (string s in listaPuertosUnoAUno)
            {
                if (Mind.EsSubSeccionVacia(listaEntradas, s))
                {
                    // The grids of an empty section are dropped from listaGrillas through ref, so
                    // the grid loop below never sees them.
                    Mind.BorrarGrillasSubSeccionesVacias(ref listaGrillas, s);
                    eliminarDeLista_PuertosUnoAUno.Add(s);
                }
            }
            FillTables(listaEntradas, eliminarDeLista_PuertosUnoAUno);
            // A null key makes SaveTable build an INSERT. The identity it reads back becomes the
            // base key for everything that follows.
            object IDTablaBase = SaveTable(this[puertoBase], null);
            Dictionary<string, object> ids = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            // The empty sections leave the caller's own list here, so the list passed in is
            // changed by this call.
            foreach (string s in eliminarDeLista_PuertosUnoAUno)
            {
                listaPuertosUnoAUno.Remove(s);
            }
            // The one-to-one tables share the base key. They receive it before GuardarPuertos
            // saves them and returns their keys.
            CargarIDTablasUnoAUno(listaPuertosUnoAUno, IDTablaBase);
            ids = GuardarPuertos(listaPuertosUnoAUno);
            // The base key joins the map last. Dictionary.Add throws if an entry for that table
            // name is already there.
            ids.Add(puertoBase, IDTablaBase);
            if (listaGrillas.Count >= 1)
            {
                foreach (RuntimeGridView grid in listaGrillas)
                {
                    // Each grid takes the key of the table its BaseField belongs to. The indexer
                    // throws KeyNotFoundException when that table was not saved in this call.
                    grid.UltimoIDTablaBase = ids[grid.BaseField.Table.Name];
                    List<Object> SavedIds;
                    FillTables(grid, grid.RelatedField, grid.UltimoIDTablaBase, out SavedIds, false);
                }
            }
            listaSalidaIDS = ids;
            // Success means one key per remaining section plus one for the base. With two
            // non-empty sections, three entries are expected; any other count returns false.
            if (ids.Count == (listaPuertosUnoAUno.Count + 1))
                return true;
            return false;
        }


        /// <summary>
        /// Guarda los datos de los controles
        /// </summary>
        internal bool GuardarDesdeForm(object updatePK, List<IEntradas> listaEntradas, List<RuntimeGridView> listaGrillas, string puertoBase, List<string> listaPuertosUnoAUno)
        {
            // retVal never changes, so this overload reports true whenever it returns. Failures
            // reach the caller as exceptions from the calls below.
            bool retVal = true;
            List<string> eliminarDeLista_PuertosUnoAUno = new List<string>();
            foreach (string s in listaPuertosUnoAUno)
            {
                if (Mind.EsSubSeccionVacia(listaEntradas, s))
                {
                    Mind.BorrarGrillasSubSeccionesVacias(ref listaGrillas, s);
                    eliminarDeLista_PuertosUnoAUno.Add(s);
                    // In edit mode an emptied section also loses its stored row. When a row keyed
                    // by updatePK exists, it is deleted, with the key quoted according to its .NET
                    // type by Mind.SQLTypeCharacter.
                    Field fldPK = this[s].GetPK();
                    if (this[s].Exists(fldPK.Name, updatePK))
                    {
                        ExecuteNonQuery("DELETE * FROM " + s + " WHERE " + fldPK.Name + Mind.SQLTypeOperator(fldPK.TypeNET, false) + Mind.SQLTypeCharacter(fldPK.TypeNET, ConnectionProvider) + updatePK.ToString() + Mind.SQLTypeCharacter(fldPK.TypeNET, ConnectionProvider));
                    }
                }
                else
                {
                    // Sections that keep data, and the base table below, are marked Full before
                    // the inputs are copied in.
                    this[s].TableEstate = TableStates.Full;
                }
            }
            this[puertoBase].TableEstate = TableStates.Full;

            FillTables(listaEntradas, eliminarDeLista_PuertosUnoAUno);

            foreach (string s in eliminarDeLista_PuertosUnoAUno)
            {
                listaPuertosUnoAUno.Remove(s);
            }


            // The remaining sections get the existing key before anything is saved, as in the
            // insert path.
            CargarIDTablasUnoAUno(listaPuertosUnoAUno, updatePK);

            SaveTable(this[puertoBase], updatePK);

            foreach (string s in listaPuertosUnoAUno)
            {
                // A section row that already exists is updated. A section first filled during this
                // edit is inserted instead, through a null key.
                if (this[s].Exists(this[s].GetPK().Name, updatePK))
                    SaveTable(this[s], updatePK);
                else
                    SaveTable(this[s], null);
            }


            if (listaGrillas.Count >= 1)
            {
                foreach (RuntimeGridView grid in listaGrillas)
                {
                    Field fldRel = grid.RelatedField;
                    // Grid rows are replaced as a whole. Every row whose related field equals the
                    // key is deleted, then the grid's current rows are written back under the same
                    // key.
                    ExecuteNonQuery("DELETE * FROM " + fldRel.Table.Name + " WHERE " + fldRel.Name + Mind.SQLTypeOperator(fldRel.TypeNET, false) + Mind.SQLTypeCharacter(fldRel.TypeNET, ConnectionProvider) + updatePK.ToString() + Mind.SQLTypeCharacter(fldRel.TypeNET, ConnectionProvider));
                    grid.UltimoIDTablaBase = updatePK;
                    List<Object> SavedIds;
                    FillTables(grid, grid.RelatedField, grid.UltimoIDTablaBase, out SavedIds, false);
                }
            }
            return retVal;
        }

        internal List<string> GetTablasMapeadas()
        {
            List<string> listaRetorno = new List<string>();
            foreach (Table t in tables)
            {
                listaRetorno.Add(t.Name);
            }
            return listaRetorno;
        }

        internal void AppendErrorLog(Once.Lib.Log.ErrorType type, long number, string description, string source, string trace, long userID, bool displayMessage) //Se le exige que te envie cuatro fieldras de informaciones de error ya que la diferenciación de source y trace es mas bien interna a .NET, en cambio en aplicaciones comunes basadas en VB6 se utilizan para diferenciar niveles ierárquicos del programa para facilitar la depuración de errores (tarea MUY complicada si el programa en cuestión fuera gigantesco)
        {
            // The error goes to Log first. A dialog showing only the description appears when
            // displayMessage is true.
            Log.AppendError(type, number, description, source, trace, userID);
            if (displayMessage) DisplayMessages.Error(description);
        }

        internal void AppendErrorLog(Once.Lib.Log.ErrorType type, Exception ex, bool displayMessage)
        {
            // Exceptions carry no error number, so -1 is logged along with the current UserID.
            AppendErrorLog(type, -1, ex.Message, ex.Source, ex.StackTrace, UserID, displayMessage);
        }

        internal void AppendSQLLog(string command, long recordsAffected, long userID)
        {
            if (sqlLog)
                Log.AppendSqlCommand(command, recordsAffected, userID);
        }

        /// <summary>
        /// Guarda una tabla del runtimeconnection
        /// </summary>
        /// <param name="table">Tabla en cuestión</param>
        /// <param name="pkValue">Valor de la clave primaria</param>
        internal object SaveTable(Table table, object pkValue)
        {
            string sql;

            // The key decides the statement. A null key builds an INSERT from the table's current
            // values, and any other key builds an UPDATE for that key.
            if (pkValue == null)
            {
                sql = ContruirInsertSQL(table);
            }
            else
            {
                sql = ContruirUpdateSQL(table, pkValue);
            }

            try
            {
                object rows = null;
                // An identity is read only when the statement touched rows; otherwise null is
                // returned. Tables without insert triggers use GetLastIdentity, and tables with
                // triggers take GetMaxID instead. The same read also follows an UPDATE.
                if (ExecuteNonQuery(sql) > 0)
                {
                    if (table.InsertTriggers.Count == 0)
                    {
                        rows = table.GetLastIdentity();
                    }
                    else
                    {
                        rows = table.GetMaxID();
                    }
                }
                return rows;
            }
            catch (Exception exi)
            {
                // The failure is logged without a dialog and then rethrown, so the caller decides
                // how to report it.
                this.AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, exi.Message, exi.Source, exi.StackTrace, userId, false);
                throw exi;
            }
        }

        /// <summary>
        /// Limpia los puertos del formulario de insert, es una rutina impuesta por el creador de runtimes
        /// </summary>
        /// <param name="tables">La listas de tablas puertos</param>
        internal void CleanTables(List<string> tables)
        {
            foreach (string table in tables)
            {
                if (this[table].TableEstate != TableStates.Empty)
                {
                    this[table].LimpiarPuerto();
                }
            }
        }

        /// <summary>
        /// Rutina para determinar la seguridad a IP, siempre parametrisar las consultas
        /// </summary>
        /// <param name="value">Referencia del valor a evaluar</param>
        internal void VerificaCadenaSQL(ref object value)
        {
            // Doubling every single quote lets the text sit inside a quoted SQL literal, so it's
            // becomes it''s. The result replaces the value through ref, so a number passed in
            // comes back as a string. A null value throws from ToString.
            string strValor = value.ToString();
            strValor = strValor.Replace("'", "''");
            value = strValor;
        }
    }
}
