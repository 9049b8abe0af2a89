/*
 * A date input that can also show no value at all. It remembers the display format it was given
 * (initFormat/initCustomFormat). To show a blank, it switches to a custom format of a single
 * space, and it puts the remembered format back whenever a date is set or the control is made
 * editable again. It uses the shared focus, Enter/Esc and Validated handlers from
 * RuntimeInsertCommonFunctions, and finds its enclosing panels by walking up the parent chain.
 */
using System;
using System.Windows.Forms;

namespace Once.Data
{
	/// <summary>
	/// DateTimePicker que genera acciones de interaccion automaticas durante el RTI (Enfoque, beforeInsert y afterInsert).
	/// </summary>
	class RuntimeDateTimePicker : DateTimePicker, IEntradas
	{
		/// <summary>
		/// This is the format that SetValue and SetReadOnly(false) restore. The parameterless
		/// constructor captures the control's own defaults here.
		/// </summary>
		DateTimePickerFormat initFormat;
		string initCustomFormat;

		public RuntimeDateTimePicker()
		{
			initFormat = Format;
			initCustomFormat = CustomFormat;
			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
			Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
		}

		public RuntimeDateTimePicker(string fieldFullName, DateTimePickerFormat initFormat, string initCustomFormat)
		{
			Name = fieldFullName;

			this.initFormat = initFormat;
			this.initCustomFormat = initCustomFormat;

			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
			Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
		}

		#region IEntradas Miembros


		/// <summary>
		/// Only the optional check box can express "no date". Without it, Value is returned even
		/// while the picker displays blank after SetValue(null).
		/// </summary>
		public object GetValue()
		{
			if (ShowCheckBox)
			{
				if (Checked)
					return this.Value;
				else
					return null;
			}
			else
				return Value;
		}

		public Field GetCampo()
		{
			return (Field)Tag;
		}

		/// <summary>
		/// The remembered format is restored before Value is assigned, so the date is shown in the
		/// expected layout. Convert.ToDateTime accepts a DateTime or a parsable string and throws
		/// FormatException for anything else.
		/// </summary>
		public void SetValue(object valor)
		{
			if (valor != null && valor.ToString() != "")
			{
				Format = initFormat;
				CustomFormat = initCustomFormat;
				Value = Convert.ToDateTime(valor); // Mono lee Text sólo con el formato exacto del control
				Checked = true;
			}
			else
			{
				Text = "";
				Checked = false; // .NET unchecks on an empty Text; Mono does not
				Format = DateTimePickerFormat.Custom;
				// A single-space custom format makes the picker render as blank while still
				// holding a date internally.
				CustomFormat = " ";
			}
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
		/// Mirrors GetValue: without ShowCheckBox the picker never counts as empty.
		/// </summary>
		public bool EsValorVacio()
		{
			if (ShowCheckBox)
			{
				if (Checked)
					return false;
				else
					return true;
			}
			else
				return false;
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

		/// <summary>
		/// Making it read-only leaves the current format alone, so a blank display stays blank.
		/// Making it editable restores the initial format, so the held date becomes visible again.
		/// </summary>
		public void SetReadOnly(bool sino)
		{
			Enabled = !sino;
			if (!sino)
			{
				Format = initFormat;
				CustomFormat = initCustomFormat;
				Invalidate(); // Mono does not repaint on a new custom format
			}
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
