/*
 * Pre-delete handler with record info; multicast invocation returns the last handler's bool.
 */
namespace Once.Data.RuntimeControls
{
    public delegate bool PreDeleteEventHandler(object sender, RegistryInfoEventArgs e);
}
