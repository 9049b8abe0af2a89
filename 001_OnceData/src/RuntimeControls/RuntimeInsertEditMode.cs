namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Fixed is the only edit mode and also the default value.
    /// </summary>
    public enum RuntimeInsertEditMode
    {
        Fixed
    }
}
