/*
 * A WinForms panel that records boarding stays for the pet returned by GetMascota. Load calls
 * UpdateUI, which warns when no kennels are configured, refills the grid with today's boarders and
 * sets the buttons from the pet's boarding state. The check-in and reservation handlers run
 * Validar and turn the days-or-date text into an exit date. They then insert a stay of their own
 * type in the chosen kennel and call UpdateUI again. Discharge skips validation and also ends by
 * calling UpdateUI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Once.LogicaGlobal.Template;
using static SelvoLix.Logica;
using Once.LogicaGlobal;
using Once.Lib;
using SelvoLix.Properties;
using Once.Config;

namespace SelvoLix.Clinica
{
    /// <summary>
    /// Boarding screen for the current pet: check-in, reservation, discharge and the day's
    /// boarders.
    /// </summary>
    public class Hospedaje : AddPanel
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblEntrada;
        private System.Windows.Forms.DateTimePicker dtpEntrada;
        private System.Windows.Forms.Label lblDias;
        private System.Windows.Forms.TextBox txtDiasFecha;
        private System.Windows.Forms.Label lblCanil;
        private System.Windows.Forms.TextBox txtCanil;
        private System.Windows.Forms.DataGridView grd;
        private System.Windows.Forms.Button btnAlta;
        private System.Windows.Forms.Button btnReserva;
        private System.Windows.Forms.Button btnHospedaje;

        public Hospedaje()
        {
            InitializeComponent();
            // Hooking Load means the grid and buttons are filled the first time the panel is
            // shown, not only after an action.
            this.Load += new EventHandler(Hospedaje_Load);
        }

        #region Metodos Base
        public override void Inicializar()
        {
            base.Inicializar();
            // Each Inicializar resets the entry date to today, so an earlier pick does not carry
            // over.
            dtpEntrada.Value = DateTime.Today;
            Key.SetTabToEnter(this);
            Key.SetEscToClose(this.FindForm());
        }

        public override void UpdateUI()
        {
            base.UpdateUI();
            // Warn here because Validar refuses every kennel while the count is zero or less.
            if (Once.Config.Config.Cfg.General.HospedajeCantidadCaniles <= 0)
                DisplayMessages.Informacion(Resources.Hospedaje_AgregarCaniles);
            // The grid lists boarders from today, not from the picked entry date.
            Lg.Propietarios.CargarGrillaHospedaje(grd, DateTime.Today);
            SetBotones();
        }

        /// <summary>
        /// A boarded pet can only be discharged. A pet with a reservation can be discharged or
        /// checked in. Any other pet can be checked in or reserved.
        /// </summary>
        private void SetBotones()
        {
            // The boarded check runs first, so a pet that is both boarded and holding a
            // reservation shows only Alta.
            if (Lg.Propietarios.EsMascotaHospedada(GetMascota().Id))
            {
                btnAlta.Enabled = true;
                btnHospedaje.Enabled = false;
                btnReserva.Enabled = false;
            }
            else if (Lg.Propietarios.EsMascotaConReservaHospedaje(GetMascota().Id))
            {
                btnAlta.Enabled = true;
                btnHospedaje.Enabled = true;
                btnReserva.Enabled = false;
            }
            else
            {
                btnAlta.Enabled = false;
                btnHospedaje.Enabled = true;
                btnReserva.Enabled = true;
            }
        }

        #endregion

        #region ABM

        private void btnHospedaje_Click(object sender, EventArgs e)
        {
            if (!Validar()) return;
            DateTime fec;
            // A number counts days from the entry date: an entry on the 10th with "3" gives an
            // exit on the 13th. Any other text is taken as the exit date itself.
            if (Common.IsNumeric(txtDiasFecha.Text))
                fec = dtpEntrada.Value.AddDays(Int32.Parse(txtDiasFecha.Text));
            else
                fec = DateTime.Parse(txtDiasFecha.Text);

            // Validar has already proven the kennel text numeric and within 1 to
            // HospedajeCantidadCaniles, so this parse gets the same value it checked.
            Lg.Propietarios.InsertMascotasHospedaje(GetMascota().Id, dtpEntrada.Value, fec, PropietariosClass.TiposHospedaje.Hospedaje, int.Parse(txtCanil.Text));
            // Reload the grid and buttons so the new stay is shown and a second insert is blocked.
            UpdateUI();
        }

        private bool Validar()
        {
            // An empty field is rejected before the date-or-number test, so the user sees the same
            // message and the focus lands on the same field.
            if (txtDiasFecha.Text == "")
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.Hospedaje_DiasFechaSalida);
                txtDiasFecha.Focus();
                return false;
            }
            // Accept the text only when it reads as exactly one of a date or a number, so the
            // IsNumeric branch in the click handlers picks one meaning.
            if (!(Common.IsDate(txtDiasFecha.Text) ^ Common.IsNumeric(txtDiasFecha.Text)))
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.Hospedaje_DiasFechaSalida);
                txtDiasFecha.Focus();
                return false;
            }
            if (!Common.IsNumeric(txtCanil.Text))
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.Hospedaje_Canil);
                txtCanil.Focus();
                return false;
            }
            int canil = int.Parse(txtCanil.Text);
            // Kennels are numbered from 1 to HospedajeCantidadCaniles. With no kennels configured,
            // every number is rejected.
            if (canil <= 0 || canil > Once.Config.Config.Cfg.General.HospedajeCantidadCaniles)
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.Hospedaje_Canil);
                txtCanil.Focus();
                return false;
            }
            return true;
        }

        private void btnReserva_Click(object sender, EventArgs e)
        {
            if (!Validar()) return;
            DateTime fec;
            // The exit date is worked out the same way as in btnHospedaje_Click; the two handlers
            // differ only in the stay type passed to InsertMascotasHospedaje.
            if (Common.IsNumeric(txtDiasFecha.Text))
                fec = dtpEntrada.Value.AddDays(Int32.Parse(txtDiasFecha.Text));
            else
                fec = DateTime.Parse(txtDiasFecha.Text);

            Lg.Propietarios.InsertMascotasHospedaje(GetMascota().Id, dtpEntrada.Value, fec, PropietariosClass.TiposHospedaje.Reserva, int.Parse(txtCanil.Text));
            UpdateUI();
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            // Discharge uses only the pet id, so it works whatever the text fields hold and is not
            // blocked by Validar.
            Lg.Propietarios.DarAltaMascotaHospedada(GetMascota().Id);
            // Refreshing recomputes the buttons from the pet's new state. For example, a pet just
            // discharged from a stay no longer matches the boarded branch of SetBotones.
            UpdateUI();
        }

        #endregion

        private void Hospedaje_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            // Only container-owned components are released here; the child controls added in
            // InitializeComponent are disposed through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// The tab order runs through the entry date, the days/date box and the kennel box, then
        /// Reserva, Hospedaje and Alta. All three buttons are anchored bottom-right, so they move
        /// when the panel is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEntrada = new System.Windows.Forms.Label();
            this.dtpEntrada = new System.Windows.Forms.DateTimePicker();
            this.lblDias = new System.Windows.Forms.Label();
            this.txtDiasFecha = new System.Windows.Forms.TextBox();
            this.lblCanil = new System.Windows.Forms.Label();
            this.txtCanil = new System.Windows.Forms.TextBox();
            this.grd = new System.Windows.Forms.DataGridView();
            this.btnAlta = new System.Windows.Forms.Button();
            this.btnReserva = new System.Windows.Forms.Button();
            this.btnHospedaje = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEntrada
            // 
            this.lblEntrada.AutoSize = true;
            this.lblEntrada.Location = new System.Drawing.Point(3, 9);
            this.lblEntrada.Name = "lblEntrada";
            this.lblEntrada.Size = new System.Drawing.Size(44, 13);
            this.lblEntrada.TabIndex = 0;
            this.lblEntrada.Text = "Entrada";
            // 
            // dtpEntrada
            // 
            this.dtpEntrada.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEntrada.Location = new System.Drawing.Point(53, 9);
            this.dtpEntrada.Name = "dtpEntrada";
            this.dtpEntrada.Size = new System.Drawing.Size(115, 20);
            this.dtpEntrada.TabIndex = 0;
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.Location = new System.Drawing.Point(174, 9);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new System.Drawing.Size(99, 13);
            this.lblDias.TabIndex = 2;
            this.lblDias.Text = "Dias / Fecha salida";
            // 
            // txtDiasFecha
            // 
            this.txtDiasFecha.Location = new System.Drawing.Point(279, 9);
            this.txtDiasFecha.Name = "txtDiasFecha";
            this.txtDiasFecha.Size = new System.Drawing.Size(111, 20);
            this.txtDiasFecha.TabIndex = 1;
            // 
            // lblCanil
            // 
            this.lblCanil.AutoSize = true;
            this.lblCanil.Location = new System.Drawing.Point(396, 9);
            this.lblCanil.Name = "lblCanil";
            this.lblCanil.Size = new System.Drawing.Size(30, 13);
            this.lblCanil.TabIndex = 4;
            this.lblCanil.Text = "Canil";
            // 
            // txtCanil
            // 
            this.txtCanil.Location = new System.Drawing.Point(432, 8);
            this.txtCanil.Name = "txtCanil";
            this.txtCanil.Size = new System.Drawing.Size(59, 20);
            this.txtCanil.TabIndex = 2;
            // 
            // grd
            // 
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new System.Drawing.Point(6, 35);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(739, 372);
            this.grd.TabIndex = 6;
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlta.Location = new System.Drawing.Point(677, 6);
            this.btnAlta.Margin = new System.Windows.Forms.Padding(1, 2, 3, 3);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(68, 23);
            this.btnAlta.TabIndex = 5;
            this.btnAlta.Text = "Alta";
            this.btnAlta.UseVisualStyleBackColor = true;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnReserva
            // 
            this.btnReserva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReserva.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnReserva.Location = new System.Drawing.Point(533, 6);
            this.btnReserva.Margin = new System.Windows.Forms.Padding(1, 2, 3, 3);
            this.btnReserva.Name = "btnReserva";
            this.btnReserva.Size = new System.Drawing.Size(68, 23);
            this.btnReserva.TabIndex = 3;
            this.btnReserva.Text = "Reserva";
            this.btnReserva.UseVisualStyleBackColor = false;
            this.btnReserva.Click += new System.EventHandler(this.btnReserva_Click);
            // 
            // btnHospedaje
            // 
            this.btnHospedaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHospedaje.BackColor = System.Drawing.Color.Blue;
            this.btnHospedaje.ForeColor = System.Drawing.Color.White;
            this.btnHospedaje.Location = new System.Drawing.Point(605, 6);
            this.btnHospedaje.Margin = new System.Windows.Forms.Padding(1, 2, 3, 3);
            this.btnHospedaje.Name = "btnHospedaje";
            this.btnHospedaje.Size = new System.Drawing.Size(68, 23);
            this.btnHospedaje.TabIndex = 4;
            this.btnHospedaje.Text = "Hospedaje";
            this.btnHospedaje.UseVisualStyleBackColor = false;
            this.btnHospedaje.Click += new System.EventHandler(this.btnHospedaje_Click);
            // 
            // Hospedaje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnHospedaje);
            this.Controls.Add(this.btnReserva);
            this.Controls.Add(this.btnAlta);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.txtCanil);
            this.Controls.Add(this.lblCanil);
            this.Controls.Add(this.txtDiasFecha);
            this.Controls.Add(this.lblDias);
            this.Controls.Add(this.dtpEntrada);
            this.Controls.Add(this.lblEntrada);
            this.Name = "Hospedaje";
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
