using System.Windows.Forms;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Base de los módulos que aloja un AddForm. El formulario llama a Inicializar la primera vez
    /// que muestra el módulo y a UpdateUI las siguientes; regABM avisa de altas, bajas y
    /// modificaciones (es un delegado público: los módulos y sus hijos lo invocan).
    /// </summary>
    public class AddPanel : UserControl
    {
        public LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler regABM;

        private bool inicializado;
        public bool Inicializado { get { return inicializado; } }

        public AddPanel()
        {
            // Tamaño de diseño de los módulos (sus controles anclados lo suponen; AgendaAdd lo repite).
            Size = new System.Drawing.Size(748, 410);
        }

        public virtual void Inicializar()
        {
            inicializado = true;
        }

        /// <summary>
        /// Actualiza la interfaz gráfica; cada módulo la redefine según lo que muestra.
        /// </summary>
        public virtual void UpdateUI()
        {
        }

        /// <summary>
        /// La mascota del AddForm que aloja el módulo, o null fuera de uno.
        /// </summary>
        public Mascota GetMascota()
        {
            AddForm form = FindForm() as AddForm;
            return form == null ? null : form.Mascota;
        }

        /// <summary>
        /// La entidad (tabla e ID) sobre la que trabaja el módulo: la mascota del formulario.
        /// </summary>
        public IDNombre GetTablaEntidad()
        {
            return GetMascota();
        }
    }
}
