/*
 * Adds two flags to FieldConfig: whether a column shows in the search combo and whether it shows
 * in the search grid. Both start false until RuntimeSearchConfig.GetFieldConfig sets them.
 */
using System;

using Once.Lib;

namespace Once.Data
{
    [Serializable()]
    public class SearchFieldConfig : FieldConfig
    {
        #region Campos
        bool comboVisible;
        bool searchGridVisible;
        #endregion
        #region Propiedades
        public bool ComboVisible
        {
            get { return comboVisible; }
            set { comboVisible = value; }
        }
        public bool SearchGridVisible
        {
            get { return searchGridVisible; }
            set { searchGridVisible = value; }
        }
        #endregion

        public SearchFieldConfig()
        { }
    }
}
