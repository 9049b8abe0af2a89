/*
 * A check box input for the runtime insert form that reports its ticked state as a bool field
 * value through IEntradas. It attaches the shared focus and Enter/Esc key handlers from
 * RuntimeInsertCommonFunctions. Its Field is read from Tag, which neither constructor sets, so the
 * creator must assign it. The lookups for the enclosing panel and insert form walk up the parent
 * chain.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Once.Data
{
	/// <summary>
	/// CheckBox que genera acciones de interaccion automaticas durante el RTI (Enfoque, beforeInsert y afterInsert).
	/// </summary>
	class RuntimeCheckBox : CheckBox, IEntradas
	{
		public RuntimeCheckBox()
		{
			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
		}

		/// <summary>
		/// Width starts at 80. When there is text, it becomes the character count times the
		/// measured width of "j" in DefaultFont; for example, "Activo" (6 chars) with a 7 px "j"
		/// gives 42.
		/// </summary>
		public RuntimeCheckBox(string fieldFullName, string checkText)
		{
			Name = fieldFullName;
			Width = 80;
			if (checkText != "")
			{
				Int32 length = checkText.Length;
				Size letra = TextRenderer.MeasureText("j", DefaultFont);
				Size size = new Size(length * letra.Width, 17);
				Width = size.Width;
			}

			Text = checkText;

			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
		}

		#region IEntradas Miembros


		public object GetValue()
		{
			return Checked;
		}

		/// <summary>
		/// Returns null if Tag was never set, and throws InvalidCastException if Tag holds
		/// something other than a Field.
		/// </summary>
		public Field GetCampo()
		{
			return (Field)Tag;
		}

		/// <summary>
		/// Null or an empty string clears the tick. Any other value must be a boxed bool, so a
		/// string such as "true" throws InvalidCastException.
		/// </summary>
		public void SetValue(object valor)
		{
			if (valor == null || valor.ToString() == "")
				Checked = false;
			else
				Checked = (bool)valor;
		}

		public Control GetControl()
		{
			return this;
		}

		public TableLayoutDataPanel GetTableLayoutDataPanel()
		{
			// Assumes the control sits inside a TableLayoutDataPanel; otherwise the walk reaches a
			// null parent and throws NullReferenceException.
			Control c = Parent;
			while (!(c is TableLayoutDataPanel))
			{
				c = c.Parent;
			}
			return (TableLayoutDataPanel)c;
		}

		/// <summary>
		/// An unticked box counts as empty, so a required check box passes only when ticked.
		/// </summary>
		public bool EsValorVacio()
		{
			if (Checked)
				return false;
			else
				return true;
		}

		public RuntimeEntryPanel GetRuntimeEntryPanel()
		{
			Control c = Parent;
			while (!(c is RuntimeEntryPanel))
			{
				c = c.Parent;
			}
			return (RuntimeEntryPanel)c;
		}

		public void SetReadOnly(bool sino)
		{
			Enabled = !sino;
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
