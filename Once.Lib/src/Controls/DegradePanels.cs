/*
 * Three double-buffered panel kinds share the same background logic. Each stores a Degrade, and
 * setting it invalidates the panel so the next paint uses the new value. Every background paint
 * first draws the ordinary background through the base class, then hands the panel, the stored
 * value and the paint Graphics to the static Degrade.SetDegrade.
 */
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Paneles con doble búfer cuyo fondo se pinta con un Degrade; con Degrade null, el fondo normal.
    /// </summary>
    public class DegradePanel : AntiFlickPanel
    {
        private Degrade degrade;

        public Degrade Degrade
        {
            get { return degrade; }
            set { degrade = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background is painted first, so whatever SetDegrade draws lies on top of
            // the ordinary background and never replaces it.
            base.OnPaintBackground(e);
            // Degrade here resolves to the type's static SetDegrade, not to the property of the
            // same name; the field is passed even when it is null.
            Degrade.SetDegrade(this, degrade, e.Graphics);
        }
    }

    public class DegradeFlowLayoutPanel : AntiFlickFlowLayoutPanel
    {
        private Degrade degrade;

        public Degrade Degrade
        {
            get { return degrade; }
            set { degrade = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Degrade.SetDegrade(this, degrade, e.Graphics);
        }
    }

    public class DegradeTableLayoutPanel : AntiFlickTableLayoutPanel
    {
        private Degrade degrade;

        public Degrade Degrade
        {
            get { return degrade; }
            set { degrade = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Degrade.SetDegrade(this, degrade, e.Graphics);
        }
    }
}
