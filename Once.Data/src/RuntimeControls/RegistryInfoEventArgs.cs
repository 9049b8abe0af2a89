/*
 * Carries a registered context object's table name, identifier and description to event handlers.
 * The constructor sets all three, and each can be replaced later.
 */
using System;

namespace Once.Data.RuntimeControls
{
    public class RegistryInfoEventArgs : EventArgs
    {
        private object id;
        public object ID
        {
            get { return id; }
            set { id = value; }
        }
        private string table;
        public string Table
        {
            get { return table; }
            set { table = value; }
        }
        public string Descriptor
        {
            get { return descriptor; }
            set { descriptor = value; }
        }       
        /// <summary>
        /// The field starts as an empty string, but the constructor always overwrites it with the
        /// argument it is given, even when that argument is null.
        /// </summary>
        private string descriptor="";
        /// <summary>
        /// 获取上下文登记对象信息（表名、内部标识、描述）
        /// </summary>
        public RegistryInfoEventArgs(string table,object id,string descriptor)
        {
            this.id = id;
            this.table=table;
            this.descriptor = descriptor;
        }
    }
}
