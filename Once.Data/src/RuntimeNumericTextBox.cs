using System.Windows.Forms;

namespace Once.Data
{
    /// <summary>
    /// Control entrada de datos generico, para entrar valores numericos.
    /// </summary>
    abstract class RuntimeNumericTextBox : RuntimeTextBox
    {
        public RuntimeNumericTextBox()
            : base()
        {
        }
        public RuntimeNumericTextBox(string fieldFullName)
            : base(fieldFullName)
        {
        }

        /// <summary>
        /// Esto se ejecuta al editar un numerico desde la grid de edición, en el caso de que además tenga una columna
        /// calculada en función de él.
        /// </summary>
        private void CamposCalculados_KeyUp(object sender, KeyEventArgs e)
        {
            //calculo de campos calculados
            TextBox caja = (TextBox)sender;
            // A grid editing control and a standalone entry find their Table differently, so both
            // are resolved before recalculating.
            RuntimeGridView grid = null;
            Table tabla = null;
            if (sender is IDataGridViewEditingControl) //sender es un control de edición grid
            {
                grid = (RuntimeGridView)((IDataGridViewEditingControl)sender).EditingControlDataGridView;
                // The Field comes from the Tag of the column under the current cell, so every
                // editable column must carry a Field tag.
                tabla = ((Field)grid.Columns[grid.CurrentCellAddress.X].Tag).Table;
                tabla.Rc.Mind.CalcularCamposCalculados(tabla, grid);
            }
            else //sender no es un control de edición grid
            {
                // Outside a grid, the sender must implement IEntradas for its Field to be reached.
                tabla = ((IEntradas)sender).GetCampo().Table;
                tabla.Rc.Mind.CalcularCamposCalculados(tabla, (Control)sender);
            }
        }
    }

    class IntegerTextBox : RuntimeNumericTextBox
    {
        public IntegerTextBox()
        {
            // Restricts keystrokes to a signed integer, on top of the base reserved-character
            // filter.
            this.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustSignedInteger_KeyPress);
        }

        public IntegerTextBox(string fieldFullName)
            : base(fieldFullName)
        {
            this.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustSignedInteger_KeyPress);
        }
    }

    class DoubleTextBox : RuntimeNumericTextBox
    {
        public DoubleTextBox()
            : base()
        {
            // Restricts keystrokes to a signed decimal.
            this.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustSignedDecimal_KeyPress);
        }

        public DoubleTextBox(string fieldFullName)
            : base(fieldFullName)
        {
            this.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustSignedDecimal_KeyPress);
        }

        public override void SetValue(object valor)
        {
            // Null and empty input both clear the box, so an empty string never reaches
            // decimal.Parse.
            if (valor != null && valor.ToString()!="")
            {
                // Parsing normalises the value to two decimals, e.g. "3.5" shows as "3.50". The
                // parse uses the current culture's separator.
                this.Text = decimal.Parse(valor.ToString()).ToString("f2");
            }
            else
            {
                this.Text = "";
            }
        }

    }
}
