namespace Once.Data
{
    /// <summary>
    /// Posibles formas de representar entradas para control RuntimeControls.DateTime.
    /// </summary>
    public enum DateTimeInputMode
    {
        /// <summary>
        /// Muestra máscara  dd/MM/aaaa HH:mm:ss
        /// </summary>
        Mask,
        /// <summary>
        /// Muestra control DateTimePicker de Microsoft
        /// </summary>
        DateTimePicker
    }
}
