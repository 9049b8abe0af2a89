/*
 * Handler signature for ID selection events carrying IDSelectedEventArgs.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void IDSelectedEventHandler(object sender,IDSelectedEventArgs e);
}
