using System.Windows.Forms;

namespace Once.Data
{
    /// <summary>
    /// Common contract for a runtime entry: value, field, hosting controls and read-only state.
    /// </summary>
    internal interface IEntradas
    {
        object GetValue();
        void SetValue(object valor);
        Field GetCampo();
        Control GetControl();
        TableLayoutDataPanel GetTableLayoutDataPanel();
        Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert();
        Label GetLabel();
        /// <summary>
        /// Lets validation test for an empty entry without knowing the control type.
        /// </summary>
        bool EsValorVacio();
        void SetReadOnly(bool sino);


        /// <summary>
        /// Return the control that hosting a RuntimeControl Entry -> Ex: SetReadOnly
        /// </summary>
        /// <returns></returns>
        RuntimeEntryPanel GetRuntimeEntryPanel();

        /// <summary>
        /// Retorna sólo el control de ingreso hosteado por RuntimeEntryPanel
        /// </summary>
        /// <returns></returns>
        Control GetInputControl();



    }
}
