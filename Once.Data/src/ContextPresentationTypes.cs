/*
 * Two context presentation values: StandaloneForm at 0 and RuntimeInsert at 1.
 */
namespace Once.Data
{
    public enum ContextPresentationTypes
    {
        StandaloneForm,
        RuntimeInsert
    }
}
