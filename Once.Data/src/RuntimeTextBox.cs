/*
 * Abstract base for single text box entry fields. The constructors attach the shared focus, key,
 * validation and character-filter handlers. The IEntradas members expose Text as the value and the
 * Tag as the Field, and they find the enclosing panels by walking up the Parent chain.
 */
using System;
using System.Windows.Forms;
using Once.Lib;

namespace Once.Data
{
    /// <summary>
    /// Caja de texto generica
    /// </summary>
    abstract class RuntimeTextBox : TextBox, IEntradas
    {
        public RuntimeTextBox()
        {
            this.GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);
            // The Esc/save/new KeyDown handler is attached before the Enter one, so it runs first
            // on each key.
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
            this.KeyPress += new KeyPressEventHandler(Key.PreventSQLReservedCharacters_KeyPress);
            this.Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
        }

        public RuntimeTextBox(string fieldFullName)
        {
            this.Name = fieldFullName;
            this.GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
            this.KeyPress += new KeyPressEventHandler(Key.PreventSQLReservedCharacters_KeyPress);
            this.Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);

            // Only this constructor subscribes the casing handler on lost focus; boxes built with
            // the parameterless constructor get no casing.
            this.LostFocus += new EventHandler(RuntimeInsertCommonFunctions.General_LostFocus_Casing);
        }


        #region IEntradas Members

        public object GetValue()
        {
            return this.Text;
        }

        public Field GetCampo()
        {
            return (Field)this.Tag;
        }

        /// <summary>
        /// Virtual so that DoubleTextBox can format numbers to two decimals; null becomes an empty
        /// string.
        /// </summary>
        public virtual void SetValue(object valor)
        {
            if (valor != null)
                this.Text = valor.ToString();
            else
                this.Text = "";
        }

        public Control GetControl()
        {
            return this;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control p = this.Parent;
            // Walks up from the parent until a TableLayoutDataPanel is found; the control must sit
            // inside one, because reaching the top leaves p null and the next Parent access
            // throws.
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            Control p = this.Parent;
            while (!(p is RuntimeControls.RuntimeInsert))
                p = p.Parent;
            return (RuntimeControls.RuntimeInsert)p;
        }

        public bool EsValorVacio()
        {
            // Only an exact empty string counts as empty; spaces count as a value.
            if (this.Text == "")
            {
                return true;
            }
            return false;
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
            this.ReadOnly = sino;
        }

        public Label GetLabel()
        {
            // The label belongs to the enclosing RuntimeEntryPanel, so the same ancestor rule
            // applies.
            return GetRuntimeEntryPanel().Label;
        }

        public Control GetInputControl()
        {
            return this;
        }

        #endregion
    }
}
