/*
 * Pre-validation handler receiving RuntimeConnectionEventArgs, with no result.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void PreValidateEventHandler(object sender, RuntimeConnectionEventArgs e);
}
