/*
 * Shows a top-most dialog with a logo and a vertical panel of button-style radio options,
 * optionally separated by text labels. Callers fill the panel through SetTipo, AgregarLabel or
 * AgregarOpcion(es), then show the form. Clicking an option records its 1-based position among the
 * radio buttons and its OptValor, runs its OptFunc if it has one, and closes the form. Callers
 * then read OpcionElegida and ValueElegido.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;
using Once.Data;
using Once.Config;

namespace Once.LogicaGlobal.Template
{
    public partial class DoctorGesDiceForm : Form
    {
        /// <summary>
        /// OpcionElegida de cada respuesta de AutomatizacionRecordatorios (1 = la primera opción).
        /// </summary>
        public enum OpcionesElegidasRespuesta { Si = 1, SiYNoLePreguntesMas = 2 }

        #region Variables

        /// <summary>
        /// Stays -1 when the form closes without any option being clicked.
        /// </summary>
        private int opcionElegida = -1;
        private Object valueElegido;

        #endregion

        #region Propiedades


        public int OpcionElegida
        {
            get { return opcionElegida; }
            set { opcionElegida = value; }
        }

        public Object ValueElegido
        {
            get { return valueElegido; }
        }

        #endregion
      

		/// <summary>
		/// Replaces the designer's default logo by application type; any other type keeps the
		/// designer image.
		/// </summary>
		public DoctorGesDiceForm()
        {
            InitializeComponent();
            #region Logo Dr.Ges
            if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.DoctorGes)
                pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.LogoDr_PNG_EncuadrePerfecto;
            else if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.LogoSelvoLix;
            #endregion
        }      
        
        private void Opciones_Paint(object sender, PaintEventArgs e)
        {
            if (this.DesignMode)
                return;
            // Skipped in the designer; at run time the form background is painted as a gradient
            // from the visual config.
            Degrade.SetDegrade((Control)sender, Config.Config.Cfg.Visual.PanelMedio, e.Graphics);
        }

        public void AgregarOpciones(List<Opcion> opciones)
        {
            foreach (Opcion opt in opciones)
                AgregarOpcion(opt);
        }
        
        public void AgregarOpcion(Opcion opt)
        {
            RadioButton radioBtn = new RadioButton();
            radioBtn.Text = opt.OptText;
            // Keeps each button narrower than the panel. Tag holds the Opcion so SetOptElegido can
            // read its value and function back.
            radioBtn.Width = flowOpciones.Width - 20;
            radioBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            radioBtn.Appearance = Appearance.Button;
            radioBtn.Tag = opt;
            radioBtn.Click += new EventHandler(radioBtn_Click);
            flowOpciones.Controls.Add(radioBtn);
        }

        /// <summary>
        /// Adds a 5-pixel spacer, the text, then a 10-pixel spacer. The text label wraps at the
        /// panel width minus 6; the 0 height in MaximumSize leaves its height unbounded, so it
        /// grows downward.
        /// </summary>
        public void AgregarLabel(String text)
        {            
            Label label = new Label();
            label.Height = 5;
            label.BackColor = Color.Transparent;
            flowOpciones.Controls.Add(label);
            label = new Label();
            label.BackColor = Color.Transparent;
            label.Text = text;
            label.MaximumSize = new System.Drawing.Size(flowOpciones.Width - 6, 0);
            label.AutoSize = true;
            flowOpciones.Controls.Add(label);
            label = new Label();
            label.Height = 10;
            label.BackColor = Color.Transparent;
            flowOpciones.Controls.Add(label);
        }

        private void OpcionesForm_KeyDown(object sender, KeyEventArgs e)
        {
        }
        
        private void radioBtn_Click(object sender, EventArgs e)
        {
            // The clicked button is already checked when Click is raised, so SetOptElegido finds
            // it before the form closes.
            SetOptElegido();
            Close();
        }

        /// <summary>
        /// i counts only RadioButtons, starting at 1, so labels do not shift the number. With one
        /// label block and three options, clicking the third option gives opcionElegida = 3. The
        /// loop stops early only after running a non-null OptFunc.
        /// </summary>
        private void SetOptElegido()
        {
            RadioButton radioBtn;
            Opcion opt;
            int i = 1;
            foreach (Control ctr in flowOpciones.Controls)
            {                
                radioBtn = ctr as RadioButton;
                if (radioBtn != null)
                {
                    if (radioBtn.Checked)
                    {
                        opt = (Opcion)radioBtn.Tag;
                        opcionElegida = i;
                        valueElegido = opt.OptValor;
                        if (opt.OptFunc != null)
                        {
                            opt.OptFunc();
                            break;
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Only AutomatizacionRecordatorios adds content; any other type leaves the panel empty.
        /// The third option, "no", has no matching member in OpcionesElegidasRespuesta.
        /// </summary>
        public void SetTipo(TipoFrmDoctorVetDice tipo)
        {
            List<Opcion> opciones = new List<Opcion>();
            if (tipo == TipoFrmDoctorVetDice.AutomatizacionRecordatorios)
            {
                AgregarLabel("¡Buen día! Hay tareas de mensajería para hoy. ¿Procedo a enviar los mensajes?");
                opciones.Add(new Opcion("Sí, envíalos"));
                opciones.Add(new Opcion("Sí, envíalos y en el futuro hazlo sin preguntar"));
                opciones.Add(new Opcion("Mmm... mejor no, quizás otro día"));
                ActivaOpcion(1); 
            }
            AgregarOpciones(opciones);
        }

        /// <summary>
        /// Unlike SetOptElegido, the position is zero-based and counts every control in the panel,
        /// labels included. A control is checked only if it is a RadioButton sitting at exactly
        /// that position.
        /// </summary>
        private void ActivaOpcion(Int32 indice)
        {
            int i = 0;
            
            foreach (Control ctr in flowOpciones.Controls)
            {
                if ((ctr is RadioButton && i==indice))
                {
                    ((RadioButton)ctr).Checked = true;
                    break;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Holds one choice: its button text, an optional value copied to ValueElegido, and an optional
    /// parameterless Funcion run when it is picked.
    /// </summary>
    public class Opcion
    {
        private string optText = "";
        private string optExplanation = "";
        private Funcion optFunc;
        private Object optValor;

        public string OptText
        {
            get { return optText; }
            set { optText = value; }
        }
        public string OptExplanation
        {
            get { return optExplanation; }
            set { optExplanation = value; }
        }
        public Funcion OptFunc
        {
            get { return optFunc; }
            set { optFunc = value; }
        }
        public Object OptValor
        {
            get { return optValor; }
            set { optValor = value; }
        }

        public Opcion(string texto)
        {
            optText = texto;
        }
        
        /// <summary>
        /// This is the only constructor that sets OptValor; with the other one, ValueElegido ends
        /// up null.
        /// </summary>
        public Opcion(string texto, Object value)
        {
            optText = texto;
            optValor = value;
        }
    }
}
