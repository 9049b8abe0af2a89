using Once.LogicaGlobal.Properties;
using System.Drawing;
using Once.LogicaGlobal.Template;

namespace Once.LogicaGlobal
{
    /// <summary>
    /// Clase que contiene la definición de los avisos mostrados en la notificación
    /// </summary>
    public class NotificacionItem
    {
        /// <summary>
        /// Cada notificación debe tener un tipo.
        /// </summary>
        private TipoNotificacion tipoNotificacion;

        /// <summary>
        /// Tiempo de muestra que tendrá el aviso.
        /// </summary>
        private int tiempoDeMuestra = 120;

        /// <summary>
        /// Id de lnkagenda de la notificación
        /// </summary>
        private object idAgenda;

        /// <summary>
        /// Item de la agenda que ha disparado la notificación
        /// </summary>
        private LogicaGlobal.AgendaClass.TurnosTareasAgenda turnoTareaAgendaAux;

        /// <summary>
        /// Habla la notifiación? Por omisión no
        /// </summary>
        private bool speak = false;

        /// <summary>
        /// Tiempo que lleva cada notificación mostrándose.
        /// </summary>
        private int tiempoTranscurrido;

        /// <summary>
        /// Panel (control) que se muestra en pantalla.
        /// </summary>
        private Once.LogicaGlobal.Template.AvisosPrincipal showPanel;

        /// <summary>
        /// Imagen (en bitmap) que mostrará la notificación.
        /// </summary>
        private Bitmap imagen;

        /// <summary>
        /// Mensaje que mostrará la notificación.
        /// </summary>
        private string mensaje = "";

        /// <summary>
        /// TipoNotificacion Tipo de notificación.
        /// </summary>
        public Once.LogicaGlobal.TipoNotificacion TipoNotificacion
        {
            set { tipoNotificacion = value; }
            get { return tipoNotificacion; }
        }

        /// <summary>
        /// IDAgenda Indicador único del registro lnkagenda que ha originado la notificación.
        /// </summary>
        public object IDAgenda
        {
            get { return idAgenda; }
            set { idAgenda = value; }
        }

        /// <summary>
        /// Datos del registro lnkagenda que ha originado la notificación.
        /// </summary>
        public LogicaGlobal.AgendaClass.TurnosTareasAgenda TurnoTareaAgendaAux
        {
            set { turnoTareaAgendaAux = value; }
            get { return turnoTareaAgendaAux; }
        }

        /// <summary>
        /// TiempoDeMuestra Indica el tiempo, del total, que permanecerá la notificación activa.
        /// </summary>
        public int TiempoDeMuestra
        {
            set { tiempoDeMuestra = value; }
            get { return tiempoDeMuestra; }

        }

        /// <summary>
        /// TiempoTranscurrido Indica cuánto tiempo lleva la notificación mostrándose.
        /// </summary>
        public int TiempoTranscurrido
        {
            set { tiempoTranscurrido = value; }
            get { return tiempoTranscurrido; }
        }

        /// <summary>
        /// ShowPanel Contenedor de la notificación que se mostrará en pantalla.
        /// </summary>
        public Once.LogicaGlobal.Template.AvisosPrincipal ShowPanel
        {
            set { showPanel = value; }
            get { return showPanel; }
        }

        /// <summary>
        /// Speak Virtualización del teclado por voz (TSS).
        /// </summary>
        public bool Speak
        {
            set { speak = value; }
            get { return speak; }
        }

        /// <summary>
        /// Imagen de la notificación. Se mostrará en el PictureBox del panel
        /// </summary>
        public Bitmap Imagen
        {
            set
            {
                imagen = value;
                // Only the panel's PictureBox is updated here. On an item built with the
                // parameterless constructor, the panel is created empty, so a caller must set this
                // after construction for an image to show.
                showPanel.pictureBox1.Image = value;
            }
            get
            {
                return imagen;
            }
        }

        /// <summary>
        /// Mensaje de la notificación que se mostrará en el label del panel
        /// </summary>
        public string Mensaje
        {
            set
            {
                mensaje = value;
                // The label is overwritten directly. A Mensaje set after construction replaces the
                // text the typed constructor composed, but the typed constructor fills only the
                // label, so mensaje stays "" until this setter runs.
                showPanel.label1.Text = value;
            }
            get { return mensaje; }
        }

        /// <summary>
        /// ¿Quiere que se reproduzca un archivo WAVE?
        /// </summary>
        private bool playWave = true;
        /// <summary>
        /// PlayWave
        /// </summary>
        public bool PlayWave
        {
            set { playWave = value; }
            get { return playWave; }
        }
        public NotificacionItem()
            : base()
        {
            // The parameterless constructor leaves the type, agenda item, text and image unset.
            // Only tiempoDeMuestra keeps its field default of 120 and playWave keeps true.
            showPanel = new AvisosPrincipal();
        }
        /// <summary>
        /// The panel is built first because every case below writes into its label and PictureBox.
        /// Any type without a case keeps default text, image and display time.
        /// </summary>
        public NotificacionItem(TipoNotificacion tipoNotificacion, LogicaGlobal.AgendaClass.TurnosTareasAgenda auxTurnoTareaAgenda)
        {
            turnoTareaAgendaAux = auxTurnoTareaAgenda;
            this.tipoNotificacion = tipoNotificacion;
            showPanel = new AvisosPrincipal(tipoNotificacion);
            switch (tipoNotificacion)
            {

                case Once.LogicaGlobal.TipoNotificacion.EnviandoEmail:
                    Speak = false;
                    // The text goes straight to the label and bypasses Mensaje, so the Mensaje
                    // getter still returns "" for this notice.
                    ShowPanel.label1.Text = Once.LogicaGlobal.Properties.Resources.Avisos_EnviandoRecordatorios;
                    if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.DoctorGes)
                    {
                        ShowPanel.pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.Avisos_EnvioCorreo2_48x41;
                    }
                    else
                    {
                        ShowPanel.pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.Avisos_EnvioCorreo_SelvoLix;
                    }
                    // This is the only type that starts the animated dots. It also gets double the
                    // default display time, 240 against 120, which suits a send that may run for a
                    // while.
                    ShowPanel.StartWaitDots();
                    tiempoDeMuestra = 240;

                    break;


                case Once.LogicaGlobal.TipoNotificacion.Alarma:
                    // The agenda item is dereferenced for every agenda-based type, so those types
                    // need a non-null auxTurnoTareaAgenda. Only EnviandoEmail and
                    // RealizandoTareasDia can take null. The text is built as prefix +
                    // service/product + ". " + description + "."; with an empty description it
                    // ends in ". .".
                    showPanel.label1.Text = "Alarma: " + turnoTareaAgendaAux.NombreServicioProducto + ". " + turnoTareaAgendaAux.Descripcion + ".";
                    ShowPanel.pictureBox1.Image = GetImageByAppAgenda();
                    Speak = true;
                    break;


                case Once.LogicaGlobal.TipoNotificacion.DentroDe15:
                    showPanel.label1.Text = "En 15': " + turnoTareaAgendaAux.NombreServicioProducto + ". " + turnoTareaAgendaAux.Descripcion + ".";
                    ShowPanel.pictureBox1.Image = GetImageByAppAgenda();
                    Speak = true;
                    break;


                case Once.LogicaGlobal.TipoNotificacion.DentroDe30:
                    showPanel.label1.Text = "En 30': " + turnoTareaAgendaAux.NombreServicioProducto + ". " + turnoTareaAgendaAux.Descripcion + ".";
                    ShowPanel.pictureBox1.Image = GetImageByAppAgenda();
                    Speak = true;
                    break;


                case Once.LogicaGlobal.TipoNotificacion.EnLaHora:
                    showPanel.label1.Text = "Agenda: " + turnoTareaAgendaAux.NombreServicioProducto + ". " + turnoTareaAgendaAux.Descripcion + ".";
                    ShowPanel.pictureBox1.Image = GetImageByAppAgenda();
                    Speak = true;
                    break;


                case Once.LogicaGlobal.TipoNotificacion.RealizandoTareasDia:
                    showPanel.label1.Text = "Realizando tareas ...";
                    ShowPanel.pictureBox1.Image = GetImageByAppAgenda();
                    // The daily-task notice stays five times the default, 600 against 120, in the
                    // same units TiempoTranscurrido is compared in.
                    tiempoDeMuestra = 600;
                    break;
            }
        }

        /// <summary>
        /// Picks the agenda icon that matches the running application, DoctorGes or any other. The
        /// two resources differ in size, 48x41 and 42x42.
        /// </summary>
        private Image GetImageByAppAgenda()
        {
            if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.DoctorGes)
            {
                return Once.LogicaGlobal.Properties.Resources.Avisos_Agenda_48x41;
            }
            else
            {
                return Once.LogicaGlobal.Properties.Resources.Avisos_Agenda_42x42_SelvoLix;
            }
        }

        /// <summary>
        /// FinalizarMuestra
        /// </summary>
        public bool FinalizarMuestra { set; get; }
    }
}
