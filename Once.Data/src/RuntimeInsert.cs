/*
 * Provides a ToolStrip host for a NumericUpDown, and PanelOptions, a radio-button group that acts
 * as an IEntradas input for a foreign-key field. PanelOptions makes one radio per row of the
 * derived field's table, labels it with the row's descriptor column and keeps the row's
 * primary-key value in the radio's Tag. GetValue and SetValue then read and select through those
 * Tags, and the panel's Name and Tag identify the base field.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Once.Lib;

namespace Once.Data {
	internal class ToolStripNumericUpDown : ToolStripControlHost {
    public ToolStripNumericUpDown(): base(new NumericUpDown()) {}

    public NumericUpDown EditingControl {
      get { return Control as NumericUpDown; }
    }
  }

	internal class PanelOptions : Panel, IEntradas {
		Label lbl;
		Field cpoTablaDerivada;
		Field cpoTablaBase;

		public Field CpoTablaDerivada {
			get { return cpoTablaDerivada; }
			internal set { cpoTablaDerivada = value; }
		}

		public Field CpoTablaBase{
			get { return cpoTablaBase; }
			internal set { cpoTablaBase = value; }
		}

		/**********************
		 * IMPLEMENTO IENTRADAS
		 **********************/
		public PanelOptions(Field cpoTablaDerivada, Field cpoTablaBase, RadioButton molde) {
			// Ensures only the first radio created starts checked.
			bool first = true;
			this.CpoTablaBase = cpoTablaBase;
			this.CpoTablaDerivada = cpoTablaDerivada;

			this.AutoSize = true;
			this.Name = cpoTablaBase.Name;

			int maxLen = 0;
			// The row lookup in both loops uses the derived table's descriptor column.
			string visiTablaDerivada = cpoTablaDerivada.Table.GetDescriptor().Name;
			string visiMetida = "";
	
			// pos advances 20 px per radio button, starting at y = 20.
			int pos = 20;
			// Both loops walk this same row set: the first measures the labels and the second
			// builds the radios.
			DataTable options = cpoTablaDerivada.Table.Select() ;
			foreach (DataRow row in options.Rows) {
				visiMetida = row[visiTablaDerivada].ToString();
				if (visiMetida.Length > maxLen) maxLen = visiMetida.Length;
			}
			// The width allows the longest label in "A" widths plus 30 px; for example, 10
			// characters at 7 px gives 100 px. A height of 0 leaves the height unlimited.
			this.MaximumSize = new Size(maxLen * TextRenderer.MeasureText("A", Control.DefaultFont).Width + 30, 0);

			foreach (DataRow row in options.Rows) {
				visiMetida = row[visiTablaDerivada].ToString();
				RuntimeRadioButton newRadio = new RuntimeRadioButton(cpoTablaBase.Name, visiMetida);
				newRadio.AutoSize = true;
				// The radio's Tag keeps the row's primary-key value; GetValue returns it and
				// SetValue matches against it.
				newRadio.Tag = row[cpoTablaDerivada.Table.GetPK().Name];//AQUI VA AL VALOR REAL
					
				newRadio.Location = new Point(30, pos);

				// With at least one row, one radio is always checked, so GetValue returns a key.
				if (first) { newRadio.Checked = true; first = false; };

				this.Controls.Add(newRadio);
				pos += 20;
			}
			
			// For example, 3 rows place radios at y 20, 40 and 60, leave pos at 80 and set Height
			// to 100; an empty table gives Height 40 and no radios.
			this.Height = pos + 20;
			this.Tag  = CpoTablaBase;
		}

    public object GetValue() {
      foreach (Control c in this.Controls) {
        // Returns the Tag of the first checked radio; with no rows, it returns null.
        if (c is RadioButton && ((RadioButton)c).Checked) {
          return c.Tag ;
        }
      }
      return null;//ninguno está checkeado.
    }

		public void SetValue(object valor) {
			if (valor != null) {
				foreach (Control c in this.Controls) {
					// object.Equals needs the same boxed type, so Int32 5 does not match an Int64
					// 5 Tag and nothing changes; the cast assumes every child is a RadioButton,
					// which the constructor alone adds.
					if (object.Equals(c.Tag, valor)) {
						((RadioButton)c).Checked = true;
					}
				}
			}
		}

		public Field GetCampo() { return CpoTablaBase; }

		public Control GetControl() {
			return this;
		}

		public TableLayoutDataPanel GetTableLayoutDataPanel() {
			// The walk starts at Parent, so the panel must already be placed inside a
			// TableLayoutDataPanel; otherwise it reaches null and throws NullReferenceException.
			Control tmp = this.Parent;
			while (!(tmp is TableLayoutDataPanel)) {
				tmp = tmp.Parent;
			}
			return (TableLayoutDataPanel)tmp;
		}

		public Control GetInputControl() { return this; }
		
        public bool EsValorVacio() {
            return false;
        }

		public void SetLabel(Label lbl) {
			this.lbl = lbl;
		}

		public virtual void SetComoSalida() { }

    public virtual void SetComoEntrada() { }


		public RuntimeEntryPanel GetRuntimeEntryPanel() {
      // Same Parent walk, ending at a RuntimeEntryPanel.
      Control tmp = this.Parent;
      while (!(tmp is RuntimeEntryPanel)) {
        tmp = tmp.Parent;
      }
      return (RuntimeEntryPanel)tmp;
		}

		public void SetReadOnly(bool sino) {
      throw new Exception("The method or operation is not implemented.");
    }

    public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert() {
      throw new Exception("The method or operation is not implemented.");
    }

    public Label GetLabel() {
      throw new Exception("The method or operation is not implemented.");
    }
  }
}
