/*
 * Combines a multiline text box and an envelope button into one entry field for email addresses.
 * The button is enabled only while the text passes the comma-separated email check, and a click
 * re-checks the text and then hands it to the default installed mail program. The IEntradas
 * members forward to the inner text box, so value, emptiness, read-only state and ancestor lookups
 * all come from it, while GetControl returns this wrapper and GetInputControl the inner box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.Properties;

namespace Once.Data
{
    /// <summary>
    /// Campo entrada de datos que representa una dirección email. Tiene un botón para enviarlo vía correo electrónico
    /// </summary>
    class RuntimeEmailTextBox : UserControl, IEntradas
    {
        protected Button btnEmail;
        private StringTextBox txt;
        internal StringTextBox TextBox
        {
            get { return txt; }
        }
        public RuntimeEmailTextBox(string fieldFullName, int maxLen, int height)
        {
            this.SuspendLayout();

            this.Padding = new Padding(0);
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;

            // As a LongStringTextBox, the inner box is multiline and 32 pixels high.
            txt = new LongStringTextBox(fieldFullName, maxLen, height);
            txt.Location = new Point(0, 0);
            txt.Margin = new Padding(0, 0, 2, 0);
            txt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txt.TabIndex = 0;

            btnEmail = new Button();
            btnEmail.Margin = new Padding(0);
            btnEmail.Size = new System.Drawing.Size(36, 23);
            btnEmail.Image = Resources.Envelope2;
            btnEmail.Location = new Point(txt.Width + 2, -1);
            // With Top|Right anchoring, the button stays at the right edge while the text box,
            // anchored on all sides, stretches.
            btnEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEmail.TabStop = false;

            // The wrapper is sized to hold both: text width + 2 + 36 wide and text height + 1
            // high, for example 33 pixels high for the 32-pixel box.
            this.Size = new System.Drawing.Size(txt.Width + 2 + btnEmail.Width, txt.Height + 1);
            this.Controls.Add(txt);
            this.Controls.Add(btnEmail);

            this.ResumeLayout(false);
            this.PerformLayout();


            this.Name = fieldFullName;

            btnEmail.Click += new EventHandler(btnEmail_Click);
            // The button starts disabled because the new text box is empty; txt_TextChanged
            // re-evaluates it on every change, including changes made through SetValue.
            btnEmail.Enabled = false;
            txt.TextChanged += new EventHandler(txt_TextChanged);
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            btnEmail.Enabled = false;
            if (Lib.Common.IsCommaSeparatedEmailList(txt.Text))
            {
                btnEmail.Enabled = true;
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (Lib.Common.IsCommaSeparatedEmailList(txt.Text))
            {
                Lib.Mail.Email.SendEmailViaDefaultInstalledSoft(txt.Text, "");
            }
            else
            {
                DisplayMessages.Informacion(Resources.err_EmailInvalido);
            }
        }

        private void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
        {
        }


        #region IEntradas Members

        public object GetValue()
        {
            return txt.GetValue();
        }

        public void SetValue(object valor)  
        {
            txt.SetValue(valor);           
        }

        public Field GetCampo()
        {
            // Copies the wrapper's Tag down, so the inner box's own GetCampo, which reads its Tag,
            // returns the same Field; the cast fails if Tag holds something other than a Field.
            txt.Tag = this.Tag;
            return (Field)this.Tag;
        }

        public Control GetControl()
        {
            return this;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            return txt.GetTableLayoutDataPanel();
        }

        public RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            return txt.GetRuntimeInsert();
        }

        public Label GetLabel()
        {
            return txt.GetLabel();
        }

        public bool EsValorVacio()
        {
            return txt.EsValorVacio();
        }

        public void SetReadOnly(bool sino)
        {
            txt.SetReadOnly(sino);
        }

        public RuntimeEntryPanel GetRuntimeEntryPanel()
        {
            return txt.GetRuntimeEntryPanel();
       }

        public Control GetInputControl()
        {
            return txt;
        }

        #endregion
    }
}
