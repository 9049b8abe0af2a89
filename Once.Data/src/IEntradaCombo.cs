using System.Collections.Generic;
using System.Windows.Forms;

namespace Once.Data
{
    /// <summary>
    /// Interfaz que deben implmentar los controles que hereden del control Combo
    /// </summary>
    /// <remarks>
    /// Existen dos presentaciones del campo, según el modo :<br>
    /// - Simple Busqueda : Un solo campo textual MostrarEn y se modificn ambos campos<br />
    /// - Concatenacion de Campos : Se muestra por un lado la lista de descriptores concatenados y por el otro el campo de referencia (cpoTblBase)
    /// </remarks>
    internal interface IEntradaCombo
    {
        /// <summary>
        /// Field in the derived table that the combo writes.
        /// </summary>
        Field GetCpoTablaDerivada();
        /// <summary>
        /// Field in the base table the combo refers to.
        /// </summary>
        Field GetCpoTablaBase();
        string GetText();
        void SetText(string texto);
        /// <summary>
        /// Extra controls shown alongside the combo in the concatenated-fields mode.
        /// </summary>
        List<Control> GetControlesDerivados();
        object GetItemData();
        void SetItemData(object valor);
        Table GetPuerto();

        /// <summary>
        /// Recupera control base Combo
        /// </summary>
        /// <returns></returns>
        RuntimeComboBox GetRuntimeCombo();
    }
}
