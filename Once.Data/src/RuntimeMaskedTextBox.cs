using System;
using System.Windows.Forms;
using System.Drawing;
using Once.Lib;
using Once.Properties;

namespace Once.Data
{
    /// <summary>
    /// Caja de texto enmascarada para introducción de texto.
    /// </summary>
    class RuntimeMaskedTextBox : MaskedTextBox, IEntradas
    {
        #region properties
        /// <summary>
        /// Si esta propiedad es activada mostrará un pequeño textbox debajo del calendario móvil para escribir números enteros positivos.
        /// Si se escribe un número en este textbox auxiliar y se pulsa la tecla intro se sumará el número de días tecleados que equivalen
        /// al número escrito en el textbox a la fecha selecionada.
        /// </summary>
        private bool incluirSumador = false;
        /// <summary>
        /// Read when the calendar is built on focus, so a change only shows the next time the box
        /// takes focus.
        /// </summary>
        public bool IncluirSumador
        {
            get { return incluirSumador; }
            set { incluirSumador = value; }
        }
        #endregion

        #region construc
        /// <summary>
        /// Como los campos no entran aqui con el nombre de la tabla + el campo, no manejo casingmode
        /// para aplicarlo posterioremente. De todas formas el constructor y sus propiedades serán modificados para
        /// poder entrar el nombre del campo completo.
        /// </summary>
        public RuntimeMaskedTextBox()
        {
            // The mask is dd/mm/yyyy-shaped. EsValorVacio and AjusteCalendario_KeyUp depend on its
            // character positions.
            Mask = "##/##/####"; 
            this.GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            this.Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
            // AjusteCalendario_KeyUp expects the "Calendario" panel that
            // DesplegarCalendario_GotFocus adds to the form on focus.
            this.KeyUp += new KeyEventHandler(AjusteCalendario_KeyUp);
            this.GotFocus += new EventHandler(DesplegarCalendario_GotFocus);
            this.KeyDown += new KeyEventHandler(SeleccionFechaTeclasDireccion_KeyDown);
        }

        public RuntimeMaskedTextBox(string fieldFullName)
        {
            this.Name = fieldFullName;
            // Same handler set as the parameterless constructor, with the field name added.
            Mask = "##/##/####";
            this.GotFocus += new EventHandler(RuntimeInsertCommonFunctions.General_GotFocus);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_Enter);
            this.KeyDown += new KeyEventHandler(RuntimeInsertCommonFunctions.General_KeyDown_EscSaveNew);
            this.Validated += new EventHandler(RuntimeInsertCommonFunctions.Control_Validated);
            this.KeyUp += new KeyEventHandler(AjusteCalendario_KeyUp);
            this.GotFocus += new EventHandler(DesplegarCalendario_GotFocus);
            this.KeyDown += new KeyEventHandler(SeleccionFechaTeclasDireccion_KeyDown);
        }
        #endregion

        #region functions
        //Lo pongo necesariamente aquí para los formatos fecha enmascarados.
        //Hay que estar seguros que se use sólo en maskedtexbox y no en los que ya tienen su propio constructor.
        public object GetValue()
        {
            // A valid date is returned with the current time of day appended, e.g. "05/03/2024"
            // becomes that date at the present clock time. Otherwise the raw masked text is
            // returned.
            if (Common.IsDate(Text))
                return DateTime.Parse(Text + " " + DateTime.Now.TimeOfDay);
            else return Text;            
        }

        public Field GetCampo()
        {
            return (Field)this.Tag;
        }

        public void SetValue(object valor)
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
            while (!(p is TableLayoutDataPanel))
                p = p.Parent;
            return (TableLayoutDataPanel)p;
        }

        public bool EsValorVacio()
        {
            // With the mask and its literals, an untouched box reads as spaces around the slashes.
            if (this.Text == "  /  /")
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
            ReadOnly = sino;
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


        /// <summary>
        /// Down moves the date one day forward and Up one day back. A non-date jumps to the current
        /// date and time.
        /// </summary>
        private void SeleccionFechaTeclasDireccion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                string dia = ((Control)sender).Text;

                // The string written back includes a time part that the mask then truncates to its
                // digit positions.
                if (Common.IsDate(dia))
                {
                    DateTime diadh = DateTime.Parse(dia);
                    diadh = diadh.AddDays(1);
                    ((Control)sender).Text = diadh.ToString();
                }
                else
                {
                    ((Control)sender).Text = DateTime.Now.ToString();
                }

            }
            if (e.KeyCode == Keys.Up)
            {
                string dia = ((Control)sender).Text;
                if (Common.IsDate(dia))
                {
                    DateTime diadh = DateTime.Parse(dia);
                    diadh = diadh.AddDays(-1);
                    ((Control)sender).Text = diadh.ToString();
                }
                else
                {
                    ((Control)sender).Text = DateTime.Now.ToString();
                }
            }

        }


        //Esta es la función más complicada de todas.
        //tenemos el problema del repintado. Si lo que tenemos para calcular y meter el calendario es el control
        //es decir, el inputbox, el control puede quedarse a medias por encima de otra ventana que se haya 
        //abierto o algo asi.
        //Entonces para solucionar esto, desplegamos el calendario sobre el "form", que es el control más grande
        //que hemos encontrado. La única cosa que no termina que es que el tamaño del form no contempla la decoración
        //del form, con lo cual el control se sale de la aplicación. Pero si el calendario estuviera siempre a la
        //dcha del input no sucederia esto.
        /// <summary>
        /// Por favor, esta no se puede reestructurar, esta es como yo quiero y punto. Se tiene que ejecutar una última vez
        /// con l que participaron en el diseño, a ver si no queda lo suficientemente fundonal.
        /// </summary>
        private void DesplegarCalendario_GotFocus(object sender, EventArgs e)
        {
            // A new panel and calendar are built on every focus, after any popup left on the form
            // by an earlier focus has been removed.
            Panel panel = new Panel();
            MonthCalendar mc = new MonthCalendar();

            MaskedTextBox cajaTexto = (MaskedTextBox)sender;
            // The popup is attached to the form, so it can draw outside the box's own container.
            Form formPrincipal = cajaTexto.FindForm();
            QuitarCalendarios(formPrincipal);

            // The panel and the calendar share the name "Calendario". Lookups rely on it both at
            // form level and inside the panel.
            panel.Name = "Calendario";
            mc.Name = "Calendario";
            panel.Visible = false;
            mc.TabStop = false;
            
            // The calendar carries its source box in Tag, so dtp_DateSelected can write the date
            // back to it.
            mc.Tag = sender;
            panel.AutoSize = true;
            // Width is the calendar's minus 5. AutoSize may still grow the panel to fit its
            // children.
            panel.Size = new Size(mc.Width - 5, mc.Height);
            panel.Controls.Add(mc);
            panel.BorderStyle = BorderStyle.FixedSingle;

            if (incluirSumador)
            {
                Button btn = new Button();
                btn.Name = "btnSumador";
                btn.Top = mc.Bottom + 2;
                // The button is aligned before it is shrunk, so it ends 7 pixels left of the
                // calendar's right edge.
                btn.Left = mc.Width - btn.Width;
                btn.Click += new EventHandler(btn_Click);
                btn.Height -= 3;
                btn.Width -= 7;
                btn.Text = Resources.g_Sumar;
                panel.Controls.Add(btn);

                TextBox txt = new TextBox();
                txt.Name = "txtSumador";
                txt.Width = 60;
                // Five characters allow up to 99999 days, or -9999 with the sign.
                txt.MaxLength = 5;
                txt.Top = mc.Bottom + 2;
                txt.Left = btn.Left - 2 - txt.Width;
                txt.TextAlign = HorizontalAlignment.Right;
                txt.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustSignedInteger_KeyPress);
                panel.Controls.Add(txt);

                // The panel grows by the row height plus 4: 2 pixels of gap above the row and 2
                // below.
                panel.Height += txt.Height + 4;
            }




            // The panel is added before positioning, so BringToFront puts it above the form's
            // existing controls.
            formPrincipal.Controls.Add(panel);
            panel.BringToFront();



            Point coor = Common.GetControlPos(cajaTexto);
            panel.Left = coor.X;
            //tenemos que ubicarlo en una posición que esté relaitvizada a donde se ha hecho click..
            if ((formPrincipal.Height - (coor.Y + cajaTexto.Height + 3)) > panel.Height)
            {
                panel.Top = (coor.Y + cajaTexto.Height) + 3;
            }
            else
            {
                // Placed above using the calendar height only, so the adder row may overlap the
                // box.
                panel.Top = (coor.Y - 3) - (mc.Height);
            }

            mc.DateSelected += new DateRangeEventHandler(dtp_DateSelected);
            mc.LostFocus += new EventHandler(dtp_LostFocus);

            panel.Visible = true;


        }

        private static void QuitarCalendarios(Form formulario)
        {
            foreach (Control c in formulario.Controls.Find("Calendario", false))
            {
                formulario.Controls.Remove(c);
                formulario.BeginInvoke(new MethodInvoker(c.Dispose));
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            // The "txtSumador" lookup only finds a control when the adder was built, and the
            // button exists only in that case.
            TextBox txt = (TextBox)btn.Parent.Controls["txtSumador"];


            // A non-numeric entry is ignored. A negative number moves the date back.
            if (Common.IsNumeric(txt.Text))
            {
                int dias = Convert.ToInt32(txt.Text);
                MonthCalendar mc = (MonthCalendar)btn.Parent.Controls["Calendario"];

                // Only SelectionStart is moved. MonthCalendar keeps its selection range valid.
                mc.SelectionStart = mc.SelectionStart.AddDays(dias);
            }

        }






        private void cajaTexto_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void AjusteCalendario_KeyUp(object sender, KeyEventArgs e)
        {
            MaskedTextBox inpFecha = (MaskedTextBox)sender;
            // Takes the first "Calendario" control on the form. If none exists, panel is null and
            // the next line throws.
            Panel panel = (Panel)inpFecha.FindForm().Controls["Calendario"];
            MonthCalendar cal = (MonthCalendar)panel.Controls["Calendario"];

            // Characters 0–1 are the day. An invalid combination such as day 31 in a 30-day month
            // throws, and the empty catch ignores it.
            if (Common.IsNumeric(inpFecha.Text.Substring(0, 2)) && int.Parse(inpFecha.Text.Substring(0, 2)) >= 1)
            {
                try
                {
                DateTime dia = new DateTime(
                        cal.SelectionStart.Year,
                        cal.SelectionStart.Month,
                        int.Parse(inpFecha.Text.Substring(0, 2)));
                cal.SelectionStart = dia;
                cal.SelectionEnd = dia;
                }
                catch { }
            }
            // Characters 3–4 are the month, applied with the calendar's current day and year.
            if (Common.IsNumeric(inpFecha.Text.Substring(3, 2))  && int.Parse(inpFecha.Text.Substring(3, 2)) >= 1)
            {
                try
                {
                DateTime dia = new DateTime(
                        cal.SelectionStart.Year,
                        int.Parse(inpFecha.Text.Substring(3, 2)),
                        cal.SelectionStart.Day);
                cal.SelectionStart = dia;
                cal.SelectionEnd = dia;
                }
                catch { }
            }
            // Characters 6–9 are the year, only once the text is 10 characters long. This line
            // assumes the field name is correct.
            if (inpFecha.Text.Length == 10 && Common.IsNumeric(inpFecha.Text.Substring(6, 4)))
            {
                try
                {
                    DateTime dia = new DateTime(
                        int.Parse(inpFecha.Text.Substring(6, 4)),
                        cal.SelectionStart.Month,
                        cal.SelectionStart.Day);
                    cal.SelectionStart = dia;
                    cal.SelectionEnd = dia;
                }
                catch { }
            }
        }

        private void dtp_LostFocus(object sender, EventArgs e)
        {
            //Por ahora no hacemos nada.
        }

        /// <summary>
        /// Si se da el evento DateSelected de tipo DateRangeevent, ocultamos el calendario,
        /// canviamos el texto del resto de cajas, y transladamos el enfoque a la caja siguiente.
        /// </summary>
        public virtual void dtp_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The calendar's Tag was set to the originating box when the popup was built.
            RuntimeMaskedTextBox inpFecha = (RuntimeMaskedTextBox)((MonthCalendar)sender).Tag;
            
            //cambamos la propiedad del item seleccionadao.
            inpFecha.Text = e.Start.ToString();
            // Focus returns to the box before the popup is removed, so the Tab sent next moves on
            // from the box.
            inpFecha.Focus();

            //ocultamos los controles "Calendario"
            Form formulario = inpFecha.FindForm();
            // Every "Calendario" popup on the form is removed, including any built by the focus
            // above.
            QuitarCalendarios(formulario);
            // SendKeys posts a Tab, so focus advances to the next control after the date is
            // accepted.
            SendKeys.Send("{TAB}");

        }




        #endregion
    }
}
