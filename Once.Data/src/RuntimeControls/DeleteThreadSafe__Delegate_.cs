/*
 * Delete callback taking a primary key string and a bool flag.
 */
namespace Once.Data.RuntimeControls
{
    public delegate void DeleteThreadSafe(string pkValue, bool value);
}
