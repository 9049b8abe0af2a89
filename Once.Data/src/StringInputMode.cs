using System;

namespace Once.Data
{
    /// <summary>
    /// Posibles formas de representar entradas para control RuntimeControls.String.
    /// </summary>
    public enum StringInputMode
    {
        /// <summary>
        /// Text is first, so a default value of this enum means Text.
        /// </summary>
        Text,
        PathToFile,
        Rtf,
        Password,
        PathToImage,
        PathToFixImage,
        LongText,
        EmailText,
        MemoBox = LongText,
        /// <summary>
        /// Usado en el campo de contraseña de Usuarios
        /// </summary>
        ComboBox = Password
    }
}
