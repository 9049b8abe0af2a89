using System.Windows.Forms;

namespace Once.Data
{
	class AntiFlickDataGridView : DataGridView
	{
		public AntiFlickDataGridView()
		{
            // Reafirmo el doble buffered para poder hacer la actualizacion del grid sin que parpadee
            this.DoubleBuffered = true;
		}
	}
}
