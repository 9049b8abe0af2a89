using System;
using System.Windows.Forms;

namespace SelvoLix
{
    static class Program
    {
        /// <summary>
        /// Abre (o crea) la base de datos a través de Logica.Lg y muestra la ventana principal.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Logica.Lg.Iniciar();
            Application.Run(new frmPrincipal());
        }
    }
}
