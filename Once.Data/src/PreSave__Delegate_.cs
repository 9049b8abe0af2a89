/*
 * Pre-save callback; with several handlers, invocation yields only the last handler's bool.
 */
namespace Once.Data
{
    public delegate bool PreSave(RuntimeControls.RuntimeControl frm, RuntimeConnection crd);
}
