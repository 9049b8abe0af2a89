/*
 * Builds the clinic form for one pet from up to five sections, each shown only if the logged-in
 * user has the ver permission for its module. For each allowed section the constructor creates the
 * panel, subscribes to its regABM, wraps it with a title and two images in a Modulo, and registers
 * it through AddModulo. A change in any section is re-raised as this form's own regABM with the
 * form as sender. Two links are always added; one opens an agenda form with the same pet
 * pre-filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SelvoLix.Properties;
using SelvoLix.Agenda;

using Once.Lib;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;

namespace SelvoLix.Clinica
{
    public partial class FrmClinicaAdd : AddForm
    {
        /// <summary>
        /// This parameterless constructor only builds the designer layout; it sets no pet, sections
        /// or links.
        /// </summary>
        public FrmClinicaAdd()
        {
            InitializeComponent();
        }

        public FrmClinicaAdd(string titulo, Icon icono, Mascota mascota)
            : base(titulo, icono)
        {
            InitializeComponent();

            // The pet is stored on the base form before any section is created or added.
            base.Mascota = mascota;

            ClinicaAdd frmCli = null;

            // Each block depends only on its own module's permission; a user with none of them
            // still gets the two links.
            if (LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)EnumModulo._Clinica).ver)
            {
                #region Permiso ver modulo Clinica

                frmCli = new ClinicaAdd();
                frmCli.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);

                // Both images are looked up by resource name and cast to Bitmap, with the _1 image
                // passed before the _0 image.
                Modulo _modulo = new Modulo(Resources.Datos_UsuariosPermisosModulos_clinica,
                                      (Bitmap)Resources.ResourceManager.GetObject("Clinica57x41_1"),
                                      (Bitmap)Resources.ResourceManager.GetObject("Clinica57x41_0"),
                                      frmCli, (int)EnumModulo._Clinica);
                base.AddModulo(_modulo);

                #endregion
            }

            if (LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)EnumModulo._Planificadas).ver)
            {
                #region Permiso ver modulo Planificadas
                Planificadas frmPV = new Planificadas();
                frmPV.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);

                Modulo _modulo = new Modulo(Resources.Datos_UsuariosPermisosModulos_clinica_planificadas,
                                      (Bitmap)Resources.ResourceManager.GetObject("Vacunacion57x41_1"),
                                      (Bitmap)Resources.ResourceManager.GetObject("Vacunacion57x41_0"),
                                      frmPV, (int)EnumModulo._Planificadas);
                base.AddModulo(_modulo);

                #endregion
            }

            if (LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)EnumModulo._EstudiosComplementarios).ver)
            {
                #region EstudiosComplementarios

                EstudiosC _frmEC = new EstudiosC();
                _frmEC.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);

                Modulo _modulo = new Modulo(Resources.Datos_UsuariosPermisosModulos_clinica_ec,
                                            (Bitmap)Resources.ResourceManager.GetObject("EstComp57x41_1"),
                                            (Bitmap)Resources.ResourceManager.GetObject("EstComp57x41_0"),
                                            _frmEC, (int)EnumModulo._EstudiosComplementarios);
                base.AddModulo(_modulo);

                #endregion
            }

            if (LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)EnumModulo._EstudiosPorImagenes).ver)
            {
                #region EstudiosPorImagenes
                EstudiosI _frmEI = new EstudiosI();
                _frmEI.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);

                Modulo _modulo = new Modulo(Resources.Datos_UsuariosPermisosModulos_clinica_ei,
                                            (Bitmap)Resources.ResourceManager.GetObject("EstImg57x41_1"),
                                            (Bitmap)Resources.ResourceManager.GetObject("EstImg57x41_0"),
                                            _frmEI, (int)EnumModulo._EstudiosPorImagenes);
                base.AddModulo(_modulo);
                #endregion
            }

            if (LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)EnumModulo._Hospedajes).ver)
            {
                #region Hospedaje

                Hospedaje _frmH = new Hospedaje();
                // Every section's regABM is routed to the same handler, so the host cannot tell
                // from this form which section changed.
                _frmH.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);

                // Hospedaje uses typed resources, unlike the other sections.
                Modulo _modulo = new Modulo(Resources.propietarios_Hospedaje,
                                            Resources.Hospedaje1,
                                            Resources.Hospedaje0,
                                            _frmH, (int)EnumModulo._Hospedajes);
                base.AddModulo(_modulo);

                #endregion
            }

            // The first link receives a resource value, while the second receives a click handler.
            base.AddLink("Ver enciclopedia", Resources.frmClinicaAdd_linkEnciclopedia);
            base.AddLink("Agendar turno o tarea", new LinkLabelLinkClickedEventHandler(LinkAgendaClicked));
        }

        private void LinkAgendaClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The agenda form starts at the current time and is centred over this form; Show opens
            // it modeless, so this form stays usable.
            FrmAgendaAdd frmAgendaAdd = new FrmAgendaAdd(Resources.Agenda_Agenda, Resources.Icono_Agenda, DateTime.Now);
            Common.CenterForm(FindForm(), frmAgendaAdd);

            // The pet's Id is passed as text to pre-fill the new agenda entry.
            frmAgendaAdd.AddNewSetMascota(Mascota.Id.ToString());

            frmAgendaAdd.Show();
        }

        public void CallBtnPlanificadasClick()
        {
        }

        private void regABM_Event(object sender)
        {
            // The section's sender is replaced by this form, and the null check skips the call
            // when nobody is subscribed.
            if (regABM != null)
                regABM(this);
        }
    }
}
