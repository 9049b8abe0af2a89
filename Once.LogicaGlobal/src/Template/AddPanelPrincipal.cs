using System.Windows.Forms;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Base de los módulos (secciones) del formulario principal. El formulario llama a Inicializar
    /// la primera vez que se elige la sección y a UpdateUI las siguientes.
    /// </summary>
    public class AddPanelPrincipal : UserControl
    {
        private bool inicializado;
        public bool Inicializado { get { return inicializado; } }

        public AddPanelPrincipal()
        {
            // Tamaño de diseño de los módulos: el área del formulario principal bajo la barra superior (979 x 694 - 67).
            Size = new System.Drawing.Size(979, 627);
        }

        public virtual void Inicializar()
        {
            inicializado = true;
        }

        public virtual void UpdateUI()
        {
        }

        /// <summary>
        /// Otro módulo del formulario principal, por su nombre; null si no está.
        /// </summary>
        public AddPanelPrincipal GetModulo(string nombre)
        {
            ICanGetModulo principal = FindForm() as ICanGetModulo;
            return principal == null ? null : principal.GetModulo(nombre);
        }
    }
}
