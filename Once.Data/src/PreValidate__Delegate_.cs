/*
 * Pre-validation callback receiving the RuntimeControl and its RuntimeConnection; no result.
 */
namespace Once.Data
{
    public delegate void PreValidate(RuntimeControls.RuntimeControl frm, RuntimeConnection crd);
}
