/*
 * A radio button input that reports its Checked state as a bool value. Unlike the other inputs, it
 * takes its Field from the parent's Tag, so all buttons placed in one container resolve to the
 * same Field. It attaches the shared focus and Enter/Esc key handlers, and finds its enclosing
 * panels by walking up the parent chain.
 */
using System;
using System.Windows.Forms;

namespace Once.Data
{
	/// <summary>
	/// RadioButton que genera acciones de interaccion automaticas durante el RTI (Enfoque, beforeInsert y afterInsert).
	/// </summary>
	class RuntimeRadioButton : RadioButton, IEntradas
	{
		public RuntimeRadioButton()
		{
			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
		}

		public RuntimeRadioButton(string fieldFullName, string radioText)
		{
			Name = fieldFullName;
			Text = radioText;
			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
		}

		#region IEntradas Miembros

		public object GetValue()
		{
			return this.Checked;
		}

		public Field GetCampo()
		{
			// The parent must carry a Field in its Tag; a different object there throws
			// InvalidCastException.
			return (Field)Parent.Tag;
		}

		/// <summary>
		/// Null leaves the current state unchanged, whereas the check box unchecks on null. A
		/// non-bool value throws InvalidCastException. Setting true with AutoCheck on also unchecks
		/// the sibling radio buttons in the same container.
		/// </summary>
		public void SetValue(object valor)
		{
			if (valor != null)
				this.Checked = (bool)valor;
		}

		public Control GetControl()
		{
			return this;
		}

		public TableLayoutDataPanel GetTableLayoutDataPanel()
		{
			Control c = Parent;
			while (!(c is TableLayoutDataPanel))
			{
				c = c.Parent;
			}
			return (TableLayoutDataPanel)c;
		}

		/// <summary>
		/// Never reports empty, so required-field checks never flag a radio button.
		/// </summary>
		public bool EsValorVacio()
		{
			return false;
		}

		public RuntimeEntryPanel GetRuntimeEntryPanel()
		{
			// Assumes an ancestor RuntimeEntryPanel exists; otherwise the walk reaches a null
			// parent and throws NullReferenceException.
			Control c = Parent;
			while (!(c is RuntimeEntryPanel))
			{
				c = c.Parent;
			}
			return (RuntimeEntryPanel)c;
		}

		public void SetReadOnly(bool sino)
		{
            this.Enabled = !sino;
		}

		public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert()
		{
			Control c = Parent;
			while (!(c is Once.Data.RuntimeControls.RuntimeInsert))
			{
				c = c.Parent;
			}
			return (Once.Data.RuntimeControls.RuntimeInsert)c;
		}

		public Label GetLabel()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

        #region IEntradas Miembros


        public Control GetInputControl()
        {
            return this;
        }

        #endregion
    }
}
