/*
 * Post-save-attempt handler receiving RuntimeConnectionEventArgs; returns no result.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void PostSaveAttemptEventHandler(object sender, RuntimeConnectionEventArgs e);
}
