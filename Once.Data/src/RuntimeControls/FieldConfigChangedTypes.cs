/*
 * Scope of a field configuration change: Local at 0 or Global at 1.
 */
namespace Once.Data.RuntimeControls
{
    public enum FieldConfigChangedTypes
    {
        Local,
        Global
    }
}
