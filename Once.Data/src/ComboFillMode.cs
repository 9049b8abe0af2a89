/*
 * Two combo fill modes; KeyValue shares Objects' value, 1.
 */
namespace Once.Data
{
    public enum ComboFillMode
    {
        DataSource,
        Objects,
        KeyValue = Objects
    }
}
