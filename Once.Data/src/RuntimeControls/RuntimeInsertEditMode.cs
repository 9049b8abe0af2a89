namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// CommonMode is the default value (editMode is never set): Refresh leaves the entries read only, New and Edit open them.
    /// </summary>
    public enum RuntimeInsertEditMode
    {
        /// <summary>
        /// Los controles quedan en solo lectura al leer y se habilitan al agregar o modificar.
        /// </summary>
        CommonMode,
        Fixed
    }
}
