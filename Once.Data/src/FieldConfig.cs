using System;
using System.Windows.Forms;
using Once.Lib;
using System.ComponentModel;

namespace Once.Data
{  
#if false // Copia anterior de los enums; se compilan StringInputMode.cs, ComboInputMode.cs y DateTimeInputMode.cs
    public enum StringInputMode
    {
        TextBox,
        Combo,
        ComboDisabled,
        ListBox,
        ComboCheckListBox,
        LongText,
        Label
    }
    public enum ComboInputMode
    {
        ReadOnly,
        ReadWrite
    }

    public enum DateTimeInputMode
    {
        
        /// <summary>
        /// seleciona la fecha con un cuadro de dialogo
        /// </summary>
        DateTimePicker,
        /// <summary>
        /// escribe la fecha. 
        /// </summary>
        TextBox
    }
#endif

    [Serializable()]
    public class FieldConfig : SerializableConfigBase
    {
        #region Campos
        string name;
        string table;

        bool insertGridVisible;
        int gridWidth;
        int gridDisplayIndex;

        bool insertVisible;
        int insertDisplayIndex;

        object defaultValue;

        StringInputMode stringInputMode;
        ComboInputMode comboInputMode;

        string comboFilter = "";
        DateTimeInputMode dateTimeInputMode = DateTimeInputMode.DateTimePicker;
        #endregion

        #region Propiedades
        /// <summary>
        /// Name and Table together form FullName ("Personas.Nombres"), which the lists search by,
        /// so both must be set before the field is looked up.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Table
        {
            get { return table; }
            set { table = value; }
        }

        public string FullName
        {
            get { return table + "." + name; }
        }

        public bool InsertGridVisible
        {
            get { return insertGridVisible; }
            set { insertGridVisible = value; }
        }
        public int GridWidth
        {
            get { return gridWidth; }
            set { gridWidth = value; }
        }

        /// <summary>
        /// da el orden de la columna del grid, aunquen la columna no este visible
        /// </summary>
        public int GridDisplayIndex
        {
            get { return gridDisplayIndex; }
            set { gridDisplayIndex = value; }
        }

        /// <summary>
        /// queda visible este campo para el runtimeinsert?
        /// </summary>
        public bool InsertVisible
        {
            get { return insertVisible; }
            set { insertVisible = value; }
        }
        /// <summary>
        /// Determina el orden de los controles del runtimeInsert
        /// </summary>
        public int InsertDisplayIndex
        {
            get { return insertDisplayIndex; }
            // Only the owning insert config may renumber this, because it keeps the indexes of
            // each table dense from 1.
            internal set
            {
                insertDisplayIndex = value;
                
            }
        }

        /// <summary>
        /// default value for updates or inserts
        /// </summary>
        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public StringInputMode StringInputMode
        {
            get { return stringInputMode; }
            set { stringInputMode = value; }
        }
        public ComboInputMode ComboInputMode
        {
            get { return comboInputMode; }
            set { comboInputMode = value; }
        }
        /// <summary>
        /// A deserialized instance can hold null here; the getter turns it into "" so callers can
        /// concatenate or compare without a null check.
        /// </summary>
        public string ComboFilter
        {
            get
            {
                if (comboFilter == null)
                {
                    comboFilter = "";
                }
                return comboFilter;
            }
            set { comboFilter = value; }
        }

        public DateTimeInputMode DateTimeInputMode
        {
            get { return dateTimeInputMode; }
            set { dateTimeInputMode = value; }
        }

        #endregion
    
        /// <summary>
        /// Parameterless constructor used by subclasses; Name and Table stay null until set.
        /// </summary>
        public FieldConfig(){}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fieldName">Ej. Nombres</param>
        /// <param name="tableName">Ej. Personas</param>
        public FieldConfig(string fieldName, string tableName)
        {
            name = fieldName;
            table = tableName;
        }

        
       
    }
}
