namespace Once.Data.RuntimeControls
{
    using Once.Lib;
    using Once.Lib.Controls;
    using Once.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(true)]
    public class RuntimeInsert : RuntimeControl
    {
        #region Fields

        /// <summary>
        /// Indica la configurasion del control. Se utiliza ResetConfig para limpiar los campos configurables del control. En un futuro esto se utilizara para prensentar al control como una planilla de configuracion.
        /// </summary>
        private RuntimeInsertConfig config;

        /// <summary>
        /// Listado de tablas relacionadas procesadas el builder de RuntimeInsert
        /// </summary>
        private List<string> tablasProcesadas;

        private RuntimeInsertEditMode editMode;

        /// <summary>
        /// Listado de paneles de presentacion cargados las ConnectionRuntime. Estos en la mayoria de los casos se presentan como una pestaña por cada panel, o (en su defecto) tienen un ordenamiento que prioriza la principal por arriba de la una relacionada uno a uno. Si la presentacion va a ser un solo panel donde se muestran datos uno a uno en el mismo espacio, o solo y único panel y no hay relaiones uno a uno se presenta un solo panel
        /// </summary>
        private List<TableLayoutDataPanel> listaPaneles;

        /// <summary>
        /// Diccionario String-Object que complementa algun dato del contexto en el caso de tener que pasar informacion a un create form salida en el proceso de guardar
        /// </summary>
        private Dictionary<String, Object> listaSalidaIDS;

        /// <summary>
        /// En el caso de produirse un error de la validacion de los controles al guardar un registro, este control indica el primer control el cual produjo el error.
        /// </summary>
        internal Control primeroEnFocoValidacion;
        private object primaryKey;

        private Button btnNuevo;
        private Button btnModificar;
        private Button btnGuardar;
        private Button btnEliminar;
        private RuntimeGrid runtimeGrid;
        private bool losControlesYaEstanEnReadOnlyTrue = false;
        private ToolTip btnNuevoToolTip = new ToolTip();
        private ToolTip btnModificarToolTip = new ToolTip();
        private ToolTip btnGuardarToolTip = new ToolTip();
        private ToolTip btnEliminarToolTip = new ToolTip();
        private IContainer components;

        /// <summary>
        /// Listado de nombres de tabla dadas por el programador que mediante esta lista le indicar que siempre deben comportarce como one to one aunbque la cardinalidad escrita en la bd sea one to many. Inicializado en new
        /// </summary>
        private List<string> forceOneToOneInput = new List<string>();

        /// <summary>
        /// Estado actual del control
        /// </summary>
        private RuntimeInsertStates tipoAccion = RuntimeInsertStates.Init;

        /// <summary>
        /// Evento invocado luego del agregado del nuevo control interno del registro de presentacion.
        /// </summary>
        public event PostAddButtonClickEventHandler PostAddButtonClick;


        /// <summary>
        /// Evento invocador antes del agregado del nuevo control interno del registro de presentacion.
        /// </summary>
        public event PreAddButtonClickEventHandler PreAddButtonClick;


        /// <summary>
        /// Evento invocado luego de guardar el nuevo registro presentado en runtime.
        /// </summary>
        public event RegistryInsertedEventHandler RegistryInserted;

        /// <summary>
        /// Evento invocado luego de actualizar un registro presentado en runtime.
        /// </summary>
        public event RegistryInsertedEventHandler RegistryUpdated;


        /// <summary>
        /// Evento invocado antes de eliminar el registro presentado en runtime.
        /// </summary>
        public event PreDeleteEventHandler PreDelete;


        /// <summary>
        /// Evento invocado luego de eliminar el registro presentado en runtime.
        /// </summary>
        public event PostDeleteEventHandler PostDelete;


        /// <summary>
        /// Evento invocado la elilminar un registro presentado en runtime.
        /// </summary>
        public event RegistryDeletedEventHandler RegistryDeleted;


        /// <summary>
        /// Evento invocado al inicio de la validacion de controles antes de guardar el registro.
        /// </summary>
        public event PreValidateEventHandler PreValidateEvent;

        /// <summary>
        /// Evento invocado al luego de la validacion de controles antes de guardar el registro.
        /// </summary>
        public event PreSaveEventHandler PreGuardarEvent;

        /// <summary>
        /// Evento invocado luego un intento de guardado de registro.
        /// </summary>
        public event PostSaveAttemptEventHandler PostSaveAttempt;

        /// <summary>
        /// Evento invocado luego de leer un registro en la presentacion de runtime. la lectura tambien se produce al agregar un nuevo registro o al presionar el botin cancelar.
        /// </summary>
        public event RegitryReadedEventHandler RegistryReaded;

        /// <summary>
        /// Evento invocado al presionar el botin agregar luego de limpiar los datos o al presionar el botin cancelar
        /// </summary>
        public event AddNew_Update_CanceledEventHandler AddNew_Update_Canceled; 
        #endregion


        #region Propiertys

        /// <summary>
        /// Indica la configurasion del control. Se utiliza ResetConfig para limpiar los campos configurables del control. En un futuro esto se utilizara para prensentar al control como una planilla de configuracion.
        /// </summary>
        public RuntimeInsertConfig Config
        {
            get { return config; }
            internal set { config = value; }
        }


        /// <summary>
        /// Listado de tablas relacionadas procesadas el builder de RuntimeInsert
        /// </summary>
        internal List<string> TablasProcesadas
        {
            get { return tablasProcesadas; }
        }


        /// <summary>
        /// Retorna el nombre de la tabla presentada por el RuntimeInsert.
        /// </summary>
        internal string TablaProcesadaPrincipal
        {
            // Index 0 is the table BuildDataPanels was first called with, because it is added to
            // the list before any recursion. Reading this before Refresh has filled the list
            // throws.
            get { return tablasProcesadas[0]; }
        }


        /// <summary>
        /// Nombres de las tablas relacionadas por relaciones uno a uno bases de datos con el otro.
        /// </summary>
        internal List<string> TablasProcesadasUnoAUno
        {
            get 
            {

                List<string> tablasMuestraUnoAUno = new List<string>();
                List<string> tablasRelacionadasProcesadas = new List<string>();
                List<string> tablasProcesadasUnoaUno = new List<string>();
                // Obtengo las tablas one to one con el "padre"
                if (tablasProcesadas.Count >= 1)
                {
                    // With a single processed table, Count - 1 is 0 and the range is empty, so the
                    // result is an empty list.
                    List<string> tablasRelacionadas = tablasProcesadas.GetRange(1, tablasProcesadas.Count - 1);
                    Rc[TablaProcesadaPrincipal].GetRelatedTablesOneToOneR(ref tablasRelacionadasProcesadas);
                    // busco en las tablas relacionadas y las more vienen asi que las principales quedan primero...
                    foreach (string nomTabla in tablasRelacionadas)
                        if (tablasRelacionadasProcesadas.Contains(nomTabla))
                            tablasProcesadasUnoaUno.Add(nomTabla);
                }
                return tablasProcesadasUnoaUno;
            }
        }

        public void AddForceOneToOneInput(string tableName)
        {
            forceOneToOneInput.Add(tableName);
        }

        /// <summary>
        /// Obtiene (o penerla en algún momento) el identificador primario actual del registro mostrado en el control.
        /// </summary>
        public object SelectedID
        {
            get
            {
                CheckPrimaryKey();
                return primaryKey;
            }
            internal set { primaryKey = value; }
        }


        /// <summary>
        /// Mediante la utilización de un RuntimeGrid se indicar a un control RuntimeInsert la tarea de navegar entre los registros presentados por el intermedio del RuntimeGrid.
        /// </summary>
        public RuntimeGrid RuntimeGrid
        {
            get { return runtimeGrid; }
            set 
            {
                // Null is ignored, so a grid once attached cannot be detached through this setter.
                if (value == null)
                    return;

                // A grid can be attached only before it has been opened, because it is opened here
                // against this control's table.
                if (value.Opened)
                    throw new Exception(Resources.err_CreadorYaIniciado);

                runtimeGrid = value;
                runtimeGrid.Open(Rc, Table);
                // The grid's selection changes drive LoadPk through runtimeGrid_SelectedIDChanged.
                runtimeGrid.SelectedIDChanged += new SelectedIDChanged(runtimeGrid_SelectedIDChanged);

                // When a record is already shown, the grid moves to it. Otherwise the grid's first
                // row is selected and raises its selection event.
                if (this.SelectedID != null)
                    runtimeGrid.SelectInGrid(value.Find(this.SelectedID), false, false);
                else if (value.SelectedRows.Count > 0)
                    runtimeGrid.SelectInGrid(0, true, true);

                runtimeGrid.SuscribePartnerEvents(this);
            }
        }


        /// <summary>
        /// Permite obtener el botón Nuevo para por ejemplo utilizar sus propiedades en alguna medición de coordenadas.
        /// </summary>
        public Button AddButton
        {
            get 
            {
                return btnNuevo;
            }
            set { btnNuevo = value; }
        }


        /// <summary>
        /// Permite obtener el botón Modificar para por ejemplo utilizar sus propiedades en alguna medición de coordenadas.
        /// </summary>
        public Button UpdateButton
        {
            get 
            {
                return btnModificar;
            }
            set { btnModificar = value; }
        }
        

        /// <summary>
        /// Permite obtener el botón Guardar para por ejemplo utilizar sus propiedades en alguna medición de coordenadas.
        /// </summary>
        public Button SaveButton
        {
            get 
            {
                return btnGuardar;
            }
            set { btnGuardar = value; }
        }


        /// <summary>
        /// Permite obtener el botón Eliminar para por ejemplo utilizar sus propiedades en alguna medición de coordenadas.
        /// </summary>
        public Button DeleteButton
        {
            get 
            {
                return btnEliminar; 
            }
            set { btnEliminar = value; }
        }


        /// <summary>
        /// Obtiene o produce un cambio en el estado actual del control
        /// </summary>
        public RuntimeInsertStates State
        {
            get { return tipoAccion; }
            internal set { tipoAccion = value; }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Constructor no parametrizado de la clase
        /// </summary>
        public RuntimeInsert()
        {
            InitializeComponent();
            UpdateUI();
        }
        #endregion


        #region Methods
        #region Primarios
        private void Open()
        {
            tablasProcesadas = new List<string>();
            listaPaneles = new List<TableLayoutDataPanel>();
            listaSalidaIDS = new Dictionary<string, object>();

            // The configuration is looked up per user, table and configuration name, so each
            // combination keeps its own layout.
            config = Rc.Config.GetInsertConfig(UserID, Table, ConfigName);
            if (executeRefresh)
                Refresh();
        }

        private void UpdateUI()
        {
        }


        /// <summary>
        /// Determina si los datos son válidos al tratar de guardar
        /// </summary>
        /// <param name="listaEntradas">Lista de controles de entrada</param>
        /// <param name="listaGrillas">Lista de grillas</param>
        /// <param name="puertosAValidar">Tablas que ...</param>
        /// <returns></returns>
        private bool ValidarEntradas(List<IEntradas> listaEntradas, List<RuntimeGridView> listaGrillas, List<string> puertosAValidar)
        {
            // Reset so that the first failing control of this save attempt, not a previous one,
            // receives focus.
            primeroEnFocoValidacion = null;
            // The checks run in this order and stop at the first one that fails. A form with an
            // empty required field never reaches the unique, range, date or email checks.
            if (
            ValidarRequeridosCompletados(listaEntradas, puertosAValidar) &&
            ValidarUnicosValidos(listaEntradas, puertosAValidar) &&
            ValidarCheckConstraints(listaEntradas, puertosAValidar) &&
            ValidarNumericosEnRango(listaEntradas, puertosAValidar) &&
            ValidarFechas(listaEntradas, puertosAValidar) &&
            ValidarRutasAArchivos(listaEntradas, puertosAValidar) &&
            ValidarControlesDerivadosDeComboCompletos(listaEntradas) &&
            ValidarBachesEnCombos2() &&
            ValidarGrillasCargadasEnSubSeccionesVacias(listaEntradas, listaGrillas) &&
            ValidarBachesUnoAUno(listaEntradas) &&
            ValidarContraseñas(listaEntradas, puertosAValidar) && 
            ValidarEmails(listaEntradas, puertosAValidar))
                return true;

            // Runs only on failure, after every check that ran has had a chance to set
            // primeroEnFocoValidacion.
            Mind.SeleccionarControl(primeroEnFocoValidacion);
            return false;
        }


        /// <summary>
        /// Obtiene las tablas que deberían guardar registros o en la base de datos o en memoria (elementos temporles que van siendo acumulados esperando ser actualizados a la base de datos.
        /// </summary>
        /// <param name="controles"></param>
        /// <returns></returns>
        private List<string> GetPuertosAValidar(List<IEntradas> controles)
        {
            // The main table always takes part in validation. Tables without a one-to-one link
            // always take part too. A one-to-one table takes part only when one of its entries
            // holds a non-empty value different from its default.
            List<string> listaTablasConectadas = new List<string>();
            // la principal siempre conecta
            listaTablasConectadas.Add(TablaProcesadaPrincipal);
            // debo guardar ademas en todas las tablas que tienen para salvar contenido propio
            foreach (string nombreTabla in TablasProcesadas.GetRange(1, TablasProcesadas.Count - 1))
                if (!TablasProcesadasUnoAUno.Contains(nombreTabla))
                    listaTablasConectadas.Add(nombreTabla);
            // busco las tablas que deben guardar registros conectadas y las agrego a la lista de las que deben conectarse
            foreach (string tabla in TablasProcesadasUnoAUno)
                foreach (IEntradas controlEntrada in controles)
                {
                    Field campo = controlEntrada.GetCampo();
                    Control control = controlEntrada.GetControl();
                    if (campo.Table.Name.Equals(tabla, StringComparison.InvariantCultureIgnoreCase))
                        if (!controlEntrada.EsValorVacio())
                            if (controlEntrada.GetValue().ToString() != campo.GetDefaultValue())
                            {
                                listaTablasConectadas.Add(campo.Table.Name);
                                // One qualifying entry is enough for a table, so the inner loop
                                // stops there.
                                break;
                            }
                }
            // Every combo with a non-empty value adds the table of its derived field. The list may
            // then hold the same name more than once, which the Contains checks that read it do
            // not mind.
            foreach (IEntradas ientrada in controles)
                if (ientrada is IEntradaCombo)
                    if (ientrada.GetValue() != null)
                        if (ientrada.GetValue().ToString() != "")
                            listaTablasConectadas.Add((ientrada as IEntradaCombo).GetCpoTablaDerivada().Table.Name);
            // Tables forced to one to one always join, whether or not their entries hold data.
            foreach (string nombreTabla in forceOneToOneInput)
                listaTablasConectadas.Add(nombreTabla);
            return listaTablasConectadas;
        }


        /// <summary>
        /// Determina si todos los controles requeridos estan completos
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar"> Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarRequeridosCompletados(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            foreach (IEntradas entrada in controles)
            {
                Field fld = entrada.GetCampo();
                Object valor = entrada.GetValue();
                Control ctl = entrada.GetControl();
                if (fld.IsRequired)
                    if (puertosAValidar.Contains(fld.Table.Name))
                        if (valor == null || valor.ToString() == "" ||
                            (Mind.EsTipoDateNET(fld.TypeNET) && (!Lib.Common.IsDate(valor.ToString()))))
                        {
                            SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                            valido = false;
                            NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", fld.FullName);
                            // In message-box mode the loop stops after the first error, so only
                            // one message is shown. In other modes every failing entry is visited
                            // but nothing is displayed.
                            if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                break;
                        }
            }
            return valido;
        }

        /// <summary>
        /// Determina si los check constraints de los campos son válidos
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarCheckConstraints(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            string mensError = "";
            foreach (IEntradas entrada in controles)
                if (puertosAValidar.Contains(entrada.GetCampo().Table.Name))
                    if (!Mind.EsValorValidoCheckContraints(entrada.GetCampo().Name, entrada.GetCampo().TypeNET, entrada.GetCampo().checkConstraints, entrada.GetValue(), entrada.GetCampo().Table.Rc.ConnectionProvider))
                    {
                        ctl = entrada.GetControl();
                        mensError = "";
                        mensError += " (";
                        foreach (string constraint in entrada.GetCampo().checkConstraints)
                            mensError += constraint + " ";
                        mensError += ")";

                        SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                        valido = false;
                        NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                        if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                            break;
                    }
            return valido;
        }


        /// <summary>
        /// Determina si los datos a insertar en las tablas unique que serán guardados
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarUnicosValidos(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            bool existe = true;
            Field fld;
            SqlConnection sqlC;
            foreach (IEntradas entrada in controles)
            {
                fld = entrada.GetCampo();
                if (fld.IsUnique)
                    if (puertosAValidar.Contains(fld.Table.Name))
                    {
                        ctl = entrada.GetControl();
                        existe = true;

                        sqlC = Rc.Connection as SqlConnection;
                        if (sqlC == null)
                            existe = fld.Table.Exists(entrada.GetCampo().Name, entrada.GetValue());
                        else if (int.Parse(sqlC.ServerVersion.Split('.')[0]) <= 9)
                        {
                            string valor = entrada.GetValue().ToString();
                            if (valor == "")
                                existe = Rc.ExecuteScalar("SELECT TOP 1 " + fld.Name + " FROM " + fld.Table.Name + " WHERE " + fld.Name + " IS NULL") == DBNull.Value;
                            else
                                existe = fld.Table.Exists(entrada.GetCampo().Name, valor);
                        }
                        else
                            existe = fld.Table.Exists(entrada.GetCampo().Name, entrada.GetValue());

                        // Operator precedence matters here: && binds tighter than ||. In Insert
                        // state any existing match fails. In Update state a match fails only when
                        // the typed value differs from the value stored for SelectedID, so a
                        // record may keep its own unique value.
                        if ((this.State == RuntimeInsertStates.Insert && existe) || (this.State == RuntimeInsertStates.Update && existe)
                            && entrada.GetValue().ToString() != fld.Table.FindScalar(fld.Table.GetPK().Name, this.SelectedID, fld.Name).ToString())
                        {
                            SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                            valido = false;
                            NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", fld.FullName);
                            if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                break;
                        }
                    }
            }
            return valido;
        }


        /// <summary>
        /// Determina si los datos a insertar en las tablas numéricas (enteros, reales, etc.) que serán guardados están dentro del rango válidos
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarNumericosEnRango(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            Field fld;
            foreach (IEntradas entrada in controles)
            {
                fld = entrada.GetCampo();
                if (puertosAValidar.Contains(fld.Table.Name))
                    if (Mind.EsTipoNumericoNET(fld.TypeNET))
                        if (!(entrada is IEntradaCombo))
                        {
                            ctl = entrada.GetControl();
                            // Combos are skipped because their numeric value is a key chosen from
                            // a list, not a typed number.
                            if (!((NumericField)fld).IsInRangeValue(entrada.GetValue()))
                            {
                                SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                                valido = false;
                                NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", fld.FullName);
                                if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                    break;
                            }
                        }
            }
            return valido;
        }


        /// <summary>
        /// Determina si los datos a insertar en las tablas datetime o date que serán guardados están en formato de fecha
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarFechas(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            Object valor;
            foreach (IEntradas entrada in controles)
                if (Mind.EsTipoDateNET(entrada.GetCampo().TypeNET))
                    if (puertosAValidar.Contains(entrada.GetCampo().Table.Name))
                    {
                        ctl = entrada.GetControl();
                        valor = entrada.GetValue();
                        // Only masked date entries are checked. A date picker always holds a valid
                        // date, and an empty mask yields null.
                        if (entrada is RuntimeMaskedDate)
                            if (valor != null)
                                if (!Lib.Common.IsDate(valor.ToString()))
                                {
                                    SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                                    valido = false;
                                    NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                                    if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                        break;
                                }
                    }
            return valido;
        }


        /// <summary>
        /// Determina si las rutas a archivos son válidas
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarRutasAArchivos(List<IEntradas> controles, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            foreach (IEntradas entrada in controles)
                if (Mind.EsTipoObjectNET(entrada.GetCampo().TypeNET) || entrada.GetCampo().IsImage || entrada.GetCampo().IsFile)
                {
                    if (puertosAValidar.Contains(entrada.GetCampo().Table.Name))
                    {
                        ctl = entrada.GetControl();
                        // An empty path is allowed. Only a non-empty path that names no existing
                        // file fails.
                        if (entrada.GetValue().ToString() != "")
                            if (!IO.IsExistingFile(entrada.GetValue().ToString()))
                            {
                                SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                                valido = false;
                                NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                                if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                    break;
                            }
                    }
                }
            return valido;
        }


        /// <summary>
        /// Determina si los controles derivados de un combo obligatorio están completos
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <returns></returns>
        private bool ValidarControlesDerivadosDeComboCompletos(List<IEntradas> controles)
        {
            bool valido = true;
            Control ctl;
            bool requerido;
            foreach (IEntradas entrada in controles)
                if (entrada is IEntradaCombo)
                {
                    IEntradaCombo combo = (IEntradaCombo)entrada;
                    ctl = entrada.GetControl();
                    requerido = false;
                    foreach (Control otroControl in combo.GetControlesDerivados())
                        if (!(otroControl as IEntradas).EsValorVacio())
                            if (!(otroControl is RuntimeComboBox) && otroControl.Text != "\r\n")
                            {
                                requerido = true;
                                break;
                            }
                    // The combo's value is read as a string, so a null value would throw here
                    // before the length test.
                    if (requerido && entrada.GetValue().ToString().Length == 0)
                    {
                        SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                        valido = false;
                        NotificarError(ctl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                        if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                            break;
                    }

                }
            return valido;
        }


        /// <summary>
        /// Determina si en una secuencia de combos con fk internas se encuentran huecos (no se ha especificado el valor de uno, pero si el del siguiente)
        /// </summary>
        /// <returns></returns>
        private bool ValidarBachesEnCombos()
        {
            bool valido = true;

            return valido;
        }


        /// <summary>
        /// Determina si en una secuencia de combos con fk internas se encuentran huecos (no se ha especificado el valor de uno, pero si el del siguiente)
        /// </summary>
        /// <returns></returns>
        private bool ValidarBachesEnCombos2()
        {
            bool valido = true;
            foreach (TableLayoutDataPanel pnl in GetTableLayoutDataPanelsR(this))
                foreach (List<RuntimeComboBox> listaRCB in pnl.listaDeCombosParaValidarBachesEnCarga)
                {
                    bool anteriorVacio = false;
                    foreach (RuntimeComboBox rcb in listaRCB)
                    {
                        // Once any combo in the row is empty, every later combo with text counts
                        // as a gap. Focus and the message point at the combo just before the one
                        // with text.
                        if (anteriorVacio && rcb.Text.Length > 0)
                        {
                            SetPrimeroEnFoco(ref primeroEnFocoValidacion, listaRCB[listaRCB.IndexOf(rcb) - 1]);
                            valido = false;
                            NotificarError(rcb, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", listaRCB[listaRCB.IndexOf(rcb) - 1].GetCampo().FullName);
                            if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                break;
                        }
                        // anteriorVacio never resets to false within a row. One empty combo marks
                        // the rest of the row.
                        if (rcb.Text.Length == 0)
                            anteriorVacio = true;
                    }
                }
            return valido;
        }


        /// <summary>
        /// Determina si las grillas que tienen registros están en secciones sin información.
        /// </summary>
        /// <param name="listaEntradas">Lista de controles del formulario</param>
        /// <param name="listaGrillas">Lista de grillas del formulario</param>
        /// <returns></returns>
        private bool ValidarGrillasCargadasEnSubSeccionesVacias(List<IEntradas> listaEntradas, List<RuntimeGridView> listaGrillas)
        {
            bool valido = true;
            // Without one-to-one tables there is no section that could be empty beneath a filled
            // grid.
            if (TablasProcesadasUnoAUno.Count == 0)
                return true;
            foreach (string tabla in this.TablasProcesadasUnoAUno)
                foreach (RuntimeGridView grilla in listaGrillas)
                {
                    // Rows.Count above 1 is used as "the grid holds data". A grid that allows
                    // adding rows always shows one extra empty row.
                    if (grilla.BaseField.Table.Name.Equals(tabla, StringComparison.InvariantCultureIgnoreCase) && grilla.Rows.Count > 1)
                    {
                        if (Mind.EsSubSeccionVacia(listaEntradas, tabla))
                        {
                            foreach (IEntradas control in listaEntradas)
                                if (control.GetCampo().Table.Name == tabla)
                                {
                                    SetPrimeroEnFoco(ref primeroEnFocoValidacion, control);
                                    break;
                                }
                            valido = false;
                            NotificarError(grilla, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", grilla.Name);
                            if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                break;
                        }
                    }
                }
            return valido;
        }


        /// <summary>
        /// Determina si la seccion one to one en el formulario tiene todos sus campos vacios
        /// </summary>
        /// <param name="controles">Lista de controles del formulario</param>
        /// <returns></returns>
        private bool ValidarBachesUnoAUno(List<IEntradas> controles)
        {
            foreach (List<string> lista in Rc.GetCaminosRelacionesUnoAUno(TablaProcesadaPrincipal))
            {
                bool primerasTablasEstabanVacias = false;
                // Each one-to-one path is walked from its far end back toward the main table. A
                // filled table followed by an empty one nearer the main table fails, because the
                // nearer record would be missing.
                lista.Reverse();
                foreach (string nombre in lista)
                {
                    if (!Mind.EsSubSeccionVacia(controles, nombre))
                        primerasTablasEstabanVacias = true;
                    else if (primerasTablasEstabanVacias)
                    {
                        // Null is passed as the control, so this error moves no focus. The message
                        // uses the localized table name instead of a field name.
                        NotificarError(null, config.ResalteErroresMode, InputErrors.RuntimeInsert_EmptyOneToOnePage, Resources.RuntimeInsert_EmptyOneToOnePage, Rc.Config.GetLocalizationLabelText(nombre));
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Determina si las contraseñas de los controles correspondientes están iguladas
        /// </summary>
        /// <param name="listaEntradas">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarContraseñas(List<IEntradas> listaEntradas, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            PasswordPanel pnl;
            foreach (IEntradas entrada in listaEntradas)
                if (puertosAValidar.Contains(entrada.GetCampo().Table.Name))
                {
                    pnl = entrada as PasswordPanel;
                    if (pnl != null)
                        if (pnl.Pass != pnl.PassRevision)
                        {
                            SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                            valido = false;
                            NotificarError(pnl, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                            if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                break;
                        }
                }
            return valido;
        }


        /// <summary>
        /// Determina si los controles de las emails poseen sintaxis correcata de email
        /// </summary>
        /// <param name="listaEntradas">Lista de controles del formulario</param>
        /// <param name="puertosAValidar">Tablas que guardaran su contenido</param>
        /// <returns></returns>
        private bool ValidarEmails(List<IEntradas> listaEntradas, List<string> puertosAValidar)
        {
            bool valido = true;
            Control ctl;
            RuntimeEmailTextBox txt;

            foreach (IEntradas entrada in listaEntradas)
                if (puertosAValidar.Contains(entrada.GetCampo().Table.Name))
                {
                    txt = entrada as RuntimeEmailTextBox;
                    if (txt != null)
                        if (txt.GetValue().ToString() != "\r\n" && txt.GetValue().ToString() != "")
                            if (!Lib.Common.IsCommaSeparatedEmailList(txt.GetValue().ToString()))
                            {
                                SetPrimeroEnFoco(ref primeroEnFocoValidacion, entrada);
                                valido = false;
                                NotificarError(txt, config.ResalteErroresMode, InputErrors.RuntimeInsert_Required, "", entrada.GetCampo().FullName);
                                if (config.ResalteErroresMode == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
                                    break;
                            }
                }
            return valido;
        }


        /// <summary>
        /// Notifica el error encontrado durante la validación de los campos de entrada ofrecidos por el control
        /// </summary>
        /// <param name="ctl">Control cuyo contenido esta produciendo error</param>
        /// <param name="resalteErrores">Modo de resaltar errores.</param>
        /// <param name="error">Tipo de error encontrado (ver enum InputErrors)</param>
        /// <param name="stringOpcional">En el caso de producirse un error de relacion uno a uno devuelve cual</param>
        private void NotificarError(Control ctl, RuntimeInsertConfig.ErrorHighLight resalteErrores, InputErrors error, string stringOpcional, string auxFieldFullName)
        {
            // Only the message-box mode shows anything here. The other modes leave NotificarError
            // with no effect, and the caller relies on the false return alone.
            if (resalteErrores == RuntimeInsertConfig.ErrorHighLight.ShowMessageBoxAndCancel)
            {
                // The label text comes from the localization row for the field's full name. A
                // field without a row there would fail on the indexer.
                if (error == InputErrors.RuntimeInsert_Required)
                    Once.Lib.DisplayMessages.Informacion(Resources.ResourceManager.GetString(InputErrors.RuntimeInsert_Required.ToString()) + " " + Rc.Config.GetLocalizationRow(auxFieldFullName)["LabelText"].ToString());
                else if (error == InputErrors.RuntimeInsert_EmptyOneToOnePage)
                    Once.Lib.DisplayMessages.Informacion(Resources.ResourceManager.GetString(InputErrors.RuntimeInsert_EmptyOneToOnePage.ToString()) + auxFieldFullName);
            }
        }


        private void SetPrimeroEnFoco(ref Control primeroEnFoco, IEntradas ctl)
        {
            Control control = ctl as Control;
            DataGridViewCell celda;
            // This reads the field, not the ref parameter. The branch therefore depends on the
            // shared field, which is what every caller passes by ref anyway.
            if (primeroEnFocoValidacion == null)
            {
                if (control != null)
                    primeroEnFoco = control;
                else
                {
                    // An entry that is not a Control is taken to be a grid cell. The cell is made
                    // current and its grid becomes the control to focus.
                    celda = (DataGridViewCell)ctl;
                    celda.DataGridView.CurrentCell = celda;
                    primeroEnFocoValidacion = celda.DataGridView;
                }
            }
            else
            {
                Control ctrl = ctl.GetControl();
                // A control replaces the current first-error control only if it has a lower
                // TabIndex and also sits higher on screen. A lower TabIndex alone, such as a
                // control further left on a lower row, does not win.
                if (ctrl.TabIndex < primeroEnFocoValidacion.TabIndex) // si tiene un tabindex menor por pricipio es que esta más arriba o más a la izquierda
                    if (ctrl.PointToScreen(ctrl.Location).Y < primeroEnFocoValidacion.PointToScreen(primeroEnFocoValidacion.Location).Y) // hay que checkear si esta mas arriba en el form
                        primeroEnFocoValidacion = ctrl;
            }
        }


        /// <summary>
        /// Obtiene una lista con todos los paneles contenidos en el componente. (En el caso de este control solo retorna este mismo contenido)
        /// </summary>
        /// <param name="contenedor"></param>
        /// <returns></returns>
        private List<TableLayoutDataPanel> GetTableLayoutDataPanelsR(Control contenedor)
        {
            List<TableLayoutDataPanel> lista = new List<TableLayoutDataPanel>();
            if (contenedor is TableLayoutDataPanel)
                lista.Add((TableLayoutDataPanel)contenedor);
            else
                foreach (Control controlInterno in contenedor.Controls)
                    lista.AddRange(GetTableLayoutDataPanelsR(controlInterno));
            return lista;
        }


        /// <summary>
        /// Obtiene una lista con todas las grillas contenidas en el componente
        /// </summary>
        /// <param name="contenedor"></param>
        /// <param name="lista"></param>
        private void GetGrillasR(Control contenedor, ref List<RuntimeGridView> lista)
        {
            foreach (Control control in contenedor.Controls)
                if (Mind.EsContenedor(control))
                    GetGrillasR(control, ref lista);
                else if (Mind.EsEntradaGrilla(control))
                {
                    RuntimeGridView grilla = (RuntimeGridView)control;
                    lista.Add(grilla);
                }
        }


        /// <summary>
        /// Limpia la lista de los controles del form el clones y el tipo de controles uno a uno.
        /// </summary>
        private void LimpiarControles()
        {
            List<RuntimeGridView> grillas = new List<RuntimeGridView>();
            GetGrillasR(this, ref grillas);
            foreach (RuntimeGridView grilla in grillas)
                grilla.Rows.Clear();

            List<IEntradas> listaEntradas = Mind.GetIEntradasR(this);
            // Values are cleared with an empty string, not null, and grid rows are emptied.
            if (listaEntradas.Count >= 1)
                foreach (IEntradas entrada in listaEntradas)
                    entrada.SetValue("");

            // Clearing always returns the state to Init but leaves SelectedID untouched. Clear
            // sets that separately.
            State = RuntimeInsertStates.Init;
        }


        /// <summary>
        /// Pone los controles en read only en el caso de llegar un true en el sino. Si el modo de edición es común esta función se encarga de poner los controles en readonly en el caso de un nuevo o un mensaje de confirmación de guardado con registro exitoso, y de volver el editable los controles en el caso de haber caído en modo nuevo o en modo modificar.
        /// </summary>
        /// <param name="sino"></param>
        private void SetControlesEnReadOnly(bool sino)
        {
            // A request to lock controls that are already locked returns at once. Unlocking always
            // walks every control.
            if (sino && losControlesYaEstanEnReadOnlyTrue)
                return;

            List<RuntimeGridView> grillas = new List<RuntimeGridView>();
            GetGrillasR(this, ref grillas);
            foreach (RuntimeGridView grilla in grillas)
                grilla.SetReadOnly(sino);

            foreach (IEntradas control in Mind.GetIEntradasR(this))
                control.SetReadOnly(sino);

            if (sino)
                losControlesYaEstanEnReadOnlyTrue = true;
            else
                losControlesYaEstanEnReadOnlyTrue = false;
        }


        private void GetEncabezado()
        {
            
        }


        /// <summary>
        /// Busca en los controles del form el que es label y el FullName coincida con el parámetro
        /// </summary>
        /// <param name="fieldFullName"></param>
        /// <returns></returns>
        private Label GetLabel(string fieldFullName)
        {
            // Searching with children included finds the label even inside tab pages and nested
            // panels.
            Control[] ctls = Controls.Find(fieldFullName, true);
            foreach (Control ctl in ctls)
                if (ctl is Label)
                    return (Label)ctl;
            return null;
        }


        /// <summary>
        /// Busca en los controles del form el que es de entrada y el FullName coincida con el parámetro
        /// </summary>
        /// <param name="fieldFullName"></param>
        /// <returns></returns>
        private Control GetControl(string fieldFullName)
        {
            Control[] ctls = Controls.Find(fieldFullName, true);
            foreach (Control ctl in ctls)
                if (ctl is IEntradas)
                    return ctl;
            return null;
        }


        /// <summary>
        /// Busca los controles recursivamente en el control de forma tal de obtener para cada uno un RuntimeEntryPanel que los contenga.
        /// </summary>
        /// <param name="container"></param>
        /// <returns></returns>
        private List<RuntimeEntryPanel> GetRuntimeEntryPanels(Control container)
        {
            List<RuntimeEntryPanel> listaEntryPanels = new List<RuntimeEntryPanel>();
            if (container is RuntimeEntryPanel)
                listaEntryPanels.Add((RuntimeEntryPanel)container);
            else if (container.Controls.Count > 0)
                foreach (Control ctl in container.Controls)
                    listaEntryPanels.AddRange(GetRuntimeEntryPanels(ctl));
            return listaEntryPanels;
        }


        /// <summary>
        /// Obtiene los combos con fk consideradas entidades internas del control. De esta manera luego se pueden precargar estos combos que son llenados cada vez que se refresca el estado del runtime.
        /// </summary>
        /// <returns></returns>
        private List<IEntradaCombo> GetCombos()
        {
            List<IEntradas> ientradas = new List<IEntradas>();
            List<IEntradas> lista = Mind.GetIEntradasR(this);
            List<IEntradaCombo> combos = new List<IEntradaCombo>();
            foreach (IEntradas entr in lista)
                if (entr is IEntradaCombo)
                    combos.Add((IEntradaCombo)entr);
            return combos;
        }


        #region Insert Decorators
        /// <summary>
        /// Completa el panel superior con los labels correspondientes.
        /// </summary>
        private void InsertTopBar()
        {
            if (config.TopBar != null)
                if (config.TopBar.PanelShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (config.TopBar.PanelShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                {
                    DegradePanel topBar = new DegradePanel();
                    topBar.SuspendLayout();
                    topBar.Name = "___topBar";
                    Lib.Common.CopyPropertys(Config.TopBar, topBar);
                    topBar.Width = this.Width;
                    topBar.Dock = DockStyle.Top;

                    Label title = new Label();
                    Lib.Common.CopyPropertys(config.TopBar.Title, title);
                    title.Text = Rc.Config.GetLocalizationTable_Group_Title(Table);
                    title.Location = Config.TopBar.TitlePosition;

                    Label subTitle = new Label();
                    Lib.Common.CopyPropertys(config.TopBar.SubTitle, subTitle);
                    subTitle.Text = Rc.Config.GetLocalizationTable_Group_SubTitle(Table);
                    subTitle.Location = Config.TopBar.SubTitlePosition;
                    subTitle.MaximumSize = new Size(this.Width, 0);
                    subTitle.AutoSize = true;

                    title.AutoSize = true;
                    topBar.Controls.Add(title);
                    topBar.Controls.Add(subTitle);

                    // The bar height is the stacked label heights plus fixed gaps. A title of 16
                    // and a subtitle of 13 give 2 + 16 + 4 + 13 + 5 = 40. A configured height
                    // larger than that wins.
                    int height = 2 + title.PreferredHeight + 4 + subTitle.PreferredHeight + 5;
                    if (config.TopBar.Height > height)
                        height = config.TopBar.Height;
                    topBar.Height = height;
                    topBar.ResumeLayout();
                    this.Controls.Add(topBar);
                }
        }


        private void InsertTopDivider1()
        {
            if (config.TopDivider1 != null)
                if (config.TopDivider1.PanelShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (config.TopDivider1.PanelShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                {
                    DegradePanel topDivider1 = new DegradePanel();
                    topDivider1.SuspendLayout();
                    topDivider1.Name = "___topDivider1";
                    Lib.Common.CopyPropertys(Config.TopDivider1, topDivider1);
                    topDivider1.Dock = DockStyle.Top;
                    topDivider1.ResumeLayout();
                    this.Controls.Add(topDivider1);
                }
        }


        private void InsertTopDivider2()
        {
            if (config.TopDivider2 != null)
                if (config.TopDivider2.PanelShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (config.TopDivider2.PanelShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                {
                    DegradePanel topDivider2 = new DegradePanel();
                    topDivider2.SuspendLayout();
                    topDivider2.Name = "___topDivider2";
                    Lib.Common.CopyPropertys(Config.TopDivider2, topDivider2);
                    topDivider2.Dock = DockStyle.Top;
                    topDivider2.ResumeLayout();
                    this.Controls.Add(topDivider2);
                }
        }


        private void InsertBottomDivider1()
        {
            if (config.BottomDivider1 != null)
                if (config.BottomDivider1.PanelShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (config.BottomDivider1.PanelShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                {
                    DegradePanel bottomDivider1 = new DegradePanel();
                    bottomDivider1.SuspendLayout();
                    bottomDivider1.Name = "___bottomDivider1";
                    Lib.Common.CopyPropertys(Config.BottomDivider1, bottomDivider1);
                    bottomDivider1.Dock = DockStyle.Bottom;
                    bottomDivider1.ResumeLayout();
                    this.Controls.Add(bottomDivider1);
                }
        }


        private void InsertBottomDivider2()
        {
            if (config.BottomDivider2 != null)
                if (config.BottomDivider2.PanelShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (config.BottomDivider2.PanelShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                {
                    DegradePanel bottomDivider2 = new DegradePanel();
                    bottomDivider2.SuspendLayout();
                    bottomDivider2.Name = "___bottomDivider2";
                    Lib.Common.CopyPropertys(Config.BottomDivider2, bottomDivider2);
                    bottomDivider2.Dock = DockStyle.Bottom;
                    bottomDivider2.ResumeLayout();
                    this.Controls.Add(bottomDivider2);
                }
        }


        private void InsertBottomBar(RuntimeInsertConfig.BottomBarTypes barType)
        {
            switch (barType)
            {
                case RuntimeInsertConfig.BottomBarTypes.AllButtons:
                    this.Controls.Add(GetBottomBar());
                    break;
                case RuntimeInsertConfig.BottomBarTypes.NA:
                    // Choosing NA removes an existing bar by its name.
                    Controls.RemoveByKey("___bottomBar");
                    break;
            }
        }

        private Control GetBottomBar()
        {
            AntiFlickTableLayoutPanel tbl = new AntiFlickTableLayoutPanel();
            tbl.SuspendLayout();
            tbl.Name = "___bottomBar";
            Lib.Common.CopyPropertys(Config.BottomBar, tbl);
            tbl.Dock = DockStyle.Bottom;

            AntiFlickFlowLayoutPanel flp = new AntiFlickFlowLayoutPanel();
            // Right-to-left flow shows the buttons in the reverse of the order they are added, so
            // Save appears leftmost and Delete rightmost.
            flp.FlowDirection = FlowDirection.RightToLeft;
            flp.Margin = new Padding(0); ;
            flp.Height = tbl.Height;
            flp.Dock = DockStyle.Fill;
            int newWidth = 0;

            if (btnEliminar == null)
            {
                btnEliminar = new Button();
                btnEliminar.Size = new Size(36, 23);
                // Width is counted only for buttons created here, at 36 px plus 2 for spacing. All
                // four new buttons give 152 px for the button column. Buttons supplied through the
                // public setters add nothing.
                newWidth = newWidth + 36 + 2;
                btnEliminar.Margin = new Padding(0);
                btnEliminar.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            }
            flp.Controls.Add(btnEliminar);

            if (btnModificar == null)
            {
                btnModificar = new Button();
                btnModificar.Size = new Size(36, 23);
                newWidth = newWidth + 36 + 2;
                btnModificar.Margin = new Padding(0);
                btnModificar.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            }
            flp.Controls.Add(btnModificar);

            if (btnNuevo == null)
            {
                btnNuevo = new Button();
                btnNuevo.Size = new Size(36, 23);
                newWidth = newWidth + 36 + 2;
                btnNuevo.Margin = new Padding(0);
                btnNuevo.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            }
            flp.Controls.Add(btnNuevo);

            if (btnGuardar == null)
            {
                btnGuardar = new Button();
                btnGuardar.Size = new Size(36, 23);
                newWidth = newWidth + 36 + 2;
                btnGuardar.Margin = new Padding(0);
                btnGuardar.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
                // Save gets a TabIndex one lower than New, so tabbing reaches Save first in the
                // right-to-left flow.
                btnGuardar.TabIndex = btnNuevo.TabIndex - 1;
            }
            flp.Controls.Add(btnGuardar);

            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, newWidth));
            tbl.ColumnCount = 2;
            tbl.Controls.Add(flp, 1, 0);
            SetEstadoBotones(State);
            tbl.ResumeLayout();

            return tbl;
        }


        /// <summary>
        /// Determina y agrega las barras superiores en el caso de tener que agregarse.
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="sTitle"></param>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        private void InsertGroupTitle(TableLayoutPanel tbl, SerializableTitle sTitle, string title, string subTitle)
        {
            DegradePanel topBar = new DegradePanel();
            topBar.SuspendLayout();
            topBar.Name = "___groupTitle";
            Lib.Common.CopyPropertys(sTitle, topBar);
            topBar.Dock = DockStyle.Fill;

            Label lblTitle = new Label();
            Lib.Common.CopyPropertys(sTitle.Title, lblTitle);
            lblTitle.Text = title;
            lblTitle.Location = new System.Drawing.Point(sTitle.TitleMargin, 2);
            if (sTitle.Title.FixedHeight != 0)
                lblTitle.Height = sTitle.Title.FixedHeight;

            Label lblSubTitle = new Label();
            Lib.Common.CopyPropertys(sTitle.SubTitle, lblSubTitle);
            lblSubTitle.Text = subTitle;
            // The subtitle is placed 2 px below the title's preferred height, so it follows a
            // title that wraps or uses a larger font.
            lblSubTitle.Location = new System.Drawing.Point(sTitle.SubTitleMargin, 2 + lblTitle.PreferredHeight + 2);
            lblSubTitle.MaximumSize = new Size(this.Width, 0);
            lblSubTitle.AutoSize = true;


            lblTitle.AutoSize = true;
            topBar.Controls.Add(lblTitle);
            topBar.Controls.Add(lblSubTitle);

            // The subtitle gap and height are added only when the subtitle has text. A 16 px title
            // alone gives 18. A 16 px title with a 13 px subtitle gives 2 + 16 + 4 + 13 + 5 = 40.
            int height = 2 + lblTitle.Height;
            if (lblSubTitle.Text != "")
                height += 4 + lblSubTitle.Height + 5;
            if (sTitle.Height > height)
                height = sTitle.Height;
            topBar.Height = height;
            topBar.ResumeLayout();
            tbl.Controls.Add(topBar);
            tbl.SetColumnSpan(topBar, tbl.ColumnCount);
        }
        #endregion


        private void CheckPrimaryKey()
        {
            // If the stored key no longer exists in the table, it is cleared through the setter,
            // so later reads see null.
            if (primaryKey != null)
                if (!Rc.Tables[this.Table].ExistsID(primaryKey))
                    this.SelectedID = null;
        }


        /// <summary>
        /// Deshabita o habilita los botones en modo Nuevo/Guardar o Modificar/Guardar/Eliminar
        /// </summary>
        /// <param name="estado"></param>
        private void SetEstadoBotones(RuntimeInsertStates estado)
        {
            // limpio eventos que puedieran pisarse con los que agrego
            this.btnNuevo.Click -= new EventHandler(this.btnNuevoCancelar_Click);
            // Every handler is detached before the state's handlers are attached. Repeated calls
            // therefore never stack two Click handlers on one button. Detaching a handler that is
            // not attached is a no-op.
            this.btnNuevo.Click -= new EventHandler(this.btnNuevoNuevo_Click);
            this.btnGuardar.Click -= new EventHandler(this.btnGuardar_Click);
            this.btnModificar.Click -= new EventHandler(this.btnModificarModificar_Click);
            this.btnModificar.Click -= new EventHandler(this.btnModificarCancelar_Click);
            this.btnEliminar.Click -= new EventHandler(this.btnEliminar_Click);
            this.btnEliminar.Image = Resources.Delete;
            this.btnGuardar.Image = Resources.Save; ;

            LimpiarErrorProvider();
            switch (estado)
            {
                #region Init
                case RuntimeInsertStates.Init:
                    this.btnNuevo.Click += new EventHandler(this.btnNuevoNuevo_Click);
                    this.btnNuevo.Image = Resources.AddNewVerde;
                    this.btnNuevoToolTip.SetToolTip(this.btnNuevo, Resources.g_Nuevo_ALT);
                    this.btnNuevo.Enabled = true;

                    this.btnGuardar.Enabled = false;

                    this.btnModificar.Click += new EventHandler(this.btnModificarModificar_Click);
                    this.btnModificar.Image = Resources.Edit;
                    this.btnModificarToolTip.SetToolTip(this.btnModificar, Resources.g_Modificar_ALT);
                    // Reading SelectedID runs CheckPrimaryKey, which queries the table. A record
                    // deleted elsewhere turns the key back to null and disables Modify and Delete.
                    if (SelectedID == null)
                        this.btnModificar.Enabled = false;
                    else
                        this.btnModificar.Enabled = true;

                    this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
                    this.btnEliminarToolTip.SetToolTip(this.btnEliminar, Resources.g_Eliminar_ALT);
                    if (SelectedID == null)
                        this.btnEliminar.Enabled = false;
                    else
                        this.btnEliminar.Enabled = true;
                    break;
                #endregion

                #region Insert
                case RuntimeInsertStates.Insert:
                    this.btnNuevo.Click += new EventHandler(this.btnNuevoCancelar_Click);
                    this.btnNuevo.Image = Resources.Edit_UndoHS;
                    this.btnNuevoToolTip.SetToolTip(this.btnNuevo, Resources.g_Cancelar_ALT);
                    this.btnNuevo.Enabled = true;

                    this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
                    this.btnGuardarToolTip.SetToolTip(this.btnGuardar, Resources.g_Guardar_ALT);
                    this.btnGuardar.Enabled = true;

                    this.btnModificar.Enabled = false;

                    this.btnEliminar.Enabled = false;
                    break;
                #endregion

                #region CancelInsert
                // CancelInsert and Delete are not final states. They recurse once into Read when a
                // record is still selected, or into Init when none is.
                case RuntimeInsertStates.CancelInsert:
                    if (SelectedID != null)
                        SetEstadoBotones(RuntimeInsertStates.Read);
                    else
                        SetEstadoBotones(RuntimeInsertStates.Init);
                    break;
                #endregion

                #region Read
                case RuntimeInsertStates.Read:
                    this.btnNuevo.Click += new EventHandler(this.btnNuevoNuevo_Click);
                    this.btnNuevo.Image = Resources.AddNewVerde;
                    this.btnNuevoToolTip.SetToolTip(this.btnNuevo, Resources.g_Nuevo_ALT);
                    this.btnNuevo.Enabled = true;

                    this.btnGuardar.Enabled = false;

                    this.btnModificar.Click += new EventHandler(this.btnModificarModificar_Click);
                    this.btnModificar.Image = Resources.Edit;
                    this.btnModificarToolTip.SetToolTip(this.btnModificar, Resources.g_Modificar_ALT);
                    this.btnModificar.Enabled = true;

                    this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
                    this.btnEliminarToolTip.SetToolTip(this.btnEliminar, Resources.g_Eliminar_ALT);
                    this.btnEliminar.Enabled = true;
                    break;
                #endregion

                #region Update
                case RuntimeInsertStates.Update:
                    this.btnNuevo.Enabled = false;

                    this.btnGuardar.Enabled = true;
                    this.btnGuardarToolTip.SetToolTip(btnGuardar, Resources.g_Guardar_ALT);
                    this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);

                    this.btnModificar.Click += new EventHandler(this.btnModificarCancelar_Click);
                    this.btnModificar.Image = Resources.Edit_UndoHS;
                    // The Cancel tooltip for the Modify button is set through the Save button's
                    // ToolTip component. One ToolTip can serve several controls.
                    this.btnGuardarToolTip.SetToolTip(this.btnModificar, Resources.g_Cancelar_ALT);
                    this.btnModificar.Enabled = true;

                    this.btnEliminar.Enabled = false;
                    break;
                #region CancelUpdate
                // CancelUpdate always returns to Read, because an update can only start from a
                // record that was read.
                case RuntimeInsertStates.CancelUpdate:
                    SetEstadoBotones(RuntimeInsertStates.Read);
                    break;
                #endregion
                #endregion

                #region Delete
                case RuntimeInsertStates.Delete:
                    if (SelectedID != null)
                        SetEstadoBotones(RuntimeInsertStates.Read);
                    else
                        SetEstadoBotones(RuntimeInsertStates.Init);
                    break;
                #endregion

                default:
                    break;
            }
        }


        /// <summary>
        /// Ejecuta la acción configurada luego de guardar el registro.
        /// </summary>
        /// <param name="afterSaveAction"></param>
        /// <param name="pkNuevo"></param>
        private void SetRuntimeLuegoDeGuardar(RuntimeInsertConfig.AfterSaveActions afterSaveAction, object pkNuevo)
        {
            if (afterSaveAction == RuntimeInsertConfig.AfterSaveActions.Clear)
            {
                this.LimpiarControles();
                // listaPaneles[0] is the main table after the reverse in Refresh, so focus goes to
                // its first visible field.
                Mind.SeleccionarControl(listaPaneles[0].primeroEnFoco);
            }
            else if (afterSaveAction == RuntimeInsertConfig.AfterSaveActions.Close)
            {
               this.FindForm().Close();
            }
            else if (afterSaveAction == RuntimeInsertConfig.AfterSaveActions.DefaultValues)
            {
                LimpiarControles();
                // The state is set to Insert before defaults are written, so the form stays ready
                // for the next record.
                State = RuntimeInsertStates.Insert;
                AsignDefaultValues(listaPaneles[0]);
                Mind.SeleccionarControl(listaPaneles[0].primeroEnFoco);
            }
            else if (afterSaveAction == RuntimeInsertConfig.AfterSaveActions.Read)
            {
                // With a grid attached, reading the new record is left to the grid's selection
                // event.
                if (RuntimeGrid == null)
                    LoadPk(pkNuevo);
            }
        }


        /// <summary>
        /// Devuelve un control RichTextBox. Devuelve null en el caso de que no haya sido inicializado
        /// </summary>
        /// <returns></returns>
        private RichTextBox GetTextoAyuda()
        {
            // The help box is found by name anywhere below this control, and only the first match
            // is used.
            Control[] ctrl = Controls.Find("___textoAyuda", true);
            if (ctrl.Length > 0)
                return (RichTextBox)ctrl[0];
            return null;
        }


        /// <summary>
        /// AssignDefaultValues
        /// </summary>
        /// <param name="container"></param>
        internal void AsignDefaultValues(Control container)
        {
            List<Control> controles = new List<Control>();
            Mind.GetEntradasR(container, ref controles, Mind.GetEntradaRGrillas.SinGrillas);

            Field fld;
            object defaultValue;
            foreach (Control control in controles)
            {
                // Every entry collected here is expected to carry its Field in Tag, as GetEntry
                // sets it.
                fld = (Field)control.Tag;
                defaultValue = Config.GetIFC(((Field)control.Tag).FullName).DefaultValue;
                if (defaultValue != null)
                    if ((control is TextBoxBase) || (control is MaskedTextBox))
                        control.Text = defaultValue.ToString();
                    else if (control is System.Windows.Forms.ComboBox)
                    {
                        System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)control;
                        if (Lib.Common.IsNumeric(defaultValue.ToString()))
                        {
                            // A numeric default on a combo is taken as an item index. 2 selects
                            // the third item if there are at least three items, and is ignored
                            // otherwise. Other text selects the first item that starts with it.
                            int comboSelectedIndex = int.Parse(defaultValue.ToString());
                            if (comboSelectedIndex < combo.Items.Count)
                                combo.SelectedIndex = comboSelectedIndex;
                        }
                        else
                            combo.SelectedIndex = combo.FindString(defaultValue.ToString());
                    }
                    else if (control is System.Windows.Forms.CheckBox)
                        ((System.Windows.Forms.CheckBox)control).Checked = bool.Parse(defaultValue.ToString());
            }
        }


        /// <summary>
        /// Da click en el botón cancelar (en ambiente de agregar un nuevo registro) de forma simulada.
        /// </summary>
        internal void CallBtnNuevoCancelarClick()
        {
            btnNuevoCancelar_Click(btnNuevo, new System.EventArgs());
        }
        internal void CallBtnGuardarClick()
        {
            btnGuardar_Click(btnGuardar, new EventArgs());
        }
        internal void CallBtnNuevoNuevoClick()
        {
            btnNuevoNuevo_Click(btnNuevo, new EventArgs());
        }
        internal void CallBtnModificarModificarClick()
        {
            btnModificarModificar_Click(btnModificar, new EventArgs());
        }
        internal void CallBtnModificarCancelarClick()
        {
            btnModificarCancelar_Click(btnModificar, new EventArgs());
        }
        internal void CallBtnEliminarClick()
        {
            btnEliminar_Click(btnEliminar, new EventArgs());
        }


        /// <summary>
        /// Limpia los errores presentados en todos los controles de entrada de runtime.
        /// </summary>
        internal void LimpiarErrorProvider()
        {
            foreach (RuntimeEntryPanel ctlEntry in GetRuntimeEntryPanels(this))
                if (ctlEntry.ErrorProvider != null)
                {
                    Control ctrl = ctlEntry.GetInputControl;
                    // Errors are cleared on the inner input control, which is where they were set.
                    ctlEntry.ErrorProvider.SetError(ctrl, "");
                }
        }

        /// <summary>
        /// Despliega el texto de ayuda en el control de help foot. El texto mediante el control es definido en la base de datos mediante ___Localization.HelpFormFoot.
        /// </summary>
        /// <param name="helpFoot">Texto</param>
        internal void DisplayHelpFormFoot(string helpFoot)
        {
            object textoAyuda = GetTextoAyuda();
            if (textoAyuda != null)
            {
                RichTextBox richText = (RichTextBox)textoAyuda;
                // An empty help text hides the box instead of showing it blank.
                if (helpFoot == "")
                {
                    richText.Text = "";
                    richText.Visible = false;
                }
                else
                {
                    richText.Text = helpFoot;
                    richText.Visible = true;
                }
            }
        }
        #endregion


        #region Public Methods

        public override void Open(RuntimeConnection rc, string table)
        {
            base.Open(rc, table);
            Open();
        }

        public void Open(RuntimeConnection rc, string table, string configName)
        {
            ConfigName = configName;
            Open(rc, table);
        }

        /// <summary>
        /// Refresh is held back during the inner Open so that visibility is set first and the form
        /// is built only once.
        /// </summary>
        public void Open(RuntimeConnection rc, string table, TableInsertMode tableInsertMode)
        {
            // executeRefresh stays false after this call, so later plain Open calls on this
            // instance also skip Refresh.
            this.executeRefresh = false;
            Open(rc, table);
            Config.SetVisivilidadTablas(tableInsertMode);
            Refresh();
        }

        public void Open(RuntimeConnection rc, string table, string[] tablasParaPresentarAIzquierda)
        {
            this.executeRefresh = false;
            Open(rc, table);
            Config.SetVisivilidadTablas(tablasParaPresentarAIzquierda);
            Refresh();
        }
        public void Open(RuntimeConnection rc, string table, string[] tablasParaPresentarAIzquierda, string[] tablasOneToOne)
        {
            this.executeRefresh = false;
            Open(rc, table);
            Config.SetVisivilidadTablas(tablasParaPresentarAIzquierda);
            Config.SetVisivilidadTablasOneToOne(tablasOneToOne);
            Refresh();
        }


        /// <summary>
        /// Limpia los campos de entrada para agregar un nuevo registro.
        /// </summary>
        public void New()
        {
            LimpiarControles();
            State = RuntimeInsertStates.Insert;
            SetEstadoBotones(State);
            ActualizarCombos();
            if (editMode == RuntimeInsertEditMode.CommonMode)
                SetControlesEnReadOnly(false);

            if (Config.AsignDefalutValues)
            {
                State = RuntimeInsertStates.Insert;
                // Defaults are applied only to the main panel. Related panels start empty.
                AsignDefaultValues(listaPaneles[0]); // todos los paneles tendran como padre el tablelayoutdatapanel
            }
            Mind.SeleccionarControl(listaPaneles[0].primeroEnFoco);

            if (PostAddButtonClick != null)
                PostAddButtonClick.Invoke(this);
        }


        /// <summary>
        /// Pasa de read only a modo modificar un registro ya leido o al modo agregar un nuevo registro.
        /// </summary>
        public void Edit()
        {
            State = RuntimeInsertStates.Update;
            SetEstadoBotones(State);
            if (editMode == RuntimeInsertEditMode.CommonMode)
                SetControlesEnReadOnly(false);

            Control[] ctl = Controls.Find("___TAB", true);
            // Tab pages are created in listaPaneles order, so the selected tab index is also the
            // panel index.
            if (ctl.Length > 0 && (ctl[0] as TabControl).SelectedIndex != -1)
                Mind.SeleccionarControl(listaPaneles[(ctl[0] as TabControl).SelectedIndex].primeroEnFoco);
            else
                Mind.SeleccionarControl(listaPaneles[0].primeroEnFoco);
        }


        /// <summary>
        /// Lee el registro de un Pk definido e inicia el estado en modo Read.
        /// </summary>
        /// <param name="pk"></param>
        public void LoadPk(object pk)
        {
            // The state is set to Read before the panels load, so handlers raised while loading
            // see Read.
            State = RuntimeInsertStates.Read;
            SelectedID = pk;
            foreach (TableLayoutDataPanel pnl in listaPaneles)
                pnl.CargarEntradas(pk);
            SetEstadoBotones(State);
            if (editMode == RuntimeInsertEditMode.CommonMode)
                SetControlesEnReadOnly(true);

            if (RegistryReaded != null)
                RegistryReaded.Invoke(this, new RegistryInfoEventArgs(Table, pk, ""));
        }


        /// <summary>
        /// Ejecuta el proceso de salvar un registro nuevo en la base de datos o modificar el registro actualmente cargado en memoria para agregarlo posteriormente a la base de datos.
        /// </summary>
        public void Save()
        {
            this.Cursor = Cursors.WaitCursor;
            List<Control> listaControles = new List<Control>();
            Mind.GetEntradasR(this, ref listaControles, Mind.GetEntradaRGrillas.SinGrillas);
            List<RuntimeGridView> listaGrillas = new List<RuntimeGridView>();
            GetGrillasR(this, ref listaGrillas);
            List<IEntradas> listaEntradas = Mind.GetIEntradasR(this);

            // PreValidateEvent fires before validation, so handlers may still change values that
            // are then validated.
            if (PreValidateEvent != null)
                PreValidateEvent.Invoke(this, new RuntimeConnectionEventArgs(Rc));

            if (ValidarEntradas(listaEntradas, listaGrillas, GetPuertosAValidar(listaEntradas)))
            {
                bool intencionDePegarYAgregar = true;

                if (PreGuardarEvent != null)
                    intencionDePegarYAgregar = PreGuardarEvent.Invoke(this, new RuntimeConnectionEventArgs(Rc));

                if (intencionDePegarYAgregar)
                {
                    if (State == RuntimeInsertStates.Insert)
                    {
                        // The IDs produced while saving are returned in listaSalidaIDS for later
                        // use by the output context.
                        if (Rc.GuardarDesdeForm(listaControles.ConvertAll(new Converter<Control, IEntradas>(Mind.ControlToIEntradas)), listaGrillas, TablaProcesadaPrincipal, TablasProcesadasUnoAUno, out listaSalidaIDS))
                        {
                            // The new key is read as the table's last identity after a successful
                            // save. It is passed to handlers and to the after-save action.
                            object newPk = Rc.Tables[this.Table].GetLastIdentity();
                            if (RegistryInserted != null)
                                RegistryInserted.Invoke(this, new RegistryInfoEventArgs(Table, newPk, this.GetEntry(Rc.Tables[this.Table].GetDescriptor().FullName).Text));
                            SetRuntimeLuegoDeGuardar(config.AfterSaveAction, newPk);
                        }
                        else
                            Rc.CleanTables(GetPuertosAValidar(listaEntradas)); // retorna a la situacion original los combos que debrían muestrar el registro no guardado.
                    }
                    else
                    {
                        if (Rc.GuardarDesdeForm(SelectedID, listaControles.ConvertAll(new Converter<Control, IEntradas>(Mind.ControlToIEntradas)), listaGrillas, TablaProcesadaPrincipal, TablasProcesadasUnoAUno))
                        {
                            if (RegistryUpdated != null)
                                RegistryUpdated.Invoke(this, new RegistryInfoEventArgs(Table, SelectedID, this.GetEntry(Rc.Tables[this.Table].GetDescriptor().FullName).Text));
                            SetRuntimeLuegoDeGuardar(config.AfterUpdateAction, SelectedID);
                        }
                        else
                            Rc.CleanTables(GetPuertosAValidar(listaEntradas)); // retorna a la situacion original los combos que debrían muestrar el registro no guardado.
                    }
                }
                else
                    Rc.CleanTables(GetPuertosAValidar(listaEntradas)); // retorna a la situacion original los combos que debrían muestrar el registro no guardado.
            }
            // PostSaveAttempt fires whatever the outcome, including a validation failure.
            if (PostSaveAttempt != null)
                PostSaveAttempt.Invoke(this, new RuntimeConnectionEventArgs(Rc));
            this.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Ejecutar el proceso para eliminar el registro actualmente cargado en memoria de la base de datos.
        /// </summary>
        public void Delete()
        {
            List<object> pks = new List<object>();
            if (RuntimeGrid != null)
                pks = RuntimeGrid.SelectedIDs;
            else
                pks.Add(SelectedID);

            foreach (object pk in pks)
            { 
                // The description is read before deleting, because the row cannot be queried
                // afterwards.
                string description = Rc.Tables[this.Table].FindScalar(pk, Rc.Tables[this.Table].GetDescriptor().Name).ToString();

                if (PreDelete != null)
                    if (!PreDelete.Invoke(this, new RegistryInfoEventArgs(Table, pk, description)))
                        return;

                // RegistryDeleted fires only when the delete succeeds. PostDelete fires either
                // way.
                if (Rc.Tables[this.Table].Delete(pk, DeleteTypes.Delete))
                    if (RegistryDeleted != null)
                        RegistryDeleted.Invoke(this, new RegistryInfoEventArgs(Table, pk, description));

                if (PostDelete != null)
                    PostDelete.Invoke(this, new EventArgs());
            }
            SetEstadoBotones(RuntimeInsertStates.Delete);

            // Si el registro eliminado era el ultimo entonces se debe limpiar controles, ya que el Delete trata de conectarse con el proximo registro, pero esto no existe y toma el valor incorrecto.
            if (Rc.Tables[Table].RowsCount == 0)
                LimpiarControles();
        }


        /// <summary>
        /// Limpia los controles en modo runtime
        /// </summary>
        public void Clear()
        {
            LimpiarControles();
            SelectedID = null;
            State = RuntimeInsertStates.Init;
            SetEstadoBotones(State);
            ActualizarCombos();
            if (editMode == RuntimeInsertEditMode.CommonMode)
                SetControlesEnReadOnly(true);
        }


        /// <summary>
        /// Reinicia la configuración del control
        /// </summary>
        public void ResetConfig()
        {
            // The stored configuration is deleted before a default one is built for the same user,
            // table and name.
            Rc.Config.DeleteInsertConfig(config);
            config = new RuntimeInsertConfig(Rc, UserID, Table, ConfigName);
            config.RuntimeConfig = Rc.Config;
        }

        public Control GetEntry(string fieldFullName)
        {
            Control[] ctls = Controls.Find(fieldFullName, true);

            foreach (Control ctl in ctls)
                if (ctl is IEntradas)
                    return ((IEntradas)ctl).GetInputControl();
            return null;
        }


        public System.Windows.Forms.DataGridView GetDataGridView(string tableName)
        {
            Control[] ctls = Controls.Find(tableName, true);

            foreach (Control ctl in ctls)
                if (ctl is RuntimeGridView)
                    return (RuntimeGridView)ctl;
            return null;
        }


        /// <summary>
        /// Cambia el valor de un cierto campo
        /// </summary>
        /// <param name="fieldFullName">Campo a cambiar</param>
        /// <param name="value">Nuevo valor</param>
        public void SetValue(string fieldFullName, object value)
        {
            string table = Rc.Mind.GetTableName(fieldFullName);
            string field = Rc.Mind.GetFieldName(fieldFullName);

            // cambiar
            Rc.Tables[table][field].Value = value;

            object ctl = GetEntry(fieldFullName);
            if (ctl != null)
                ((IEntradas)ctl).SetValue(value);
        } 


        /// <summary>
        /// Muestra la barra inferior de controles
        /// </summary>
        public void ShowBottomBar()
        {
            // The bottom bar choice is saved with the configuration before the bar is added.
            Config.BottomBarType = RuntimeInsertConfig.BottomBarTypes.AllButtons;
            Config.RuntimeConfig.Save();
            InsertBottomBar(Config.BottomBarType);
        }

        /// <summary>
        /// Representa los datos del mismo proceso en una nueva forma
        /// </summary>
        // Mono's OnEnabledChanged repaints through the virtual Refresh, which here would build every entry
        // a second time: a change of Enabled only repaints.
        bool cambiandoEnabled;
        protected override void OnEnabledChanged(EventArgs e)
        {
            cambiandoEnabled = true;
            try { base.OnEnabledChanged(e); }
            finally { cambiandoEnabled = false; }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (cambiandoEnabled)
                return;
            Label loading = new Label();
            loading.BackColor = this.BackColor;
            loading.AutoSize = false;
            loading.Dock = DockStyle.Fill;
            this.Controls.Add(loading);
            // DoEvents lets the loading label paint before the long layout work below, which runs
            // with layout suspended.
            Application.DoEvents();
            this.SuspendLayout();

            InsertFieldConfig ifc;
            InsertFieldObjects ifo;

            #region 1 - Creo los controles visibles
            // A rebuild (after a change in a field's settings menu) takes away all that the last one built: hidden
            // first, so that the entry with the focus loses it while still in this control (Mono would send it focus
            // messages later, and its handlers look for this control); the bottom bar goes with its buttons, and the new
            // bar makes its own (GetBottomBar gives no width to buttons made before).
            foreach (Control anterior in Controls)
                anterior.Visible = anterior == loading;
            // Old data panels are removed before rebuilding.
            foreach (TableLayoutDataPanel tlp in listaPaneles)
                this.Controls.Remove(tlp);
            foreach (TableLayoutDataPanel tlp in listaPaneles)
                tlp.Dispose();
            btnGuardar = btnNuevo = btnModificar = btnEliminar = null;
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] != loading)
                    Controls[i].Dispose();
            losControlesYaEstanEnReadOnlyTrue = false;
            listaPaneles.Clear();
            tablasProcesadas.Clear();
            listaPaneles = BuildDataPanels(this.Table, ref tablasProcesadas, config, this.Size);
            // BuildDataPanels appends each parent panel after the panels of its one-to-one
            // children. Reversing the list puts the main table's panel at index 0, and later code
            // relies on that in listaPaneles[0].
            listaPaneles.Reverse(); // los cargo mediante recursion, pero luego los muestro dándolos vueltas, de esta manera insertClass me queda de primero. Es un capricho a las tabpages.

            #region 1.1 - En el caso de no encontrarse one to many (no hay tab pages) agrego un solo panel
            // One panel means no one-to-one children, so the panel is added directly without tabs.
            if (listaPaneles.Count == 1)
            {
                // si el usuario ha elegido que al tocar la última tecla Enter guarde, le agrego el manejador del evento a la última caja de texto NO GRILLA
                if (config.LastEnterSavesRecord)
                {
                    Control ultimoControl = listaPaneles[0].GetUltimoControl();
                    if (!(ultimoControl is DataGridView))
                        ultimoControl.KeyDown += new KeyEventHandler(LastEnterSavesRecord_KeyDown);
                }
                this.Controls.Add(listaPaneles[0]);
            }
            #endregion

            #region 1.2 - En el caso de encontrarse mas de un panel relacionado, crea un solo o varios TabPages en el caso de estar en modo DataSectionsType.TabPanels o un solo panel con todos los datos en el caso de ser superior a DataSectionsType.LonPanel
            else
            {
                #region 1.2.1 - Armo presentacion mediante TabPages
                if (config.DataSectionsType == RuntimeInsertConfig.DataSections.TabPages)
                {
                    TabControl tabs = new TabControl();
                    tabs.Name = "___TAB";
                    tabs.Dock = DockStyle.Fill;
                    tabs.Appearance = TabAppearance.FlatButtons;
                    tabs.HotTrack = true;
                    foreach (TableLayoutDataPanel tlp in listaPaneles)
                    {
                        #region 1.2.1.1 - Creacion de los panels por tablename y se lo agrego al tab como un nuevo tab.
                        TabPage tabPage = new TabPage();
                        Lib.Common.CopyPropertys(config.TabPage, tabPage);
                        tabPage.Controls.Add(tlp);
                        tabPage.Text = Config.RuntimeConfig.GetLocalizationLabelText(tlp.Table.Name);
                        tabs.TabPages.Add(tabPage);
                        #endregion

                        #region 1.2.1.2 - si el usuario ha elegido que al tocar la última tecla Enter guarde, le agrego el manejador del evento a la última caja de texto NO GRILLA
                        if (config.LastEnterSavesRecord)
                        {
                            Control ultimoControl = tlp.GetUltimoControl();
                            if (!(ultimoControl is DataGridView))
                                ultimoControl.KeyDown += new KeyEventHandler(LastEnterSavesRecord_KeyDown);
                        }
                        #endregion
                    }
                    this.Controls.Add(tabs);
                }
                #endregion

                #region 1.2.2 - Armo presentacion mediante LongPanel
                else if (config.DataSectionsType == RuntimeInsertConfig.DataSections.LongPanel)
                {
                    TableLayoutPanel tblContenedorPanel = new TableLayoutPanel();
                    tblContenedorPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tblContenedorPanel.AutoScroll = true;
                    tblContenedorPanel.AutoSize = true;
                    tblContenedorPanel.Dock = DockStyle.Fill;

                    foreach (TableLayoutDataPanel tlp in listaPaneles)
                    {
                        // Each row is fixed to the panel's height plus 10 px, measured when the
                        // panel is added.
                        tblContenedorPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, tlp.DisplayRectangle.Height + 10)); // el 10 es más que norma, no se porque, pero es más que una, y me permite poner el cartel de cargando información como si nada...
                        tblContenedorPanel.Controls.Add(tlp);
                    }
                    // si el usuario ha elegido que al tocar la última tecla Enter guarde, le agrego el manejador del evento a la última caja de texto NO GRILLA
                    if (config.LastEnterSavesRecord)
                    {
                        // In the long panel only the last panel's last control saves on Enter.
                        Control ultimoControl = listaPaneles[listaPaneles.Count - 1].GetUltimoControl();
                        if (!(ultimoControl is DataGridView))
                            ultimoControl.KeyDown += new KeyEventHandler(LastEnterSavesRecord_KeyDown);
                    }
                    this.Controls.Add(tblContenedorPanel);
                }
                #endregion
            }
            #endregion

            #endregion

            #region 2 - Agrego el resto de los controles para que puedan verse en modo runtime

            #region 2.1 Barra divisora inferior
            // Controls docked to the same edge stack in the order they are added. Adding order
            // therefore decides which divider sits next to the bars.
            InsertBottomDivider1();
            // tiene que estar delante de InsertBotomBar
            InsertBottomDivider2();
            #endregion

            #region 2.2 Barra botones de mantenimiento
            InsertBottomBar(Config.BottomBarType);
            #endregion

            #region 2.3 Barra divisora superior
            // Top-docked controls added later end up above earlier ones, so TopDivider2 ends up
            // lowest and the top bar highest.
            InsertTopDivider2();
            // tiene que estar delante de InsertTopBar (InsertTopDivider1 debe siempre instanciarse antes).
            InsertTopDivider1();
            #endregion

            #region 2.4 Barra de título
            InsertTopBar();
            #endregion

            #endregion

            // All entries start read only after a rebuild, so a fresh form is never editable until
            // New or Edit.
            SetControlesEnReadOnly(true);

            #region 3 - Recorro todos y aviso que si algun campo no este habilitado para insercion  controle de no existir su label le agregue el texto que dice que es el campo y de tipo de caja de entrada de texto vea si esta en modo readonly o no.
            InsertFieldConfig ic;
            InsertFieldObjects io;
            foreach (RuntimeEntryPanel ctlEntry in GetRuntimeEntryPanels(this))
            {
                ic = config.GetIFC(ctlEntry.Name);
                io = ic.InsertFieldObject;
                // Hiding removes the entry panel from its table panel's controls, so it leaves the
                // layout and the input lists.
                if (ic.InsertVisible == false)
                {
                    // lo saco del container que lo tiene como hijo...
                    foreach (TableLayoutDataPanel tlp in listaPaneles)
                        if (tlp.Table.Name == ic.Table)
                        {
                            tlp.Controls.Remove(ctlEntry);
                            break;
                        }
                }
                if (ctlEntry.Label != null)
                {
                    Lib.Common.CopyPropertys(io.Label, ctlEntry.Label);
                    if (io.Label.FixedWidth != 0)
                        ctlEntry.Label.Size = new Size(io.Label.FixedWidth, io.Label.FixedHeight);

                    // The label text is rebuilt as PreChar + localized text + PostChar, so styling
                    // changes can never append twice.
                    ctlEntry.Label.Text = io.Label.PreChar;
                    ctlEntry.Label.Text += Rc.Config.GetLocalizationRow(ic.FullName)["LabelText"].ToString();
                    ctlEntry.Label.Text += io.Label.PostChar;

                    // The field's settings menus open from its label, as the search form's labels open theirs.
                    if (config.AllowConfig && ShowContextualConfig != ContextMenuStripUser.Nunca)
                    {
                        ctlEntry.Label.ContextMenuStrip = new ContextMenuStrip();
                        ctlEntry.Label.ContextMenuStrip.Name = ic.FullName;
                        ctlEntry.Label.ContextMenuStrip.Opening += new CancelEventHandler(FieldMenu_Opening);
                    }
                }
            }
            #endregion
            this.ResumeLayout(true);
            Controls.Remove(loading);
            // A rebuild shows again the record that was read or edited.
            if (primaryKey != null && State != RuntimeInsertStates.Insert)
            {
                RuntimeInsertStates estado = State;
                LoadPk(primaryKey);
                if (estado == RuntimeInsertStates.Update)
                    Edit();
            }
        }


        /// <summary>
        /// Obtiene referencia al panel superior de la presentacion. Devuelve null en el caso de no existir tal panel.
        /// </summary>
        /// <returns></returns>
        public Panel GetTopBar()
        {
            // Throws if no top bar was added, because [0] is read from an empty array.
            return (Panel)Controls.Find("___topBar", true)[0];
        }
        #endregion


        #region Events

        /// <summary>
        /// Evento invocado por el botón Cancelar al agregar un registro. Al cancelar el estado pasa a ser Init. Inmediatamente y tomando la decirla del binding pasa a estado Read. En el caso de estar en modo common reedit pasa los botones a readonly=true. Lee el registro del pk cargado en selectedID.
        /// </summary>

        private void btnNuevoCancelar_Click(object sender, System.EventArgs e)
        {
            SetEstadoBotones(RuntimeInsertStates.CancelInsert);
            // With a record selected, cancelling reloads it. With none selected, the form is
            // emptied and locked.
            if (SelectedID != null)
                LoadPk(SelectedID);
            else
            {
                LimpiarControles();
                if (editMode == RuntimeInsertEditMode.CommonMode)
                    SetControlesEnReadOnly(true);
            }
            if (AddNew_Update_Canceled != null)
                AddNew_Update_Canceled.Invoke(this);
        }

        /// <summary>
        /// Evento invocado por el botón Guardar al agregar o modificar un registro. Ejecuta el proceso de guardado.
        /// </summary>
        private void btnGuardar_Click(object sender, System.EventArgs e)
        {
            Save();
        }


        /// <summary>
        /// Evento llamado al presionar el botón Agregar también llamado por eventos de fuera del control que quieran invocar a este mismo proceso.
        /// </summary>
        private void btnNuevoNuevo_Click(object sender, System.EventArgs e)
        {
            if (PreAddButtonClick != null)
                if (!PreAddButtonClick.Invoke(this))
                    return;
            New();
        }


        /// <summary>
        /// Evento llamado al presionar el botón eliminar.
        /// </summary>
        private void btnEliminar_Click(object sender, System.EventArgs e)
        {
            if (Once.Lib.DisplayMessages.ConfirmarEliminacion())
                Delete();
        }


        /// <summary>
        /// Evento llamado al presionar el botón modificar.
        /// </summary>
        private void btnModificarModificar_Click(object sender, System.EventArgs e)
        {
            Edit();
        }


        /// <summary>
        /// Evento llamado al presionar el botón Cancelar al modificar un registro. Al cancelar el estado pasa a ser Read. Inmediatamente modifica a estado Read. Lee el registro del pk cargado en selectedID
        /// </summary>
        private void btnModificarCancelar_Click(object sender, System.EventArgs e)
        {
            SetEstadoBotones(RuntimeInsertStates.CancelUpdate);
            if (SelectedID != null)
                LoadPk(SelectedID);
            else
                LimpiarControles();
            if (AddNew_Update_Canceled != null)
                AddNew_Update_Canceled.Invoke(this);
        }


        /// <summary>
        /// Evento del TextBox al presionar un caracter. Se ejecuta luego del evento FIELDs.KeyDown
        /// </summary>
        private void LastEnterSavesRecord_KeyDown(object sender, KeyEventArgs e)
        {
            // The owning control is taken from the sender, so the handler works for whichever
            // instance built the entry.
            RuntimeInsert ctr = ((IEntradas)sender).GetRuntimeInsert();
            // Enter saves only while inserting or updating. In Read or Init it does nothing.
            if (ctr.State == RuntimeInsertStates.Insert || ctr.State == RuntimeInsertStates.Update)
                if (e.KeyCode == Keys.Return)
                    ctr.Save();
        }


        /// <summary>
        /// Evento que se invoca a llamado por la grilla cuando cambia el pk actual. Se invoca sea por la selección de una fila de grilla en el control como puede ser por la selección del Pk cargado en Selected ID por código u otro control externo.
        /// </summary>
        private void runtimeGrid_SelectedIDChanged(object sender, SelectedIDChangedEventArgs e)
        {
            LoadPk(e.ID);
        }


        private void grd_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Config.GetIFC(e.Column.Name).GridWidth = e.Column.Width;
        }
        #endregion
        #region Métodos de estructuración


        /// <summary>
        /// Crea el panel recursivamente por cada tabla de acuerdo a su relacion one to many o one to one con la tabla inmediatamente superior. Cada tabla genera un panel relacionado y contenido a el de nivel superior.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="tablasProcesadas"></param>
        /// <param name="ic"></param>
        /// <param name="runtimePanelSize"></param>
        /// <returns></returns>
        internal List<TableLayoutDataPanel> BuildDataPanels(string table, ref List<string> tablasProcesadas, RuntimeInsertConfig ic, Size runtimePanelSize)
        {
            #region 1 - Inserto la tabla en la lista de procesados y creó un nuevo panel con ella.
            tablasProcesadas.Add(table);
            List<TableLayoutDataPanel> nuevaListaPaneles = new List<TableLayoutDataPanel>();
            TableLayoutDataPanel newPanel = new TableLayoutDataPanel(this.Rc.Tables[table]);
            newPanel.SuspendLayout();
            newPanel.Width = runtimePanelSize.Width;
            // 32 px is only a starting height; the auto-size row grows it as controls are added.
            newPanel.Height = 32;

            #region 1.1 - Establecemos configuracion general del panel en cuanto a la cantidad de columnas por registro (dado por ColumnCount), lo adicional en cuanto a borde, alto y ancho del mismo
            SerializableTableLayout stl = ((TablePresentation)Lib.Common.SearchInList(ic.tablasRelacionadas, "Table", table)).TableLayout;
            Lib.Common.CopyPropertys(stl, newPanel);
            for (int i = 0; i < stl.ColumnCount; i++)
                newPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / stl.ColumnCount));
            newPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            #endregion 1.1
            #endregion 1

            #region 2 - Recorro cada campo de la tabla creando los controles en modo runtime
            // Establezco la cantidad de pixeles que tendra la PRIMERA columna solo en la primera fila que opera como anchor. La primera columna será donde se cargan los títulos y el resto se volverá de contro.
            int subItemWidth = runtimePanelSize.Width / stl.ColumnCount;
            // 35 px is used only when no branch below replaces it; both branches do, so it is
            // never kept.
            int labelFixedSize = 35;
            if (ic.GlobalInsertFieldObject.Label.FixedWidth == 0)
            {
                Rc.Mind.VerificarLocalizacion(table);
                Size sizeMayorEtiqueta = Rc.Mind.GetLargestLabelWidth(table, Rc.Config.GetTableLocalization(), ic.GlobalInsertFieldObject.Label.Font);
                labelFixedSize = sizeMayorEtiqueta.Width;
                // Si la etiqueta ocupa más de un 35% del ancho del panel, entonces fija en un 35% para no devorarse todo el espacio de los controles para presentar los datos.
                if ((labelFixedSize * 100 / subItemWidth) > 35)
                    labelFixedSize = subItemWidth * 35 / 100;
            }
            else
                labelFixedSize = ic.GlobalInsertFieldObject.Label.FixedWidth;
            #region 2.1 - Margen superior
            if (Config.TopMarginShowMode == RuntimeTitle_Divider_ShowMode.Panel ||
                    (Config.TopMarginShowMode == RuntimeTitle_Divider_ShowMode.StandaloneForm && ContextPresentationType == ContextPresentationTypes.StandaloneForm))
                InsertEmptyRow(newPanel, stl.ColumnCount, Config.TopMargin);
            #endregion 2.1

            List<InsertFieldConfig> insertFieldsInOrder;
            Field fld;
            // Determino el orden para insertar los campos obedeciendo el orden dado por insertDisplayIndex en ic.
            insertFieldsInOrder = ic.GetFieldsInOrder_InsertionSort(table);
            foreach (InsertFieldConfig i in insertFieldsInOrder)
            {
                // recorro la tabla con el orden correcto
                fld = Rc[table][i.Name];
                if (fld.IsAssignable && i.InsertVisible && fld.IsVisible)
                {
                    #region 2.2 - Si tiene el título en la deserializacion del componente lo cargo en el nuevo layout.
                    // A group title is inserted before a field only when localization has a title
                    // for it.
                    if (this.Rc.Config.GetLocalizationTable_Group_Title(fld.FullName) != "")
                        InsertGroupTitle(newPanel, ic.GroupBar, this.Rc.Config.GetLocalizationTable_Group_Title(fld.FullName), this.Rc.Config.GetLocalizationTable_Group_SubTitle(fld.FullName));
                    #endregion 2.2

                    #region 2.3 - Determino si el campo representa una fk externa o un campo común
                    if (fld.IsForeignKey)
                    {
                        List<RuntimeComboBox> comboColumn = newPanel.NuevaListaDeCombosParaValidarBachesEnCarga();
                        List<Control> cmbYDerivados = GetFKCombo(fld, ref comboColumn, ic, subItemWidth, labelFixedSize);
                        newPanel.Controls.AddRange(cmbYDerivados.ToArray());
                        SetRowSpan_ColSpan(newPanel, cmbYDerivados, ic);
                    }
                    #region 2.3.2 - Campos comunes y cheks
                    else
                    {
                        Panel panel = GetEntryPanel(GetLbl(fld.FullName, labelFixedSize), GetEntry(fld, ic.GetIFC(fld.FullName).InsertFieldObject, ic.GetIFC(fld.FullName)), ic, subItemWidth, fld.FullName);
                        newPanel.Controls.Add(panel);
                        SetRowSpan_ColSpan(newPanel, panel, i);
                    }
                    #endregion 2.3.2
                    #endregion 2.3
                }
            }
            #region 2.4 Recorro nuevamente los campos para ver cual de ellos tiene un DISPLAY INDEX de orden visual 0 para poner el foco en el.
            foreach (InsertFieldConfig i in insertFieldsInOrder)
            {
                fld = Rc[table][i.Name];
                if (i.InsertVisible == true && fld.IsVisible)
                {
                    // The first visible field in display order becomes the panel's focus target.
                    // Unlike the build loop, this does not also require IsAssignable.
                    newPanel.primeroEnFoco = newPanel.GetRuntimeEntryPanel(i.FullName).GetControl;
                    break;
                }
            }
            #endregion 2.4

            #region 2.5 - Margen inferior para que se vea un detalle lindo entre las pestañas
            // A 1 px empty row closes the panel.
            InsertEmptyRow(newPanel, stl.ColumnCount, 1);
            #endregion 2.5
            #endregion 2

            #region 3 - Recorro las tablas relacionadas con la anterior y repito el proceso. El proceso de creación/agregado de controles en cada tab puede ser en colección o en recursividad. La decisión debe ser tomada en el método constructor.
            // Recorro la lista de las tablas relacionadas de la tabla actual
            List<string> relacionadas = new List<string>();
            foreach (RelatedField relatedField in this.Rc.Tables[table].GetPK().relaciones)
            {
                // Verifico que no haya sido procesada la tabla que se ha encontrado relacionada
                if (tablasProcesadas.IndexOf(relatedField.Table.Name) == -1)
                {
                    // De acuerdo a cada tabla inspecciona ciertos datos...
                    TablePresentation tp = ((TablePresentation)Lib.Common.SearchInList(ic.tablasRelacionadas, "Table", relatedField.Table.Name));
                    // Si el presentador de la tabla relacionada esta NotPresented la ignoro
                    if (tp.Mode != RuntimeInsertConfig.TablePresentationType.PK_notVisible)
                    {
                        // si el campo es PK la siguiente dependencia que encuentro es one to one
                        if (relatedField.Field.IsPrimaryKey)
                            nuevaListaPaneles.AddRange(BuildDataPanels(relatedField.Table.Name, ref tablasProcesadas, ic, this.Size));
                        else
                        {
                            #region 3.1 -Una nueva configuracion antes de continuar
                            // The one-to-many table is marked as processed before its grid is
                            // built, so a later relation that reaches the same table is skipped.
                            tablasProcesadas.Add(relatedField.Table.Name);
                            #endregion 3.1

                            #region 3.2 -NoOne to many en modo GRILLA
                            if (tp.Mode == RuntimeInsertConfig.TablePresentationType.PK_grid || tp.Mode == RuntimeInsertConfig.TablePresentationType.NA)
                            {
                                if (this.Rc.Config.GetLocalizationTable_Group_Title(relatedField.Field.FullName) != "")
                                    InsertGroupTitle(newPanel, ic.GroupBar, this.Rc.Config.GetLocalizationTable_Group_Title(relatedField.Field.FullName), this.Rc.Config.GetLocalizationTable_Group_SubTitle(relatedField.Field.FullName));
                                // armo la grilla con el frame y la agrego como hijo del tableLayoutPanel de la grillaLocal que se relaciona con esta
                                RuntimeGridPanel grillaDetallePanel = GetGrillaDetalle(relatedField.Field, this.Rc.Tables[table].GetPK(), ic);
                                newPanel.Controls.Add(grillaDetallePanel);
                                newPanel.SetColumnSpan(grillaDetallePanel, stl.ColumnCount);
                                // dejo constancia que las tablas que representan detalles en grilla NUNCA tienen problema de mostrar simultaneamente campos de dos relaciones y precargados, siempre representan un solo detalle y nunca display FKs, por lo que me evito el involucrar la nueva lista de combos para validar el baches...
                            }
                            #endregion 3.2

                            #region 3.3 - One to many en modo FILES
                            else if (tp.Mode == RuntimeInsertConfig.TablePresentationType.PK_runtimeFilesPanel)
                            {
                                RuntimeFilesPanel filesPanel = new RuntimeFilesPanel(this.Rc.Tables[table].GetPK(), relatedField.Field, "");
                                newPanel.Controls.Add(filesPanel);
                                newPanel.SetColumnSpan(filesPanel, stl.ColumnCount);
                            }
                            #endregion 3.3
                        }
                    }
                }
            }
            #endregion 3
            // Mono's table layout throws where a spanning control does not fit the last row and gives spare height to the last styled row (.NET adds a row and gives it to the last row): an auto-size row per control.
            while (newPanel.RowStyles.Count < newPanel.Controls.Count)
                newPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            newPanel.RowCount = newPanel.RowStyles.Count;
            newPanel.ResumeLayout(true);
            // The parent is added after the recursive results, so the caller's list ends with the
            // table it asked for. Refresh reverses the list to bring it to the front.
            nuevaListaPaneles.Add(newPanel);
            // Superpongo los paneles, ya que los TableLayoutPanel no respetan el borde y el largo no lo puedo controlar. Con esa sobreposicion me puedo fijar de sobrepasar esos bordes.
            newPanel.Padding = new Padding(0, 0, 2, 2);
            return nuevaListaPaneles;
        }


        /// <summary>
        /// Segun la configuracion establecida en el componente, establece el rowspan y colspan de los campos, donde por ejemplo la cantidad de columnas es 1 y se establece un colspan de tamaño 2, este controla que no se produzca exepción el intentar agregar el control a dos columnas superiores a lo disponible.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="listaControles"></param>
        /// <param name="ric"></param>
        private void SetRowSpan_ColSpan(TableLayoutDataPanel panel, List<Control> cmbYDerivados, RuntimeInsertConfig ric)
        {
            foreach (Control ctl in cmbYDerivados)
            {
                InsertFieldConfig ifc = ric.GetIFC(ctl.Name);
                if (ifc.InsertFieldObject != null)
                {
                    // Spans of 1 are the layout default and are not set.
                    if (ifc.InsertFieldObject.RowSpan > 1)
                        panel.SetRowSpan(ctl, ifc.InsertFieldObject.RowSpan);
                    if (ifc.InsertFieldObject.ColSpan > 1)
                        panel.SetColumnSpan(ctl, ifc.InsertFieldObject.ColSpan);
                }
            }
        }


        /// <summary>
        /// Segun la configuracion establecida en el componente, establece el rowspan y colspan de los campos, donde por ejemplo la cantidad de columnas es 1 y se establece un colspan de tamaño 2, este controla que no se produzca exepción el intentar agregar el control a dos columnas superiores a lo disponible.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="listaControles"></param>
        /// <param name="ric"></param>
        private void SetRowSpan_ColSpan(TableLayoutDataPanel panel, Control entryPanel, InsertFieldConfig ifc)
        {
            if (ifc.InsertFieldObject != null)
            {
                if (ifc.InsertFieldObject.RowSpan > 1)
                    panel.SetRowSpan(entryPanel, ifc.InsertFieldObject.RowSpan);
                if (ifc.InsertFieldObject.ColSpan > 1)
                    panel.SetColumnSpan(entryPanel, ifc.InsertFieldObject.ColSpan);
            }
        }


        /// <summary>
        /// Crea una fila vacia del ancho dado por el panel de datos y la agrega al mismo.
        /// </summary>
        /// <param name="newPanel"></param>
        /// <param name="columnCount"></param>
        /// <param name="rowHeight"></param>
        private void InsertEmptyRow(TableLayoutDataPanel newPanel, int columnCount, int rowHeight)
        {
            Label lbl;
            // One label per column fills a whole row of the table layout, so following controls
            // start on a new row.
            for (int columna = 0; columna < columnCount; columna++)
            {
                lbl = new Label();
                lbl.Margin = new Padding(0);
                lbl.Height = rowHeight;
                lbl.BackColor = Color.Transparent;
                newPanel.Controls.Add(lbl);
            }
        }


        /// <summary>
        /// Obtiene un control Label cuyo texto es el contenido de la columna ___Localization.LabelText del campo dado por el fullName. Hay que tener en cuenta que estos labels no son visibles por ellos mismos, pues requieren de amontarse sobre un panel superior que administre los colores de los bugs y las caracteristicas del required.
        /// </summary>
        /// <param name="fieldFullname">Campo dado en formato String. Formato: 'nombre_tabla'_'nombre_campo'</param>
        /// <returns></returns>
        private Label GetLbl(string fieldFullName)
        {
            Label lbl = new Label();
            lbl.Name = fieldFullName;
            return lbl;
        }


        /// <summary>
        /// Obtiene un control Label cuyo texto es el contenido de la columna ___Localization.LabelText del campo dado por el fullName. Tiene un ancho fijo. Hay que tener en cuenta que estos labels no son visibles por ellos mismos, pues requieren de amontarse sobre un panel superior que administre los colores de los bugs y las caracteristicas del required.
        /// </summary>
        /// <param name="fieldFullname">Campo dado en formato String. Formato: 'nombre_tabla'_'nombre_campo'</param>
        /// <param name="fixedWidth"></param>
        /// <returns></returns>
        private Label GetLbl(string fieldFullName, int fixedWidth)
        {
            Label lbl = GetLbl(fieldFullName);
            lbl.Width = fixedWidth;
            return lbl;
        }


        /// <summary>
        /// Obtiene el control de entrada de Runtime de acuerdo a varios parámetros y reglas de la programación.
        /// </summary>
        /// <param name="fld">En el caso de no ser un campo Fk que pueda mostrarse o un campo tipo fk que deba presentarse como un combo/searchcombo en el caso de existir uno y ser único y no blanco controla si hay algo que hacer como por ejemplo mostrar un localFile o externalFile o la imagen de esta</param>
        /// <param name="ifo"></param>
        /// <param name="ifc"></param>
        /// <returns></returns>
        internal Control GetEntry(Field fld, InsertFieldObjects ifo, InsertFieldConfig ifc)
        {
            Control ctrl = null;

            #region 1- Si es string...
            if (Mind.EsTipoStringNET(fld.TypeNET))
            {
                #region 1.1 - Si es password conlleva un tratamiento especial
                if (fld.IsPassword)
                    ifc.StringInputMode = StringInputMode.Password;
                #endregion 1.1

                #region 1.2 - Determinar el tipo de control
                switch (ifc.StringInputMode)
                {
                    case StringInputMode.Text:
                        ctrl = new StringTextBox(fld.FullName, fld.MaxLen, ifo.Height);
                        break;
                    case StringInputMode.LongText:
                        ctrl = new LongStringTextBox(fld.FullName, fld.MaxLen, ifo.Height);
                        break;
                    case StringInputMode.Rtf:
                        ctrl = new RuntimeTextRtf(fld.FullName);
                        break;
                    case StringInputMode.PathToFile:
                    case StringInputMode.PathToImage:
                        ctrl = new RuntimeTextPath(fld.FullName);
                        break;
                    case StringInputMode.PathToFixImage:
                        ctrl = new PanelImagenFija(1000, fld.FullName, fld.FixImage);
                        break;
                    case StringInputMode.Password:
                        ctrl = new RuntimeTextPassword(fld.FullName, fld.MaxLen, ifo.Height);
                        break;
                    case StringInputMode.EmailText:
                        ctrl = new RuntimeEmailTextBox(fld.FullName, fld.MaxLen, ifo.Height);
                        break;
                }
                #endregion 1.2 - Determinar el tipo de control
                #region 1.3 - Copia de propiedades
                if (ctrl is RuntimeEmailTextBox)
                    Lib.Common.CopyPropertys(ifo.TextCtr, ((RuntimeEmailTextBox)ctrl).TextBox);
                else
                    Lib.Common.CopyPropertys(ifo.TextCtr, ctrl);
                #endregion 1.3
            }
            #endregion 1

            #region 2 - Si es numerico...
            else if (Mind.EsTipoNumericoNET(fld.TypeNET))
            {
                #region 2.1 - Determinar si es int o double
                if (Mind.EsTipoNumericoEnteroNET(fld.TypeNET))
                    ctrl = new IntegerTextBox(fld.FullName);
                else if (Mind.EsTipoNumericoRealNET(fld.TypeNET))
                    ctrl = new DoubleTextBox(fld.FullName);
                #endregion 2.1
                Lib.Common.CopyPropertys(ifo.TextCtr, ctrl);
            }
            #endregion 2

            #region 3- Si es date...
            else if (Mind.EsTipoDateNET(fld.TypeNET))
            {
                if (ifc.DateTimeInputMode == DateTimeInputMode.DateTimePicker)
                {
                    ctrl = new RuntimeDateTimePicker(fld.FullName, ifo.DateTime.Format, ifo.DateTime.CustomFormat);
                    Lib.Common.CopyPropertys(ifo.DateTime, ctrl);
                    ((RuntimeDateTimePicker)ctrl).Checked = ifo.DateTime.CheckedBool;
                    ((RuntimeDateTimePicker)ctrl).ShowCheckBox = true;
                }
                else if (ifc.DateTimeInputMode == DateTimeInputMode.Mask)
                {
                    ctrl = new RuntimeMaskedDate(fld.FullName);
                    Lib.Common.CopyPropertys(ifo.TextCtr, ctrl);
                }
            }
            #endregion 3

            #region 4- Si es check...
            else if (Mind.EsTipoEntradaCheck(fld.TypeNET))
            {
                ctrl = new RuntimeCheckBox(fld.FullName, Rc.Config.GetLocalizationControlInputText(fld.FullName));
                Lib.Common.CopyPropertys(ifo.Check, ctrl);
            }
            #endregion 4

            ctrl.Tag = fld;
            ctrl.Name = fld.FullName;
            return ctrl;
        }


        /// <summary>
        /// Construye un panel (o subpanel) de entrada cuyas propiedades son dadas por parámetros.
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="entry"></param>
        /// <param name="ic"></param>
        /// <param name="anchoColumna"></param>
        /// <param name="fieldFullName"></param>
        /// <returns></returns>
        private RuntimeEntryPanel GetEntryPanel(Label lbl, Control entry, RuntimeInsertConfig ic, int anchoColumna, string fieldFullName)
        {
            InsertFieldObjects ifo = ic.GetIFC(fieldFullName).InsertFieldObject;

            #region 1 - Creacion del panel de control con los componentes en modo runtime ya dibujados
            RuntimeEntryPanel newEntryPanel = new RuntimeEntryPanel();
            newEntryPanel.Name = fieldFullName;
            newEntryPanel.Label = lbl;
            newEntryPanel.IEntryControl = (IEntradas)entry;
            newEntryPanel.SuspendLayout();
            newEntryPanel.BackColor = Color.Transparent;
            newEntryPanel.AutoSize = false;
            // The column width is reduced by 15 px before it is stored and used. A 300 px column
            // gives an entry panel 285 px wide.
            newEntryPanel.AnchoMaximoColumna = anchoColumna = anchoColumna - 15; // el menos 15 es para la sobreposicion del fill del panel sobre todo el tablelayout
            newEntryPanel.Width = anchoColumna;
            lbl.Location = new Point(0, 0);
            // Labels
            newEntryPanel.Controls.Add(lbl);
            // Control campo de entrada
            newEntryPanel.Controls.Add(entry);
            // Obtengo los indicadores deseados para el control de entrada actual
            Field fld = ((IEntradas)entry).GetCampo();
            newEntryPanel.Indicadores = GetIndicadores(fld, ifo); // acá no distingo si son datetimepickers, maskeds, cajas de pass, etc.
            // Agrego los indicadores dados como controles Label mediante una ToolTip
            foreach (Control ctl in newEntryPanel.Indicadores)
                newEntryPanel.Controls.Add(ctl);
            // Redibujo de acuerdo a la configuracion del componente
            newEntryPanel.RedrawPanel(ifo.Label.LabelAlign, ic.FieldFlags);

            // Anclas del control de entrada de datos.
            entry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            newEntryPanel.Dock = DockStyle.Fill;
            newEntryPanel.ResumeLayout();
            #endregion 1

            #region 2 - Me fijo si el campo tiene la posibilidad de tener helpfoot y le cargo este mismo en el caso de correr la situación
            string helpFootAuxiliar = Rc.Config.GetLocalizationRow(fieldFullName)["HelpFoot"].ToString();
            if (Rc.Config.GetLocalizationRow(fieldFullName)["HelpFoot"].ToString() != "")
                newEntryPanel.SetHelpLabel(helpFootAuxiliar, ifo.HelpFootLabelStyle);
            #endregion 2

            return newEntryPanel;
        }


        /// <summary>
        /// Permite devolver los indicadores de requerido y otros hasta ahora implementandos dependientes de acuerdo a las configuraciones del Field dado por parámetros. 
        /// </summary>
        /// <param name="fld">Field sobre la configuracion se basa para agrupar los indicadores</param>
        /// <param name="ifo">No utilizado</param>
        /// <returns></returns>
        private List<Control> GetIndicadores(Field fld, InsertFieldObjects ifo)
        {
            List<Control> ctrlList = new List<Control>();

            #region 1- Si es un campo requerido le pongo un asterisco a la derecha del campo
            if (fld.IsRequired)
            {
                Label lblReqd = new Label();
                lblReqd.Name = "___required";
                lblReqd.Size = new Size(25, 15);
                lblReqd.Text = "*";
                lblReqd.ForeColor = Color.Red;
                lblReqd.Font = new Font("tahoma", 7F, FontStyle.Bold);
                lblReqd.BackColor = Color.Transparent;
                lblReqd.Width = lblReqd.PreferredSize.Width;

                System.Windows.Forms.ToolTip reqTooltip = new ToolTip();
                reqTooltip.SetToolTip(lblReqd, Resources.DinamicForm_CompletarRequerido);
                lblReqd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                ctrlList.Add(lblReqd);
            }
            #endregion 1

            #region 2 - Si tiene HelpLink le agrego [?] al final de la caja de texto en color azul
            if (Rc.Config.GetLocalizationRow(fld.FullName)["HelpLink"].ToString() != "")
            {
                Label lblHelp = new Label();
                lblHelp.Name = "___help";
                lblHelp.ForeColor = Color.Blue;
                lblHelp.Font = new Font("tahoma", 7F, FontStyle.Regular);
                lblHelp.BackColor = Color.Transparent;
                lblHelp.Text = "[?]";
                lblHelp.Width = lblHelp.PreferredSize.Width;

                System.Windows.Forms.ToolTip helpTooltip = new ToolTip();
                helpTooltip.SetToolTip(lblHelp, Resources.RuntimeInsert_FieldHelpLink);
                lblHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                ctrlList.Add(lblHelp);
            }
            #endregion 2

            return ctrlList;
        }


        /// <summary>
        /// Obtiene un RuntimeComboBox o RuntimeSearchComboBox en el caso de tratarse de un campo tipo fk espeicificado en la configuración InsertFieldConfig ic como ComboFK o ComboFKSearch.
        /// </summary>
        /// <param name="fld">Campo base del control. Necesita saber de quien depende para validar huecos sin combos derivados.</param>
        /// <param name="listaDeCombosParaValidarBachesEnCarga">Por cada fila se crea una lista que contiene cada combo controlable para determinar huecos en el llenado de los combos combodes.</param>
        /// <param name="ic"></param>
        /// <param name="anchoColumna"></param>
        /// <param name="anchoLabel"></param>
        /// <returns></returns>
        private List<Control> GetFKCombo(Field fld, ref List<RuntimeComboBox> listaDeCombosParaValidarBachesEnCarga, RuntimeInsertConfig ic, int anchoColumna, int anchoLabel)
        {
            #region 1 - Configuracion inicial enregistrada
            FieldConfig fca = ic.GetIFC(fld.FullName);
            InsertFieldObjects ifo = ic.GetIFC(fld.FullName).InsertFieldObject;
            List<Control> listaControlesCombo = new List<Control>();
            #endregion 1

            #region 2 - Creación del combo o el combo search
            // Only the first relation of the field is used as the source of the combo's rows.
            Field fldDerivado = fld.relaciones[0].Field;
            Control ctl;
            RuntimeComboBox cmb;
            if (fca.ComboInputMode == ComboInputMode.SimpleSearch || fca.ComboInputMode == ComboInputMode.AppendFieldsSearch)
            {
                RuntimeSearchComboBox cmbs = new RuntimeSearchComboBox(fld.FullName, fld, fldDerivado);
                cmb = cmbs.RuntimeComboBox;
                ctl = cmbs;
                // The combo width is the descriptor's maximum length times the width of "j" in the
                // default font. For 20 characters and a 5 px "j", the combo is 100 px wide.
                cmbs.Size = new Size(fldDerivado.Table.GetDescriptor().MaxLen * TextRenderer.MeasureText("j", Control.DefaultFont).Width, ifo.Combo.Height);
            }
            else
            {
                cmb = new RuntimeComboBox(fld.FullName, fld, fldDerivado);
                ctl = cmb;
                cmb.Size = new Size(fldDerivado.Table.GetDescriptor().MaxLen * TextRenderer.MeasureText("j", Control.DefaultFont).Width, ifo.Combo.Height);
            }
            cmb.MaxLength = fldDerivado.Table.GetDescriptor().MaxLen;
            #endregion 2

            #region 3 - Seteo el combo
            // Tables with no auto-numbered key and a one-to-one relation to the left are filled
            // from the root of that one-to-one chain instead of from themselves.
            if (Rc.Mind.EsTablaSinIDAutonumericoYTieneUnaRealacionUnoAUnoAIzquierda(fldDerivado.Table.Name))
            {
                Once.Data.Table tablaCorrecta = Rc.Mind.GetTablaRaizDeRelacionesUnoAUno(fldDerivado.Table.Name);
                fldDerivado.Table.FillComboCasoEspecialTablaSinAutonumericoYRelacionUnoAUnoAIzquierda(cmb, tablaCorrecta.Name);
            }
            else
                fldDerivado.Table.FillCombo(cmb, ComboFillMode.Objects, fldDerivado.Table.GetDescriptor().Name, fldDerivado.Table.GetPK().Name, AutoCompleteMode.SuggestAppend, true, fca.ComboFilter);
            Lib.Common.CopyPropertys(ifo.Combo, cmb);
            cmb.AutoCompleteSource = AutoCompleteSource.ListItems;
            listaControlesCombo.Add(GetEntryPanel(GetLbl(fld.FullName, anchoLabel), ctl, ic, anchoColumna, fld.FullName));
            #endregion 3

            #region 4 - Agrego la tabla con la que se relaciona en caso de que necesite mostrar datos extras y haya pasado otro parametro que no este configurado en modo combo normal.
            // Every combo, including ones nested through recursion, goes into the same row list,
            // so gap checks run along the whole chain.
            listaDeCombosParaValidarBachesEnCarga.Add(cmb);
            int contGridColumns = 0;
            if (fca.ComboInputMode == ComboInputMode.AppendFields)
            {
                foreach (Field campoDerivado in fldDerivado.Table)
                    if (campoDerivado != fldDerivado.Table.GetDescriptor() && !campoDerivado.IsFieldWithRelations && campoDerivado.IsAssignable)
                    {
                        fca = ic.GetIFC(campoDerivado.FullName);
                        Control entrada = (GetEntry(campoDerivado, ic.GetIFC(campoDerivado.FullName).InsertFieldObject, ic.GetIFC(campoDerivado.FullName)));
                        listaControlesCombo.Add(GetEntryPanel(GetLbl(campoDerivado.FullName, anchoLabel), entrada, ic, anchoColumna, campoDerivado.FullName));
                        cmb.ControlesDerivados.Add(entrada);
                        contGridColumns++;
                    }
                    // Si tiene un campo con relación se lo agrega de forma recursiva
                    else if (campoDerivado.IsForeignKey)
                    {
                        List<Control> derivadosDerivados;
                        derivadosDerivados = GetFKCombo(campoDerivado, ref listaDeCombosParaValidarBachesEnCarga, ic, anchoColumna, anchoLabel);
                        // Only the nested combo's input control becomes a derived control. Its own
                        // derived inputs are reached through that combo.
                        cmb.ControlesDerivados.Add((derivadosDerivados[0] as RuntimeEntryPanel).GetControl);
                        listaControlesCombo.AddRange(derivadosDerivados.ToArray());
                        // contGridColumns counts every control the nested call returned, including
                        // its combo panel.
                        contGridColumns += derivadosDerivados.Count;
                    }
            }
            // JumpFkFields takes that count only when the configuration enables it.
            if (ic.JumpFKsFields)
                cmb.JumpFkFields = contGridColumns;
            #endregion 4
            return listaControlesCombo;
        }


        /// <summary>
        /// Implementa un paner con un título en el caso de ser necesario instanciar tablas uno a muchos de las estructuras superiores. Para madear el título utiliza objetos visualizadores en el caso de existir (implemntación de estilos...). Es un TableLayout panel que contiene un RuntimeGridView dentro (este hereda mediante una clase in extends el DataGridView)
        /// </summary>
        /// <param name="relatedField"></param>
        /// <param name="baseField"></param>
        /// <param name="ic"></param>
        /// <returns></returns>
        private RuntimeGridPanel GetGrillaDetalle(Field relatedField, Field baseField, RuntimeInsertConfig ic)
        {
            RuntimeGridView grilla = new RuntimeGridView(relatedField, baseField);
            grilla.Name = relatedField.Table.Name;

            grilla.EditMode = DataGridViewEditMode.EditOnEnter;
            grilla.Tag = baseField;
            // The field that links back to the parent is not shown, because the grid fills it from
            // the parent key.
            foreach (Field campoDerivado in relatedField.Table)
                if (campoDerivado != relatedField && campoDerivado.IsAssignable && campoDerivado.IsVisible)
                {
                    InsertFieldConfig ifc = ic.GetIFC(campoDerivado.FullName);
                    if (ifc.InsertGridVisible)
                    {
                        if (campoDerivado.IsForeignKey)
                        {
                            // Devuelve una lista con dos columnas. La primera es de tipo RuntimeComboBoxColumn que tiene toda la funcionalidad de las fks adentro. En esta columna es que solo se guarda el resultado de la tabla FK. Mientras la segunda columna no es el pk de la totalidad de los campos que concatena la columna seleccionada en el RuntimeCombobox sino otros. La segunda columna es por ejemplo el campo displaycolumn del combo internamente en la configuración de la columna. Ejm: tabla pais, displaycolumn "pais" y pkfield "ID". La referencia ubicada en la segunda columna que no es visible muestra "pais". A su vez los campos son autoseleccionables si estan dentor del combo. Siendo Id = 2, pais = Argentina; se encuentran en la misma fila seleccionando el pais en el combo y todo el resto de semi asignable. Si se queire el pk es seleccionable. este pk estara en la primera columna del ejemplo).
                            foreach (DataGridViewColumn columna in GetFKColumns(campoDerivado, campoDerivado.relaciones[0].Field, ic))
                            {
                                columna.Tag = campoDerivado;
                                grilla.Columns.Add(columna);
                            }
                        }
                        else
                        {
                            DataGridViewColumn columna = GetGridColumn(campoDerivado, ifc.InsertFieldObject, ifc);
                            grilla.Columns.Add(columna);
                        }
                    }
                }
            // creo una grilla con el frame y la agrego al tableLayoutPanel de la grilla local que se relaciona con esta
            RuntimeGridPanel panelRelacionado = new RuntimeGridPanel(grilla, relatedField.Table.Name);
            panelRelacionado.Name = relatedField.Table.Name;
            // The grid panel height is fixed at 158 px, whatever the row count.
            panelRelacionado.Height = 158;
            SerializableGridView.CopyGridProperties(ic.GetTablePresentationConfig(relatedField.Table.Name).GridView, grilla);
            // Width changes dragged in the grid are stored back into the field configuration.
            grilla.ColumnWidthChanged += new DataGridViewColumnEventHandler(grd_ColumnWidthChanged);
            return panelRelacionado;
        }


        /// <summary>
        /// Devuelve una lista de 2 columnas necesarios para instanciar un combo externo (fk). La primera de las columnas contiene el Pk (no agrega el pk de la ppal, si fk directa, para ello usa la otra columna del combo) de la tb relacionada con la base, mientras la segunda de ellas factura el campo displaycolumn de la tabla relacionada en el dso. Esto crea una para representar y guardar el Pk y otra para mostrar el displaycolumn, de manera que este control seleccionara mediante auto combo un valor inexistente que agrega en la tabla relacionada del tipo displaycolumn, aun si no fuera pk de la tabla de referencia.
        /// </summary>
        /// <param name="fldBase">Campo de la tabla con fk</param>
        /// <param name="fldRel">campo de la tabla por defecto referenciada donde se obtendran los items consultable. Si la columna fuera invisible en la grilla, se devolveria en el codigo de invisible</param>
        /// <param name="ic"></param>
        /// <returns></returns>
        private List<DataGridViewColumn> GetFKColumns(Field fldBase, Field fldRel, RuntimeInsertConfig ic)
        {
            List<DataGridViewColumn> columnList = new List<DataGridViewColumn>();
            InsertFieldConfig ifc = ic.GetIFC(fldBase.FullName);

            // La columna del combo externo
            RuntimeComboBoxColumn col = new RuntimeComboBoxColumn(fldRel.Table, fldRel, fldBase);
            col.Name = fldRel.FullName;
            col.HeaderText = Rc.Config.GetLocalizationRow(fldBase.FullName)["LabelText"].ToString();
            columnList.Add(col);

            #region Si la concatenacion de campos es activada se agrega todos los campos perecederos a la coleccion
            if (ifc.ComboInputMode == ComboInputMode.AppendFields)
                foreach (Field fld in fldRel.Table.Fields)
                    if (fld != fldRel && fld != fldRel.Table.GetDescriptor())
                    {
                        // columna auxiliar
                        DataGridViewTextBoxColumn colAux = new DataGridViewTextBoxColumn();
                        colAux.Name = fld.FullName;
                        colAux.HeaderText = Rc.Config.GetLocalizationRow(fld.FullName)["LabelText"].ToString();
                        colAux.ReadOnly = true;
                        col.fkFields.Add(fld.FullName);
                        columnList.Add(colAux);
                    }
            #endregion Si la concatenacion de campos es activada se agrega todos los campos perecederos a la coleccion
            return columnList;
        }


        /// <summary>
        /// Devuelve un objeto del DataGridViewColumn de un campo de acuerdo a las propiedades del campo y las consideraciones hechas en la variable ic configurada por default.
        /// </summary>
        /// <param name="fld">El campo referenciado que invoca a la columna.</param>
        /// <param name="ifo">Configuracion del control plasmada sobre un campo por ejemplo para crear iguales columnas de Guid, Name con FgColor just1, Id, Name con FgColor just2, Name con FgColos just3</param>
        /// <param name="ifc">Configuracion del las columnas cuyo nombre comparten el ic.GlobalInsertFieldObject</param>
        /// <returns></returns>
        private DataGridViewColumn GetGridColumn(Field fld, InsertFieldObjects ifo, InsertFieldConfig ifc)
        {
            DataGridViewColumn columna = new DataGridViewColumn();
            #region 3- Si es string...
            if (Mind.EsTipoStringNET(fld.TypeNET))
            {
                #region 3.1 - Si es password conlleva un tratamiento especial
                if (fld.IsPassword)
                    ifc.StringInputMode = StringInputMode.Password;
                #endregion 3.1

                #region 3.2 - Determinar el tipo de control
                switch (ifc.StringInputMode)
                {
                    case StringInputMode.Text:
                    case StringInputMode.LongText:
                        columna = new RuntimeStringColumn(fld.MaxLen);
                        break;
                }
                #endregion 3.2
            }
            #endregion 3

            #region 4- Si es numerico...
            else if (Mind.EsTipoNumericoNET(fld.TypeNET))
            {
                #region 4.1 - Determinar si es int o double
                if (Mind.EsTipoNumericoEnteroNET(fld.TypeNET))
                    columna = new RuntimeIntegerColumn(fld.MaxLen);
                else if (Mind.EsTipoNumericoRealNET(fld.TypeNET))
                    columna = new RuntimeRealColumn(fld.MaxLen);
                #endregion 4.1
            }
            #endregion 4

            #region 5- Si es date...
            else if (Mind.EsTipoDateNET(fld.TypeNET))
            {
                if (ifc.DateTimeInputMode == DateTimeInputMode.DateTimePicker)
                {
                    columna = new RuntimeDateTimePickerColumn();
                }
                else if (ifc.DateTimeInputMode == DateTimeInputMode.Mask)
                {
                    columna = new RuntimeMaskedColumn();
                }
            }
            #endregion 5

            #region 6- Si es check...
            else if (Mind.EsTipoEntradaCheck(fld.TypeNET))
            {
                columna = new RuntimeCheckBoxColumn();
            }
            #endregion 6

            columna.Tag = fld;
            columna.Name = fld.FullName;
            columna.HeaderText = Rc.Config.GetLocalizationRow(fld.FullName)["LabelText"].ToString();
            return columna;
        }


        /// <summary>
        /// Si hubiera existido alguna situación extraña asociada a filess por ejemplo como pasa con RuntimeGrid, la cual en vez de instanciar como evento de boton instancia como evento de carga del formulario, en este caso podria suceder cuando se instancia el RuntimeInsert sin mediar el evento de boton.
        /// </summary>
        /// <param name="derivedField"></param>
        /// <param name="baseField"></param>
        /// <param name="ic"></param>
        /// <returns></returns>
        private RuntimeFilesPanel GetRuntimeFilesPanel(Field derivedField, Field baseField, RuntimeInsertConfig ic, Size runtimePanelSize)
        {
            TablePresentation tp = ((TablePresentation)Lib.Common.SearchInList(ic.tablasRelacionadas, "Table", derivedField.Table.Name));
            RuntimeFilesPanel files = new RuntimeFilesPanel(baseField, derivedField, tp.PathField);

            List<String> procesadas = new List<string>();
            // Tables returned for the derived table are pre-marked as processed, so the build
            // below does not branch into them.
            foreach (TablePresentation tablas in Rc.GetTablesPresentation(derivedField.Table.Name, false, 1))
                procesadas.Add(tablas.Table);

            // Element 0 of the unreversed result is the deepest one-to-one panel of the first
            // chain, or the derived table itself when it has no one-to-one children.
            TableLayoutDataPanel nuevoPnl = BuildDataPanels(derivedField.Table.Name, ref procesadas, ic, runtimePanelSize)[0];
            files.Controls.Add(nuevoPnl);
            return files;
        }


        /// <summary>
        /// Recalcula los valores de cada combo y los selecciona en el caso de ser necesario. (impide que queden cucarachas en los combos).
        /// </summary>
        private void ActualizarCombos()
        {
            IEntradaCombo entrada;
            Field fldDerivado;
            RuntimeComboBox combo;
            foreach (IEntradaCombo icombo in GetCombos())
            {
                entrada = icombo;
                fldDerivado = entrada.GetCpoTablaDerivada();
                combo = entrada.GetRuntimeCombo();

                InsertFieldConfig ifcAux = config.GetIFC(entrada.GetCpoTablaBase().FullName);
                // Combos are refilled with the same rules used when they were built, keeping their
                // current autocomplete mode.
                if (Rc.Mind.EsTablaSinIDAutonumericoYTieneUnaRealacionUnoAUnoAIzquierda(fldDerivado.Table.Name))
                {
                    Once.Data.Table tablaCorrecta = Rc.Mind.GetTablaRaizDeRelacionesUnoAUno(fldDerivado.Table.Name);
                    fldDerivado.Table.FillComboCasoEspecialTablaSinAutonumericoYRelacionUnoAUnoAIzquierda(combo, tablaCorrecta.Name);
                }
                else
                    fldDerivado.Table.FillCombo(combo, ComboFillMode.Objects, fldDerivado.Table.GetDescriptor().Name, fldDerivado.Table.GetPK().Name, combo.AutoCompleteMode, true, ifcAux.ComboFilter);
            }
        }

        #region Context Menu Builder
        private List<ToolStripItem> GetLabelContextMenuItems(string fieldFullName, InsertFieldObjects ifo)
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("Label");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = ifo.Label.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(LabelBackColor_ColorIntChanged);
            tscp.EditingControl.Name = fieldFullName;
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = ifo.Label.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(LabelFont_FontIntChanged);
            tsfp.EditingControl.Name = fieldFullName;
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = ifo.Label.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(LabelForeColor_ColorIntChanged);
            tscpFCol.EditingControl.Name = fieldFullName;
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // Text Align
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("TextAlign");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(ifo.Label.TextAlign.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(LabelTextAlignComboBox_SelectedIndexChanged);
            ebstsc.Name = fieldFullName;
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // BorderStyle
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("BorderStyle");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(BorderStyle)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(ifo.Label.BorderStyle.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(LabelBorderStyleComboBox_SelectedIndexChanged);
            ebscmbRText.Name = fieldFullName;
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            // PostChar
            ToolStripMenuItem ebsPostChar = new ToolStripMenuItem("PostChar");
            ToolStripTextBox ebsPostCharNew = new ToolStripTextBox();
            ebsPostCharNew.Text = ifo.Label.PostChar;
            ebsPostCharNew.TextChanged += new EventHandler(LabelPostCharTextbox_TextChanged);
            ebsPostCharNew.Name = fieldFullName;
            ebsPostChar.DropDownItems.Add(ebsPostCharNew);

            // PreChar
            ToolStripMenuItem ebsPreChar = new ToolStripMenuItem("PreChar");
            ToolStripTextBox ebsPreCharNew = new ToolStripTextBox();
            ebsPreCharNew.Text = ifo.Label.PreChar;
            ebsPreCharNew.TextChanged += new EventHandler(LabelPreCharTextbox_TextChanged);
            ebsPreCharNew.Name = fieldFullName;
            ebsPreChar.DropDownItems.Add(ebsPreCharNew);


            // Image
            ToolStripMenuItem ebsImgPic = new ToolStripMenuItem("Image");
            Once.Lib.Controls.ToolStripTextBoxPath ebsImgPicNew = new ToolStripTextBoxPath();
            if (ifo.Label.Image != null)
                ebsImgPicNew.Path = "IMAGE";
            else
                ebsImgPicNew.Path = "";
            ebsImgPicNew.TextChanged += new EventHandler(LabelImageTextBoxPath_TextChanged);
            ebsImgPicNew.Name = fieldFullName;
            ebsImgPic.DropDownItems.Add(ebsImgPicNew);

            // ImageAlign
            ToolStripMenuItem imgPicAlign = new ToolStripMenuItem("ImageAlign");
            ToolStripComboBox tscImgPicAlign = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                tscImgPicAlign.Items.Add(s);
            tscImgPicAlign.SelectedIndex = tscImgPicAlign.FindString(ifo.Label.ImageAlign.ToString());
            tscImgPicAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscImgPicAlign.SelectedIndexChanged += new EventHandler(LabelImageAlignComboBox_SelectedIndexChanged);
            tscImgPicAlign.Name = fieldFullName;
            imgPicAlign.DropDownItems.Add(tscImgPicAlign);

            // AutoEllipsis
            ToolStripMenuItem ebsocScrollbar = new ToolStripMenuItem("AutoEllipsis");
            ToolStripComboBox ebsCboboxScrollbar = new ToolStripComboBox();
            ebsCboboxScrollbar.Items.Add("True");
            ebsCboboxScrollbar.Items.Add("False");
            ebsCboboxScrollbar.SelectedIndex = ebsCboboxScrollbar.FindString(ifo.Label.AutoEllipsis.ToString());
            ebsCboboxScrollbar.DropDownStyle = ComboBoxStyle.DropDownList;
            ebsCboboxScrollbar.SelectedIndexChanged += new EventHandler(LabelAutoEllipsisComboBox_SelectedIndexChanged);
            ebsCboboxScrollbar.Name = fieldFullName;
            ebsocScrollbar.DropDownItems.Add(ebsCboboxScrollbar);

            // LabelAlign
            ToolStripMenuItem labelalign = new ToolStripMenuItem("LabelAlign");
            ToolStripComboBox tscLabelAlign = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                tscLabelAlign.Items.Add(s);
            tscLabelAlign.SelectedIndex = tscLabelAlign.FindString(ifo.Label.LabelAlign.ToString());
            tscLabelAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscLabelAlign.SelectedIndexChanged += new EventHandler(LabelLabelAlignComboBox_SelectedIndexChanged);
            tscLabelAlign.Name = fieldFullName;
            labelalign.DropDownItems.Add(tscLabelAlign);

            // FixedWidth
            ToolStripMenuItem labelfixedwidth = new ToolStripMenuItem("FixedWidth");
            ToolStripTextBox labelfixedwidthPanel = new ToolStripTextBox();
            labelfixedwidthPanel.Text = ifo.Label.FixedWidth.ToString();
            labelfixedwidthPanel.TextChanged += new EventHandler(LabelFixedWidthTextbox_TextChanged);
            labelfixedwidthPanel.Name = fieldFullName;
            labelfixedwidthPanel.KeyPress += new KeyPressEventHandler(Key.JustInteger_KeyPress);
            labelfixedwidth.DropDownItems.Add(labelfixedwidthPanel);

            // FixedHeight
            ToolStripMenuItem fixedHeight = new ToolStripMenuItem("FixedHeight");
            ToolStripTextBox fixedHeightPanel = new ToolStripTextBox();
            fixedHeightPanel.Text = ifo.Label.FixedHeight.ToString();
            fixedHeightPanel.TextChanged += new EventHandler(LabelFixedHeightTextbox_TextChanged);
            fixedHeightPanel.Name = fieldFullName;
            fixedHeightPanel.KeyPress += new KeyPressEventHandler(Key.JustInteger_KeyPress);
            fixedHeight.DropDownItems.Add(fixedHeightPanel);
            // Anadiendo todos los tsm de un control particular.
            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText, ebsPostChar, ebsPreChar, ebsImgPic, imgPicAlign, ebsocScrollbar, labelalign, labelfixedwidth, fixedHeight });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        // Built when opened, since the items hold color and font panels: the label's, the field's, its table's and the
        // control's settings, and those of its text box or combo.
        private void FieldMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            InsertFieldConfig ifc = config.GetIFC(menu.Name);
            Control entrada = GetEntry(menu.Name);
            menu.Items.Clear();
            menu.Items.AddRange(GetLabelContextMenuItems(menu.Name, ifc.InsertFieldObject).ToArray());
            menu.Items.AddRange(GetLabelGlobalContextMenuItems().ToArray());
            menu.Items.AddRange(GetFieldContextMenuItems(menu.Name, ifc).ToArray());
            menu.Items.AddRange(GetTableContextMenuItems(menu.Name, ifc).ToArray());
            menu.Items.AddRange(GetRuntimeObjectContextMenuItems().ToArray());
            if (entrada is System.Windows.Forms.ComboBox)
            {
                menu.Items.AddRange(GetComboBoxContextMenuItems(menu.Name, ifc.InsertFieldObject).ToArray());
                menu.Items.AddRange(GetComboBoxGlobalContextMenuItems().ToArray());
            }
            else if (entrada is TextBoxBase)
            {
                menu.Items.AddRange(GetTextBoxContextMenuItems(menu.Name, ifc.InsertFieldObject).ToArray());
                menu.Items.AddRange(GetTextBoxGlobalContextMenuItems().ToArray());
            }
            e.Cancel = false;
        }

        private void LabelBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            // A per-field style object is created first, so the change applies to this field only
            // and not to the global style.
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Label.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Label.Font = panel.FontSel;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Label.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelTextAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Label.TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelBorderStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Label.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelPostCharTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.CreateLocalIFOin(tstb.Name);
            Config.GetIFC(tstb.Name).InsertFieldObject.Label.PostChar = tstb.Text;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelPreCharTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.CreateLocalIFOin(tstb.Name);
            Config.GetIFC(tstb.Name).InsertFieldObject.Label.PreChar = tstb.Text;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelImageTextBoxPath_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBoxPath tstbp = (ToolStripTextBoxPath)sender;
            // Each keystroke in the path box triggers this; a path that is not an existing file
            // is passed over.
            if (!System.IO.File.Exists(tstbp.Path))
            {
                return;
            }
            Config.CreateLocalIFOin(tstbp.Name);
            Config.GetIFC(tstbp.Name).InsertFieldObject.Label.Image = Image.FromFile(tstbp.Path);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelImageAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Label.ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelAutoEllipsisComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Label.AutoEllipsis = bool.Parse(cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelLabelAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Label.LabelAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelFixedWidthTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.CreateLocalIFOin(tstb.Name);
            // Text that is not numeric is ignored, so partial input never reaches int.Parse.
            if (Lib.Common.IsNumeric(tstb.Text))
            {
                Config.GetIFC(tstb.Name).InsertFieldObject.Label.FixedWidth = int.Parse(tstb.Text);
                Config.RuntimeConfig.Save();
                Refresh();
            }
        }


        private void LabelFixedHeightTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.CreateLocalIFOin(tstb.Name);
            if (Lib.Common.IsNumeric(tstb.Text))
            {
                Config.GetIFC(tstb.Name).InsertFieldObject.Label.FixedHeight = int.Parse(tstb.Text);
                Config.RuntimeConfig.Save();
                Refresh();
            }
        }


        public List<ToolStripItem> GetLabelGlobalContextMenuItems()
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("Label-Global");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = Config.GlobalInsertFieldObject.Label.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(LabelGlobalBackColor_ColorIntChanged);
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = Config.GlobalInsertFieldObject.Label.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(LabelGlobalFont_FontIntChanged);
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = Config.GlobalInsertFieldObject.Label.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(LabelGlobalForeColor_ColorIntChanged);
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // Text Align
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("TextAlign");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(Config.GlobalInsertFieldObject.Label.TextAlign.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(LabelGlobalTextAlignComboBox_SelectedIndexChanged);
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // BorderStyle
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("BorderStyle");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(BorderStyle)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(Config.GlobalInsertFieldObject.Label.BorderStyle.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(LabelGlobalBorderStyleComboBox_SelectedIndexChanged);
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            // PostChar
            ToolStripMenuItem ebsPostChar = new ToolStripMenuItem("PostChar");
            ToolStripTextBox ebsPostCharNew = new ToolStripTextBox();
            ebsPostCharNew.Text = Config.GlobalInsertFieldObject.Label.PostChar;
            ebsPostCharNew.TextChanged += new EventHandler(LabelGlobalPostCharTextbox_TextChanged);
            ebsPostChar.DropDownItems.Add(ebsPostCharNew);

            // PreChar
            ToolStripMenuItem ebsPreChar = new ToolStripMenuItem("PreChar");
            ToolStripTextBox ebsPreCharNew = new ToolStripTextBox();
            ebsPreCharNew.Text = Config.GlobalInsertFieldObject.Label.PreChar;
            ebsPreCharNew.TextChanged += new EventHandler(LabelGlobalPreCharTextbox_TextChanged);
            ebsPreChar.DropDownItems.Add(ebsPreCharNew);


            // Image
            ToolStripMenuItem ebsImgPic = new ToolStripMenuItem("Image");
            Once.Lib.Controls.ToolStripTextBoxPath ebsImgPicNew = new ToolStripTextBoxPath();
            if (Config.GlobalInsertFieldObject.Label.Image != null)
                ebsImgPicNew.Path = "IMAGE";
            else
                ebsImgPicNew.Path = "";
            ebsImgPicNew.TextChanged += new EventHandler(LabelGlobalImageTextBoxPath_TextChanged);
            ebsImgPic.DropDownItems.Add(ebsImgPicNew);

            // ImageAlign
            ToolStripMenuItem imgPicAlign = new ToolStripMenuItem("ImageAlign");
            ToolStripComboBox tscImgPicAlign = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                tscImgPicAlign.Items.Add(s);
            tscImgPicAlign.SelectedIndex = tscImgPicAlign.FindString(Config.GlobalInsertFieldObject.Label.ImageAlign.ToString());
            tscImgPicAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscImgPicAlign.SelectedIndexChanged += new EventHandler(LabelGlobalImageAlignComboBox_SelectedIndexChanged);
            imgPicAlign.DropDownItems.Add(tscImgPicAlign);

            // AutoEllipsis
            ToolStripMenuItem ebsocScrollbar = new ToolStripMenuItem("AutoEllipsis");
            ToolStripComboBox ebsCboboxScrollbar = new ToolStripComboBox();
            ebsCboboxScrollbar.Items.Add("True");
            ebsCboboxScrollbar.Items.Add("False");
            ebsCboboxScrollbar.SelectedIndex = ebsCboboxScrollbar.FindString(Config.GlobalInsertFieldObject.Label.AutoEllipsis.ToString());
            ebsCboboxScrollbar.DropDownStyle = ComboBoxStyle.DropDownList;
            ebsCboboxScrollbar.SelectedIndexChanged += new EventHandler(LabelGlobalAutoEllipsisComboBox_SelectedIndexChanged);
            ebsocScrollbar.DropDownItems.Add(ebsCboboxScrollbar);

            // LabelAlign
            ToolStripMenuItem labelalign = new ToolStripMenuItem("LabelAlign");
            ToolStripComboBox tscLabelAlign = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ContentAlignment)))
                tscLabelAlign.Items.Add(s);
            tscLabelAlign.SelectedIndex = tscLabelAlign.FindString(Config.GlobalInsertFieldObject.Label.LabelAlign.ToString());
            tscLabelAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscLabelAlign.SelectedIndexChanged += new EventHandler(LabelGlobalLabelAlignComboBox_SelectedIndexChanged);
            labelalign.DropDownItems.Add(tscLabelAlign);

            // FixedWidth
            ToolStripMenuItem labelfixedwidth = new ToolStripMenuItem("FixedWidth");
            ToolStripTextBox labelfixedwidthPanel = new ToolStripTextBox();
            labelfixedwidthPanel.Text = Config.GlobalInsertFieldObject.Label.FixedWidth.ToString();
            labelfixedwidthPanel.TextChanged += new EventHandler(LabelGlobalFixedWidthTextbox_TextChanged);
            labelfixedwidthPanel.KeyPress += new KeyPressEventHandler(Key.JustInteger_KeyPress);
            labelfixedwidth.DropDownItems.Add(labelfixedwidthPanel);

            // FixedHeight
            ToolStripMenuItem fixedHeight = new ToolStripMenuItem("FixedHeight");
            ToolStripTextBox fixedHeightPanel = new ToolStripTextBox();
            fixedHeightPanel.Text = Config.GlobalInsertFieldObject.Label.FixedHeight.ToString();
            fixedHeightPanel.TextChanged += new EventHandler(LabelGlobalFixedHeightTextbox_TextChanged);
            fixedHeightPanel.KeyPress += new KeyPressEventHandler(Key.JustInteger_KeyPress);
            fixedHeight.DropDownItems.Add(fixedHeightPanel);
            // Anadiendo todos los tsm de un control particular.
            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText, ebsPostChar, ebsPreChar, ebsImgPic, imgPicAlign, ebsocScrollbar, labelalign, labelfixedwidth, fixedHeight });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void LabelGlobalBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.GlobalInsertFieldObject.Label.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelGlobalFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            Config.GlobalInsertFieldObject.Label.Font = panel.FontSel;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelGlobalForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.GlobalInsertFieldObject.Label.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void LabelGlobalTextAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GlobalInsertFieldObject.Label.TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalBorderStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GlobalInsertFieldObject.Label.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalPostCharTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.GlobalInsertFieldObject.Label.PostChar = tstb.Text;
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalPreCharTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Config.GlobalInsertFieldObject.Label.PreChar = tstb.Text;
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalImageTextBoxPath_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBoxPath tstbp = (ToolStripTextBoxPath)sender;
            if (!System.IO.File.Exists(tstbp.Path))
            {
                return;
            }
            Config.GlobalInsertFieldObject.Label.Image = Image.FromFile(tstbp.Path);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalImageAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GlobalInsertFieldObject.Label.ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalAutoEllipsisComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GlobalInsertFieldObject.Label.AutoEllipsis = bool.Parse(cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalLabelAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GlobalInsertFieldObject.Label.LabelAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalFixedWidthTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            if (Lib.Common.IsNumeric(tstb.Text))
            {
                Config.GlobalInsertFieldObject.Label.FixedWidth = int.Parse(tstb.Text);
                Config.RuntimeConfig.Save();
                Refresh();
            }
        }

        private void LabelGlobalFixedHeightTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            if (Lib.Common.IsNumeric(tstb.Text))
            {
                Config.GlobalInsertFieldObject.Label.FixedHeight = int.Parse(tstb.Text);
                Config.RuntimeConfig.Save();
                Refresh();
            }
        }


        private List<ToolStripItem> GetRuntimeObjectContextMenuItems()
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("RuntimeControl");
            ToolStripMenuItem rcReset = new ToolStripMenuItem("ResetConfig");
            rcReset.Name = "ResetConfig";
            rcReset.Click += new EventHandler(resetConf_Click);
            ToolStripMenuItem ioOption = new ToolStripMenuItem("I/O");
            ToolStripMenuItem outputBtn = new ToolStripMenuItem("Export");
            ToolStripMenuItem inputBtn = new ToolStripMenuItem("Import");
            ioOption.DropDownItems.AddRange(new ToolStripItem[] { outputBtn, inputBtn });


            // Presentador de la configuracion actual
            ToolStripMenuItem confOption = new ToolStripMenuItem("ShowConfig");


            //// estilo de letra
            ToolStripMenuItem styleOption = new ToolStripMenuItem("Styles");
            ToolStripMenuItem styleOptionStandard = new ToolStripMenuItem("ApplyStyle");
            foreach (FontStyle typeOpt in Enum.GetValues(typeof(FontStyle)))
            {
                ToolStripMenuItem type = new ToolStripMenuItem(typeOpt.ToString());
                type.Click += new EventHandler(styleChanged_Click);
                styleOptionStandard.DropDownItems.Add(type);
            }
            styleOption.DropDownItems.Add(styleOptionStandard);

            // LastEnterSaveRecords
            ToolStripMenuItem ebsocScrollbar = new ToolStripMenuItem("LastEnterSavesRecord");


            ToolStripComboBox ebsCboboxScrollbar = new ToolStripComboBox();
            ebsCboboxScrollbar.Items.Add(true.ToString());
            ebsCboboxScrollbar.Items.Add(false.ToString());
            ebsCboboxScrollbar.SelectedIndex = ebsCboboxScrollbar.FindString(config.LastEnterSavesRecord.ToString());
            ebsCboboxScrollbar.DropDownStyle = ComboBoxStyle.DropDownList;
            ebsCboboxScrollbar.SelectedIndexChanged += new EventHandler(LastEnterComboBox_SelectedIndexChanged);

            ebsocScrollbar.DropDownItems.Add(ebsCboboxScrollbar);


            baseItem.DropDownItems.AddRange(new ToolStripItem[] { rcReset, ioOption, confOption, styleOption, ebsocScrollbar });
            tsmList.Add(baseItem);
            return tsmList;
        }


        private void resetConf_Click(object sender, EventArgs e)
        {
            this.ResetConfig();
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void styleChanged_Click(object sender, EventArgs e)
        {
            InsertFieldObjects original = Config.GlobalInsertFieldObject;
            // The global style is replaced by a copy, and every per-field style is cleared. All
            // fields then fall back to the global style.
            Config.GlobalInsertFieldObject = Lib.ObjectCopier.Clone(original);

            foreach (InsertFieldConfig ifo in Config.InsertFields)
                ifo.InsertFieldObject = null;

            Config.RuntimeConfig.Save();
            Refresh();
        }

        private void LastEnterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.LastEnterSavesRecord = bool.Parse(cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }

        #endregion

        #region Tables
        /// <summary>
        /// Obtengo las opciones para la tabla base
        /// </summary>
        /// <param name="ifc"></param>
        /// <returns></returns>
        private List<ToolStripItem> GetTableContextMenuItems(string fieldFullName, InsertFieldConfig ifc)
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("Tables");

            ToolStripMenuItem tablevisibility = new ToolStripMenuItem("SetVisibility");
            ToolStripComboBox cboxTableEditMode = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(TableInsertMode)))
                cboxTableEditMode.Items.Add(s);
            cboxTableEditMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboxTableEditMode.SelectedIndexChanged += new EventHandler(TableSetVisibilityComboBox_SelectedIndexChanged);
            cboxTableEditMode.Name = fieldFullName;
            tablevisibility.DropDownItems.Add(cboxTableEditMode);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { tablevisibility });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void TableSetVisibilityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.SetVisivilidadTablas((TableInsertMode)Enum.Parse(typeof(TableInsertMode), cbox.Text));
            Config.RuntimeConfig.Save();
            Refresh();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Obtengo las opciones para un campo
        /// </summary>
        /// <param name="ifc"></param>
        /// <returns></returns>
        private List<ToolStripItem> GetFieldContextMenuItems(string fieldFullName, InsertFieldConfig ifc)
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("Field");

            // Cambiar el texto sobre el label
            ToolStripMenuItem fieldLabelText = new ToolStripMenuItem("Text");
            ToolStripTextBox fieldLabelTextTextBox = new ToolStripTextBox();
            fieldLabelTextTextBox.Text = Rc.Config.GetLocalizationRow(ifc.FullName)["LabelText"].ToString();
            fieldLabelTextTextBox.MaxLength = 50;
            fieldLabelTextTextBox.LostFocus += new EventHandler(FieldLabelText_LostFocus);
            fieldLabelTextTextBox.KeyDown += new KeyEventHandler(FieldLabelText_KeyDown);
            fieldLabelTextTextBox.Name = fieldFullName;
            fieldLabelText.DropDownItems.Add(fieldLabelTextTextBox);


            // Visibility in grid
            ToolStripMenuItem fieldGridVis = new ToolStripMenuItem("GridVisible");
            fieldGridVis.Checked = ifc.InsertGridVisible;
            fieldGridVis.Click += new EventHandler(FieldGridVisibleMenu_Click);
            fieldGridVis.Name = fieldFullName;


            // Width in grid
            ToolStripMenuItem fieldGridWid = new ToolStripMenuItem("GridWidth");
            ToolStripNumericUpDown fieldGridWidNUD = new ToolStripNumericUpDown();
            fieldGridWidNUD.EditingControl.Maximum = 1000;
            fieldGridWidNUD.EditingControl.Value = ifc.GridWidth;
            fieldGridWidNUD.EditingControl.ValueChanged += new EventHandler(FieldGridWidth_ValueChanged);
            fieldGridWidNUD.EditingControl.Name = fieldFullName;
            fieldGridWid.DropDownItems.Add(fieldGridWidNUD);

            // Display Index in grid
            ToolStripMenuItem fieldGridDsp = new ToolStripMenuItem("GridDisplayIndex");
            ToolStripNumericUpDown fieldGridDspNUD = new ToolStripNumericUpDown();
            fieldGridDspNUD.EditingControl.Maximum = 100;
            fieldGridDspNUD.EditingControl.Value = ifc.GridDisplayIndex;
            fieldGridDspNUD.EditingControl.ValueChanged += new EventHandler(FieldGridDisplayIndex_ValueChanged);
            fieldGridDspNUD.EditingControl.Name = fieldFullName;
            fieldGridDsp.DropDownItems.Add(fieldGridDspNUD);

            // Visibility in Panel
            ToolStripMenuItem fieldInsVis = new ToolStripMenuItem("InsertVisible");
            fieldInsVis.Checked = ifc.InsertVisible;
            fieldInsVis.Click += new EventHandler(FieldInsertVisibleMenu_Click);
            fieldInsVis.Name = fieldFullName;


            // Display index in panel
            ToolStripMenuItem fieldInsPos = new ToolStripMenuItem("InsertDisplayIndex");
            ToolStripNumericUpDown fieldInsPosNUD = new ToolStripNumericUpDown();
            fieldInsPosNUD.EditingControl.Maximum = 1000;
            fieldInsPosNUD.EditingControl.Value = ifc.InsertDisplayIndex;
            fieldInsPosNUD.EditingControl.ValueChanged += new EventHandler(FieldInsertDisplay_ValueChanged);
            fieldInsPosNUD.EditingControl.Name = fieldFullName;
            fieldInsPos.DropDownItems.Add(fieldInsPosNUD);

            // StringInputMode
            ToolStripMenuItem fieldInpStrTyp = new ToolStripMenuItem("StringInputMode");
            ToolStripComboBox fieldInpStrTypCB = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(StringInputMode)))
                fieldInpStrTypCB.Items.Add(s);
            fieldInpStrTypCB.SelectedIndex = fieldInpStrTypCB.FindString(ifc.StringInputMode.ToString());
            fieldInpStrTypCB.DropDownStyle = ComboBoxStyle.DropDownList;
            fieldInpStrTypCB.SelectedIndexChanged += new EventHandler(FieldStringInputModeComboBox_SelectedIndexChanged);
            fieldInpStrTypCB.Name = fieldFullName;
            fieldInpStrTyp.DropDownItems.Add(fieldInpStrTypCB);

            // ComboInputMode
            ToolStripMenuItem fieldCmbInpTyp = new ToolStripMenuItem("ComboInputMode");
            ToolStripComboBox fieldCmbInpTypCB = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ComboInputMode)))
                fieldCmbInpTypCB.Items.Add(s);
            fieldCmbInpTypCB.SelectedIndex = fieldCmbInpTypCB.FindString(ifc.ComboInputMode.ToString());
            fieldCmbInpTypCB.DropDownStyle = ComboBoxStyle.DropDownList;
            fieldCmbInpTypCB.SelectedIndexChanged += new EventHandler(FieldComboInputModeComboBox_SelectedIndexChanged);
            fieldCmbInpTypCB.Name = fieldFullName;
            fieldCmbInpTyp.DropDownItems.Add(fieldCmbInpTypCB);

            // ColSpan
            ToolStripMenuItem fieldColSpan = new ToolStripMenuItem("ColSpan");
            ToolStripNumericUpDown fieldColSpanNUD = new ToolStripNumericUpDown();
            fieldColSpanNUD.EditingControl.Value = ifc.InsertFieldObject.ColSpan;
            fieldColSpanNUD.EditingControl.Minimum = 1;
            fieldColSpanNUD.EditingControl.Maximum = 10;
            fieldColSpanNUD.EditingControl.ValueChanged += new EventHandler(FieldColSpan_ValueChanged);
            fieldColSpanNUD.EditingControl.Name = fieldFullName;
            fieldColSpan.DropDownItems.Add(fieldColSpanNUD);

            // RowSpan
            ToolStripMenuItem fieldRowSpan = new ToolStripMenuItem("RowSpan");
            ToolStripNumericUpDown fieldRowSpanNUD = new ToolStripNumericUpDown();
            fieldRowSpanNUD.EditingControl.Value = ifc.InsertFieldObject.RowSpan;
            fieldRowSpanNUD.EditingControl.Minimum = 1;
            fieldRowSpanNUD.EditingControl.Maximum = 10;
            fieldRowSpanNUD.EditingControl.ValueChanged += new EventHandler(FieldRowSpan_ValueChanged);
            fieldRowSpanNUD.EditingControl.Name = fieldFullName;
            fieldRowSpan.DropDownItems.Add(fieldRowSpanNUD);

            // HelpFoot
            ToolStripMenuItem fieldHelpFoo = new ToolStripMenuItem("HelpFoot");
            ToolStripTextBox fieldHelpFooTextBox = new ToolStripTextBox();
            fieldHelpFooTextBox.Text = Rc.Config.GetLocalizationRow(fieldFullName)["HelpFoot"].ToString();
            fieldHelpFooTextBox.MaxLength = 80;
            fieldHelpFooTextBox.LostFocus += new EventHandler(FieldHelpFootText_LostFocus);
            fieldHelpFooTextBox.KeyDown += new KeyEventHandler(FieldHelpFootText_KeyDown);
            fieldHelpFooTextBox.Name = fieldFullName;
            fieldHelpFoo.DropDownItems.Add(fieldHelpFooTextBox);

            // HelpFormFoot
            ToolStripMenuItem fieldHelpFormFoot = new ToolStripMenuItem("HelpFormFoot");
            ToolStripTextBox fieldHelpFormFootTextBox = new ToolStripTextBox();
            fieldHelpFormFootTextBox.Text = Rc.Config.GetLocalizationRow(fieldFullName)["HelpFormFoot"].ToString();
            fieldHelpFormFootTextBox.MaxLength = 80;
            fieldHelpFormFootTextBox.LostFocus += new EventHandler(FieldHelpFormFootText_LostFocus);
            fieldHelpFormFootTextBox.KeyDown += new KeyEventHandler(FieldHelpFormFootText_KeyDown);
            fieldHelpFormFootTextBox.Name = fieldFullName;
            fieldHelpFormFoot.DropDownItems.Add(fieldHelpFormFootTextBox);

            // HelpLink
            ToolStripMenuItem fieldHelpLin = new ToolStripMenuItem("HelpLink");
            ToolStripTextBox fieldHelpLinTextBox = new ToolStripTextBox();
            fieldHelpLinTextBox.Text = Rc.Config.GetLocalizationRow(fieldFullName)["HelpLink"].ToString();
            fieldHelpLinTextBox.MaxLength = 80;
            fieldHelpLinTextBox.LostFocus += new EventHandler(FieldHelpLinkText_LostFocus);
            fieldHelpLinTextBox.KeyDown += new KeyEventHandler(FieldHelpLinkText_KeyDown);
            fieldHelpLinTextBox.Name = fieldFullName;
            fieldHelpLin.DropDownItems.Add(fieldHelpLinTextBox);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { fieldLabelText, fieldGridVis, fieldGridWid, fieldGridDsp, fieldInsVis, fieldInsPos, fieldInpStrTyp, fieldCmbInpTyp, fieldColSpan, fieldRowSpan, fieldHelpFoo, fieldHelpFormFoot, fieldHelpLin });
            tsmList.Add(baseItem);
            return tsmList;
        }


        private void FieldLabelText_LostFocus(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            // Single quotes are doubled, so text containing an apostrophe stays inside the SQL
            // literal.
            Rc.ExecuteNonQuery("UPDATE ___Localization SET LabelText = '" + tstb.Text.Replace("'", "''") + "' WHERE FieldFullName = '" + tstb.Name.Replace("'", "''") + "'");
            // The localization table is reloaded so the following Refresh reads the new text.
            Rc.Config.SetTablaLocalization();
            Refresh();
        }


        private void FieldLabelText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                FieldLabelText_LostFocus(sender, new EventArgs());
        }


        private void FieldGridVisibleMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // Checked still holds the state from before the click, so its negation is the new
            // value.
            Config.GetIFC(tsmi.Name).InsertGridVisible = !tsmi.Checked;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldGridWidth_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            Config.GetIFC(nud.Name).GridWidth = (int)nud.Value;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldGridDisplayIndex_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            Config.GetIFC(nud.Name).GridDisplayIndex = (int)nud.Value;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldInsertVisibleMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            Config.GetIFC(tsmi.Name).InsertVisible = !tsmi.Checked;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldInsertDisplay_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            // The display index goes through SetFieldDisplayIndex rather than a plain assignment,
            // letting the configuration reorder the other fields.
            Config.SetFieldDisplayIndex(Config.GetIFC(nud.Name), (int)nud.Value);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldStringInputModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GetIFC(cbox.Name).StringInputMode = (StringInputMode)Enum.Parse(typeof(StringInputMode), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldComboInputModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.GetIFC(cbox.Name).ComboInputMode = (ComboInputMode)Enum.Parse(typeof(ComboInputMode), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldColSpan_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown tstb = (NumericUpDown)sender;
            Config.CreateLocalIFOin(tstb.Name);
            Config.GetIFC(tstb.Name).InsertFieldObject.ColSpan = (int)tstb.Value;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldRowSpan_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown tstb = (NumericUpDown)sender;
            Config.CreateLocalIFOin(tstb.Name);
            Config.GetIFC(tstb.Name).InsertFieldObject.RowSpan = (int)tstb.Value;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void FieldHelpFootText_LostFocus(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Rc.ExecuteNonQuery("UPDATE ___Localization SET HelpFoot = '" + tstb.Text.Replace("'", "''") + "' WHERE FieldFullName = '" + tstb.Name.Replace("'", "''") + "'");
            Rc.Config.SetTablaLocalization();
            Refresh();
        }


        private void FieldHelpFootText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                FieldHelpFootText_LostFocus(sender, new EventArgs());
        }


        private void FieldHelpFormFootText_LostFocus(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Rc.ExecuteNonQuery("UPDATE ___Localization SET HelpFormFoot = '" + tstb.Text.Replace("'", "''") + "' WHERE FieldFullName = '" + tstb.Name.Replace("'", "''") + "'");
            Rc.Config.SetTablaLocalization();
            Refresh();
        }


        private void FieldHelpFormFootText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                FieldHelpFormFootText_LostFocus(sender, new EventArgs());
        }


        private void FieldHelpLinkText_LostFocus(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            Rc.ExecuteNonQuery("UPDATE ___Localization SET HelpLink = '" + tstb.Text.Replace("'", "''") + "' WHERE FieldFullName = '" + tstb.Name.Replace("'", "''") + "'");
            Rc.Config.SetTablaLocalization();
            Refresh();
        }


        private void FieldHelpLinkText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                FieldHelpLinkText_LostFocus(sender, new EventArgs());
        }
        #endregion

        #region Ebstextbox
        private List<ToolStripItem> GetTextBoxContextMenuItems(string fieldFullName, InsertFieldObjects ifo)
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("TextBox");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = ifo.TextCtr.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(TextBoxBackColor_ColorIntChanged);
            tscp.EditingControl.Name = fieldFullName;
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = ifo.TextCtr.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(TextBoxFont_FontIntChanged);
            tsfp.EditingControl.Name = fieldFullName;
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = ifo.TextCtr.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(TextBoxForeColor_ColorIntChanged);
            tscpFCol.EditingControl.Name = fieldFullName;
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // Text Align
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("TextAlignment");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(HorizontalAlignment)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(ifo.TextCtr.TextAlign.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(TextBoxTextAlignComboBox_SelectedIndexChanged);
            ebstsc.Name = fieldFullName;
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // BorderStyle
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("BorderStyle");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(BorderStyle)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(ifo.TextCtr.BorderStyle.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(TextBoxBorderStyleComboBox_SelectedIndexChanged);
            ebscmbRText.Name = fieldFullName;
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void TextBoxBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.TextCtr.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            // The textbox and combo handlers take panel.Font, while the global handlers take
            // panel.FontSel.
            Config.GetIFC(panel.Name).InsertFieldObject.TextCtr.Font = panel.Font;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.TextCtr.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxTextAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.TextCtr.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxBorderStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.TextCtr.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        public List<ToolStripItem> GetTextBoxGlobalContextMenuItems()
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("TextBox-Global");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = config.GlobalInsertFieldObject.TextCtr.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(TextBoxGlobalBackColor_ColorIntChanged);
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = config.GlobalInsertFieldObject.TextCtr.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(TextBoxGlobalFont_FontIntChanged);
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = config.GlobalInsertFieldObject.TextCtr.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(TextBoxGlobalForeColor_ColorIntChanged);
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // Text Align
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("TextAlignment");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(HorizontalAlignment)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(config.GlobalInsertFieldObject.TextCtr.TextAlign.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(TextBoxGlobalTextAlignComboBox_SelectedIndexChanged);
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // BorderStyle
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("BorderStyle");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(BorderStyle)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(config.GlobalInsertFieldObject.TextCtr.BorderStyle.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(TextBoxGlobalBorderStyleComboBox_SelectedIndexChanged);
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void TextBoxGlobalBorderStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            config.GlobalInsertFieldObject.TextCtr.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxGlobalTextAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            config.GlobalInsertFieldObject.TextCtr.TextAlign = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxGlobalForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            config.GlobalInsertFieldObject.TextCtr.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxGlobalBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            config.GlobalInsertFieldObject.TextCtr.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void TextBoxGlobalFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            config.GlobalInsertFieldObject.TextCtr.Font = panel.FontSel;
            Config.RuntimeConfig.Save();
            Refresh();
        }
        #endregion

        #region Ebscombo
        private List<ToolStripItem> GetComboBoxContextMenuItems(string fieldFullName, InsertFieldObjects ifo)
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("ComboBox");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = ifo.Combo.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(ComboBoxBackColor_ColorIntChanged);
            tscp.EditingControl.Name = fieldFullName;
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = ifo.Combo.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(ComboBoxFont_FontIntChanged);
            tsfp.EditingControl.Name = fieldFullName;
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = ifo.Combo.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(ComboBoxForeColor_ColorIntChanged);
            tscpFCol.EditingControl.Name = fieldFullName;
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // DropDownStyle
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("DropDownStyle");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ComboBoxStyle)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(ifo.Combo.DropDownStyle.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(ComboBoxDropDownStyle_SelectedIndexChanged);
            ebstsc.Name = fieldFullName;
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // AutoCompleteMode
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("AutoCompleteMode");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(AutoCompleteMode)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(ifo.Combo.AutoCompleteMode.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(ComboBoxAutoCompleteMode_SelectedIndexChanged);
            ebscmbRText.Name = fieldFullName;
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void ComboBoxBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Combo.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Combo.Font = panel.Font;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            Config.CreateLocalIFOin(panel.Name);
            Config.GetIFC(panel.Name).InsertFieldObject.Combo.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxDropDownStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Combo.DropDownStyle = (ComboBoxStyle)Enum.Parse(typeof(ComboBoxStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxAutoCompleteMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            Config.CreateLocalIFOin(cbox.Name);
            Config.GetIFC(cbox.Name).InsertFieldObject.Combo.AutoCompleteMode = (AutoCompleteMode)Enum.Parse(typeof(AutoCompleteMode), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        public List<ToolStripItem> GetComboBoxGlobalContextMenuItems()
        {
            List<ToolStripItem> tsmList = new List<ToolStripItem>();
            ToolStripMenuItem baseItem = new ToolStripMenuItem("ComboBox-Global");

            // BackColor
            ToolStripMenuItem ebsColorMenuBCol = new ToolStripMenuItem("BackColor");
            Once.Lib.Controls.ToolStripColorPanel tscp = new ToolStripColorPanel();
            tscp.Color = config.GlobalInsertFieldObject.Combo.BackColor;
            tscp.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(ComboBoxGlobalBackColor_ColorIntChanged);
            ebsColorMenuBCol.DropDownItems.Add(tscp);

            // Font
            ToolStripMenuItem ebsColorMenuFnt = new ToolStripMenuItem("Font");
            Once.Lib.Controls.ToolStripFontPanel tsfp = new ToolStripFontPanel();
            tsfp.EditingControl.Font = config.GlobalInsertFieldObject.Combo.Font;
            tsfp.EditingControl.FontIntChanged += new Once.Lib.Controls.FontIntChangedEventHandler(ComboBoxGlobalFont_FontIntChanged);
            ebsColorMenuFnt.DropDownItems.Add(tsfp);

            // ForeColor
            ToolStripMenuItem ebsColorMenuFCol = new ToolStripMenuItem("ForeColor");
            ToolStripColorPanel tscpFCol = new ToolStripColorPanel();
            tscpFCol.Color = config.GlobalInsertFieldObject.Combo.ForeColor;
            tscpFCol.EditingControl.ColorIntChanged += new Once.Lib.Controls.ColorIntChangedEventHandler(ComboBoxGlobalForeColor_ColorIntChanged);
            ebsColorMenuFCol.DropDownItems.Add(tscpFCol);

            // DropDownStyle
            ToolStripMenuItem ebstsmhaOpt = new ToolStripMenuItem("DropDownStyle");
            ToolStripComboBox ebstsc = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(ComboBoxStyle)))
                ebstsc.Items.Add(s);
            ebstsc.SelectedIndex = ebstsc.FindString(config.GlobalInsertFieldObject.Combo.DropDownStyle.ToString());
            ebstsc.DropDownStyle = ComboBoxStyle.DropDownList;
            ebstsc.SelectedIndexChanged += new EventHandler(ComboBoxGlobalDropDownStyle_SelectedIndexChanged);
            ebstsmhaOpt.DropDownItems.Add(ebstsc);

            // AutoCompleteMode
            ToolStripMenuItem ebstxtUsRText = new ToolStripMenuItem("AutoCompleteMode");
            ToolStripComboBox ebscmbRText = new ToolStripComboBox();
            foreach (string s in Enum.GetNames(typeof(AutoCompleteMode)))
                ebscmbRText.Items.Add(s);
            ebscmbRText.SelectedIndex = ebscmbRText.FindString(config.GlobalInsertFieldObject.Combo.AutoCompleteMode.ToString());
            ebscmbRText.DropDownStyle = ComboBoxStyle.DropDownList;
            ebscmbRText.SelectedIndexChanged += new EventHandler(ComboBoxGlobalAutoCompleteMode_SelectedIndexChanged);
            ebstxtUsRText.DropDownItems.Add(ebscmbRText);

            baseItem.DropDownItems.AddRange(new ToolStripItem[] { ebsColorMenuBCol, ebsColorMenuFnt, ebsColorMenuFCol, ebstsmhaOpt, ebstxtUsRText });
            tsmList.AddRange(new ToolStripItem[] { baseItem });
            return tsmList;
        }


        private void ComboBoxGlobalForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            config.GlobalInsertFieldObject.Combo.ForeColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxGlobalBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel panel = (ColorPanel)sender;
            config.GlobalInsertFieldObject.Combo.BackColor = panel.Color;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxGlobalFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel panel = (FontPanel)sender;
            config.GlobalInsertFieldObject.Combo.Font = panel.FontSel;
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxGlobalDropDownStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            config.GlobalInsertFieldObject.Combo.DropDownStyle = (ComboBoxStyle)Enum.Parse(typeof(ComboBoxStyle), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }


        private void ComboBoxGlobalAutoCompleteMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox cbox = (ToolStripComboBox)sender;
            config.GlobalInsertFieldObject.Combo.AutoCompleteMode = (AutoCompleteMode)Enum.Parse(typeof(AutoCompleteMode), cbox.Text);
            Config.RuntimeConfig.Save();
            Refresh();
        }
        #endregion
        #endregion
        #region Métodos internos del Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RuntimeInsert";
            this.Size = new System.Drawing.Size(534, 330);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
