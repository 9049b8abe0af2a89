/*
 * Handler signature for record-deleted events carrying RegistryInfoEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void RegistryDeletedEventHandler(object sender, RegistryInfoEventArgs e);
}
