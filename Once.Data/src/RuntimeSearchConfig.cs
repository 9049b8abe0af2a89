using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#if (!__MonoCS__)
using Microsoft.Office.Interop.Access.Dao;
#endif

using Once.Lib;
using Once.Properties;

namespace Once.Data
{
    [Serializable()]
    public class RuntimeSearchConfig : RuntimeObjectConfig
    {
        #region campos
        bool toRight = true;
        byte leftLevel;
        bool showPrimaryKeys;
        bool showForeignKeys;
        string defaultSearchField;
        bool showNewFields = true;
        private bool searchOnKeyStroke = true; //Realiza la búsqueda según se escribe 
        private bool allowCreateIfDoesntExists = true; //si no hay nada, regresa falso o marca el campo para crear el nuevo registro
        private bool showComboWithValuesForFK = true;  //como se presentan los combos para FK
        private WildcardTypes wildCard = WildcardTypes.leftRight;
        private bool autoFillGridOnStart = true;
        
        private bool rememberColsWidth = true;

        bool showAddUpdateDelete;
        bool showPrinter;
        bool showEmail =true;
        bool showPhone;
        bool showSelect = true;
        bool showConfig;
        bool escToClose_StandAlone = true;

        List<SearchFieldConfig> fields = new List<SearchFieldConfig>();

        private SerializableLabel labels = new SerializableLabel();
        private SerializableCombo combos = new SerializableCombo();
        private SerializableText texts = new SerializableText();
        private SerializableGridView gridViewConfig = new SerializableGridView();
    
        List<string> invisivilizarTablas=new List<string>();
        #endregion
        #region getset


        /// <summary>
        /// Si true, entonces las tablas se presentan de izquierda a derecha
        /// </summary>
        public bool ToRight
        {
            get { return toRight; }
            set { toRight = value; }
        }

        public byte LeftLevel
        {
            get { return leftLevel; }
            set { leftLevel = value; }
        }

        public bool ShowPrimaryKeys
        {
            get { return showPrimaryKeys; }
            set { showPrimaryKeys = value; }
        }

        public bool ShowForeignKeys
        {
            get { return showForeignKeys; }
            set { showForeignKeys = value; }
        }
        public bool ShowNewFields
        {
            get { return showNewFields; }
            set { showNewFields = value; }
        }

        /// <summary>
        /// Realiza la búsqueda según se escribe, en vez de solo cuando se presiona buscar
        /// </summary>
        public bool SearchOnKeyStroke
        {
            get { return searchOnKeyStroke; }
            set { searchOnKeyStroke = value; }
        }
        /// <summary>
        /// si no hay nada, regresa falso o marca el campo para crear el nuevo registro
        /// </summary>
        public bool AllowCreateIfDoesntExists
        {
            get { return allowCreateIfDoesntExists; }
            set { allowCreateIfDoesntExists = value; }
        }


        /// <summary>
        /// como se presentan los combos para FK
        /// </summary>
        public bool ShowComboWithValuesForFK
        {
            get { return showComboWithValuesForFK; }
            set { showComboWithValuesForFK = value; }
        }

      
        /// <summary>
        /// Wildcards: Como se mostrarán los % de búsqueda %abcd%
        /// </summary>
        public WildcardTypes WildCard
        {
            get { return wildCard; }
            set { wildCard = value; }
        }

        public bool AutoFillGridOnStart
        {
            get { return autoFillGridOnStart; }
            set { autoFillGridOnStart = value; }
        }

        public bool RememberColsWidth
        {
            get { return rememberColsWidth; }
            set { rememberColsWidth = value; }
        }

        public bool ShowAddUpdateDelete
        {
            get { return showAddUpdateDelete; }
            set { showAddUpdateDelete = value; }
        }

        public bool ShowPrinter
        {
            get { return showPrinter; }
            set { showPrinter = value; }
        }

        public bool ShowEmail
        {
            get { return showEmail; }
            set { showEmail = value; }
        }

        public bool ShowPhone
        {
            get { return showPhone; }
            set { showPhone = value; }
        }

        public bool ShowSelect
        {
            get { return showSelect; }
            set { showSelect = value; }
        }

        public bool ShowConfig
        {
            get { return showConfig; }
            set { showConfig = value; }
        }
        public bool EscToClose_StandAlone
        {
            get { return escToClose_StandAlone; }
            set { escToClose_StandAlone = value; }
        }

        internal List<SearchFieldConfig> SearchFields
        {
            get { return fields; }
            set { fields = value; }
        }

        
        public SerializableLabel Labels
        {
            get { return labels; }
            set { labels = value; }
        }
        public SerializableCombo Combos
        {
            get { return combos; }
            set { combos = value; }
        }
        public SerializableText Texts
        {
            get { return texts; }
            set { texts = value; }
        }

        // Fuente y color de combos y cajas de texto, como los edita RuntimeSearchConfigForm
        public Font ComboFont { get { return combos.Font; } set { combos.Font = value; } }
        public Color ComboFontColor { get { return combos.ForeColor; } set { combos.ForeColor = value; } }
        public Font TextboxFont { get { return texts.Font; } set { texts.Font = value; } }
        public Color TextboxFontColor { get { return texts.ForeColor; } set { texts.ForeColor = value; } }

        internal SerializableGridView GridViewConfig
        {
            get { return gridViewConfig; }
            set { gridViewConfig = value; }
        }

        
        /// <summary>
        /// Cuando se hace la búsqueda, si se verifica que el campo no es nulo, entonces estas tablas son incluidas at inner join, y no outer join
        /// </summary>
        public List<string> InvisivilizarTablas
        {
            get
            {
                if (invisivilizarTablas == null)
                { 
                    invisivilizarTablas = new List<string>(); 
                }
                return invisivilizarTablas; 
            }
            internal set { invisivilizarTablas = value; }
        }
        #endregion

        internal RuntimeSearchConfig(RuntimeConnection rc, int userID, string table, string configName)
            :base (userID, table, configName)
        {
            defaultSearchField = rc.Tables[table].GetDescriptor().FullName;

            combos.AutoCompleteMode = AutoCompleteMode.None;
            combos.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (Field f in rc.GetFields(this.table, toRight, leftLevel))
	        {
                fields.Add(this.GetFieldConfig(f, this));
            }

            SetDisplayIndex(table);
            GridViewConfig.SetDefaultRuntimeSearch();
        }

       

        public SearchFieldConfig GetFieldConfig(Field f, RuntimeSearchConfig sc)
        {
            SearchFieldConfig sfc = new SearchFieldConfig();
            sfc.Name = f.Name;
            sfc.Table = f.Table.Name;
            sfc.ComboVisible = true;

            sfc.SearchGridVisible = true;
            if 
            (   
                    (f.IsPrimaryKey && !sc.showPrimaryKeys)
                    || 
                    (f.IsForeignKey && !sc.showForeignKeys)
            )
            {
                sfc.SearchGridVisible = false;
                sfc.ComboVisible = false;
            }

            if (sfc.SearchGridVisible == true)
            {
                string txt="";
                int len=0;

                len=f.MaxLen;
                if (len >= 255)
                {
                    len = 50;
                }
                len = len * 50 / 100;

                for (int i = 0; i < len; i++)
                {
                     txt+="a";
                }
                sfc.GridWidth = TextRenderer.MeasureText(txt, sc.GridViewConfig.Font).Width; 
            }
            return sfc;
        }

        public SearchFieldConfig GetSFC(string fieldFullName)
        {
            SearchFieldConfig sfc = (SearchFieldConfig)Common.SearchInList(fields, "FullName", fieldFullName);
            if (sfc == null)
                throw new Exception(Resources.err_CampoNoExiste +" "+ fieldFullName);
            return sfc;
        }

        
        public void Invisivilizar(params string[] tables)
        {
            InvisivilizarTablas.Clear();
            InvisivilizarTablas.AddRange(tables);
            foreach (string table in tables)
            {
                foreach (SearchFieldConfig sfc in fields)
                {
                    if (sfc.Table == table)
                    {
                        sfc.ComboVisible = false;
                        sfc.SearchGridVisible = false;
                    }
                }
            }
            this.OnConfigChanged(new EventArgs());
        }

        public void SetDisplayIndex(string auxBaseTable)
        {
            int cuantos = 1;
            foreach (SearchFieldConfig sfc in fields)
            {
                if (sfc.Table == auxBaseTable)
                {
                    sfc.GridDisplayIndex = cuantos++;  
                }
            }
            foreach (SearchFieldConfig sfc in fields)
            {
                if (sfc.Table != auxBaseTable)
                {
                    sfc.GridDisplayIndex = cuantos++; 
                }
            }
        }

        
    }
}
