/*
 * Form states; Adding equals Insert at 0 and Excecute equals Update at 1, so they compare equal.
 */
namespace Once.Data.RuntimeControls
{
    public enum RuntimeInsertStates
    {
        Insert,
        Update, 
        Read,
        Init,
        CancelInsert,
        CancelUpdate,
        Delete,
        Adding = Insert,
        Excecute = Update
    }
}
