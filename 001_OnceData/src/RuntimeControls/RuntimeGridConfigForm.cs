using System.Windows.Forms;
using System.Data.Common;
namespace Once.Data.RuntimeControls
{
    public partial class RuntimeGridConfigForm : RuntimeConfigBaseForm
    {
        RuntimeGrid rg;
        /// <summary>
        /// Leaves the binding source on the type only, so no settings are edited.
        /// </summary>
        public RuntimeGridConfigForm()
        {
            this.InitializeComponent();
            UpdateUI();
        }
        public RuntimeGridConfigForm(RuntimeGrid rg)
        {
            this.InitializeComponent();
                UpdateUI();

            this.rg = rg;
            // Swapping the designer's type placeholder for the grid's live config makes every
            // bound control edit that object directly; rg and its Gc must be non-null here.
            this.gridViewConfigBindingSource.DataSource = this.rg.Gc.GridViewConfig;
        }
        
        private void UpdateUI()
        {
            Once.Lib.Common.SetTextResources(this, Once.Properties.Resources.ResourceManager, "RuntimeGridConfig_");
            Once.Lib.Key.SetEscToClose(this);
            Once.Lib.Key.SetTabOrderI(this);
            Once.Lib.Key.SetTabToEnter(this);
        }

    }
}
