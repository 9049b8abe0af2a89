/*
 * Wraps MessageBox with the application's product name as the caption and a fixed icon for each
 * kind of message: information, error, warning, or a yes/no question whose result goes back to the
 * caller.
 */
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Mensajes estándar al usuario.
    /// </summary>
    public static class DisplayMessages
    {
        public static void Informacion(string mensaje)
        {
            MessageBox.Show(mensaje, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Same as the one-argument form, but the box is modal to the given owner window.
        /// </summary>
        public static void Informacion(IWin32Window owner, string mensaje)
        {
            MessageBox.Show(owner, mensaje, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Error(string mensaje)
        {
            MessageBox.Show(mensaje, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void AvisoCritico(string mensaje)
        {
            MessageBox.Show(mensaje, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult Pregunta(string pregunta)
        {
            return MessageBox.Show(pregunta, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static bool ConfirmarEliminacion()
        {
            // The default button is the second one, No, so pressing Enter does not confirm; only
            // Yes returns true.
            return MessageBox.Show("¿Desea eliminar el registro seleccionado?", Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
    }
}
