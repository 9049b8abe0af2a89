using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;
using Microsoft.Office.Interop.Access.Dao;

namespace Once.Data
{
	/// <summary>
	/// Combo que genera acciones de interaccion automaticas durante el RTI (Enfoque, beforeInsert y afterInsert).
	/// </summary>
	class RuntimeComboBox : ComboBox, IEntradas, IEntradaCombo
	{
		#region Miembros

		/// <summary>
		/// El campo perteneciente a la tabla base.
		/// </summary>
		private Field baseField;
		/// <summary>
		/// El campo perteneciente a la tabla relacionada.
		/// </summary>
		private Field relatedField;
		/// <summary>
		/// Campos controles de entrada derivados cuya información obtenemos de la tabla relacionada por codificacion
		/// </summary>
		List<Control> controlesDerivados = new List<Control>();
		/// <summary>
		/// Propiedad publica
		/// </summary>
		public Field BaseField
		{
			get { return baseField; }
			internal set { baseField = value; }
		}

		/// <summary>
		/// Propiedad publica
		/// </summary>
		public Field RelatedField
		{
			get { return relatedField; }
			internal set { relatedField = value; }
		}

		/// <summary>
		/// Campos controles de entrada derivados cuya información obtenemos de la tabla relacionada por codificacion
		/// </summary>
		public List<Control> ControlesDerivados
		{
			get { return controlesDerivados; }
		}

		int jumpFkFields;

		public int JumpFkFields
		{
			get { return jumpFkFields; }
			set { jumpFkFields = value; }
		}

		internal TextBox txtValorParaReadOnly;

		#endregion

		public RuntimeComboBox()
		{ 
		
		}

		/// <summary>
		/// Tag holds the base field so GetCampo returns the foreign key field of the base table,
		/// not the field of the related table.
		/// </summary>
		public RuntimeComboBox(string fieldFullName, Field baseField, Field relatedField)
		{
			Name = fieldFullName;
			Tag = baseField;			
			this.baseField = baseField;
			this.relatedField = relatedField;

			GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);			
			KeyDown += new KeyEventHandler(ComboEnter_KeyDown);
			KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
			KeyPress += new KeyPressEventHandler(Once.Lib.Key.PreventSQLReservedCharacters_KeyPress);

			SelectedIndexChanged += new EventHandler(BusquedaDerivado_SelectedIndexChanged);			
		}

		#region Interfaz

		public object GetValue()
		{
			return Text;
		}

		/// <summary>
		/// A value missing from the list is added as a new item and then selected, so restoring a
		/// stored key always ends in a selection.
		/// </summary>
		public void SetValue(object valor)
		{
			if (valor != null && valor.ToString() != "")
			{
				int indice = ComboList.IndexByItemData(valor, this);
				if (indice == -1)//valor no aparece en combo. Lo agregamos y seleccionamos
				{
					Items.Add(new ComboList.ComboBoxItem(valor, Text));
					SelectedIndex = ComboList.IndexByItemData(valor, this);
				}
				else//seleccionamos el existente
					SelectedIndex = indice;
			}
			else
			{
				SelectedIndex = -1;
				Text = "";
			}
		}

		public Field GetCampo()
		{
			return (Field)Tag;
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

		public bool EsValorVacio()
		{
			if (Text == "")
				return true;
			else
				return false;
		}

		public void SetLabel(Label lbl)
		{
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
		/// Both branches are the same apart from the flag; a DropDown combo has its read-only state
		/// handled by the entry panel, and any other style is only enabled or disabled.
		/// </summary>
		public void SetReadOnly(bool sino)
		{
			if (sino)
			{
				//Cuando queremos un combo de busqueda readonly, en lugar de poner readonly el combo ponemos en lugar de este
				//un textbox de sólo lectura. Cuando lo ponemos editable ponemos de vuelta el combo y lo relleamos con los
				//datos del textbox readonly, por qué hacemos esto?. Sencillo, el combo de busqueda en el formulario nos sirve
				//de nada, lo que realmente nos interesa es el valor de la clave primaria de la tabla relacionada para poder hacer
				//las relaciones de clave ajena. Si ponemos el combo simplemente en readonly este queda deshabilitado y en por consecuencia
				//el codigo no nos devolverá nunca el valor de la clave primaria que realmente nos interesa sino que nos devolvería -1
				if (DropDownStyle == ComboBoxStyle.DropDown)
					GetRuntimeEntryPanel().SetReadOnlyCombito(sino);
				else
					Enabled = !sino;
			}
			else
			{
				if (DropDownStyle == ComboBoxStyle.DropDown)
					GetRuntimeEntryPanel().SetReadOnlyCombito(sino);
				else
					Enabled = !sino;
			}
		}

		public void SetText(string texto)
		{
			if (texto != null)
				Text = texto.ToString();
		}
		public Field GetCpoTablaDerivada()
		{
			return RelatedField;
		}

		public Field GetCpoTablaBase()
		{
			return BaseField;
		}

		public string GetText()
		{
			return Text;
		}

		public List<Control> GetControlesDerivados()
		{
			return ControlesDerivados;
		}

		public object GetItemData()
		{
			return ItemData;
		}

		public void SetItemData(object valor)
		{
			if (valor != null)
				SelectedIndex = ComboList.IndexByItemData(valor, this);
			else
				Text = "";
		}

		public Table GetPuerto()
		{
			return BaseField.Table;
		}

		public RuntimeComboBox GetRuntimeCombo()
		{
			return this;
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
			return GetRuntimeEntryPanel().Label;
		}

		#endregion

		/// <summary>
		/// An item whose ItemData is -1 has no known key, so the key is looked up in the related
		/// table by the typed text matched against its descriptor field; ItemData must parse as
		/// Int64 or this throws.
		/// </summary>
		public object ItemData
		{
			get
			{
				ComboList.ComboBoxItem cm = this.SelectedItem as ComboList.ComboBoxItem;
				if (cm != null)
                {
                    if (Int64.Parse(cm.ItemData.ToString()) != -1)
                        return cm.ItemData;
                    else
                    {
                        String strEjePrin = RelatedField.Table.GetDescriptor().Name;
                        return RelatedField.Table.FindScalar(strEjePrin, this.Text, RelatedField.Table.GetPK().Name);
                    }
                }
				else
					return null; 
			}
		}

		/// <summary>
		/// Asks the related table once for every derived field and fills each control; a field
		/// missing from the result gets null, which clears it.
		/// </summary>
		private void CargarDerivados(object valorPK)
		{
			if (ControlesDerivados.Count == 0)
				return;

			List<string> campos = new List<string>();
			foreach (IEntradas c in ControlesDerivados)
			{
				campos.Add(c.GetCampo().Name);
			}

			Dictionary<string, object> derivados = RelatedField.Table.GetCamposValores(valorPK, campos);//obtenemos los valores derivados

			foreach (IEntradas c in ControlesDerivados)//cargamos los controles derivados con sus valores correspondientes
			{
				object valor = null;
				derivados.TryGetValue(c.GetCampo().Name, out valor);
				c.SetValue(valor);
			}
		}

		/// <summary>
		/// Derived combos are cleared by index, since SetValue("") on them would go through the
		/// empty branch and do the same more slowly.
		/// </summary>
		private void BorrarDerivados()
		{
			foreach (IEntradas c in ControlesDerivados)
			{
				if (!(c is IEntradaCombo))
					c.SetValue("");
				else
					((IEntradaCombo)c).GetRuntimeCombo().SelectedIndex = -1;
			}
		}

		private void UnLockDerivados()
		{
			foreach (IEntradas c in ControlesDerivados)
			{
				if (c is TextBoxBase)
					((TextBoxBase)c).ReadOnly = false;
				else if (c is Control)
					((Control)c).Enabled = true;
			}
		}

		private void LockDerivados()
		{
			foreach (IEntradas c in ControlesDerivados)
			{
				if (c is TextBoxBase)
					((TextBoxBase)c).ReadOnly = true;
				else if (c is Control)
					((Control)c).Enabled = false;
			}
		}

		/// <summary>
		/// Enter is turned into Tab moves; with an existing value chosen it moves jumpFkFields+1
		/// times, passing over the derived fields. For example, jumpFkFields = 2 sends three tabs.
		/// </summary>
		private void ComboEnter_KeyDown(object sender, KeyEventArgs e)
		{
			ComboBox cmb = (ComboBox)sender;
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				if (jumpFkFields != 0 && cmb.FindStringExact(cmb.Text) != -1)//si no es -1, quiere decir que se ha seleccionado un valor existente, por lo tanto tiene pleno derecho a saltar los campos derivados si están de solo lectura
				{
					for (int i = 0; i <= jumpFkFields; i++)
					{
						SendKeys.Send("{TAB}");
					}
				}
				else
					SendKeys.Send("{TAB}");
			}
			//cualquier otra tecla que no sea enter
			if (cmb.FindStringExact(cmb.Text) == -1)//se está tecleando una nueva cadena para buscar, por lo tanto borramos derivados.
			{
				BorrarDerivados();
				UnLockDerivados();
			}
		}

		/// <summary>
		/// Derived fields are locked only for DropDownList, where the value must come from the
		/// list; with DropDown the user may still edit them.
		/// </summary>
		private void BusquedaDerivado_SelectedIndexChanged(object sender, EventArgs e)
		{
			RuntimeComboBox cmb = (RuntimeComboBox)sender;
			if (cmb.ItemData != null)
			{
				CargarDerivados(cmb.ItemData);
				if (DropDownStyle == ComboBoxStyle.DropDownList)//solo lock si el combo tiene estilo dropdownlist.
					LockDerivados();
			}
			else
				BorrarDerivados();
		}

        #region IEntradas Miembros


        public Control GetInputControl()
        {
            return this;
        }

        #endregion
    }
}
