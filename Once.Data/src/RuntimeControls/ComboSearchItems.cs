/*
 * Pairs a Field with its display text so a chosen combo item yields its field.
 */
namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Estructura para guardar los ComboBox items.
    /// </summary>
    internal struct ComboSearchItems
    {
        internal Field fld;
        internal string text;

        /// <summary>
        /// A ComboBox shows ToString, so the list displays text.
        /// </summary>
        public override string ToString()
        {
            return text;
        }

        public ComboSearchItems(Field fld, string textToShowInCombo)
        {
            this.fld = fld;
            this.text = textToShowInCombo;
        }
    }
}
