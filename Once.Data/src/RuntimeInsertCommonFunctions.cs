/*
 * Shared event handlers attached to the input controls of a runtime insert form. They check a
 * control's text against its Field and show an error icon through the entry panel's ErrorProvider.
 * They also map keyboard shortcuts to the form's new, modify, save, cancel and delete actions
 * according to the RuntimeInsert state, turn Enter into Tab, show field help in the footer on
 * focus, and apply the configured letter casing when focus is lost. Each handler reaches the
 * Field, entry panel and RuntimeInsert through IEntradas; Control_Validated and General_GotFocus
 * cast the sender, so there it must implement that interface.
 */
using System;
using System.Windows.Forms;
using Once.Lib;
using Once.Data.RuntimeControls;

namespace Once.Data
{
    internal static class RuntimeInsertCommonFunctions
    {
        public static void Control_Validated(object sender, EventArgs e)
        {
            // Cell editors hosted by a DataGridView are skipped before any IEntradas cast.
            if (sender is IDataGridViewEditingControl)
            {
                return;
            }

            // si el control es un text box, y su parent es runtimetextpath, retorno, el parent ya mostrará el error
            if (sender is TextBox && ((TextBox)sender).Parent is RuntimeTextPath) return;

            // saco el runtimeentry panel
            IEntradas ie = (IEntradas)sender;
            Control c = (Control)sender;
            RuntimeInsert ri = ((IEntradas)c).GetRuntimeInsert();

            RuntimeEntryPanel rep = ie.GetRuntimeEntryPanel();

            // In Init or Read state any error shown is cleared and no validation runs.
            if (ri.State == RuntimeInsertStates.Init || ri.State == RuntimeInsertStates.Read)
            {
                if (rep.ErrorProvider != null) rep.ErrorProvider.SetError(c, "");
                return;
            }

            // The control's Text is what gets validated, so the Field sees the text form of the
            // value; IsValidValue may query the table for the key, unique and foreign key checks.
            if (!((IEntradas)c).GetCampo().IsValidValue(c.Text)) 
            {
                // The ErrorProvider is created on the first failure and kept on the entry panel.
                // Padding and alignment are set per control, so they apply only to the control
                // whose failure created it.
                if (rep.ErrorProvider == null)
                {
                    rep.ErrorProvider = new ErrorProvider();
                    rep.ErrorProvider.SetIconPadding(c, 2);
                    rep.ErrorProvider.SetIconAlignment(c, ErrorIconAlignment.TopRight);
                    rep.ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                    rep.ErrorProvider.SetError(c, Properties.Resources.Controls_FuncionesComunes);
                }
                else
                {
                    rep.ErrorProvider.SetError(c, Properties.Resources.Controls_FuncionesComunes);
                }
            }
            else
            {
                if (rep.ErrorProvider != null) rep.ErrorProvider.SetError(c, "");
            }
        }

        // -------------------------------
        // Eventos comunes a los controles
        // -------------------------------

        public static void General_KeyDown_EscSaveNew(object sender, KeyEventArgs e)
        {
            IEntradas ctl = sender as IEntradas;
            if (ctl != null)
            {
                // Escape or Alt+C cancels the current edit: a new record in Init, a modification
                // in Update. Every shortcut below also sets Handled, even when the state lets it
                // do nothing.
                if (e.KeyCode == Keys.Escape || (e.Alt && e.KeyCode == Keys.C))
                {
                    RuntimeInsert ri = ctl.GetRuntimeInsert();
                    e.Handled = true;
                    if (ri.State == RuntimeInsertStates.Init)
                    {
                        ri.CallBtnNuevoCancelarClick();
                    }
                    else if (ri.State == RuntimeInsertStates.Update)
                    {
                        ri.CallBtnModificarCancelarClick();
                    }
                }
                else if (e.Alt && (e.KeyCode == Keys.S || e.KeyCode == Keys.G))  // HOT-KEYS: alt+s, alt+g
                {
                    RuntimeInsert ri = ctl.GetRuntimeInsert();
                    e.Handled = true;
                    // Saving only acts while a record is being created or modified, whereas new,
                    // modify and delete below only act outside those two states.
                    if (ri.State == RuntimeInsertStates.Init || ri.State == RuntimeInsertStates.Update)
                    {
                        ri.CallBtnGuardarClick();
                    }
                }
                else if (e.Alt && e.KeyCode == Keys.N)
                {
                    RuntimeInsert ri = ctl.GetRuntimeInsert();
                    e.Handled = true;
                    if (ri.State != RuntimeInsertStates.Init && ri.State != RuntimeInsertStates.Update)
                    {
                        ri.CallBtnNuevoNuevoClick();
                    }
                }
                else if (e.Alt && (e.KeyCode == Keys.U || e.KeyCode == Keys.M)) //U para Es/US pano
                {
                    RuntimeInsert ri = ctl.GetRuntimeInsert();
                    e.Handled = true;
                    if (ri.State != RuntimeInsertStates.Init && ri.State != RuntimeInsertStates.Update)
                    {
                        ri.CallBtnModificarModificarClick();
                    }
                }
                else if (e.Alt && (e.KeyCode == Keys.D || e.KeyCode == Keys.E))       // E:es D:en
                {
                    RuntimeInsert ri = ctl.GetRuntimeInsert();
                    e.Handled = true;
                    if (ri.State != RuntimeInsertStates.Init && ri.State != RuntimeInsertStates.Update) ri.CallBtnEliminarClick();
                }
            }
        }

        public static void General_KeyDown_Enter(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                // Enter becomes a Tab so focus moves to the next control; suppressing the key
                // press keeps the Enter itself from reaching the control.
                SendKeys.Send("{TAB}");
                e.SuppressKeyPress = true;  // OJO: vital para evitar el rinnning de las colunmas del DataGridView, para que no se disparen arbitrariamente
            }
        }

        public static void General_GotFocus(object sender, EventArgs e)
        {
            if (sender is IDataGridViewEditingControl) 
            {
                return;
            }
            
            IEntradas ctlIE = (IEntradas)sender;
            RuntimeEntryPanel rep = ctlIE.GetRuntimeEntryPanel();
            RuntimeInsert ri = ctlIE.GetRuntimeInsert();

            if (ri.State == RuntimeInsertStates.Init || ri.State == RuntimeInsertStates.Update)
            {
                // The help text is cached on the entry panel after the first lookup. An empty text
                // counts as not cached, so fields without help query the localization row on every
                // focus.
                if (rep.HelpFormFoot != "")
                {
                    ri.DisplayHelpFormFoot(rep.HelpFormFoot);
                }
                else
                {
                    string campo = ctlIE.GetCampo().FullName;
                    string hff = ri.Rc.Config.GetLocalizationRow(campo)["HelpFormFoot"].ToString();
                    rep.HelpFormFoot = hff;
                    ri.DisplayHelpFormFoot(hff);
                }
            }
        }

        public static void General_LostFocus_Casing(object sender, EventArgs e)
        {
            IEntradas ctlIE = sender as IEntradas;
            if (ctlIE != null)
            {
                // Casing comes from the insert configuration for the field's full name and is only
                // applied to TextBox controls.
                InputCase ic = ctlIE.GetRuntimeInsert().Config.GetIFC(ctlIE.GetCampo().FullName).InsertFieldObject.InputCasing;
                if (ic != InputCase.NA)
                {
                    TextBox tb = ctlIE.GetControl() as TextBox;
                    if (tb != null)
                    {
                        switch (ic)
                        {
                            case InputCase.FirstLetter:
                                // Splitting on single spaces keeps runs of spaces. "hELLO  wORLD"
                                // splits into "hELLO", "" and "wORLD", is rebuilt as "Hello  World
                                // " and loses its last space, giving "Hello  World". Only the
                                // first letter of each word is raised; the rest is lowered.
                                string[] vSourceStrings = tb.Text.Split(' ');

                                string sNuevo = "";

                                foreach (string sWord in vSourceStrings)
                                    sNuevo += (sWord.Length > 0 ? sWord.Substring(0, 1).ToUpper()
                                                  + sWord.Substring(1, sWord.Length - 1).ToLower() : "") + " ";

                                // Drops the space added after the last word; the split always
                                // yields at least one entry, so sNuevo is never empty here.
                                sNuevo = sNuevo.Substring(0, sNuevo.Length - 1);

                                tb.Text = sNuevo;
                                break;
                            case InputCase.Lower:
                                tb.Text = tb.Text.ToLower();
                                break;
                            case InputCase.Upper:
                                tb.Text = tb.Text.ToUpper();
                                break;
                            case InputCase.NA:
                                break;
                            default:
                                break;
                        }
                    }
                }

            }
        }
    }
}
