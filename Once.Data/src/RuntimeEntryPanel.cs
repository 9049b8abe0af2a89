/*
 * Holds one field's caption label, its entry control (reached through an IEntradas object),
 * optional indicator controls and an optional help label, and arranges them within a column width.
 * RedrawPanel places the control and indicators either right of or below the label and shrinks the
 * control to the width left in AnchoMaximoColumna. SetHelpLabel grows the panel to fit help text
 * under the control. SetReadOnlyCombito makes a combo look read-only by covering it with a
 * read-only TextBox and swapping their visibility, with the box's text kept in step through
 * SelectedIndexChanged. Label, Indicadores, IEntryControl and AnchoMaximoColumna must be set
 * before RedrawPanel runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Once.Lib;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using Once.Lib.Controls;


namespace Once.Data
{
    [ToolboxItemAttribute(false)]
    internal class RuntimeEntryPanel : AntiFlickPanel
    {
        /// <summary>
        /// Layout anchor for RedrawPanel: all positions are measured from its right or bottom edge,
        /// so it must be set before a redraw.
        /// </summary>
        Label label;
        
        /// <summary>
        /// Source of GetControl and GetInputControl, and of the field and insert configuration used
        /// by SetReadOnlyCombito; those members need it to be non-null.
        /// </summary>
        IEntradas iEntryControl;
        /// <summary>
        /// Iterated by RedrawPanel on every call, so it must be an empty list rather than null when
        /// a field has no indicators.
        /// </summary>
        List<Control> indicadores;
        /// <summary>
        /// Total width in pixels that the label, control and indicators may share in one column.
        /// </summary>
        int anchoMaximoColumna;
        /// <summary>
        /// Created by the first SetHelpLabel call; later calls only change its text.
        /// </summary>
        private Label helpLabel1;
        private ErrorProvider errorProvider;
        /// <summary>
        /// Makes the 32-pixel narrowing in SetReadOnlyCombito's restore branch happen at most once
        /// per panel.
        /// </summary>
        private bool cmbWidthCambiado;

        

        #region Propiedades
        public Label Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// The outer entry control, which can be a wrapper such as RuntimeSearchComboBox;
        /// GetInputControl returns the control that takes the input.
        /// </summary>
        internal Control GetControl
        {
            get { return IEntryControl.GetControl(); }
        }

        internal Control GetInputControl
        {
            get { return IEntryControl.GetInputControl(); }
        }

        internal IEntradas IEntryControl
        {
            get { return iEntryControl; }
            set { iEntryControl = value; }
        }

        public List<Control> Indicadores
        {
            get { return indicadores; }
            set { indicadores = value; }
        }

        public int AnchoMaximoColumna
        {
            get { return anchoMaximoColumna; }
            set { anchoMaximoColumna = value; }
        }

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
            set { errorProvider = value; }
        }

        public string HelpFormFoot
        {
            get { return helpFormFoot; }
            set { helpFormFoot = value; }
        }
        string helpFormFoot="";
        #endregion

        #region Métodos

        internal RuntimeEntryPanel()
        {
        }

        /// <summary>
        /// Walks up the parent chain to the enclosing TableLayoutDataPanel; the panel must sit
        /// inside one, otherwise the walk reaches a null parent and throws NullReferenceException.
        /// </summary>
        internal TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control p = this.Parent;
            while (!(p is TableLayoutDataPanel))
            {
                p = p.Parent;
            }
            return ((TableLayoutDataPanel)p);

        }

        /// <summary>
        /// Crea o actualiza la etiqueta de ayuda situada bajo el control de entrada
        /// </summary>
        /// <param name="helpText"></param>
        /// <param name="lblStyle"></param>
        internal void SetHelpLabel(String helpText, SerializableLabel lblStyle)
        {
            if (helpLabel1 == null)
            {
                Label lbl = new System.Windows.Forms.Label();
                Once.Lib.Common.CopyPropertys(lblStyle, lbl);
                lbl.Text=helpText;
                // Placed one pixel below the entry control and aligned to its left edge.
                lbl.Location=new System.Drawing.Point(GetControl.Left,GetControl.Bottom+1);
                
                // Width is capped at the panel's right edge so long text wraps, and height is
                // capped at 300 pixels.
                lbl.MaximumSize=new System.Drawing.Size(this.Width-GetControl.Left, 300);
                lbl.AutoSize = true;
                // The control loses, and the panel gains, the label's preferred height plus 3; a
                // label 15 pixels high moves 18 pixels.
                GetControl.Height -= lbl.PreferredHeight + 3;
                this.Height += lbl.PreferredHeight+3;
                // Anchored right as well, so the label stretches with the panel and rewraps.
                lbl.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                helpLabel1 = lbl;
                this.Controls.Add(lbl);
            }
            else
            {
                // Sizes and panel height are not recalculated here, so the new text must fit the
                // space reserved on the first call.
                helpLabel1.Text = helpText;
            }
            
        }

        internal void SetLabelAlign(ContentAlignment align)
        {
        }

        internal void RedrawPanel(ContentAlignment labelAlignment, RuntimeInsertConfig.FieldFlagsType flagsAlignment)
        {
            // Indicators start 3 pixels right of the label; in TopLeft mode they also sit 3 pixels
            // below it.
            int sigControlX = label.Right + 3;
            int sigControlY = label.Bottom + 3;
            

            int AnchoIndicadores=0;
            int AnchoControlAReservar = 0;
            foreach (Control ind in Indicadores)
            {
                // Each indicator takes its preferred width plus a 3-pixel gap; widths 16 and 20
                // give 19 + 23 = 42.
                AnchoIndicadores += ind.PreferredSize.Width+3;
            }
            if (AnchoIndicadores != 0)
            {
                // One extra 3-pixel margin is added only when there is at least one indicator, so
                // 42 becomes 45.
                AnchoIndicadores += 3;
            }
            if (labelAlignment == ContentAlignment.MiddleLeft)
            {
                // Label beside the control: column 300, label 80 and indicators 45 give 300 - 83 -
                // 45 - 3 = 169 pixels for the control.
                AnchoControlAReservar=(this.AnchoMaximoColumna - (label.Width + 3) - AnchoIndicadores-3);
                
                if (flagsAlignment == RuntimeInsertConfig.FieldFlagsType.EntryLeft)
                {
                    foreach (Control ind in Indicadores)
                    {
                        ind.Location = new Point(sigControlX, 0);
                        sigControlX += ind.PreferredSize.Width + 3;
                    }
                }
                // Only shrinks the control; a control narrower than the reservation keeps its
                // width.
                if (GetControl.Width > AnchoControlAReservar)
                {
                    GetControl.Width = AnchoControlAReservar;
                }
                GetControl.Location = new Point(sigControlX, 0);
                // The panel's height follows the control's bottom edge.
                this.Height = GetControl.Bottom;
                // With EntryRight, the indicators follow the control, 3 pixels after its right
                // edge.
                if (flagsAlignment == RuntimeInsertConfig.FieldFlagsType.EntryRight)
                {
                    sigControlX = GetControl.Right + 3;
                    foreach (Control ind in Indicadores)
                    {
                        ind.Location = new Point(sigControlX, 0);
                        sigControlX += ind.PreferredSize.Width + 3;
                    }
                }
            }
            else if (labelAlignment == ContentAlignment.TopLeft)
            {
                // Label above the control: the control starts at x 0 under the label, so the label
                // width is not subtracted.
                AnchoControlAReservar = this.AnchoMaximoColumna - AnchoIndicadores - 3;
                if (GetControl.Width > AnchoControlAReservar)
                {
                    GetControl.Width = AnchoControlAReservar;
                }
                GetControl.Location = new Point(0, label.Bottom);
                this.Height = GetControl.Bottom;

                // In this mode only EntryLeft places indicators, at the label's right edge and
                // just below it; other flag values leave them where they are. Label alignments
                // other than MiddleLeft and TopLeft change nothing.
                if (flagsAlignment == RuntimeInsertConfig.FieldFlagsType.EntryLeft)
                {
                    foreach (Control ind in Indicadores)
                    {
                        ind.Location = new Point(sigControlX, sigControlY);
                        sigControlX += ind.PreferredSize.Width + 3;
                    }
                }
            }
            
        }

        /// <summary>
        /// true shows the read-only box over the combo; false shows the combo again.
        /// </summary>
        internal void SetReadOnlyCombito(bool sino)//combo no se puede cambiar a readonly, así que se hace un text encima y se esconde...
        {

            RuntimeComboBox combo;
            Control cmb = GetControl;
            // Accepts a RuntimeSearchComboBox (its inner combo is used) or a plain
            // RuntimeComboBox; any other control fails the cast with InvalidCastException.
            if (cmb is RuntimeSearchComboBox)
            {
                combo = ((RuntimeSearchComboBox)cmb).RuntimeComboBox;
            }
            else
            {
                combo = (RuntimeComboBox)cmb;
            }

            if (sino)
            {
                
                // The box is stored on the combo and built only once, so repeated calls reuse it
                // along with its single event subscription.
                if (combo.txtValorParaReadOnly == null)
                {
                    combo.txtValorParaReadOnly = new TextBox();
                    combo.txtValorParaReadOnly.ReadOnly = true;
                    combo.txtValorParaReadOnly.BackColor = Color.White;

                    string table, field;
                    table = IEntryControl.GetCampo().Table.Name;
                    field = IEntryControl.GetCampo().FullName;
                    // The box takes its styling from the TextCtr of this field's default insert
                    // configuration for its table.
                    Once.Lib.Common.CopyPropertys(IEntryControl.GetRuntimeInsert().Rc.Config.GetDefaultInsertConfig(table).GetIFC(field).InsertFieldObject.TextCtr,
                        combo.txtValorParaReadOnly);
                    combo.txtValorParaReadOnly.Size = combo.Size;
                    combo.txtValorParaReadOnly.Location = combo.Location;
                    combo.txtValorParaReadOnly.Anchor = combo.Anchor;
                    // The box covers the combo's place but is 32 pixels narrower.
                    combo.txtValorParaReadOnly.Width -= (32);
                    // Subscribed only when the box is created, so the handler is never added
                    // twice.
                    combo.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
                    this.Controls.Add(combo.txtValorParaReadOnly);
                }
                else
                    combo.txtValorParaReadOnly.Width = combo.Width;
                // Copies the combo's current text at the moment it becomes read-only; later
                // selection changes come through cmb_SelectedIndexChanged.
                combo.txtValorParaReadOnly.Text = combo.Text;
                combo.txtValorParaReadOnly.Visible = true;
                combo.Visible = false;
            }
            else
            {
                if (combo.txtValorParaReadOnly != null)
                {
                    combo.txtValorParaReadOnly.Visible = false;
                    // Mono lays out no hidden control: the combo takes the width that the read-only box kept in its
                    // place (and the box the combo's, above).
                    combo.Width = combo.txtValorParaReadOnly.Width;
                    cmbWidthCambiado = true;
                }
                // When no box has ever been created, the combo is narrowed by 32 pixels, once
                // only.
                if (!cmbWidthCambiado)
                {
                    combo.Width -= (32);
                    cmbWidthCambiado = true;
                }
                combo.Visible = true;
            }
        }

        /// <summary>
        /// Keeps the hidden combo's overlay box showing the current selection whenever the combo's
        /// index changes.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            RuntimeComboBox cmb = (RuntimeComboBox)sender;
            cmb.txtValorParaReadOnly.Text = cmb.Text;
        }
        #endregion
    }
}
