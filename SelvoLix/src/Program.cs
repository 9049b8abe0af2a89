using System;
using System.Windows.Forms;

namespace SelvoLix
{
    static class Program
    {
        /// <summary>
        /// Abre (o crea) la base de datos a través de Logica.Lg y muestra la ventana principal, salvo que el inicio se haya cancelado.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Logica.Lg.Iniciar();
            if (!Logica.Lg.inicioCancelado)
                Application.Run(new frmPrincipal());
        }
    }
}
