/*
 * Abstract base of the per-user, per-table runtime configurations. It fixes the user ID and table
 * at construction, carries a name, and lets listeners hear when the configuration changes.
 */
using System;
using System.Windows.Forms; 
using Once.Lib;

namespace Once.Data
{
    [Serializable]
    public abstract class RuntimeObjectConfig
    {
        /// <summary>
        /// Not serialized, so a deserialized config has a null RuntimeConfig until its owner sets
        /// it again.
        /// </summary>
        [NonSerialized()]
        private RuntimeConfig runtimeConfig;
        internal RuntimeConfig RuntimeConfig
        {
            get { return runtimeConfig; }
            set { runtimeConfig = value; }
        }

        internal readonly int userID;
        internal readonly string table;
        private string configName="";

        /// <summary>
        /// The field: target keeps the event's handlers out of serialization.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<EventArgs> ConfigChanged;

        internal string configNameOverride = "";
        public string ConfigName
        {
            get { return configName; }
            internal set { configName = value; }
        }

        
        public RuntimeObjectConfig(int userID, string table, string configName)
        {       
            this.userID = userID;
            this.table = table;

            if (configName != "")
            {
                this.configName = configName;
            }
        }


        public override string ToString()
        {
            return configName;
        }

        
        bool allowConfig = true;
        public bool AllowConfig
        {
            get { return allowConfig; }
            // Setting true raises ConfigChanged every time, even when the value is already true;
            // setting false stays silent.
            set { 
                allowConfig = value;
                if (value)
                {
                    OnConfigChanged(new EventArgs());
                }
            }
        }

        protected virtual void OnConfigChanged(EventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate if a
            // handler unsubscribes between them.
            EventHandler<EventArgs> handler = this.ConfigChanged;
            if (handler != null) handler(this, e);
        }
    }


}
