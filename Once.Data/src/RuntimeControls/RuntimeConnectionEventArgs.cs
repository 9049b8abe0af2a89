/*
 * Passes one RuntimeConnection to event handlers, and the readonly field keeps that connection
 * fixed after construction.
 */
using System;

namespace Once.Data.RuntimeControls
{
    public class RuntimeConnectionEventArgs : EventArgs
    {
        private readonly RuntimeConnection rc;

        public RuntimeConnection Rc
        {
            get { return rc; }
        }

        public RuntimeConnectionEventArgs(RuntimeConnection rc)
        {
            this.rc = rc;
        }
    }
}
