/*
 * Pre-save handler; its bool result comes from the last subscribed handler.
 */
namespace Once.Data.RuntimeControls
{
    public delegate bool PreSaveEventHandler(object sender, RuntimeConnectionEventArgs e);
}
