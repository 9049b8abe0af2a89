/*
 * Callback carrying the selected primary key value as a string.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void BusquedaEspecialRealizada(string pkSelected);
}
