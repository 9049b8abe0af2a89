/*
 * Models one database table as a collection of typed Field objects. The fields come either from
 * the live schema, read through Mind, or from an XML field description. Built on those fields, the
 * class loads a record into the field values, inserts, updates and deletes rows, runs existence
 * checks, scalar lookups and plain or joined selects, and fills WinForms combos and grids. When
 * Rc.UseCache is on, lookups first try the lazily built Cache or CacheJoin; otherwise they
 * concatenate SQL and run it through RuntimeConnection. GetPK and GetDescriptor choose the key and
 * display columns by priority, and most other members depend on them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using static Once.Lib.ComboList;

namespace Once.Data
{
    /// <summary>
    /// Módelo de una tabla.
    /// </summary>
    public class Table : IEnumerable
    {
        #region Variables

        /// <summary>
        /// Typed fields in creation order. The ordinal indexer, GetEnumerator and every first-match
        /// scan (GetPK, GetDescriptor, GetCampoFKQueApunteA) walk this order, so reordering fields
        /// changes which field those methods pick.
        /// </summary>
        private FieldsCollection fields = new FieldsCollection();
        /// <summary>
        /// Both readonly fields are set once by the constructors; name is concatenated directly
        /// into every SQL statement built here.
        /// </summary>
        private readonly string name;
        private readonly RuntimeConnection rc;
        /// <summary>
        /// Backing store for AutoSave; nothing in this class reads it.
        /// </summary>
        private bool autoGuardar;
        /// <summary>
        /// Created on first access to the Cache property with a plain SELECT of the whole table,
        /// and reused after that.
        /// </summary>
        private Cache cache;
        private CacheJoin cacheJoin;
        internal object lastIdentity;
        /// <summary>
        /// Logical record state: LimpiarPuerto sets it to Empty and Load sets it to Full.
        /// </summary>
        private TableStates tableEstate;
        /// <summary>
        /// Returned by InsertTriggers as the live list, so callers that add expressions to it
        /// change what ConstruirGatillosPuerto builds.
        /// </summary>
        private List<string> gatillosPuerto = new List<string>();
        /// <summary>
        /// Tables hidden from the joined query that builds CacheJoin. The list is read only when
        /// cacheJoin is first created, so replacing it later does not change an existing CacheJoin.
        /// </summary>
        private List<string> listaDeTablasExcluidasDeLasBusquedasParaQueAccessNoTireConsultaDemasiadoCompleja = new List<string>();
        /// <summary>
        /// Computed only by the schema constructor and only for SQL Server. Tables built from XML
        /// leave it false, so their GetLastIdentity always falls back to MAX on SQL Server.
        /// </summary>
        private bool is_IDENT_CURRENT_Capable_SQLServer;

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Crea un nuevo puerto apartir de la información de una tabla.
        /// </summary>
        /// <param name="crd"> Conexón runtime.</param>
        /// <param name="tableName">Nombre de la tabla.</param>
        internal Table(RuntimeConnection crd, string tableName)
        {
            // rc must be set before CrearCampos, because CrearCampos reaches Mind through the Rc
            // property.
            rc = crd;
            name = tableName;
            CrearCampos();
            if (rc.ConnectionProvider == ConnectionProvider.SqlServer)
            {
                // Is_IDENT_CURRENT_CapableTable scans fields, so it only gives a meaningful answer
                // after CrearCampos has filled them.
                is_IDENT_CURRENT_Capable_SQLServer = Is_IDENT_CURRENT_CapableTable();
            }
        }

        /// <summary>
        /// Crea un nuevo puerto apartir del XmlReader.
        /// </summary>
        /// <param name="crd"> Conexón runtime.</param>
        /// <param name="tableName">Nombre de la tabla.</param>
        /// <param name="reader">Reader del XML</param>
        internal Table(RuntimeConnection crd, string tableName, ref XmlReader reader)
        {
            rc = crd;
            name = tableName;
            // Each pass of the loop reads one field description. Its children come in a fixed
            // order and fill slots of parametros: slots 0 to 6 are plain text, 7 and 8 may be
            // empty, 9 is the check-constraint list, 11 and 12 are text, and slot 10 is never
            // filled. The layout depends on ReadString stopping on the end tag, so the following
            // Read moves to the next sibling.
            while (reader.Read())
            {
                reader.Read(); //<Nombre>
                object[] parametros = new object[13];
                parametros[0] = reader.ReadString();
                reader.Read();
                parametros[1] = reader.ReadString();
                reader.Read();
                parametros[2] = reader.ReadString();
                reader.Read();
                parametros[3] = reader.ReadString();
                reader.Read();
                parametros[4] = reader.ReadString();
                reader.Read();
                parametros[5] = reader.ReadString();
                reader.Read();
                parametros[6] = reader.ReadString();
                reader.Read();
                // An empty element stores null in slot 7 but an empty string in slot 8. The field
                // constructors therefore see different values for the same empty XML.
                if (!reader.IsEmptyElement)
                {
                    parametros[7] = reader.ReadString();
                    reader.Read();
                }
                else { parametros[7] = null;reader.Read(); }
                if (!reader.IsEmptyElement)
                {
                    parametros[8] = reader.ReadString();
                    reader.Read();
                }
                else { parametros[8] = "";reader.Read(); }

                List<string> parms = new List<string>();
                // A non-empty constraints element is entered, and each CheckConstraint child adds
                // its text. An empty element leaves parms as an empty list, never null.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();//read CheckConstraints
                    while (reader.Name == "CheckConstraint")
                    {
                        parms.Add(reader.ReadString());
                        reader.Read();
                    }
                }
                reader.Read();
                parametros[9] = parms;

                // This element is never stored: a non-empty one is skipped with all its children,
                // and an empty one is just stepped over.
                if (!reader.IsEmptyElement)
                {
                    reader.Skip();
                }
                else { reader.Read(); }

                parametros[11] = reader.ReadString();
                reader.Read();
                parametros[12] = reader.ReadString();
                reader.Read();
                // Slot 1 holds a .NET type name. Type.GetType returns null for a name it cannot
                // resolve, and Type.GetTypeCode(null) returns TypeCode.Empty, so such a field
                // reaches the default branch and is logged instead of added.
                TypeCode tipo = Type.GetTypeCode(Type.GetType((string)parametros[1]));
                string nombreCampoTemp = (string)parametros[0];

                // Only these type codes become fields. Char, SByte, the unsigned integers and any
                // other code fall to default, which logs an error and leaves the field out of the
                // collection.
                switch (tipo)
                {
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        fields.Add(new NumericField(this, nombreCampoTemp, tipo, parametros));
                        break;
                    case TypeCode.String:
                        fields.Add(new StringField(this, nombreCampoTemp, parametros));
                        break;
                    case TypeCode.DateTime:
                        fields.Add(new DateField(this, nombreCampoTemp, parametros));
                        break;
                    case TypeCode.Boolean:
                        fields.Add(new BoolField(this, nombreCampoTemp, parametros));
                        break;
                    case TypeCode.Object:
                        fields.Add(new ObjectField(this, nombreCampoTemp, tipo, parametros));
                        break;
                    default:
                        Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0, Once.Properties.Resources.err_IndiceFueraDeRango, this.ToString() + " Cpo: " + nombreCampoTemp, "", rc.UserID, true);
                        break;
                }
                // After each field the reader advances once more. The loop ends on the closing
                // Campos element; otherwise the outer Read continues with the next field
                // description.
                reader.Read();
                if (reader.Name == "Campos" && reader.NodeType == XmlNodeType.EndElement)
                    break;
            }
        }

        #endregion Constructors

        #region Internal Methods

        /// <summary>
        /// Clears every field value and marks the record Empty. Load, Insert (before and after the
        /// insert) and GetCamposValores rely on this to drop values left over from an earlier
        /// record.
        /// </summary>
        internal void LimpiarPuerto()
        {
            foreach (Field f in fields)
            {
                f.Limpiar();
            }
            tableEstate = TableStates.Empty;
        }

        /// <summary>
        /// Indica los campos que son requeridos y son asignables.
        /// </summary>
        /// <returns></returns>
        internal bool EsRequeridoSoloElDescriptor
        {
            // True only when the descriptor is required and no other field is required, ignoring
            // fields that are both autonumeric and primary key. Example: id (autonumeric PK),
            // nombre (descriptor, required), fecha (optional) gives true; making fecha required
            // gives false. A descriptor that is not required gives false without scanning.
            get
            {
                bool esRequeridoUnCampoQueNoFuerElDescriptor = false;
                Field descriptor = GetDescriptor();
                if (descriptor.IsRequired)
                {
                    foreach (Field f in fields)
                    {
                        if (f != descriptor)
                        {
                            if (!(f.IsAutonumeric && f.IsPrimaryKey))
                            {
                                esRequeridoUnCampoQueNoFuerElDescriptor = esRequeridoUnCampoQueNoFuerElDescriptor || f.IsRequired;
                            }
                        }
                    }
                }
                return (descriptor.IsRequired & !esRequeridoUnCampoQueNoFuerElDescriptor);
            }
        }

        internal bool EsPuertoSinRequeridos
        {
            get
            {
                // Only assignable fields are considered, so a table whose fields are all
                // non-assignable counts as having no required fields and returns true.
                bool esSinRequeridos = true;
                foreach (Field f in fields)
                {
                    if (f.IsAssignable)
                    {
                        esSinRequeridos = esSinRequeridos && !f.IsRequired;
                    }
                }
                return esSinRequeridos;
            }
        }

        internal bool EsPuertoSinChecks
        {
            get
            {
                // Returns false as soon as any field carries at least one check constraint.
                foreach (Field f in fields)
                {
                    if (f.checkConstraints.Count > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool EsPuertoConFKs
        {
            get
            {
                // Returns true on the first field flagged as a foreign key.
                foreach (Field f in fields)
                {
                    if (f.IsForeignKey)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal bool EsPuertoConFKForzados
        {
            get
            {
                // True when any foreign-key field has at least one relation marked forced; non-FK
                // fields are not inspected.
                foreach (Field f in fields)
                {
                    if (f.IsForeignKey)
                    {
                        foreach (RelatedField rf in f.relaciones)
                        {
                            if (rf.IsForced)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        internal bool EsPuertoConFechas
        {
            get
            {
                // The date test is delegated to Mind.EsTipoDateNET applied to each field's type
                // code.
                foreach (Field f in fields)
                {
                    if (Mind.EsTipoDateNET(f.TypeNET))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal List<Field> GetCamposReferenciadosPorGatillo(string expresion)
        {
            List<Field> campos = new List<Field>();

            // Each name Mind extracts from the expression is resolved through the string indexer,
            // which logs and throws on a name that is not a field here. Repeated names produce
            // repeated entries.
            foreach (string nombreCampo in Mind.GetNombresCampoEnExpresion(expresion))
            {
                campos.Add(this[nombreCampo]);
            }
            return campos;
        }

        internal List<string> ConstruirGatillosPuerto()
        {
            List<string> gatillos = new List<string>();

            // Each insert trigger expression is built against the table Mind.GetTablaEnSQL finds
            // in that same expression. Expressions that build to an empty string are dropped from
            // the result.
            foreach (string expresion in InsertTriggers)
            {
                string gatilloConstruido =
                Mind.ConstruirExpresionPuerto(
                    expresion,
                    this.Mind.GetTablaEnSQL(expresion)
                );
                if (gatilloConstruido != "")
                    gatillos.Add(gatilloConstruido);
            }
            return gatillos;
        }

        internal List<Field> GetCamposAsignados()
        {
            List<Field> campos = new List<Field>();
            // Collects the fields whose Write flag is set; SonCamposAsignados tests the same flag
            // for a given list.
            foreach (Field f in fields)
            {
                if (f.Write)
                {
                    campos.Add(f);
                }
            }
            return campos;
        }

        internal Dictionary<string, object> GetCamposValores(object valorPK, List<string> listaNombresCampos)
        {
            Dictionary<string, object> dicValores =
            new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

            // Load clears the fields itself, so this extra clear only matters when the state is
            // not Empty. Load throws when valorPK does not exist.
            if (TableEstate != TableStates.Empty)
            {
                LimpiarPuerto();
            }

            Load(valorPK);
            foreach (string nombreCampo in listaNombresCampos)
            {
                // Names that are not fields are logged, but the method still continues and simply
                // returns no entry for them.
                if (!Fields.Exists(nombreCampo))
                {
                    Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0,
                        Once.Properties.Resources.err_ReferenciaNull,
                        this.ToString(), "No existe: " + nombreCampo, rc.UserID, true);
                }
            }
            foreach (Field cpo in fields)
            {
                // List.Contains compares names exactly, so only names given with the same casing
                // as cpo.Name receive a value. Lookups on the returned dictionary then ignore
                // case.
                if (listaNombresCampos.Contains(cpo.Name))
                {
                    dicValores.Add(cpo.Name, cpo.Value);
                }
                else
                {
                    object o = cpo.Value;
                }
            }
            return dicValores;
        }

        internal void LLenarConValoresPorDefecto(List<string> excuidos)
        {
            // Assignable fields not named in the excluded list get their default value; excluded
            // and non-assignable fields keep their current value.
            foreach (Field f in fields)
            {
                if (!excuidos.Contains(f.Name))
                {
                    if (f.IsAssignable)
                    {
                        f.Value = f.GetDefaultValue();
                    }
                }
            }
        }

        internal string GetRequiredFields()
        {
            string cadRequeridos = "";

            // Builds a period-separated list, for example "nombre. dni. " for two required fields,
            // or an empty string when none is required.
            foreach (Field f in fields)
            {
                if (f.IsRequired)
                {
                    cadRequeridos += f.Name + ". ";
                }
            }
            return cadRequeridos;
        }

        internal bool EsPuertoConPassword()
        {
            // Enumerates the table itself (same order as fields) and stops at the first field
            // flagged as password.
            foreach (Field cpo in this)
            {
                if (cpo.IsPassword)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Retorna el primer campo FK del puerto que apunta a <paramref name="nombrePuerto"/>
        /// Retorna <code>null</code> si no encuentra
        /// </summary>
        /// <param name="nombrePuerto">
        /// Nombre puerto al que deveria referenciar el campo FK
        /// </param>
        /// <returns></returns>
        internal Field GetCampoFKQueApunteA(string nombrePuerto)
        {
            // Returns the first field, in field order, that has any relation to a table with that
            // name, compared ignoring case. The loop variable rc hides the class's rc field inside
            // this loop.
            foreach (Field cpo in this)
            {
                foreach (RelatedField rc in cpo.relaciones)
                {
                    if (rc.Table.Name.Equals(nombrePuerto, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return cpo;
                    }
                }
            }
            return null;
        }

        internal bool EsPosibleGuardarRegistroConLosValoresActualesAsignados()
        {
            // The primary key is not checked. Any other required field whose value is still null
            // makes saving impossible.
            foreach (Field cpo in Fields)
            {
                if (!cpo.IsPrimaryKey)
                {
                    if (cpo.IsRequired && cpo.Value == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        internal void FillComboCasoEspecialTablaSinAutonumericoYRelacionUnoAUnoAIzquierda(RuntimeComboBox cmb, string tablaRaizUnoAUno)
        {
            try
            {
                // The inner join keeps only rows of the root table that have a row here with the
                // same PK, ordered by the root descriptor. The SELECT names columns by full name,
                // but the rows are read back by simple column name, so the result columns must
                // come back under simple names.
                string nombreDescriptorRaiz = Rc[tablaRaizUnoAUno].GetDescriptor().Name;

                //Resuelvo la consulta
                DataTable dtRes =
                    Rc.ExecuteDataTable(
                    "SELECT " + Rc[tablaRaizUnoAUno].GetDescriptor().FullName + "," + Rc[tablaRaizUnoAUno].GetPK().FullName + " " +
                    "FROM (" + tablaRaizUnoAUno + " " +
                    "INNER JOIN " + Name + " " +
                    "ON " + Rc[tablaRaizUnoAUno].GetPK().FullName + " = " + GetPK().FullName + ") ORDER BY " + Rc[tablaRaizUnoAUno].GetDescriptor().FullName);

                // Items are ComboBoxItem objects shown through StrValue and valued through
                // ItemData. The same layout is used by FillCombo in Objects mode.
                cmb.BeginUpdate();
                cmb.DisplayMember = "StrValue";
                cmb.ValueMember = "ItemData";
                cmb.Items.Clear();
                for (int i = 0; i < dtRes.Rows.Count; i++)
                {
                    cmb.Items.Add(new ComboBoxItem(dtRes.Rows[i][Rc[tablaRaizUnoAUno].GetPK().Name],
                        dtRes.Rows[i][Rc[tablaRaizUnoAUno].GetDescriptor().Name].ToString()));
                }
                cmb.EndUpdate();
            }
            catch (Exception e)
            {
                // Failures are logged without showing them to the user (the false argument) and
                // then rethrown to the caller.
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        internal void CargarGrilla(DataGridView grd, DataTable tblDatos)
        {
            // Adds one grid row per DataRow and fills only RuntimeDataGridViewColumn columns; any
            // other column stays empty. Column names must match DataTable columns, because cells
            // are read by column name.
            grd.SuspendLayout();

            foreach (DataRow registro in tblDatos.Rows)
            {
                int numeroFila = grd.Rows.Add();
                foreach (DataGridViewColumn columna in grd.Columns)
                {
                    if (columna is RuntimeDataGridViewColumn)
                    {
                        if (columna is RuntimeComboBoxColumn)
                        {
                            Mind.GetFieldName(columna.Name);
                            // For a combo column the column name identifies the source table. The
                            // cell shows that table's descriptor text, read from the row under the
                            // descriptor's full name.
                            string nombrePuertoOrigenCampo = Mind.GetTableName(columna.Name);

                            object values = registro[columna.Name];
                            object data = registro[Rc[nombrePuertoOrigenCampo].GetDescriptor().FullName].ToString();
                            ComboBoxItem item = new ComboBoxItem(values, (string)data);

                            grd.Rows[numeroFila].Cells[columna.Index].Value = data;
                            // A DBNull key turns into an empty string here, so such cells get a
                            // null Tag and no derived FK values. A real key stores the
                            // ComboBoxItem in Tag and loads the dependent FK cells for that row.
                            if (values.ToString() != "")
                            {
                                grd.Rows[numeroFila].Cells[columna.Index].Tag = item;
                                Mind.CargarFkDerivadosEnGrilla((RuntimeGridView)grd, (RuntimeComboBoxColumn)columna, numeroFila, values);
                            }
                            else
                            {
                                grd.Rows[numeroFila].Cells[columna.Index].Tag = null;
                            }
                        }
                        else
                        {
                            // Non-combo cells receive the row value as a string through their
                            // IEntradas.SetValue implementation.
                            object valor = registro[columna.Name].ToString();
                            ((IEntradas)grd.Rows[numeroFila].Cells[columna.Index]).SetValue(valor);
                        }
                    }
                }
            }

            // Passing false resumes layout without forcing an immediate layout pass.
            grd.ResumeLayout(false);
        }

        internal bool IsExistingRecordInRelatedTables(string fieldName, object valuePK)
        {
            // Checks every relation hanging off this table's PK and returns true on the first
            // related table with a row whose related field equals valuePK.
            foreach (RelatedField rc in GetPK().relaciones)
            {
                if (rc.Table.Exists(rc.Field.Name, valuePK))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the name of related tables with this table.
        /// </summary>
        /// <returns></returns>
        internal List<string> GetRelatedTables()
        {
            // Collects two levels of neighbours: the tables directly related to each field, then
            // tables related to those tables' fields. First-level names are added without a
            // duplicate check, while second-level names are added only if not already listed, so
            // the result can contain duplicates and can include this table.
            List<string> relatedTables = new List<string>();

            foreach (Field f in fields)
            {
                foreach (RelatedField rc in f.relaciones)
                {
                    relatedTables.Add(rc.Field.Table.name);
                    //Agarro las tablas relacionadas con las tablas relacionadas
                    foreach (object table in rc.Field.Table)
                    {
                        foreach (RelatedField rcD in ((Field)table).relaciones)
                        {
                            if (!relatedTables.Contains(rcD.Field.Table.Name))
                            {
                                relatedTables.Add(rcD.Field.Table.Name);
                            }
                        }
                    }
                }
            }
            return relatedTables;
        }

        internal List<string> GetRelatedTablesOneToOneR(ref List<string> procesados)
        {
            // Depth-first walk over PK-to-PK relations. procesados is shared through the
            // recursion, so each table is entered once and cycles end. Example: A related
            // one-to-one to B and B to C; calling on A returns [B, C] and leaves procesados as [A,
            // B, C]. The caller must pass a non-null list.
            procesados.Add(this.Name);
            List<string> relatedTablesOneToOneR = new List<string>();
            foreach (RelatedField rc in GetPK().relaciones)
            {
                if (rc.Type == RelationshipTypes.Pk_Pk)
                {
                    if (!procesados.Contains(rc.Table.Name))
                    {
                        relatedTablesOneToOneR.Add(rc.Table.Name);
                        relatedTablesOneToOneR.AddRange(rc.Table.GetRelatedTablesOneToOneR(ref procesados));
                    }
                }
            }
            return relatedTablesOneToOneR;
        }

        internal Cache Cache
        {
            get
            {
                // Built once; later calls reuse the same Cache even if the table's data changes.
                if (cache == null)
                {
                    cache = new Cache(this, "SELECT * FROM " + Name);
                }
                return cache;
            }
        }

        internal CacheJoin CacheJoin
        {
            get
            {
                // The join is built with toRight true, level 0 and LEFT JOIN. ExistsJoin, FindJoin
                // and SelectJoin consult CacheJoin only when called with exactly that shape.
                if (cacheJoin == null)
                {
                    cacheJoin = new CacheJoin(this, Rc.GetSQLSelectFrom(Name, true, 0, JoinTypes.LEFT_JOIN, ListaDeTablasExcluidasDeLasBusquedasParaQueAccessNoTireConsultaDemasiadoCompleja));
                }
                return cacheJoin;
            }
        }

        internal List<string> ListaDeTablasExcluidasDeLasBusquedasParaQueAccessNoTireConsultaDemasiadoCompleja
        {
            get
            {
                return listaDeTablasExcluidasDeLasBusquedasParaQueAccessNoTireConsultaDemasiadoCompleja;
            }
            set
            {
                listaDeTablasExcluidasDeLasBusquedasParaQueAccessNoTireConsultaDemasiadoCompleja = value;
            }
        }

        internal Mind Mind
        {
            // Always delegates to the connection's Mind, so every Table on the same connection
            // shares it.
            get { return Rc.Mind; }
        }

        /// <summary>
        /// Lanza el evento si hay suscriptor.
        /// </summary>
        /// <param name="e">Almacena los datos referentes la recepcion.</param>
        internal void CallDataRecieved(DataRecievedEventArgs e)
        {
            // Subscribers are checked first, so raising the event with no handlers attached does
            // nothing.
            if (DataRecieved != null)
            {
                DataRecieved(this, e);
            }
        }

        #endregion Internal Methods

        #region Private Methods

        #region SQL

        /// <summary>
        /// Crea la lista de campos apartir de la columnas de la tabla.
        /// </summary>
        private void CrearCampos()
        {
            // Field names and type codes come from Mind for this table. Type codes without a
            // matching Field class are logged and the field is skipped, so later code never sees
            // that column as a field.
            TypeCode tipoCpo;

            foreach (string nombreCampo in Mind.GetFields(name))
            {
                tipoCpo = Mind.GetTipo(nombreCampo, name);
                switch (tipoCpo)
                {
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        fields.Add(new NumericField(this, nombreCampo, tipoCpo));
                        break;
                    case TypeCode.String:
                        fields.Add(new StringField(this, nombreCampo));
                        break;
                    case TypeCode.DateTime:
                        fields.Add(new DateField(this, nombreCampo));
                        break;
                    case TypeCode.Boolean:
                        fields.Add(new BoolField(this, nombreCampo));
                        break;
                    case TypeCode.Object:
                        fields.Add(new ObjectField(this, nombreCampo, tipoCpo));
                        break;
                    default:
                        Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0, Once.Properties.Resources.err_IndiceFueraDeRango, this.ToString() + " Cpo: " + nombreCampo, "", rc.UserID, true);
                        break;
                }

                // On OleDb connections, names Mind reports as invalid for JET are logged, but the
                // field has already been added and stays usable.
                if (Rc.ConnectionProvider == ConnectionProvider.OleDb && Mind.EsNombreCampoInvalidoJET(nombreCampo))
                {
                    Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0,
                        Once.Properties.Resources.err_NombreCampoInvalido, this.ToString()
                        + " Cpo: " + nombreCampo, "", rc.UserID, true);
                }
            }
        }

        private bool SonCamposAsignados(List<Field> campos)
        {
            // An empty list counts as all assigned and returns true.
            foreach (Field campo in campos)
            {
                if (!campo.Write)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Raised only through CallDataRecieved.
        /// </summary>
        public event DataRecieved DataRecieved;

        #region Eliminar

        /// <summary>
        /// Elimina un registro apartir de su valor de PK.
        /// </summary>
        /// <param name="valuePK">Valor de la clave primaria de un registro que se quiere eliminar.</param>
        private bool Delete(Field cpo, object valuePK, DeleteTypes tipoEliminacion, ref List<string> tablasProcesadas)
        {
            // tablasProcesadas records every table touched. Its first entry is the table where the
            // cascade began, which matters for the final check below.
            tablasProcesadas.Add(Name);
            if (tipoEliminacion == DeleteTypes.DeleteRelated)
            {
                // For DeleteRelated, each forced relation from this PK to a not-yet-visited table
                // that has rows referencing valuePK is handled recursively. The related field
                // becomes the WHERE column in that table. A required related field logs an error
                // and stops processing further relations, but this table's own statement still
                // runs.
                foreach (RelatedField relacion in GetPK().relaciones)
                {
                    if (!tablasProcesadas.Contains(relacion.Table.Name))
                    {
                        if (relacion.Table.Exists(relacion.Field.Name, valuePK) && relacion.IsForced)
                        {
                            if (tipoEliminacion == DeleteTypes.DeleteRelated && relacion.Field.IsRequired)
                            {
                                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0, Once.Properties.Resources.err_EliminarForzadaRequired, this.ToString(), "", rc.UserID, true);
                                break;
                            }
                            relacion.Table.Delete(relacion.Field, valuePK, tipoEliminacion, ref tablasProcesadas);
                        }
                    }
                }
            }
            object valorSQL = valuePK;
            Rc.VerificaCadenaSQL(ref valorSQL);
            // Delete and DeleteRelated remove the matching rows. Any other DeleteTypes value keeps
            // the rows and sets the cpo column to NULL where it equals valuePK. Operator and value
            // delimiters come from Mind for the column's type.
            if (tipoEliminacion == DeleteTypes.Delete || tipoEliminacion == DeleteTypes.DeleteRelated)
            {
                Rc.ExecuteNonQuery("DELETE * FROM " + Name + " WHERE " + cpo.Name + Mind.SQLTypeOperator(cpo.TypeNET, false) + Mind.SQLTypeCharacter(cpo.TypeNET, Rc.ConnectionProvider) + valorSQL.ToString() + Mind.SQLTypeCharacter(cpo.TypeNET, Rc.ConnectionProvider));
            }
            else
            {
                Rc.ExecuteNonQuery("UPDATE " + Name + " SET " + cpo.Name + " = NULL WHERE " + cpo.Name + Mind.SQLTypeOperator(cpo.TypeNET, false) + Mind.SQLTypeCharacter(cpo.TypeNET, Rc.ConnectionProvider) + valorSQL.ToString() + Mind.SQLTypeCharacter(cpo.TypeNET, Rc.ConnectionProvider));
            }
            // Only the table that started the cascade reports an outcome: false if a row with
            // valuePK still exists after the statements. Recursive calls always return true, and
            // their result is ignored.
            if (Name == tablasProcesadas[0])
            {
                if (Exists(GetPK().Name, valuePK))
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        #endregion Eliminar

        #region Buscar

        /// <summary>
        /// Nombre de la tabla o alías.
        /// </summary>
        /// <param name="table">Nombre de la tabla a la que se le quiere ganerar el SQL para los joins.</param>
        /// <param name="anterior">Nombre de la tabla anterior para evitar recursion de joins</param>
        /// <param name="joinType">Tipo de join.</param>
        /// <param name="select">Variable referenciada que contine los campos en la consulta SQL que se esta formando.</param>
        /// <param name="from">Variable referenciada que contiena la porción del código SQL que se esta generando y detalla el origén de datos.</param>
        private void GetSQLSelectJoinRec(string table, string anterior, JoinTypes joinType, ref string select, ref string from, ref List<string> fkDestinationTable, string fkTableName, JoinTo joinTo)
        {
            // Builds the SELECT list and the FROM clause together by recursion; select, from and
            // fkDestinationTable are shared by reference across all levels. anterior stops a step
            // from joining straight back to the table it came from. fkTableName is the alias used
            // for this table's columns and defaults to the table name.
            int count;
            string sJoinSQL = " " + Mind.GetJoinSQL(joinType) + " ";
            if (fkTableName == "")
                fkTableName = table;
            //Si rc.ConnectionProvider = OleDb genero consulta con formato 'Tabla.Campo' si no 'Campo AS Tabla.Campo'
            foreach (Field f in rc[table])
            {
                if (!f.IsForeignKey)
                {
                    if (select == "")
                    {
                        if (rc.ConnectionProvider == ConnectionProvider.OleDb)
                        {
                            select = "[" + fkTableName + "." + f.Name + "]";
                        }
                        else
                        {
                            select = fkTableName + "." + f.Name + "AS [" + fkTableName + "." + f.Name + "]";
                        }
                    }
                    else
                    {
                        if (rc.ConnectionProvider == ConnectionProvider.OleDb)
                        {
                            select += ", [" + fkTableName + "." + f.Name + "]";
                        }
                        else
                        {
                            select += ", " + fkTableName + "." + f.Name + " AS [" + fkTableName + "." + f.Name + "]";
                        }
                    }
                }
            }

            // count numbers repeated aliases and restarts at zero for the PK pass and again for
            // the FK pass. Example: a second join to Cliente within the same pass is aliased
            // Cliente1.
            count = 0;
            //Recorro PK's
            foreach (RelatedField relacion in rc[table].GetPK().relaciones)
            {
                if (relacion.Table.name != anterior)
                {
                    if (joinTo == Data.JoinTo.Join_Pk_Pks || joinTo == Data.JoinTo.Join_All)
                    {
                        if (relacion.Type == RelationshipTypes.Pk_Pk)
                        {
                            if (!fkDestinationTable.Contains(relacion.Table.name))
                            {
                                fkDestinationTable.Add(relacion.Table.name);
                                fkTableName = relacion.Table.name;
                            }
                            else
                            {
                                count++;
                                fkTableName = relacion.Table.name + count.ToString();
                            }
                            // Each join prepends "(" and appends ")", producing nested parentheses
                            // around successive joins. From.Length equal to 1 means from was empty
                            // before the insert, so the first join must also write the left table
                            // name.
                            from = from.Insert(0, "(");
                            if (from.Length == 1)
                            {
                                from += table + sJoinSQL + fkTableName + " ON " + table + "." + rc[table].GetPK().Name + " = " + fkTableName + "." + relacion.Table.GetPK().Name + ")";
                            }
                            else
                            {
                                from += sJoinSQL + relacion.Table.name + " AS " + fkTableName + " ON " + table + "." + rc[table].GetPK().Name + " = " + fkTableName + "." + relacion.Table.GetPK().Name + ")";
                            }
                            // Recurses into the joined table with its alias, so that table's
                            // non-FK columns are added to select under the alias and its own
                            // relations are joined in turn.
                            GetSQLSelectJoinRec(relacion.Table.name, table, joinType, ref select, ref from, ref fkDestinationTable, fkTableName, joinTo);
                        }
                    }
                    // PK-to-FK relations are joined only when joinTo asks for them; the ON clause
                    // still compares PK to the related table's PK.
                    if (joinTo == Data.JoinTo.Join_Pk_Fks || joinTo == Data.JoinTo.Join_All)
                    {
                        if (relacion.Type == RelationshipTypes.Pk_Fk)
                        {
                            if (!fkDestinationTable.Contains(relacion.Table.name))
                            {
                                fkDestinationTable.Add(relacion.Table.name);
                                fkTableName = relacion.Table.name;
                            }
                            else
                            {
                                count++;
                                fkTableName = relacion.Table.name + count.ToString();
                            }
                            from = from.Insert(0, "(");
                            if (from.Length == 1)
                            {
                                from += table + sJoinSQL + fkTableName + " ON " + table + "." + rc[table].GetPK().Name + " = " + fkTableName + "." + relacion.Table.GetPK().Name + ")";
                            }
                            else
                            {
                                from += sJoinSQL + relacion.Table.name + " AS " + fkTableName + " ON " + table + "." + rc[table].GetPK().Name + " = " + fkTableName + "." + relacion.Table.GetPK().Name + ")";
                            }
                            GetSQLSelectJoinRec(relacion.Table.name, table, joinType, ref select, ref from, ref fkDestinationTable, fkTableName, joinTo);
                        }
                    }
                }
            }

            count = 0;
            //Recorro FK's
            foreach (Field f in rc[table])
            {
                // FK pass: each foreign-key field joins its referenced table on field equals
                // referenced PK, and recursion continues from that table.
                if (f.IsForeignKey)
                {
                    foreach (RelatedField relacion in f.relaciones)
                    {
                        //Fijo evitar usar el campo anterior
                        if (relacion.Table.name != anterior)
                        {
                            if (!fkDestinationTable.Contains(relacion.Table.name))
                            {
                                fkDestinationTable.Add(relacion.Table.name);
                                fkTableName = relacion.Table.name;
                            }
                            else
                            {
                                count++;
                                fkTableName = relacion.Table.name + count.ToString();
                            }
                            from = from.Insert(0, "(");
                            if (from.Length == 1)
                            {
                                // When this is the first join, the referenced table is written
                                // without an alias, so the ON clause refers to it by its real
                                // name.
                                from += table + sJoinSQL + relacion.Table.name + " ON " + table + "." + f.Name + " = " + relacion.Table.name + "." + relacion.Table.GetPK().Name + ")";
                            }
                            else
                            {
                                from += sJoinSQL + relacion.Table.name + " AS " + fkTableName + " ON " + table + "." + f.Name + " = " + fkTableName + "." + relacion.Table.GetPK().Name + ")";
                            }
                            GetSQLSelectJoinRec(relacion.Table.name, table, joinType, ref select, ref from, ref fkDestinationTable, fkTableName, joinTo);
                        }
                    }
                }
            }
        }

        #endregion Buscar
        #endregion SQL

        private bool Is_IDENT_CURRENT_CapableTable()
        {
            // A table counts as IDENT_CURRENT capable as soon as any field is autonumeric.
            foreach (Field f in fields)
            {
                if (f.IsAutonumeric)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Actualice los campos que son asignables.
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="values"></param>
        public void Update(int pkValue, string[] fields, string[] values)
        {
            string SQLCampos = "";
            string cadMarcador = "";
            string sqlOperadorTemp = "";

            // The parameter fields hides the class field, so field lookups go through the Fields
            // property. fields and values are parallel arrays, and an unknown column throws before
            // any SQL is run.
            for (int i = 0; i < fields.Length; i++)
            {
                if (!Fields.Exists(fields[i]))
                {
                    throw new ArgumentException("La columna '" + fields[i] + "' no pertenece a la tabla.");
                }
                object valorCampo = values[i];
                // Null values skip the check and are concatenated as an empty string between the
                // delimiters; non-null values pass by reference and may come back changed.
                if (valorCampo != null)
                {
                    Rc.VerificaCadenaSQL(ref valorCampo);
                }
                cadMarcador = Mind.SQLTypeCharacter(Fields[fields[i]].TypeNET, Rc.ConnectionProvider);
                sqlOperadorTemp = Mind.SQLTypeOperator(Fields[fields[i]].TypeNET, false);
                // Each assignment is column, the type's operator, then the value wrapped in the
                // type's delimiter, with ", " between assignments. The WHERE clause below matches
                // the PK column the same way, using pkValue.
                SQLCampos += (i > 0 ? ", " : "") + fields[i] + " " + sqlOperadorTemp + " " + cadMarcador + valorCampo + cadMarcador;
            }
            string SQLMarcador = Mind.SQLTypeCharacter(Fields[GetPK().Name].TypeNET, Rc.ConnectionProvider);
            string SQLOperador = Mind.SQLTypeOperator(Fields[GetPK().Name].TypeNET, false);
            string SQLUpdate = "UPDATE " + Name + " SET " + SQLCampos + " WHERE " + GetPK().Name + " " + SQLOperador + " " + SQLMarcador + pkValue + SQLMarcador;
            Rc.ExecuteNonQuery(SQLUpdate);
        }
        #region Determina el estado del puerto

        #region Propiedades

        /// <summary>
        /// Estado lógico del puerto.
        /// </summary>
        public TableStates TableEstate
        {
            get { return tableEstate; }
            set { tableEstate = value; }
        }

        /// <summary>
        /// Nombre del puerto.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Colección de campos del puerto.
        /// </summary>
        public FieldsCollection Fields
        {
            get { return fields; }
        }

        public RuntimeConnection Rc
        {
            get { return rc; }
        }

        /// <summary>
        /// Indica si el puerto se guardara automaticamente cada vez que sea escrito un campo y este cambie.
        /// </summary>
        public bool AutoSave
        {
            get { return autoGuardar; }
            set { autoGuardar = value; }
        }

        /// <summary>
        /// Accede a un campo mediante su nombre.
        /// </summary>
        /// <param name="name">Nombre del campo.</param>
        /// <returns></returns>
        public Field this[string name]
        {
            // A name that is not a field is logged and rethrown, so every internal this[name]
            // lookup fails loudly instead of returning null.
            get
            {
                try
                {
                    if (Fields.Exists(name))
                    {
                        return fields[name];
                    }
                    else
                    {
                        throw new Exception(Once.Properties.Resources.err_ReferenciaNull + " Table: " + Name + " Field: '" + name + "'");
                    }
                }
                catch (Exception e)
                {
                    Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                    throw e;
                }
            }
        }

        /// <summary>
        /// Accede a un campo mediante su indice.
        /// </summary>
        /// <param name="ordinal">Ordinal del campo.</param>
        /// <returns></returns>
        public Field this[uint ordinal]
        {
            // GetDescriptor calls this with 0u to pick this uint overload for the first field.
            get { return Fields[ordinal]; }
        }

        /// <summary>
        /// Expresiones que son llanadas cuando ocurre la insercion en el puerto
        /// </summary>
        public List<string> InsertTriggers
        {
            // Returns the live list, not a copy.
            get { return gatillosPuerto; }
        }

        #endregion Propiedades

        public int RowsCount
        {
            get
            {
                // The unboxing cast requires the provider to return the count as a boxed Int32.
                return (int)rc.ExecuteScalar("SELECT Count(*) FROM " + Name);
            }
        }

        /// <summary>
        /// Obtiene el último identificador generado por sql server, mysql y access.
        /// </summary>
        public object GetMaxID()
        {
            // Returns the highest value in the PK column as chosen by GetPK, which is not
            // necessarily an identity column.
            return Rc.ExecuteScalar("SELECT MAX (" + GetPK().Name + ") FROM " + Name);
        }

        /// <summary>
        /// Obtiene el último identificador generado por in_Mind.
        /// </summary>
        public object GetLastIdentity()
        {
            // OleDb always uses MAX of the PK. SQL Server uses IDENT_CURRENT when the table has an
            // autonumeric field and MAX otherwise. Any other provider returns null.
            if (rc.ConnectionProvider == ConnectionProvider.OleDb)
            {
                return GetMaxID();
            }
            else if (rc.ConnectionProvider == ConnectionProvider.SqlServer)
            {
                if (is_IDENT_CURRENT_Capable_SQLServer)
                {
                    return rc.ExecuteScalar("SELECT IDENT_CURRENT ('" + name + "')");
                }
                else
                {
                    return GetMaxID();
                }
            }
            else { return null; }
        }

        #endregion Determina el estado del puerto

        #region Crud
        /// <summary>
        /// Llena todos los campos de la tabla con el valor del registro correspondiente al valor de llave primaria.
        /// Cambia a estado Full.
        /// </summary>
        /// <param name="valuePK"></param>
        public void Load(object valuePK)
        {
            // Find may answer from the cache when UseCache is on. A missing row throws before the
            // fields are touched.
            DataRow dtRegistros = Find(valuePK);
            if (dtRegistros == null)
            {
                throw new Exception("El valuePK no existe.");
            }
            LimpiarPuerto();
            // Every field is copied from the row by its name, so each field must exist as a column
            // of the returned row. DBNull is turned into null so field values never hold DBNull.
            foreach (Field f in Fields)
            {
                if (dtRegistros[f.Name] == DBNull.Value)
                {
                    f.Value = null;
                }
                else
                {
                    f.Value = dtRegistros[f.Name];
                }
            }
            tableEstate = TableStates.Full;
        }

        /// <summary>
        /// Salva lo que hay en los campos del puerto.
        /// </summary>
        /// <returns>Valor del identificador del registro generado</returns>
        public object Save()
        {
            // Passes null to SaveTable when the PK field has no value and the current PK value
            // otherwise; the return value is whatever SaveTable produces.
            if (Fields[GetPK().Name].Value == null)
            {
                return Rc.SaveTable(this, null);
            }
            else
            {
                return Rc.SaveTable(this, Fields[GetPK().Name].Value);
            }
        }

        /// <summary>
        /// Elimina los registros que corresponden a la clave primaria.
        /// </summary>
        /// <param name="valuePK"></param>
        /// <returns></returns>
        public bool Delete(object valuePK, DeleteTypes tipoEliminacion)
        {
            // A missing PK is logged and returns false without running SQL. Otherwise one DELETE
            // matches the PK, and the result is true when at least one row was affected. Related
            // tables are not visited here.
            if (!Exists(GetPK().Name, valuePK))
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, 0, Once.Properties.Resources.err_NoExisteLlavePrimaria, ToString(), "", rc.UserID, true);
                return false;
            }
            Field pk = GetPK();
            object valorSQL = valuePK;
            Rc.VerificaCadenaSQL(ref valorSQL);
            if (Rc.ExecuteNonQuery("DELETE FROM " + Name + " WHERE " + pk.Name + Mind.SQLTypeOperator(pk.TypeNET, false) + Mind.SQLTypeCharacter(pk.TypeNET, Rc.ConnectionProvider) + valorSQL.ToString() + Mind.SQLTypeCharacter(pk.TypeNET, Rc.ConnectionProvider)) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retorna quel es el campo que identifica al elemento puerto.
        /// El siguiente orden es tomado por prioridad.
        /// Si existe campo que se llame nombre este es devuelto.
        /// Primer campo que sea de tipo texto.
        /// Primer campo que sea de tipo fecha.
        /// Primer campo.
        /// </summary> 
        /// <returns></returns>
        public Field GetDescriptor()
        {
            // When both exist, "nombre" takes precedence over "name".
            if (Fields.Exists("nombre") || Fields.Exists("name"))
            {
                return Fields.Exists("nombre") ? fields["nombre"] : fields["name"];
            }
            //Busco 1era cadena
            foreach (Field f in this)
            {
                if (f.TypeNET == TypeCode.String)
                {
                    return f;
                }
            }
            //Busco 1er fecha
            foreach (Field f in this)
            {
                if (f.TypeNET == TypeCode.DateTime)
                {
                    return f;
                }
            }
            //Devuelvo 1er campo
            return this[0u];
        }

        /// <summary>
        /// Devuelve el campo que posee Pk en el puerto.
        /// </summary>
        /// <returns></returns>
        public Field GetPK()
        {
            // Priority: a field flagged primary key, then autonumeric, then unique index, then the
            // first numeric field. As a last resort it takes the field Mind names at position 1
            // for this table. The scan repeats on every call, and callers invoke it often.
            foreach (Field f in fields)
            {
                if (f.IsPrimaryKey)
                {
                    return f;
                }
            }
            foreach (Field f in fields)
            {
                if (f.IsAutonumeric)
                {
                    return f;
                }
            }
            foreach (Field f in fields)
            {
                if (f.IsIndex && f.IsUnique)
                {
                    return f;
                }
            }
            foreach (Field f in fields)
            {
                if (Mind.EsTipoNumericoNET(f.TypeNET))
                {
                    return f;
                }
            }
            return this[this.Mind.GetFieldName(1, name)];
        }

        #endregion CRUD

        /// <summary>
        /// Obtiene las cantidades de filas para cada estado.
        /// </summary>
        public void GetResume()
        {
            foreach (Field f in Fields)
            {
            }
        }

        #region Implementación de IEnumerable

        /// <summary>
        /// Obtiene el enumerado de los campos de la tabla.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Yields the same Field objects held in fields, in order; foreach (Field f in this)
            // elsewhere relies on each item being a Field.
            foreach (Field f in fields)
            {
                yield return f;
            }
        }

        #endregion Implementación de IEnumerable

        public override string ToString()
        {
            // Used as the context text in error-log entries throughout the class.
            return "Crd: " + Rc.Name + " Pto: " + Name;
        }

        public bool ExistsID(object pkValue)
        {
            return Exists(GetPK().Name, pkValue);
        }

        public bool ExistsDescriptor(string descriptorValue)
        {
            return Exists(GetDescriptor().Name, descriptorValue);
        }

        public bool Exists(string column, object value)
        {
            return Exists(column, value, WildcardTypes.noWildcard, false);
        }

        public bool Exists(string column, object value, bool ignoreCase)
        {
            return Exists(column, value, WildcardTypes.noWildcard, ignoreCase);
        }

        /// <summary>
        /// Validates the column and rejects null before touching the cache or the database. A cache
        /// hit returns true, but a cache miss still queries the database, so the cache can only
        /// confirm existence.
        /// </summary>
        public bool Exists(string column, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            try
            {
                if (!Fields.Exists(column))
                {
                    throw new ArgumentException("La columna '" + column + "' no pertenece a la tabla.");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                //Verifica el valor si es string que no tenga un apostrofe (if String)
                Rc.VerificaCadenaSQL(ref value);

                if (Rc.UseCache)
                {
                    bool rowCache = Cache.Exists(column, value, wildcard, ignoreCase);
                    if (rowCache)
                        return rowCache;
                }

                Field f = Fields[column];
                string cadTmpValor = Mind.AppendWildCardCharacter(value, wildcard);
                // ExecuteScalar returns the first column of the first row. A database NULL comes
                // back as DBNull rather than null, so any matching row counts as existing.
                string strTmpSQL = "SELECT TOP 1 * FROM " + name + " WHERE " + this.Mind.GetSafeWhereField(column, rc.ConnectionProvider) + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + cadTmpValor + f.SQLTypeCharacter();
                if (Rc.ExecuteScalar(strTmpSQL) != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        public bool ExistsJoin(string columnFullName, object value)
        {
            return ExistsJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, WildcardTypes.noWildcard, false);
        }

        public bool ExistsJoin(string columnFullName, object value, bool ignoreCase)
        {
            return ExistsJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, WildcardTypes.noWildcard, ignoreCase);
        }

        public bool ExistsJoin(string columnFullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            return ExistsJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, wildcard, ignoreCase);
        }

        public bool ExistsJoin(bool toRight, byte leftLevel, JoinTypes joinType, string columnFullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            try
            {
                // columnFullName must have the form table.column; a name without a dot makes index
                // 1 out of range. The column is checked in the named table, but its typing below
                // comes from this table's field with the same simple name, so that name must exist
                // here too.
                string[] splitColumnName = columnFullName.Split('.');
                if (!rc.Tables[splitColumnName[0]].Fields.Exists(splitColumnName[1]))
                {
                    throw new ArgumentException("La columna '" + splitColumnName[1] + "' no pertenece a la tabla " + splitColumnName[0]);
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                //Verifica el valor si es string que no tenga un apostrofe (if String)
                Rc.VerificaCadenaSQL(ref value);

                if (Rc.UseCache)
                {
                    // CacheJoin is used only for the shape it was built with (toRight, level 0,
                    // LEFT JOIN), and never for OleDb. A cache miss falls through to the database
                    // query.
                    if (toRight && leftLevel == 0 && joinType == JoinTypes.LEFT_JOIN && rc.ConnectionProvider != ConnectionProvider.OleDb)
                        if (CacheJoin.ExistsJoin(columnFullName, value, wildcard, ignoreCase))
                            return true;
                }

                Field f = Fields[splitColumnName[1]];
                string cadTmpValor = Mind.AppendWildCardCharacter(value, wildcard);
                // The literal 1 is the first selected column, so ExecuteScalar is non-null exactly
                // when the joined query returns a row.
                string strTmpSQL = "SELECT TOP 1 1, " + Rc.GetSQLSelectFields(Name, toRight, leftLevel, null) + " FROM " + Rc.GetSQLFrom(Name, toRight, leftLevel, joinType, null) + " WHERE [" + columnFullName + "] " + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + cadTmpValor + f.SQLTypeCharacter();

                if (Rc.ExecuteScalar(strTmpSQL) != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        public DataRow Find(object pkValue)
        {
            return Find(GetPK().Name, pkValue, WildcardTypes.noWildcard, false);
        }

        public DataRow Find(string column, object value)
        {
            return Find(column, value, WildcardTypes.noWildcard, false);
        }

        public DataRow Find(string column, object value, bool ignoreCase)
        {
            return Find(column, value, WildcardTypes.noWildcard, ignoreCase);
        }

        public DataRow Find(string column, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            // Unlike the other lookups, validation errors here are thrown directly without being
            // logged.
            if (!Fields.Exists(column))
            {
                throw new ArgumentException("La columna '" + column + "' no pertenece a la tabla.");
            }
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            //if value is string check that not has apostrophes
            Rc.VerificaCadenaSQL(ref value);

            Field f = Fields[column];
            string cadTmpValor = Mind.AppendWildCardCharacter(value, wildcard);
            string strTmpSQL;

            if (Rc.UseCache)
            {
                DataRow rowCache = Cache.Find(column, value, wildcard, ignoreCase);
                if (rowCache != null)
                    return rowCache;
            }

            // No ORDER BY is used, so when several rows match, which one comes back first is up to
            // the database.
            strTmpSQL = "SELECT * FROM " + name + " WHERE " + this.Mind.GetSafeWhereField(column, rc.ConnectionProvider) + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + cadTmpValor + f.SQLTypeCharacter();
            DataTable dtEncontrados = Rc.ExecuteDataTable(strTmpSQL);
            if (dtEncontrados.Rows.Count > 0)
            {
                return dtEncontrados.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// Busca un registro pk en la tabla.
        /// </summary>
        /// <param name="pkValue">Valor a buscar en la columna declarada en fields este caso en el campo PK</param>
        /// <returns>Devuelve la cadena del campo descriptor si no la encuentra devuelve null</returns>
        public object FindPk(object pkValue)
        {
            // Looks up by PK and returns the descriptor value, or null when no row matches.
            return FindScalar(GetPK().Name, pkValue, WildcardTypes.noWildcard, false, GetDescriptor().Name);
        }

        /// <summary>
        /// Busca un registro en la tabla descriptor.
        /// </summary>
        /// <param name="descriptorValue">Valor a buscar en la columna declarada en fields este caso el Descriptor</param>
        /// <returns>Devuelve el valor del campo pk si la encuentra de lo contrario devuelve null</returns>
        public object FindDescriptor(string descriptorValue)
        {
            // The reverse of FindPk: looks up by descriptor text and returns the PK value.
            return FindScalar(GetDescriptor().Name, descriptorValue, WildcardTypes.noWildcard, false, GetPK().Name);
        }

        /// <summary>
        /// Busca un registro de la tabla con el valor de la clave primaria.
        /// </summary>
        /// <param name="pkValue">Valor a buscar en la columna declarada en fields este caso en el campo pk(clave primaria)</param>
        /// <param name="returnColumn">columna a devolver</param>
        /// <returns>Devuelve el valor de la columna a devolver si la encuentra de lo contrario devuelve null</returns>
        public object FindScalar(object pkValue, string returnColumn)
        {
            return FindScalar(GetPK().Name, pkValue, WildcardTypes.noWildcard, false, returnColumn);
        }

        public object FindScalar(string column, object value, string returnColumn)
        {
            return FindScalar(column, value, WildcardTypes.noWildcard, false, returnColumn);
        }

        public object FindScalar(string column, object value, bool ignoreCase, string returnColumn)
        {
            return FindScalar(column, value, WildcardTypes.noWildcard, ignoreCase, returnColumn);
        }

        public object FindScalar(string column, object value, WildcardTypes wildcard, bool ignoreCase, string returnColumn)
        {
            try
            {
                // Both the search column and the returned column must be fields of this table;
                // null values are rejected.
                if (!Fields.Exists(column))
                {
                    throw new ArgumentException("La columna '" + column + "' no pertenece a la tabla.");
                }
                if (!Fields.Exists(returnColumn))
                {
                    throw new ArgumentException("La columna '" + returnColumn + "' no pertenece a la tabla.");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                //if value is string... check that not has apostrophes
                Rc.VerificaCadenaSQL(ref value);


                Field f = Fields[column];
                string cadTmpValor = Mind.AppendWildCardCharacter(value, wildcard);
                string strTmpSQL;
                if (Rc.UseCache)
                {
                    object cache = Cache.Find(column, value, wildcard, ignoreCase, returnColumn);
                    if (cache != null)
                        return cache;
                }
                // Ordering by returnColumn means that, with several matches, ExecuteScalar yields
                // the first value in ascending order. Example: matches returning 7 and 3 give 3.
                strTmpSQL = "SELECT " + returnColumn + " FROM " + name + " WHERE " + this.Mind.GetSafeWhereField(column, rc.ConnectionProvider) + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + cadTmpValor + f.SQLTypeCharacter() + " ORDER BY " + returnColumn;
                return Rc.ExecuteScalar(strTmpSQL);
            }
            catch (Exception e)
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        public DataRow FindJoin(object pkValue)
        {
            return FindJoin(true, 0, JoinTypes.LEFT_JOIN, GetPK().FullName, pkValue, WildcardTypes.noWildcard, false);
        }

        public DataRow FindJoin(string columnFullName, object value)
        {
            return FindJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, WildcardTypes.noWildcard, false);
        }

        public DataRow FindJoin(string columnFullName, object value, bool ignoreCase)
        {
            return FindJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, WildcardTypes.noWildcard, ignoreCase);
        }

        public DataRow FindJoin(string columnFullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            return FindJoin(true, 0, JoinTypes.LEFT_JOIN, columnFullName, value, wildcard, ignoreCase);
        }

        public DataRow FindJoin(bool toRight, byte leftLevel, JoinTypes joinType, string columnFullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            try
            {
                // Same table.column form and cache rule as ExistsJoin.
                string[] splitColumnName = columnFullName.Split('.');
                if (!rc.Tables[splitColumnName[0]].Fields.Exists(splitColumnName[1]))
                {
                    throw new ArgumentException("La columna '" + splitColumnName[1] + "' no pertenece a la tabla " + splitColumnName[0]);
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                //Verifica el valor si es string que no tenga un apostrofe (if String)
                Rc.VerificaCadenaSQL(ref value);
                if (Rc.UseCache)
                {
                    if (toRight && leftLevel == 0 && joinType == JoinTypes.LEFT_JOIN && rc.ConnectionProvider != ConnectionProvider.OleDb)
                    {
                        DataRow rowCache = CacheJoin.FindJoin(columnFullName, value, wildcard, ignoreCase);
                        if (rowCache != null)
                            return rowCache;
                    }
                }

                Field f = Fields[splitColumnName[1]];
                string cadTmpValor = Mind.AppendWildCardCharacter(value, wildcard);

                // The WHERE clause uses the full name of this table's field with that simple name,
                // and the first joined row found is returned, or null.
                string cadSQLBusqJoin = "SELECT " + Rc.GetSQLSelectFields(Name, toRight, leftLevel, null) + " FROM " +
                                        Rc.GetSQLFrom(
                                        Name, toRight, leftLevel, joinType, null) +
                                        " WHERE " + this.Mind.GetSafeWhereField(f.FullName, rc.ConnectionProvider) + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + cadTmpValor + f.SQLTypeCharacter();

                DataTable dtEncontrados = Rc.ExecuteDataTable(cadSQLBusqJoin);
                if (dtEncontrados.Rows.Count > 0)
                {
                    return dtEncontrados.Rows[0];
                }
                return null;
            }
            catch (Exception e)
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        #region Selects

        /// <summary>
        /// Selecciona todo el contenido de la tabla.
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return Select("*", "", "");
        }

        /// <summary>
        /// Selecciona todos los campos el contenido de <paramref name="table"/>.
        /// aplicandole el filtro de expresiones de SQL.
        /// </summary>
        /// <param name="filterExpression">
        /// Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".
        /// </param>
        /// <returns></returns>
        public DataTable Select(string filterExpression)
        {
            return Select("*", filterExpression, "");
        }

        /// <summary>
        /// Selecciona todos los campos de la tabla.
        /// </summary>
        /// <param name="filterExpression"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable Select(string filterExpression, string orderBy)
        {
            return Select("*", filterExpression, orderBy);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="column"></param>
        /// <param name="value"></param>
        /// <param name="wildcard"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public DataTable Select(string column, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            // The column is reduced to its simple name, and the filter is built from the field's
            // operator, delimiter and wildcard handling.
            Field f = Fields[Mind.GetFieldFullName(Name, column, FieldNameMode.SimpleName)];
            string cadFilterExpression =
                this.Mind.GetSafeWhereField(f.FullName, rc.ConnectionProvider) + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + Mind.AppendWildCardCharacter(value, wildcard) + f.SQLTypeCharacter();
            return Select("*", cadFilterExpression, "");
        }

        /// <summary>
        /// Selecciona todo el contenido de <paramref name="fieldsList"/> de la tabla.
        /// </summary>
        /// <param name="fieldsListSimpleNames">
        /// Lista de campos separada por comas.
        /// </param>
        /// <param name="filterExpression">
        /// Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".
        /// </param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable Select(string fieldsListSimpleNames, string filterExpression, string orderBy)
        {
            //parse fieldsList
            if (fieldsListSimpleNames == "" || fieldsListSimpleNames == "*")
            {
                fieldsListSimpleNames = "";
                foreach (Field f in Fields)
                {
                    fieldsListSimpleNames += f.Name + ",";
                }
                fieldsListSimpleNames = fieldsListSimpleNames.Remove(fieldsListSimpleNames.Length - 1);
            }
            // Spaces are removed and, when the first entry is qualified, every entry is cut after
            // its first dot. Example: "Cliente.id, Cliente.nombre" becomes "id,nombre". Only the
            // first entry decides whether the stripping happens.
            fieldsListSimpleNames = fieldsListSimpleNames.Replace(" ", "");
            string[] campos = fieldsListSimpleNames.Split(',');
            //fromat if campos has FullName
            if (campos[0].IndexOf('.') != -1)
            {
                fieldsListSimpleNames = "";
                foreach (string s in campos)
                {
                    fieldsListSimpleNames += s.Substring(s.IndexOf('.') + 1) + ",";
                }
                fieldsListSimpleNames = fieldsListSimpleNames.Remove(fieldsListSimpleNames.Length - 1);
            }

            // The cache is used only when the filter contains "like" in any casing; other filters
            // always go to the database.
            if (Rc.UseCache && filterExpression.ToLower().IndexOf("like") != -1)
            {
                return Cache.Select(fieldsListSimpleNames, filterExpression, orderBy);
            }
            return Rc.ExecuteDataTable("SELECT " + fieldsListSimpleNames + " FROM " + Name + this.Mind.CompletarSQL(filterExpression, orderBy));
        }

        /// <summary>
        /// Selecciona todo el contenido de la tabla y tablas contiguas.
        /// </summary>
        /// <returns></returns>
        public DataTable SelectJoin()
        {
            return SelectJoin(true, 0, JoinTypes.LEFT_JOIN, "*", "", "", null);
        }

        /// <summary>
        /// Selecciona todos los campos el contenido de <paramref name="table"/> y tablas contiguas, aplicandole
        /// el filtro de expresiones de SQL.
        /// </summary>
        /// <param name="filterExpression">
        /// Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".
        /// </param>
        /// <returns></returns>
        public DataTable SelectJoin(string filterExpression)
        {
            return SelectJoin(true, 0, JoinTypes.LEFT_JOIN, "*", filterExpression, "", null);
        }

        /// <summary>
        /// Selecciona todos los campos el contenido de <paramref name="table"/> y tablas contiguas, aplicandole
        /// el filtro de expresiones de SQL.
        /// </summary>
        /// <param name="filterExpression">
        /// Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".
        /// </param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable SelectJoin(string filterExpression, string orderBy)
        {
            return SelectJoin(true, 0, JoinTypes.LEFT_JOIN, "*", filterExpression, orderBy, null);
        }

        public DataTable SelectJoin(string columnFullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            Field f = Fields[Mind.GetFieldFullName(Name, columnFullName, FieldNameMode.SimpleName)];
            string cadFilterExpression =
                "[" + f.FullName + "] " + f.SQLTypeOperator(ignoreCase) + f.SQLTypeCharacter() + Mind.AppendWildCardCharacter(value, wildcard) + f.SQLTypeCharacter();
            return SelectJoin(true, 0, JoinTypes.LEFT_JOIN, "*", cadFilterExpression, "", null);
        }

        /// <summary>
        /// Selecciona todos los campos de la tabla y tablas contiguas.
        /// </summary>
        /// <param name="toRight"></param>
        /// <param name="leftLevel"></param>
        /// <param name="join"></param>
        public DataTable SelectJoin(bool toRight, byte leftLevel, JoinTypes join)
        {
            return SelectJoin(toRight, leftLevel, join, "*", "", "", null);
        }

        public DataTable SelectJoin(bool toRight, byte leftLevel, JoinTypes join, string filterExpression)
        {
            return SelectJoin(toRight, leftLevel, join, "*", filterExpression, "", null);
        }

        /// <summary>
        /// Selecciona todo el contenido de <paramref name="fieldsList"/> de la tabla y tablas contiguas.
        /// </summary>
        /// <param name="fieldsListFullNames">
        /// Lista de campos separada por comas. ej "nombre,edad,fnacimiento"
        /// </param>
        /// <param name="filterExpression">
        /// Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".
        /// </param>
        /// <param name="orderBy"></param>
        /// <param name="auxInvisivilizarTablas">Invisibiliza las tablas que estan en esta lista para la consulta.</param>
        /// <returns></returns>
        public DataTable SelectJoin(bool toRight, byte leftLevel, JoinTypes join, string fieldsListFullNames, string filterExpression, string orderBy,
            List<string> auxInvisivilizarTablas)
        {
            if (fieldsListFullNames == "" || fieldsListFullNames == "*")
            {
                // An empty list or "*" is replaced by the connection's full joined column list for
                // the same shape and hidden tables.
                fieldsListFullNames = Rc.GetSQLSelectFields(Name, toRight, leftLevel, auxInvisivilizarTablas);
            }

            string orderByFullNames = Mind.GetFieldFullName(name, orderBy, FieldNameMode.FullName);

            if (Rc.UseCache)
            {
                // The cached path needs level 0, toRight, LEFT JOIN, a filter containing "like"
                // and a non-OleDb provider. It receives only the filter and the order, so a custom
                // field list or hidden tables do not shape that result.
                if (leftLevel == 0)
                    if (toRight && join == JoinTypes.LEFT_JOIN && filterExpression.ToLower().IndexOf("like") != -1 && rc.ConnectionProvider != ConnectionProvider.OleDb)
                        return CacheJoin.SelectJoin(filterExpression, orderByFullNames);
            }

            return Rc.ExecuteDataTable("SELECT " + fieldsListFullNames + " FROM " + Rc.GetSQLFrom(Name, toRight, leftLevel, join, auxInvisivilizarTablas) + " " + Rc.Mind.CompletarSQL(filterExpression, orderByFullNames));
        }

        #endregion Selects

        #region Combobox

        /// <summary>
        /// Llena un ComboBox mediante el mecanismo Data Source.
        /// </summary>
        /// <param name="cmb">Control en el que se van a mostrar los datos.</param>
        public void FillCombo(ComboBox cmb)
        {
            // Defaults: descriptor shown, PK as value, data binding with SuggestAppend, sorted by
            // the descriptor, no filter.
            FillCombo(cmb, ComboFillMode.DataSource, GetDescriptor().Name, GetPK().Name, AutoCompleteMode.SuggestAppend, true, "");
        }

        /// <summary>
        /// Llena un ComboBox mediante el mecanismo Data Source.
        /// </summary>
        /// <param name="cmb">Control en el que se van a mostrar los datos.</param>
        /// <param name="displayMember">Campo que será mostrado cono descriptor en el control.</param>
        /// <param name="valueMember">Campo que será mostrado como clave primaria en el control.</param>
        public void FillCombo(ComboBox cmb, string displayMember, string valueMember)
        {
            // Data binding without autocomplete, sorted by displayMember.
            FillCombo(cmb, ComboFillMode.DataSource, displayMember, valueMember, AutoCompleteMode.None, true);
        }

        /// <summary>
        /// Llena un ComboBox mediante el mecanismo de Objetos.
        /// </summary>
        /// <param name="cmb">Control en el que se van a mostrar los datos.</param>
        /// <param name="displayMember">Campo que será mostrado cono descriptor en el control.</param>
        /// <param name="valueMember">Campo que será mostrado como clave primaria en el control.</param>
        public void FillCombo(ComboBox cmb, string displayMember, string valueMember, AutoCompleteMode autoCompleteMode)
        {
            // Fills with ComboBoxItem objects instead of binding.
            FillCombo(cmb, ComboFillMode.Objects, displayMember, valueMember, autoCompleteMode, true);
        }

        public void FillCombo(ComboBox cmb, ComboFillMode comboFillMode, string displayMember, string valueMember, AutoCompleteMode autoCompleteMode, bool sorted)
        {
            FillCombo(cmb, comboFillMode, displayMember, valueMember, autoCompleteMode, sorted, "");
        }

        /// <summary>
        /// Llena
        /// </summary>
        /// <param name="cmb">Control en el que se van a mostrar los datos.</param>
        /// <param name="displayMember">Campo que será mostrado cono descriptor en el control. Debe existp en la llamada a la llamada a la función tablaPuerto</param>
        /// <param name="valueMember">Campo que será mostrado como clave primaria en el control. Debe existir en la llamada a la llamada a la función tablaPuerto</param>
        /// <param name="filterExpression">Filtro en formato SQL ej. "((precio > 1500) AND (descripcion = 'Blahah'))".</param>
        /// <exception cref="ArgumentException">No existe el campo indicado en el puerto. (displayMember o valueMember)</exception>
        public void FillCombo(ComboBox cmb, ComboFillMode comboFillMode, string displayMember, string valueMember, AutoCompleteMode autoCompleteMode, bool sorted, string filterExpression)
        {
            try
            {
                if (!Fields.Exists(displayMember))
                {
                    throw new ArgumentException("La columna '" + displayMember + "' no pertenece a la tabla.");
                }
                if (!Fields.Exists(valueMember))
                {
                    throw new ArgumentException("La columna '" + valueMember + "' no pertenece a la tabla.");
                }
                string cadTemp = displayMember;
                // When sorted, the display column becomes the ORDER BY of the plain select. The
                // filtered path below does not pass an order, so sorted has no effect there.
                if (!sorted)
                {
                    cadTemp = "";
                }

                DataTable dtValores;
                if (filterExpression == "")
                {
                    dtValores = Select(valueMember + "," + displayMember, "", cadTemp);
                }
                else
                {
                    //El CacheJoin el no implemetado en el "FillCombo", pues en registro con muchos FK el combo se demora mucho en llenarse.
                    dtValores = SelectJoin(true, 0, JoinTypes.LEFT_JOIN, filterExpression);
                    dtValores.Columns[Name + "." + valueMember].ColumnName = valueMember;
                    dtValores.Columns[Name + "." + displayMember].ColumnName = displayMember;
                }

                cmb.AutoCompleteSource = AutoCompleteSource.ListItems;
                cmb.AutoCompleteMode = autoCompleteMode;
                if (comboFillMode == ComboFillMode.DataSource)
                {
                    cmb.BeginUpdate();
                    // Resetting DataSource to null first detaches any previous binding before the
                    // new table is attached.
                    cmb.ValueMember = valueMember;
                    cmb.DataSource = null;
                    cmb.DataSource = dtValores;
                    cmb.DisplayMember = displayMember;
                    cmb.EndUpdate();
                }
                else
                {
                    cmb.BeginUpdate();
                    cmb.DisplayMember = "StrValue";
                    cmb.ValueMember = "ItemData";
                    cmb.Items.Clear();
                    for (int i = 0; i < dtValores.Rows.Count; i++)
                    {
                        cmb.Items.Add(new ComboBoxItem(dtValores.Rows[i][valueMember], dtValores.Rows[i][displayMember].ToString()));
                    }
                    cmb.EndUpdate();
                }
            }
            catch (Exception e)
            {
                Rc.AppendErrorLog(Once.Lib.Log.ErrorType.ErrorApplication, e, false);
                throw e;
            }
        }

        #endregion Combobox

        #region Update SQL COnnections

        public int GetLastChangeInt()
        {
            // Reads this table's LastChange from the ___Cache table. A missing row or empty value
            // gives 0, and text that is not an integer makes int.Parse throw.
            string cadSQL = "SELECT LastChange FROM ___Cache WHERE TableName = '" + Name + "'";
            object res = Rc.ExecuteScalar(cadSQL);
            if (res == null || res.ToString() == "")
                return 0;
            else
                return int.Parse(res.ToString());
        }

        #endregion Update SQL COnnections

        #region Insercion Directa        

        public void Insert(object[] parameters)
        {
            // Parameters are assigned positionally to assignable fields in field order, stopping
            // once all are used. Example: fields id (not assignable), nombre, edad with {"Ana",
            // 30} sets nombre to "Ana" and edad to 30. Fields after the last parameter keep the
            // cleared state.
            int count = 0;
            LimpiarPuerto();
            foreach (Field f in Fields)
            {
                if (f.IsAssignable)
                {
                    f.Value = parameters[count];
                    count++;
                }
                if (count >= parameters.Length)
                    break;
            }
            // The INSERT is built from the current field values, and the fields are cleared again
            // afterwards so the inserted values do not remain loaded.
            string s = rc.ContruirInsertSQL(this);
            rc.ExecuteNonQuery(s);
            LimpiarPuerto();
        }
        #endregion Insercion Directa
        #endregion Public Methods
    }
}
