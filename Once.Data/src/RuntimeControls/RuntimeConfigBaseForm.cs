using System.Windows.Forms;

namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Base de los formularios de configuración (RuntimeGridConfigForm, RuntimeSearchConfigForm): un TabControl con la pestaña general, a la que cada formulario agrega las suyas.
    /// </summary>
    public class RuntimeConfigBaseForm : Form
    {
        protected TabControl tabControl1;
        protected TabPage tabPage1;

        public RuntimeConfigBaseForm()
        {
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabControl1.SuspendLayout();
            SuspendLayout();
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.UseVisualStyleBackColor = true;
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            Controls.Add(tabControl1);
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The check boxes bound by CheckState to a bool turn one into the other (.NET's binding does; Mono's throws).
        /// </summary>
        protected void EnlazarCheckStates(Control contenedor)
        {
            foreach (Control c in contenedor.Controls)
            {
                foreach (Binding b in c.DataBindings)
                    if (b.PropertyName == "CheckState")
                    {
                        b.Format += (s, e) => { if (e.Value is bool) e.Value = (bool)e.Value ? CheckState.Checked : CheckState.Unchecked; };
                        b.Parse += (s, e) => { if (e.Value is CheckState) e.Value = (CheckState)e.Value != CheckState.Unchecked; };
                    }
                EnlazarCheckStates(c);
            }
        }
    }
}
