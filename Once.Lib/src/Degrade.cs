using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Degradado de dos colores para pintar el fondo de un control.
    /// </summary>
    [Serializable]
    public class Degrade
    {
        public enum DegradeTypes
        {
            Horizontal,
            Vertical,
            /// <summary>Diagonal descendente, de arriba a la izquierda hacia abajo a la derecha.</summary>
            Diagonal1,
            /// <summary>Diagonal hacia el noroeste: empieza abajo a la derecha.</summary>
            Diagonal_NO,
            BackwardDiagonal,
            /// <summary>Como una barra de herramientas: From arriba y abajo, To en el medio.</summary>
            Tool
        }

        public Degrade(Color from, Color to, DegradeTypes degradeType)
        {
            From = from;
            To = to;
            DegradeType = degradeType;
        }

        public Color From { get; set; }

        public Color To { get; set; }

        public DegradeTypes DegradeType { get; set; }

        /// <summary>
        /// Pinta el área cliente del control con el degradado; sin degradado no pinta nada.
        /// </summary>
        public static void SetDegrade(Control control, Degrade degrade, Graphics g)
        {
            Rectangle r = control.ClientRectangle;
            if (degrade == null || r.Width <= 0 || r.Height <= 0) return;

            Color from = degrade.From, to = degrade.To;
            LinearGradientMode modo;
            switch (degrade.DegradeType)
            {
                case DegradeTypes.Horizontal: modo = LinearGradientMode.Horizontal; break;
                case DegradeTypes.Diagonal1: modo = LinearGradientMode.ForwardDiagonal; break;
                case DegradeTypes.Diagonal_NO: modo = LinearGradientMode.ForwardDiagonal; from = degrade.To; to = degrade.From; break;
                case DegradeTypes.BackwardDiagonal: modo = LinearGradientMode.BackwardDiagonal; break;
                default: modo = LinearGradientMode.Vertical; break;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r, from, to, modo))
            {
                if (degrade.DegradeType == DegradeTypes.Tool)
                    brush.InterpolationColors = new ColorBlend { Colors = new[] { from, to, from }, Positions = new[] { 0f, 0.5f, 1f } };
                g.FillRectangle(brush, r);
            }
        }
    }
}
