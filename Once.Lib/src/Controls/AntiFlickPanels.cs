using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Paneles con doble búfer, para que no parpadeen al redibujarse o redimensionarse.
    /// </summary>
    public class AntiFlickPanel : Panel
    {
        public AntiFlickPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }

    public class AntiFlickFlowLayoutPanel : FlowLayoutPanel
    {
        public AntiFlickFlowLayoutPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }

    public class AntiFlickTableLayoutPanel : TableLayoutPanel
    {
        public AntiFlickTableLayoutPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }
    }
}
