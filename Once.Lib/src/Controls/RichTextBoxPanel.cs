/*
 * Wraps a docked rich text box with a toolbar of text buttons that toggle bold, italic or
 * underline on the selection, pick its color, and optionally cut, copy, paste, load a file and
 * print. Each optional group is an array of a separator plus its buttons, so one Show property
 * hides or shows the whole group. RtfCode sends RTF input to the Rtf property and anything else to
 * plain text. Printing keeps a running character count across page events.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Editor de texto con formato: un RichTextBox con su barra de herramientas (negrita, cursiva, subrayado, color,
    /// y según Show*: cortar/copiar/pegar, abrir un archivo e imprimir). Text es el texto sin formato; RtfCode, el RTF.
    /// </summary>
    public class RichTextBoxPanel : Panel
    {
        private readonly RichTextBox rtf = new RichTextBox();
        private readonly ToolStrip toolStrip = new ToolStrip();
        /// <summary>
        /// In each array index 0 is the separator and index 1 onward are buttons; the Show getters
        /// read index 1 so they report a button's state.
        /// </summary>
        private readonly ToolStripItem[] copyCutPaste, openImport, printer;
        /// <summary>
        /// Offset in the plain text where the next printed page starts; reset by Imprimir and
        /// advanced by each ImprimirPagina call.
        /// </summary>
        private int caracteresImpresos;

        public RichTextBoxPanel()
        {
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            foreach (FontStyle estilo in new[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline })
            {
                // The loop variable is copied so each button's handler keeps its own style.
                FontStyle fs = estilo;
                ToolStripButton btn = Boton(fs == FontStyle.Bold ? "N" : fs == FontStyle.Italic ? "K" : "S", (s, e) => CambiarEstilo(fs));
                btn.Font = new Font(toolStrip.Font, fs);
                toolStrip.Items.Add(btn);
            }
            toolStrip.Items.Add(Boton("Color", ElegirColor));
            copyCutPaste = new ToolStripItem[] { new ToolStripSeparator(), Boton("Cortar", (s, e) => rtf.Cut()), Boton("Copiar", (s, e) => rtf.Copy()), Boton("Pegar", (s, e) => rtf.Paste()) };
            openImport = new ToolStripItem[] { new ToolStripSeparator(), Boton("Abrir", Abrir) };
            printer = new ToolStripItem[] { new ToolStripSeparator(), Boton("Imprimir", Imprimir) };
            toolStrip.Items.AddRange(copyCutPaste);
            toolStrip.Items.AddRange(openImport);
            toolStrip.Items.AddRange(printer);

            rtf.Dock = DockStyle.Fill;
            // The text box is added before the toolbar; docking lays out the later-added control
            // first, so the toolbar takes its edge and the text box fills what remains.
            Controls.Add(rtf);
            Controls.Add(toolStrip);
        }

        public RichTextBox RtfControl
        {
            get { return rtf; }
        }

        public ToolStrip TooStripMenu
        {
            get { return toolStrip; }
        }

        /// <summary>
        /// El contenido en RTF; un valor que no es RTF (p. ej. "") se toma como texto sin formato.
        /// </summary>
        public string RtfCode
        {
            get { return rtf.Rtf; }
            set
            {
                // Only text starting with the RTF header is loaded as RTF; null and any other text
                // go to the plain-text property.
                if (value != null && value.StartsWith(@"{\rtf"))
                {
                    rtf.Rtf = value;
                    // Mono reads the closing paragraph mark of the RTF as one more line (.NET does not, so an empty note is ""): it is taken off.
                    if (Type.GetType("Mono.Runtime") != null && rtf.Text.EndsWith("\n") && System.Text.RegularExpressions.Regex.IsMatch(value, @"\\par\s*}\s*$"))
                    {
                        // Selecting the last character and replacing it with nothing removes the
                        // extra newline without touching the rest of the formatting.
                        rtf.Select(rtf.TextLength - 1, 1);
                        rtf.SelectedText = "";
                    }
                }
                else
                    rtf.Text = value;
            }
        }

        public override string Text
        {
            get { return rtf.Text; }
            set { rtf.Text = value; }
        }

        public bool ShowCopyCutPaste
        {
            get { return copyCutPaste[1].Available; }
            set { foreach (ToolStripItem i in copyCutPaste) i.Available = value; }
        }

        public bool ShowOpenImport
        {
            get { return openImport[1].Available; }
            set { foreach (ToolStripItem i in openImport) i.Available = value; }
        }

        public bool ShowPrinter
        {
            get { return printer[1].Available; }
            set { foreach (ToolStripItem i in printer) i.Available = value; }
        }

        private static ToolStripButton Boton(string texto, EventHandler click)
        {
            ToolStripButton btn = new ToolStripButton(texto) { DisplayStyle = ToolStripItemDisplayStyle.Text };
            btn.Click += click;
            return btn;
        }

        private void CambiarEstilo(FontStyle estilo)
        {
            // SelectionFont is null when the selection mixes fonts, so the control's own font
            // serves as the base.
            Font f = rtf.SelectionFont ?? rtf.Font;
            // XOR toggles only the chosen style bit: Bold|Italic toggled with Bold gives Italic.
            rtf.SelectionFont = new Font(f, f.Style ^ estilo);
        }

        private void ElegirColor(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog { Color = rtf.SelectionColor })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    rtf.SelectionColor = dlg.Color;
        }

        private void Abrir(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "RTF (*.rtf)|*.rtf|Texto (*.txt)|*.txt" })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    rtf.LoadFile(dlg.FileName, dlg.FilterIndex == 1 ? RichTextBoxStreamType.RichText : RichTextBoxStreamType.PlainText);
        }

        private void Imprimir(object sender, EventArgs e)
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dlg = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                caracteresImpresos = 0;
                // The handler goes on a new document each time, so it is attached exactly once per
                // print.
                doc.PrintPage += ImprimirPagina;
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    doc.Print();
            }
        }

        // Imprime el texto sin formato, una página por vez.
        private void ImprimirPagina(object sender, PrintPageEventArgs e)
        {
            // Each page measures the remaining text against the margin box with typographic
            // spacing, draws exactly the characters that fit, and advances the counter by that
            // many.
            string resto = rtf.Text.Substring(caracteresImpresos);
            int caracteres, lineas;
            e.Graphics.MeasureString(resto, rtf.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out caracteres, out lineas);
            e.Graphics.DrawString(resto.Substring(0, caracteres), rtf.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            caracteresImpresos += caracteres;
            // With 5000 characters and 2000 fitting per page, the pages print 2000, 2000 and 1000;
            // stopping when nothing fits keeps a margin too small for any text from asking for
            // pages forever.
            e.HasMorePages = caracteres > 0 && caracteresImpresos < rtf.Text.Length;
        }
    }
}
