namespace Once.Data
{
    /// <summary>
    /// Posibles representaciones del nombre del campo.
    /// </summary>
    public enum FieldNameMode
    {
        /// <summary>
        /// Muestra el NOMBRE COMPLETO del campo -> NOMBRETABLA.NOMBRECAMPO
        /// </summary>
        FullName,
        /// <summary>
        /// Muestra el NOMBRE CORTO del campo -> NOMBRECAMPO
        /// </summary>
        SimpleName
    }
}
