using System;
using System.Windows.Forms;
using Once.Lib.Controls;


namespace Once.Data
{
    class RuntimeMaskedDate : MaskedDateTimePicker, IEntradas
    {
        #region Construct
        public RuntimeMaskedDate(string fieldFullName)
        {
            //Be carefull Be Carefull Be Carefull! the following code is important and hard to debug. HACKING!!
            //apaño que para evitar el fade si le quitas el enfoque y lo vuelven a coger. No se como funciona.
            //pero los 3 Evenhandler hacen que no desaparezca nunca.
            this.GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);
            // Enter is handled before Esc here, the reverse of RuntimeTextBox. The existing
            // comment says this handler set keeps the picker from fading.
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            this.Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
            //aqui acaba hacking. Be Carefull Be Carefull Be Carefull!!
        }
        #endregion

        #region IEntradas Members
        public object GetValue()
        {
            // DateTime.MinValue stands for "no date", so it is reported as null to callers.
            if (this.Value == DateTime.MinValue)
                return null;
            return this.Value;
        }

       public void SetValue(object valor)
        {
            // Non-dates and null both clear the picker instead of throwing on Parse.
            if (valor != null && Lib.Common.IsDate(valor.ToString()))
            {
                this.Value = DateTime.Parse(valor.ToString());

            }
            else
            {
                // The MinValue sentinel written here is what GetValue and EsValorVacio check for.
                this.Value = DateTime.MinValue; //que no seleccione ningún elemento.
            }

        }

        public Field GetCampo()
        {
            return (Field)this.Tag;
        }

        public Control GetControl()
        {
            return this;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control p = this.Parent;
            // Requires a TableLayoutDataPanel ancestor.
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public bool EsValorVacio()
        {
            if (this.Value == DateTime.MinValue)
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
            // Requires a RuntimeEntryPanel ancestor.
            while (!(p is RuntimeEntryPanel))
                p = p.Parent;
            return (RuntimeEntryPanel)p;
        }

        public void SetReadOnly(bool sino)
        {
            this.ReadOnly = sino;
        }

        public RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            Control p = this.Parent;
            // Requires a RuntimeInsert ancestor.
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
