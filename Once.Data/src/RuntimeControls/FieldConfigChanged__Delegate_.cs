/*
 * Handler signature for field configuration changes, with FieldConfigChangedEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void FieldConfigChanged(object sender, FieldConfigChangedEventArgs e);
}
