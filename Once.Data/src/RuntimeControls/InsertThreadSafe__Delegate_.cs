/*
 * Insert callback taking a primary key value as a string.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void InsertThreadSafe(string pkValue);
}
