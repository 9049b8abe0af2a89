/*
 * A dialog for editing a runtime grid's display settings. The designer binds each control to a
 * binding source typed on SerializableGridView. The constructor that takes a grid first fills the
 * enum combos, then points that source at the grid's GridViewConfig object so the controls edit it
 * directly. On close, the edited settings are copied onto the live DataGridView and the
 * configuration is saved.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
namespace Once.Data.RuntimeControls
{
    public partial class RuntimeGridConfigForm : RuntimeConfigBaseForm
    {
        /// <summary>
        /// Set only by the constructor that takes a grid; the close handler that uses it is
        /// attached only there as well.
        /// </summary>
        RuntimeGrid rg;
        public RuntimeGridConfigForm()
        {
            this.InitializeComponent();
            UpdateUI();
        }
        public RuntimeGridConfigForm(RuntimeGrid rg)
        {
            this.InitializeComponent();
                UpdateUI();

            // As in RuntimeSearchConfigForm: the combos offer the enum names they are bound to (before they show the
            // grid's values), and the settings are saved when the form closes (and the grid takes them).
            autoSizeColumnsModeComboBox.DataSource = Enum.GetNames(typeof(DataGridViewAutoSizeColumnsMode));
            cellBorderStyleComboBox.DataSource = Enum.GetNames(typeof(DataGridViewCellBorderStyle));
            columnHeadersHeightSizeModeComboBox.DataSource = Enum.GetNames(typeof(DataGridViewColumnHeadersHeightSizeMode));
            rowHeadersWidthSizeModeComboBox.DataSource = Enum.GetNames(typeof(DataGridViewRowHeadersWidthSizeMode));
            alignmentComboBox.DataSource = Enum.GetNames(typeof(DataGridViewContentAlignment));
            // Both alignment combos need the same list: one edits rows, the other alternating
            // rows.
            alignmentComboBox1.DataSource = Enum.GetNames(typeof(DataGridViewContentAlignment));
            selectionModeComboBox.DataSource = Enum.GetNames(typeof(DataGridViewSelectionMode));
            FormClosed += new FormClosedEventHandler(RuntimeGridConfig_FormClosed);

            EnlazarCheckStates(this);
            this.rg = rg;
            // Replaces the designer's type-only data source with the live settings object, so
            // edits go straight into it.
            this.gridViewConfigBindingSource.DataSource = this.rg.Gc.GridViewConfig;
        }

        void RuntimeGridConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The grid takes the settings first, then the configuration is saved.
            SerializableGridView.CopyGridProperties(rg.Gc.GridViewConfig, rg.DataGridView);
            rg.Rc.Config.Save();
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
