using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Filtros de teclado (manejadores KeyPress/KeyDown) y comportamientos de teclado para formularios.
    /// </summary>
    public static class Key
    {
        /// <summary>
        /// Nombre del último control hijo que tomó el foco, dentro de un contenedor preparado con SetLastEnter.
        /// </summary>
        public static string lastEnterControlName = "";

        /// <summary>
        /// Manejador que convierte Enter en Tab (el mismo que asigna SetTabToEnter).
        /// </summary>
        public static readonly KeyEventHandler tabToEnter = TabToEnter_KeyDown;

        #region KeyPress

        public static void JustInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        public static void JustSignedInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !EsSignoValido(sender, e.KeyChar);
        }

        public static void JustDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !EsSeparadorValido(sender, e);
        }

        public static void JustSignedDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !EsSeparadorValido(sender, e) && !EsSignoValido(sender, e.KeyChar);
        }

        /// <summary>
        /// Impide escribir comillas, que cortarían los literales de texto SQL.
        /// </summary>
        public static void PreventSQLReservedCharacters_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'' || e.KeyChar == '"') e.Handled = true;
        }

        // El signo menos sólo al principio y una vez.
        private static bool EsSignoValido(object sender, char c)
        {
            TextBoxBase txt = sender as TextBoxBase;
            return c == '-' && (txt == null || (txt.SelectionStart == 0 && !txt.Text.Contains("-")));
        }

        // Punto o coma se escriben como el separador decimal de la cultura, una sola vez.
        private static bool EsSeparadorValido(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '.' && e.KeyChar != ',') return false;
            string separador = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (((Control)sender).Text.Contains(separador)) return false;
            e.KeyChar = separador[0];
            return true;
        }

        #endregion

        #region KeyDown

        /// <summary>
        /// Enter pasa al control siguiente (Mayús+Enter, al anterior).
        /// </summary>
        public static void TabToEnter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            Control ctl = (Control)sender;
            Control raiz = (Control)ctl.FindForm() ?? ctl.Parent;
            if (raiz != null) raiz.SelectNextControl(ctl, !e.Shift, true, true, true);
            e.Handled = e.SuppressKeyPress = true;
        }

        public static void EscClose_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape) return;
            Form form = sender as Form ?? ((Control)sender).FindForm();
            if (form != null) form.Close();
        }

        public static bool IsDirectionKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
            }
            return false;
        }

        #endregion

        #region Preparación de formularios

        /// <summary>
        /// Enter actúa como Tab en los controles dados y, dentro de los contenedores, en todos sus controles,
        /// salvo botones, grillas y textos multilínea, donde Enter conserva su función.
        /// </summary>
        public static void SetTabToEnter(params Control[] controles)
        {
            foreach (Control ctl in controles)
            {
                if (ctl is ContainerControl || ctl is Panel || ctl is GroupBox || ctl is TabControl)
                    SetTabToEnter(ctl.Controls.Cast<Control>().ToArray());
                else if (!(ctl is IButtonControl || ctl is DataGridView || (ctl is TextBoxBase && ((TextBoxBase)ctl).Multiline)))
                {
                    ctl.KeyDown -= tabToEnter;
                    ctl.KeyDown += tabToEnter;
                }
            }
        }

        /// <summary>
        /// Esc cierra el formulario.
        /// </summary>
        public static void SetEscToClose(Form form)
        {
            if (form == null) return;
            form.KeyPreview = true;
            form.KeyDown -= EscClose_KeyDown;
            form.KeyDown += EscClose_KeyDown;
        }

        /// <summary>
        /// Ordena las tabulaciones según la posición: de arriba hacia abajo y de izquierda a derecha, en cada contenedor.
        /// </summary>
        public static void SetTabOrderI(Control contenedor)
        {
            int i = 0;
            foreach (Control ctl in contenedor.Controls.Cast<Control>().OrderBy(c => c.Top).ThenBy(c => c.Left).ToList())
            {
                ctl.TabIndex = i++;
                SetTabOrderI(ctl);
            }
        }

        /// <summary>
        /// Registra en lastEnterControlName el nombre del control hijo directo que toma el foco.
        /// </summary>
        public static void SetLastEnter(Control contenedor)
        {
            foreach (Control ctl in contenedor.Controls)
            {
                ctl.Enter -= LastEnter_Enter;
                ctl.Enter += LastEnter_Enter;
            }
        }

        private static void LastEnter_Enter(object sender, System.EventArgs e)
        {
            lastEnterControlName = ((Control)sender).Name;
        }

        /// <summary>
        /// Los cuadros de texto seleccionan todo su contenido al tomar el foco.
        /// </summary>
        public static void SetSelectAllOnEnter(Control contenedor)
        {
            foreach (Control ctl in contenedor.Controls)
            {
                if (ctl is TextBoxBase)
                {
                    ctl.Enter -= SelectAll_Enter;
                    ctl.Enter += SelectAll_Enter;
                }
                SetSelectAllOnEnter(ctl);
            }
        }

        private static void SelectAll_Enter(object sender, System.EventArgs e)
        {
            TextBoxBase txt = (TextBoxBase)sender;
            txt.BeginInvoke((MethodInvoker)txt.SelectAll);
        }

        #endregion
    }
}
