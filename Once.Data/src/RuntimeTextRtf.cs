/*
 * Adapts a rich-text editor panel to the entry-field interface. The value read and written is the
 * RtfCode markup, read-only mode is set on the inner rich text control, and ancestor lookups walk
 * the Parent chain as in the other entry controls.
 */
using System;
using System.Windows.Forms;
using Once.Lib.Controls;


namespace Once.Data
{
    /// <summary>
    /// Control de entrada de datos del tipo editor RTF
    /// </summary>
    class RuntimeTextRtf : RichTextBoxPanel, IEntradas
    {
        public RuntimeTextRtf(string fieldFullName)
        {
            // The full field name becomes the control name.
            this.Name = fieldFullName;
        }


        #region IEntradas Members

        public object GetValue()
        {
            // The value is the RTF markup, not the plain text.
            return RtfCode;
        }

        public Field GetCampo()
        {
            return (Field)Tag;
        }

       public void SetValue(object valor)
        {
            // Null clears the editor by assigning an empty string.
            if (valor != null)
                this.RtfCode = valor.ToString();
            else
                this.RtfCode = "";
        }

        public Control GetControl()
        {
            return this;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control p = this.Parent;
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public bool EsValorVacio()
        {
            // Emptiness is tested on the control's Text property, not on RtfCode.
            if (this.Text == "")
            {
                return true;
            }
            return false;
        }

        public void SetLabel(Label lbl)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public RuntimeEntryPanel GetRuntimeEntryPanel()
        {
            Control p = this.Parent;
            // Requires a RuntimeEntryPanel ancestor; without one, the walk reaches null and
            // throws.
            while (!(p is RuntimeEntryPanel))
                p = p.Parent;
            return (RuntimeEntryPanel)p;
        }

        public void SetReadOnly(bool sino)
        {
            // Only the inner rich text control is made read-only.
            RtfControl.ReadOnly = sino;
        }

        public RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            Control p = this.Parent;
            while (!(p is RuntimeControls.RuntimeInsert))
                p = p.Parent;
            return (RuntimeControls.RuntimeInsert)p;
        }

        public Label GetLabel()
        {
            //controles como este no contienen label.
            //si se necesita añadir uno, éste no pertenecería a la entrada.
            throw new Exception("The method or operation is not implemented.");
        }

        public Control GetInputControl()
        {
            return this;
        }

        #endregion
    }
}
