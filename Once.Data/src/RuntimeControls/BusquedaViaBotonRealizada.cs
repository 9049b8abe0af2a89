/*
 * Callback receiving the SelectedIDChangedEventArgs of a button-triggered search.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void BusquedaViaBotonRealizada(SelectedIDChangedEventArgs selectedId);
}
