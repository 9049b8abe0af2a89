/*
 * A Windows Forms base control that binds itself to a RuntimeConnection and a table name through
 * Open. It records whether it has been opened and whether it was hosted in a form at that moment.
 * Rc throws until Open has assigned a connection, so callers must call Open first. Open succeeds
 * at most once per instance. Its failures are logged through the connection and then rethrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Once.Data.RuntimeControls
{
    [ToolboxItem(false)]
    public class RuntimeControl : UserControl
    {
        private string table = "";
        private string configName = "";
        private RuntimeConnection rc;
        private int userID;
        private bool open;

        private ContextMenuStripUser showContextualConfig;
        private ContextPresentationTypes contextPresentationType;

        protected bool executeRefresh = true;

        public bool Opened
        {
            get { return open; }
        }
        protected string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }
        protected ContextPresentationTypes ContextPresentationType
        {
            get { return contextPresentationType; }
        }
        public RuntimeConnection Rc
        {
            get
            {
                // rc is assigned only in Open, so reading Rc before Open throws.
                if (rc == null)
                    throw new Exception(Once.Properties.Resources.err_ConnectionClosed);
                return rc;
            }

        }
        public string Table
        {
            get { return table; }
            set { table = value; }
        }
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        public ContextMenuStripUser ShowContextualConfig
        {
            get { return showContextualConfig; }
            set { showContextualConfig = value; }

        }



        public RuntimeControl()
        {
            InitializeComponent();
            this.DoubleBuffered = true;

        }

        public virtual void Open(RuntimeConnection rc, string table)
        {
            try
            {
                // A second Open on an already opened control is rejected, even with a different
                // table.
                if (open)
                    throw new InvalidOperationException(Once.Properties.Resources.err_ConexionAbierta); 
                this.rc = rc;
                // If the passed connection is null, this line throws, and the Rc access in the
                // catch then throws the closed-connection exception instead of logging.
                if (!this.rc.Tables.Exists(table))
                    throw new ArgumentException(Once.Properties.Resources.err_Argumento, table);
                // The connection is already stored when the table check fails, but open stays
                // false, so Open can be retried.
                open = true;
                this.table = table;
                // With no containing form at Open time, the control is treated as standalone;
                // otherwise it counts as inserted into a form.
                if (this.FindForm() == null)
                    contextPresentationType = ContextPresentationTypes.StandaloneForm;
                else
                    contextPresentationType = ContextPresentationTypes.RuntimeInsert;
      
             }
            catch (Exception ex)
            {
                Rc.AppendErrorLog(Lib.Log.ErrorType.Fatal, ex, false);
                throw ex;
            }

        }

        public override void Refresh()
        {
            base.Refresh();
        }

      


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RuntimeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "RuntimeControl";
            this.Size = new System.Drawing.Size(349, 216);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
