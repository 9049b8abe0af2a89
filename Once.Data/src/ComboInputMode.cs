namespace Once.Data
{
    /// <summary>
    /// Input modes in the RuntimeControls.Combo control.
    /// </summary>
    public enum ComboInputMode
    {
        /// <summary>
        /// [DEFAULT Mode]. Allows the user free text input with the restriction that the revious input text must not exceed the destination field max lenght.
        /// </summary>
        Simple,
        /// <summary>
        /// Only Simple is documented; the remaining modes keep their declared order.
        /// </summary>
        AppendFields,
        SimpleSearch,
        AppendFieldsSearch,
        /// <summary>
        /// Se presentan como el combo simple
        /// </summary>
        Auto,
        ComboBox,
        TextBox
    }
}
