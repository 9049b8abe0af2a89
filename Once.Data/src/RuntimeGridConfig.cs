/*
 * Builds the default column settings of a grid over one table. The constructor creates one
 * FieldConfig per column of the table, each with InsertGridVisible false. It then looks up the
 * table's descriptor field by FullName and makes it the only visible column, the only search field
 * and the sort field. Last, it calls GridViewConfig.SetDefaultRuntimeGrid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;

namespace Once.Data
{    
    [Serializable()]
    public class RuntimeGridConfig : RuntimeObjectConfig
    {
        #region campos
        public List<FieldConfig> fields = new List<FieldConfig>();
        private List<FieldConfig> searchFields = new List<FieldConfig>();
        FieldConfig orderByField;
        
        private SerializableText textConfig = new SerializableText();
        private SerializableGridView gridViewConfig = new SerializableGridView();
        
        #endregion

        #region getset
        public FieldConfig OrderByField
        {
            get { return orderByField; }
            set { orderByField = value; }
        }
        
        public List<FieldConfig> SearchFields
        {
            get { return searchFields; }
            set { searchFields = value; }
        }

        public SerializableText TextConfig
        {
            get { return textConfig; }
            set { textConfig = value; }
        }

        
        public SerializableGridView GridViewConfig 
        { 
            get { return gridViewConfig; } 
            set { gridViewConfig = value; } 
        }

        #endregion
        /// <summary>
        /// rc.Tables[table] must resolve the table. The same descriptor lookup by FullName is
        /// repeated three times, once for each use.
        /// </summary>
        internal RuntimeGridConfig(RuntimeConnection rc, int userID, string table, string configName)
            :base(userID, table, configName)
        {
            foreach (Field f in rc.Tables[table].Fields)
            {
                FieldConfig fc = new FieldConfig(f.Name, f.Table.Name);
                fc.InsertGridVisible = false;
                fields.Add(fc);
            }
            ((FieldConfig)Common.SearchInList(fields, "FullName", rc.Tables[table].GetDescriptor().FullName)).InsertGridVisible = true;
            searchFields.Add((FieldConfig)Common.SearchInList(fields, "FullName", rc.Tables[table].GetDescriptor().FullName));
            orderByField = (FieldConfig)Common.SearchInList(fields, "FullName", rc.Tables[table].GetDescriptor().FullName);

            GridViewConfig.SetDefaultRuntimeGrid();
        }


    }
}
