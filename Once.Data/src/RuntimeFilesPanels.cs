/*
 * Builds containers that show files as entries with a picture. RuntimeFilesPanel is a bordered
 * left-to-right flow panel tied to a base field, a derived field and the name of a path field;
 * RuntimeFilesItem is one entry inside it, with a picture box on its left half and a table layout
 * on its right half. Assigning an empty PathField adds a hint label to the panel, and assigning a
 * non-empty value removes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Once.Lib;
using Once.Lib.Controls;

namespace Once.Data {
    //Clase creada para mostrar los archivos en forma de textBoxs con foto
    internal class RuntimeFilesPanel : AntiFlickFlowLayoutPanel {
        private Field fldBase;
        private Field fldDerivada;
        private string pathField;

        public Field FldBase {
            get { return fldBase; }
            set { fldBase = value; }
        }

        public Field FldDerivada {
            get { return fldDerivada; }
            set { fldDerivada = value; }
        }

        public string PathField {
            get { return pathField; }
            set { pathField = value;
            // Only "" adds the hint; null takes the other branch and just removes the label if it
            // is there.
            if (value == "") {
                Label mensaje = new Label();
                mensaje.Name = "___lblInfo";
                mensaje.Text = "Please set pathField. Right click.";
                this.Controls.Add(mensaje);
            } else {
                //ver si existe label y si esta borrarlo
                if (this.Controls.Find("___lblInfo", false).Length != 0) {
                    // The lookup searches direct children only, by the label's Name key.
                    this.Controls.RemoveByKey("___lblInfo");
                }
            }
            }
        }

        /// <summary>
        /// The pathField argument is stored through PathField, so an empty path shows the hint
        /// label.
        /// </summary>
        internal RuntimeFilesPanel(Field baseField, Field derivedField, string pathField)
            : base() {
            fldBase = baseField;
            fldDerivada = derivedField;

            base.FlowDirection = FlowDirection.LeftToRight;
            base.BorderStyle = BorderStyle.FixedSingle;
            this.PathField = pathField;
        }
    }   

    internal class RuntimeFilesItem : AntiFlickPanel {
        PictureBox pic;
        AntiFlickTableLayoutPanel tableLayout;
        RuntimeFilesPanel runtimeFilesPanel;

        public PictureBox Pic
        {
            get { return pic; }
        }

        public AntiFlickTableLayoutPanel TableLayout
        {
            get { return tableLayout; }
        }

        internal RuntimeFilesPanel RuntimeFilesPanel {
            get { return runtimeFilesPanel; }
            set { runtimeFilesPanel = value; }
        }

        /// <summary>
        /// maxWidth is split in half. For example, 200 gives a 100-wide picture at x 0 and a
        /// 100-wide table at x 100; 201 gives two 100-wide halves, leaving 1 px unused on the
        /// right. Both children take the item's Height as it is during construction.
        /// </summary>
        internal RuntimeFilesItem(int maxWidth, RuntimeFilesPanel runtimeFilesPanel) : base() {
            this.runtimeFilesPanel = runtimeFilesPanel;
            this.BackColor = Color.Transparent;

            this.Width = maxWidth;

            //creando picturebox
            pic = new PictureBox();
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Width = maxWidth / 2;
            pic.Height = base.Height;
            pic.Location = new Point(0, 0);
            base.Controls.Add(pic);

            //creando tableLayout
            tableLayout = new AntiFlickTableLayoutPanel();
            tableLayout.Width = maxWidth / 2;
            tableLayout.Height = base.Height;
            tableLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayout.Location = new Point(maxWidth / 2, 0);
            base.Controls.Add(tableLayout);

        }
    }
}
