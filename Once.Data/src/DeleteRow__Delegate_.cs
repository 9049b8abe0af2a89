/*
 * Parameterless delegate; with several handlers, invocation returns only the last one's bool.
 */
namespace Once.Data
{
    public delegate bool DeleteRow();
}
