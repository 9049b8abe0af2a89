/*
 * A table-layout panel bound to one Table that loads a record's values into its entry controls,
 * clears them, and finds entries by field name. CargarEntradas builds the list of entries under
 * the panel once, drops entries bound to other tables, and loads the record by primary key if it
 * exists or blanks the entries if it does not. It then refills each contained grid with the
 * related rows filtered on the key. A flag makes any nested call made during a load return at
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Once.Lib;
using Once.Lib.Controls;

namespace Once.Data {
    [ToolboxItemAttribute(false)]
    internal class TableLayoutDataPanel : DegradeTableLayoutPanel {
        readonly Table table;
        public Control primeroEnFoco;
        /// <summary>
        /// Each call to NuevaListaDeCombosParaValidarBachesEnCarga appends a new inner list here.
        /// </summary>
        internal List<List<RuntimeComboBox>> listaDeCombosParaValidarBachesEnCarga = new List<List<RuntimeComboBox>>();
        /// <summary>
        /// True while CargarEntradas runs; the finally block resets it even when loading throws.
        /// </summary>
        bool bloqueo;

        /// <summary>
        /// Built on first use by CargarEntradas or LimpiarEntradas and reused afterwards; entries
        /// from other tables are removed from it on the first load.
        /// </summary>
        List<IEntradas> listaEntradas;

        internal Table Table {
            get {
                return table;
            }
        }

        #region .......................................Metodos..............................................
        /// <summary>
        /// Crea una nueva lista de combos a validar en la carga y la registra en el panel.
        /// </summary>
        /// <returns></returns>
        internal List<RuntimeComboBox> NuevaListaDeCombosParaValidarBachesEnCarga() {
            // The list returned is the same instance that was registered, so combos the caller
            // adds to it appear in the panel's collection.
            List<RuntimeComboBox> lista = new List<RuntimeComboBox> ();
            listaDeCombosParaValidarBachesEnCarga.Add(lista);
            return lista;
        }

        /// <summary>
        /// Depth-first search for the first control whose Name matches exactly; returns null when
        /// none does.
        /// </summary>
        Control GetEntryR(string fieldFullName, Control searchIn) {
            Control ctrlBuscado = null;
            if (searchIn.Name == fieldFullName) {
                ctrlBuscado = searchIn;
            } else {
                foreach (Control ctr in searchIn.Controls) {
                    ctrlBuscado = GetEntryR(fieldFullName, ctr);
                    if (ctrlBuscado != null) {
                        break;
                    }
                }
            }
            return ctrlBuscado;
        }

        /// <summary>
        /// Climbs from the found control to its nearest RuntimeEntryPanel; if there is none, the
        /// walk reaches null and throws NullReferenceException.
        /// </summary>
        internal RuntimeEntryPanel GetRuntimeEntryPanel(string fieldFullName) {
            Control entry = GetEntry(fieldFullName);
            Control rep = entry;
            //entry puede ser RuntimePanel (los que tienen flags) o directamente el control, entonces busco recursivamente
            while (rep is RuntimeEntryPanel == false) {
                rep = rep.Parent;
            }
            return ((RuntimeEntryPanel)rep);
        }
        #endregion

        public TableLayoutDataPanel(Table table) {
            this.table = table;
            this.Name = table.Name;
            // Starts with no rows.
            this.RowCount = 0;
        }

        #region .......................................Metodos..............................................
        public void CargarEntradas(Object valorPK) {
            // A call arriving while a load is already running is ignored.
            if (bloqueo) {
                return;
            }
            bloqueo = true;
            try {
            if (listaEntradas == null) {
                listaEntradas = Mind.GetIEntradasR(this);
            }

            //Si tiene archivos relacionados, y esos archivos están sin guardar previamente en la creación del form
            //(por ejemplo añadir un registro por primera vez con "virtual sets"), esa info se pierde.
            List<IEntradas> listaNueva = new List<IEntradas>();
            foreach (IEntradas ientry in listaEntradas) {
                if (!ientry.GetCampo().Table.Name.Equals(this.table.Name, StringComparison.InvariantCultureIgnoreCase)) {
                    listaNueva.Add(ientry);
                }
            }

            // Removal is done in a second loop because removing items from a list while iterating
            // it with foreach throws InvalidOperationException.
            foreach (IEntradas ent in listaNueva) {
                listaEntradas.Remove(ent);
            }
            if (table.Exists(table.GetPK().Name, valorPK)) {
                table.Load(valorPK);
                Mind.CargarEntradas(listaEntradas);
                table.LimpiarPuerto();
            } else {
                // When no row has this key, every entry is set to an empty string.
                LimpiarEntradas();
            }


            List<Control> listaGrillas = new List<Control>();
            Mind.GetEntradasR(this, ref listaGrillas, Mind.GetEntradaRGrillas.UnicamenteGrillas);
            
            // Each grid is emptied and then refilled with the rows whose related field equals the
            // key.
            foreach (RuntimeGridView grilla in listaGrillas) {
                grilla.Rows.Clear();            
                DataTable dtbaux = grilla.RelatedField.Table.SelectJoin(grilla.RelatedField.FullName + " = " + GetValorFiltro(valorPK));
                grilla.RelatedField.Table.CargarGrilla(grilla, dtbaux); 
            }
            } finally {
                bloqueo = false;
            }
        }

        /// <summary>
        /// Strings are quoted with single quotes doubled, so O'Neil becomes 'O''Neil'; other values
        /// use ToString, so 42 stays 42. A null key throws.
        /// </summary>
        private static string GetValorFiltro(Object valor) {
            string texto = valor as string;
            if (texto != null) {
                return "'" + texto.Replace("'", "''") + "'";
            }
            return valor.ToString();
        }

        public void LimpiarEntradas() {
            if (listaEntradas == null) {
                listaEntradas = Mind.GetIEntradasR(this);
            }
            foreach (IEntradas ientry in listaEntradas) {
                ientry.SetValue("");
            }
        }

        public Control GetEntry(String fieldFullName) {
            // Searches every nested level; if no control has this name, indexing the empty result
            // throws IndexOutOfRangeException.
            Control ctr= base.Controls.Find(fieldFullName, true)[0];
            if (ctr is RuntimeEntryPanel) {
                return ((RuntimeEntryPanel)ctr).GetControl;
            }
            return ctr;
        }

        /// <summary>
        /// Scans direct children from last to first and returns the input control of the first
        /// RuntimeEntryPanel, or the grid of the first RuntimeGridPanel; other controls are
        /// skipped, and null is returned when neither kind is present.
        /// </summary>
        public Control GetUltimoControl() { 
            //Busca el último control y lo devuelve
           for (int i = this.Controls.Count-1; i >=0; --i) {
               Control ctr = this.Controls[i];
               if (ctr is RuntimeEntryPanel) {
                   return ((RuntimeEntryPanel)ctr).GetInputControl;
               }else if (ctr is RuntimeGridPanel) {
                   return ((RuntimeGridPanel)ctr).DataGridView;
               }
            }
           return null;
        }
        #endregion
    }
}
