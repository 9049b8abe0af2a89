/*
 * Handler signature for record-read events carrying RegistryInfoEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void RegitryReadedEventHandler(object sender, RegistryInfoEventArgs e);
}
