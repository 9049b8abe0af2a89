/*
 * Handler signature for record-inserted events carrying RegistryInfoEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void RegistryInsertedEventHandler(object sender, RegistryInfoEventArgs e);
}
