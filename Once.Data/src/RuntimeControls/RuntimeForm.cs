using System.Windows.Forms;

namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Formulario que presenta un RuntimeInsert, un RuntimeSearch o un RuntimeGridInsert (ver GetInsertForm, GetUpdateForm, GetSearchForm y GetGridInsertForm de RuntimeConnection).
    /// </summary>
    public class RuntimeForm : Form
    {
        private RuntimeInsert runtimeInsert;

        /// <summary>
        /// Se dispara cuando el RuntimeInsert del formulario guarda su registro, tanto al agregar como al modificar.
        /// </summary>
        public event RegistryInsertedEventHandler RegistryInserted;

        public RuntimeInsert RuntimeInsert
        {
            get { return runtimeInsert; }
            set
            {
                runtimeInsert = value;
                runtimeInsert.RegistryInserted += RuntimeInsert_RegistrySaved;
                runtimeInsert.RegistryUpdated += RuntimeInsert_RegistrySaved;
            }
        }

        public RuntimeSearch RuntimeSearch { get; set; }

        public RuntimeGridInsert RuntimeGridInsert { get; set; }

        private void RuntimeInsert_RegistrySaved(object sender, RegistryInfoEventArgs e)
        {
            if (RegistryInserted != null)
                RegistryInserted(sender, e);
        }
    }
}
