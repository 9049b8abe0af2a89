using System.Drawing;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Modulo
    /// </summary>
    public class Modulo
    {
        /// <summary>
        /// lblSeccion
        /// </summary>
        public string lblSeccion;
        /// <summary>
        /// imagenOn
        /// </summary>
        public Bitmap imagenOn;
        /// <summary>
        /// imagenOff
        /// </summary>
        public Bitmap imagenOff;
        /// <summary>
        /// modulo
        /// </summary>
        public AddPanel modulo;
        /// <summary>
        /// codigoModulo
        /// </summary>
        public int codigoModulo;

        /// <summary>
        /// Constructora
        /// </summary>
        /// <param name="lblSeccion"></param>
        /// <param name="imagenOn"></param>
        /// <param name="imagenOff"></param>
        /// <param name="modulo"></param>
        /// <param name="codigoModulo"></param>
        public Modulo(string lblSeccion, Bitmap imagenOn, Bitmap imagenOff, AddPanel modulo, int codigoModulo)
        {
            // The references are stored as given, with no copy and no null check. Callers must
            // keep the bitmaps alive and must not dispose them while the module is in use.
            this.lblSeccion = lblSeccion;
            this.imagenOn = imagenOn;
            this.imagenOff = imagenOff;
            this.modulo = modulo;
            this.codigoModulo = codigoModulo;
        }
    }
}
