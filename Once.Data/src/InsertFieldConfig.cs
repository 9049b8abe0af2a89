/*
 * Derives the insert-form settings of one column from its Field: visibility, long-text input mode
 * and default value. It also has a slot for per-field control styling, which starts null.
 */
using System;
using System.Windows.Forms; 
using Once.Lib;

namespace Once.Data
{
    [Serializable()]
    public class InsertFieldConfig : FieldConfig
    {
        #region Campos
        InsertFieldObjects insertFieldObject;
        #endregion
        #region Propiedades
        public InsertFieldObjects InsertFieldObject
        {
            get { return insertFieldObject; }
            set { insertFieldObject = value; }
        }
        #endregion
        public InsertFieldConfig(Field f)
        {

            this.Name = f.Name;
            this.Table = f.Table.Name;

            // Order matters: this grants visibility to assignable fields, and the next test takes
            // it back from assignable primary keys with HasLeftAutonumericPK.
            if (f.IsAssignable)
            {
                this.InsertVisible = true;
                this.InsertGridVisible = true;
            }
            if (f.IsPrimaryKey && f.IsAssignable && f.HasLeftAutonumericPK)
            {
                this.InsertVisible = false;
                this.InsertGridVisible = false;
            }
            // A MaxLen of 100 gives LongText; a MaxLen of 50 leaves StringInputMode untouched.
            if (f.MaxLen >= 80)
            {
                this.StringInputMode = Once.Data.StringInputMode.LongText;  
            }
            
            this.DefaultValue = f.GetDefaultValue();

        }

        public override string ToString()
        {
            // For example "Personas.Nombres - Idx: 3".
            return FullName + " - Idx: " + InsertDisplayIndex.ToString();
        }
    }
}
