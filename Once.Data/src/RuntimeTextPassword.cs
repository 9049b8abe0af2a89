/*
 * Adapts a two-box password panel to the entry-field interface. The value is the first password,
 * and SetValue writes the same text into both boxes. Read-only mode works by swallowing key events
 * on both boxes rather than through a ReadOnly property. Width is derived from the field's maximum
 * length, and ancestor lookups walk the Parent chain as in the other entry controls.
 */
using System;
using System.Windows.Forms;
using Once.Lib.Controls;
using System.Drawing;

namespace Once.Data
{
    class RuntimeTextPassword : PasswordPanel, IEntradas
    {
        /// <param name="maxLen">De la capacidad del campo en la tabla en la BD</param>
        public RuntimeTextPassword(string fieldFullName, int maxLen, int height)
        {
            txtPas.MaxLength = maxLen;
            txtRev.MaxLength = maxLen;
            int caracteresVisibles = maxLen;
            // Width is maxLen times the width of "j" in the default font, with no cap, so a
            // 20-character field is 20 such widths wide; height only fills the Size and is never
            // applied.
            Size size = TextRenderer.MeasureText("j", Control.DefaultFont);
            size = new Size(caracteresVisibles * size.Width, height);
            this.Width = size.Width;

            this.Name = fieldFullName;
        }
        #region IEntradas Members

        public object GetValue()
        {
            // Returns only the first box; the revision text is not part of the value.
            return Pass;
        }

        public void SetValue(object valor)
        {
            if (valor != null)
            {
                // Both boxes get the same text so they start out matching; null clears both.
                this.Pass = valor.ToString();
                this.PassRevision = valor.ToString();
            }
            else 
            {
                this.Pass = "";
                this.PassRevision = "";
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
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public bool EsValorVacio()
        {
            // Emptiness is judged on the first box alone.
            if (this.Pass == "")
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
            // The control must sit inside a RuntimeEntryPanel; if none is found, the walk reaches
            // null and throws.
            while (!(p is RuntimeEntryPanel))
                p = p.Parent;
            return (RuntimeEntryPanel)p;
        }

        public void SetReadOnly(bool sino)
        {
            if (sino)
            {
                // Any earlier subscription is removed first, so repeated calls with true keep
                // only one of them.
                txtPas.KeyPress -= new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtRev.KeyPress -= new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtPas.KeyDown -= new KeyEventHandler(txtPas_KeyDown);
                txtRev.KeyDown -= new KeyEventHandler(txtPas_KeyDown);
                // Both handlers set Handled on every key in either box, which keeps typing out
                // while read-only.
                txtPas.KeyPress += new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtRev.KeyPress += new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtPas.KeyDown += new KeyEventHandler(txtPas_KeyDown);
                txtRev.KeyDown += new KeyEventHandler(txtPas_KeyDown);
                
            }
            else
            {
                // Removing a handler that was never added does nothing, so passing false is
                // harmless on a control that was never read-only.
                txtPas.KeyPress -= new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtRev.KeyPress -= new KeyPressEventHandler(RuntimeTextPassword_KeyPress);
                txtPas.KeyDown -= new KeyEventHandler(txtPas_KeyDown);
                txtRev.KeyDown -= new KeyEventHandler(txtPas_KeyDown);
            }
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

        void txtPas_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        void RuntimeTextPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

    }



    
}
