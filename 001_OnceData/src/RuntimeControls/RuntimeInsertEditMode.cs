namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Fixed is the default value.
    /// </summary>
    public enum RuntimeInsertEditMode
    {
        Fixed,
        /// <summary>
        /// Los controles quedan en solo lectura al leer y se habilitan al agregar o modificar.
        /// </summary>
        CommonMode
    }
}
