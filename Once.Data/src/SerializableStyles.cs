using System;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;

namespace Once.Data
{
    // Estilos serializables de los controles del runtime. Se guardan en la configuración (___Config) y se
    // aplican con Common.CopyPropertys, que copia las propiedades del mismo nombre al control. Un color
    // vacío deja el del control.

    [Serializable()]
    public class SerializableLabel
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;
        public BorderStyle BorderStyle { get; set; } = BorderStyle.None;
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;
        public bool AutoEllipsis { get; set; }
        /// <summary>
        /// Posición de la etiqueta respecto del control: MiddleLeft a la izquierda, TopLeft arriba.
        /// </summary>
        public ContentAlignment LabelAlign { get; set; } = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Ancho y alto fijos de la etiqueta (el alto se aplica con un ancho fijo; 19 es el de una entrada); un ancho 0 es automático.
        /// </summary>
        public int FixedWidth { get; set; }
        public int FixedHeight { get; set; } = 19;
        public string PreChar { get; set; } = "";
        public string PostChar { get; set; } = "";
    }

    [Serializable()]
    public class SerializableText
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;
        public HorizontalAlignment TextAlign { get; set; } = HorizontalAlignment.Left;
    }

    [Serializable()]
    public class SerializableCombo
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDown;
        public AutoCompleteMode AutoCompleteMode { get; set; } = AutoCompleteMode.SuggestAppend;
        public int Height { get; set; } = 21;
    }

    [Serializable()]
    public class SerializableCheck
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    [Serializable()]
    public class SerializableRadio
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    [Serializable()]
    public class SerializableDateTime
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string CustomFormat { get; set; } = "";
        public bool ShowCheckBox { get; set; }
        /// <summary>
        /// Estado inicial de la casilla del DateTimePicker.
        /// </summary>
        public bool CheckedBool { get; set; } = true;
    }

    [Serializable()]
    public class SerializableTabPage
    {
        public Color BackColor { get; set; } = SystemColors.Control;
    }

    /// <summary>
    /// Estilo del TableLayoutPanel de cada tabla del RuntimeInsert; ColumnCount es la cantidad de campos por fila.
    /// </summary>
    [Serializable()]
    public class SerializableTableLayout
    {
        public DockStyle Dock { get; set; } = DockStyle.Fill;
        public bool AutoScroll { get; set; } = true;
        public Color BackColor { get; set; } = Color.Transparent;
        public TableLayoutPanelCellBorderStyle CellBorderStyle { get; set; } = TableLayoutPanelCellBorderStyle.None;
        public int ColumnCount { get; set; } = 2;
        public Degrade Degrade { get; set; }
    }

    /// <summary>
    /// Barras y divisores del RuntimeInsert (DegradePanel).
    /// </summary>
    [Serializable()]
    public class SerializablePanel
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Degrade Degrade { get; set; }
        public int Height { get; set; } = 23;
        public RuntimeTitle_Divider_ShowMode PanelShowMode { get; set; } = RuntimeTitle_Divider_ShowMode.Panel;
    }

    /// <summary>
    /// Barra con título y subtítulo: la superior del RuntimeInsert (posiciones) y la de grupo (márgenes).
    /// </summary>
    [Serializable()]
    public class SerializableTitle : SerializablePanel
    {
        public SerializableLabel Title { get; set; } = new SerializableLabel();
        public SerializableLabel SubTitle { get; set; } = new SerializableLabel();
        public Point TitlePosition { get; set; } = new Point(10, 2);
        public Point SubTitlePosition { get; set; } = new Point(12, 28);
        public int TitleMargin { get; set; } = 3;
        public int SubTitleMargin { get; set; } = 3;
    }
}
