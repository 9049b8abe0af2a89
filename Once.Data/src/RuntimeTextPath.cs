/*
 * Adapts a path text box with a search button to the entry-field interface. The value is the Path
 * string, and emptiness and SetValue both work on Path. Read-only mode locks the inner text box
 * and disables the search button, and ancestor lookups walk the Parent chain.
 */
using System;
using System.Windows.Forms;
using Once.Lib.Controls;


namespace Once.Data
{
    /// <summary>
    /// Control de entrada de datos tipo TextPath
    /// </summary>
    class RuntimeTextPath : TextBoxPath, IEntradas
    {
        public RuntimeTextPath(string fieldFullName)
        {
            // The field's full name becomes the control name, as in the other entry controls.
            this.Name = fieldFullName;
        }


        #region IEntradas Members

        public object GetValue()
        {
            return Path;
        }

        public void SetValue(object valor)
        {
            // Null is stored as an empty string, which EsValorVacio then reports as empty.
            if (valor != null)
                this.Path = valor.ToString();
            else
                this.Path = "";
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
            // Requires a TableLayoutDataPanel ancestor; without one, the walk reaches null and
            // throws.
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public bool EsValorVacio()
        {
            if (this.Path == "")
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
            while (!(p is RuntimeEntryPanel))
                p = p.Parent;
            return (RuntimeEntryPanel)p;
        }

        public void SetReadOnly(bool sino)
        {
            // Both parts are switched together, so the path can be neither typed nor browsed while
            // read-only.
            TextBox.ReadOnly = sino;
            btnSearch.Enabled = !sino;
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
