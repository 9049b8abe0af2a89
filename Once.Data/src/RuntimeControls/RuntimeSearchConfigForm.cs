/*
 * Lets the user edit a RuntimeSearch's search and grid settings and saves them when the form
 * closes. The designer binds every control to one of two binding sources, typed only. The
 * one-argument constructor fills the combo boxes with enum names and then points the sources at
 * the live config objects. Closing the form saves through the same RuntimeSearch.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Once.Data.RuntimeControls
{
    public partial class RuntimeSearchConfigForm : RuntimeConfigBaseForm
    {
        /// <summary>
        /// Set only by the one-argument constructor. Its Sc supplies both binding targets, and the
        /// close handler saves through it.
        /// </summary>
        RuntimeSearch rs;

        #region Constructor
        /// <summary>
        /// Sets no live data source and attaches no close handler, so this form edits and saves
        /// nothing.
        /// </summary>
        public RuntimeSearchConfigForm()
        {
            InitializeComponent();
            UpdateUI();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it sets texts and key handling on controls
        /// that already exist.
        /// </summary>
        private void UpdateUI()
        {
            Lib.Common.SetTextResources(this, Once.Properties.Resources.ResourceManager, "RuntimeSearchConfig_");

            Lib.Key.SetEscToClose(this);
            Lib.Key.SetTabOrderI(this);
            Lib.Key.SetTabToEnter(this);
        }

        public RuntimeSearchConfigForm(RuntimeSearch rs)
        {
            InitializeComponent();

            UpdateUI();

            FormClosed += new FormClosedEventHandler(RuntimeSearchConfig_FormClosed);

            // The items are enum member names and each combo's Text is bound to the config. A
            // stored value shows only when its text matches one of these names.
            wildCardComboBox.DataSource = Enum.GetNames(typeof(WildcardTypes));

            autoSizeColumnsModeComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewAutoSizeColumnsMode)
                );
            cellBorderStyleComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewCellBorderStyle)
                );
            columnHeadersHeightSizeModeComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewColumnHeadersHeightSizeMode)
                );
            rowHeadersWidthSizeModeComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewRowHeadersWidthSizeMode)
                );
            alignmentComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewContentAlignment)
                );
            alignmentComboBox1.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewContentAlignment)
                );
            selectionModeComboBox.DataSource = 
                Enum.GetNames(
                    typeof(DataGridViewSelectionMode)
                );

            EnlazarCheckStates(this);
            this.rs = rs;
            // After the combos have their items, so that they show the config's values. Replaces the
            // type-only DataSource set in the designer with the live config, so every bound control
            // reads and writes rs.Sc directly; edits land on the live object, not a copy.
            this.searchConfigBindingSource.DataSource = rs.Sc;
            // Points the grid source at the nested GridViewConfig, so bindings such as
            // SerializableRowTemplate.Height resolve against that object.
            this.gridViewConfigBindingSource.DataSource = this.rs.Sc.GridViewConfig;
        }
        #endregion

        #region Form Events
        void RuntimeSearchConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whatever the reason. The bindings have already written the
            // edits into rs.Sc.
            rs.Rc.Config.Save();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
