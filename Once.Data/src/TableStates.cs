namespace Once.Data
{
    /// <summary>
    /// Estados en los que se puede encontrar una tabla [en desuso]
    /// </summary>
    public enum TableStates
    {
        /// <summary>
        /// Vacía. No tiene registros
        /// </summary>
        Empty,
        /// <summary>
        /// En proceso de carga. Est parte del proceso de carga de una tabla con un DataSet.
        /// </summary>
        Loading,
        /// <summary>
        /// Llena. Est tiene registros
        /// </summary>
        Full,
        /// <summary>
        /// En proceso de carga para escritura.
        /// </summary>
        LoadingForWrite,
        /// <summary>
        /// En proceso de carga para lectura.
        /// </summary>
        LoadingForRead
    }
}
