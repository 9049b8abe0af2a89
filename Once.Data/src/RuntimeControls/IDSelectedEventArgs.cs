/*
 * Event data naming a selected record by its table, its ID as an object, and a descriptor string;
 * the constructor sets all three, and the properties keep them writable.
 */
using System;

namespace Once.Data.RuntimeControls
{
    public class IDSelectedEventArgs : EventArgs
    {
        private object id;
        private string table;
        public object ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Table
        {
            get { return table; }
            set { table = value; }
        }
        /// <summary>
        /// Descriptor del registro seleccionado.
        /// </summary>
        public string Descriptor
        {
            get { return descriptor; }
            set { descriptor = value; }
        }
        /// <summary>
        /// Starts empty, but the constructor overwrites it, so a null argument stays null.
        /// </summary>
        private string descriptor = "";

        public IDSelectedEventArgs(string table, object id, string descriptor)
        {
            this.id = id;
            this.table = table;
            this.descriptor = descriptor;
        }

    }
}
