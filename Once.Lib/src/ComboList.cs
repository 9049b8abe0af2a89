using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Ítems de ComboBox con un dato asociado, y su búsqueda.
    /// </summary>
    public static class ComboList
    {
        public class ComboBoxItem
        {
            public ComboBoxItem(object itemData, string text)
            {
                ItemData = itemData;
                StrValue = text;
            }

            public object ItemData { get; private set; }

            public string StrValue { get; private set; }

            public override string ToString()
            {
                return StrValue;
            }
        }

        /// <summary>
        /// Índice del primer ComboBoxItem cuyo ItemData, como texto, es igual a valor; -1 si no hay.
        /// </summary>
        public static int IndexByItemData(object valor, ComboBox combo)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                ComboBoxItem item = combo.Items[i] as ComboBoxItem;
                if (item != null && item.ItemData != null && valor != null && item.ItemData.ToString() == valor.ToString())
                    return i;
            }
            return -1;
        }
    }
}
