namespace Once.Data
{
    /// <summary>
    /// Posibles estados en los que se puede encontrar un control RuntimeControls.RuntimeTitle_Divider
    /// </summary>
    public enum RuntimeTitle_Divider_ShowMode
    {
        /// <summary>
        /// Aparece siempre
        /// </summary>
        Always,
        /// <summary>
        /// Aparce sólo en páginas contenedoras (Páginas de agrupación generales)
        /// </summary>
        StandaloneForm,
        Panel = Always
    }
}
