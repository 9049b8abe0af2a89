/*
 * Post add-button callback receiving the RuntimeInsert that raised it.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void PostAddButtonClickEventHandler(RuntimeInsert sender);
}
