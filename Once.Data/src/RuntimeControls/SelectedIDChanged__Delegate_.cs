/*
 * Handler signature for selected-ID changes carrying SelectedIDChangedEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void SelectedIDChanged(object sender, SelectedIDChangedEventArgs e);
}
