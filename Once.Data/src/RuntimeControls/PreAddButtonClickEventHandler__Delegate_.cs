/*
 * Pre add-button callback; multicast invocation returns only the last handler's bool.
 */
namespace Once.Data.RuntimeControls
{
    public delegate bool PreAddButtonClickEventHandler(RuntimeInsert sender);
}
