/*
 * Carries one field configuration change to event handlers: the field's full name, the kind of
 * change, the property that changed and the value to set. The constructor fills all four values,
 * and each one can still be replaced later through its property.
 */
using System;

namespace Once.Data.RuntimeControls
{
    public class FieldConfigChangedEventArgs : EventArgs
    {
        private string fieldFullName;
        private FieldConfigChangedTypes changedType;
        private string property;
        private object value;
        /// <summary>
        /// 获取或设置发生了变化的配置字段
        /// </summary>
        public string FieldFullName
        {
            get { return fieldFullName; }
            set { fieldFullName = value; }
        }

        /// <summary>
        /// This property is internal, so code outside this assembly can read the field name,
        /// property and value but not the kind of change.
        /// </summary>
        internal FieldConfigChangedTypes ChangedType
        {
            get { return changedType; }
            set { changedType = value; }
        }

        /// <summary>
        /// 获取或设置发生了变化的配置属性，为Null标识改变了字段
        /// </summary>
        public string Property
        {
            get { return property; }
            set { property = value; }
        }
        /// <summary>
        /// 获取或设置配置属性改变将被设置的值
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
        public FieldConfigChangedEventArgs(string fieldFullName, FieldConfigChangedTypes changedType, string property,  object value)
        {
            this.fieldFullName = fieldFullName;
            this.changedType = changedType;
            this.property = property;
            this.value = value;
        }
    }
}
