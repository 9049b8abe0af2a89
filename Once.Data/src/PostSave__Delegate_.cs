/*
 * Post-save callback given the RuntimeControl and its RuntimeConnection; returns nothing.
 */
namespace Once.Data
{
    public delegate void PostSave(RuntimeControls.RuntimeControl frm,RuntimeConnection crd);


}
