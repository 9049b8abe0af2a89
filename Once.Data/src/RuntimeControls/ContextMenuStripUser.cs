/*
 * Five context-menu user modes, from Programmer at 0 to OBS at 4.
 */
namespace Once.Data.RuntimeControls
{
    public enum ContextMenuStripUser
    {
        Programmer,
        User,
        Nunca,
        BlancoNegro,
        OBS
    }
}
