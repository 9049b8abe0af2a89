/*
 * Handler for a canceled add-new or update, given the RuntimeInsert itself.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void AddNew_Update_CanceledEventHandler(RuntimeInsert sender);
}
