/*
 * Pairs a display string with a bool so a combo item carries its value.
 */
namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Estructura para guardar los ComboBox items.
    /// </summary>
    internal struct ComboBooleanObject
    {
        internal string text;
        internal bool booleanValue;

        /// <summary>
        /// A ComboBox shows ToString, so only text is visible.
        /// </summary>
        public override string ToString()
        {
            return text;
        }

        public ComboBooleanObject(string text, bool booleanValue)
        {
            this.text = text;
            this.booleanValue = booleanValue;
        }
    }
}
