/*
 * Callback that receives a WinForms ComboBox so the handler can fill its items.
 */
using System.Windows.Forms;

namespace Once.Data
{
    public delegate void FillCombo(ComboBox combo);
}
