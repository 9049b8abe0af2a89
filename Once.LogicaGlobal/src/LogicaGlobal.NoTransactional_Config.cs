/*
 * Configures two grids that edit the header and footer entry lists of invoices stored in the
 * configuration. Each load method runs once per grid. It binds a BindingSource to its
 * configuration list, adds an up and a delete button column, and hooks painting and click
 * handlers. The click handlers move or remove entries through the BindingSource fields the load
 * methods assigned, so a grid must be loaded before it receives clicks. Every click ends by saving
 * the configuration.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Collections.Generic;
using System.Net.Mail; 
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.IO.Compression;
using Once;
using Microsoft.Win32;
using Once.LogicaGlobal; 
 
using Once.Data;
using Once.Lib;
using Once.Config;


using LogicaGlobal = Once.LogicaGlobal.LogicaGlobal;

namespace Once.LogicaGlobal
{  
    public partial class LogicaGlobal
    { 
        #region Config Func
        public class ConfigFuncClass
        {
            #region Bindings
            /// <summary>
            /// Assigned by CargarParteSuperiorVentas and read by grdFacturas_CellClick when an
            /// entry moves up; null until that load runs.
            /// </summary>
            public BindingSource finanzasParteSupComprobantesBS;
            /// <summary>
            /// Assigned by CargarParteInferiorVentas and read by grdFacturas_Pie_CellClick.
            /// </summary>
            public BindingSource finanzasParteInfComprobantesBS;
            #endregion Bindings

            #region Finanzas Ventas
            public void CargarParteSuperiorVentas(DataGridView grd)
            {
                // Setting Tag makes repeated calls do nothing. Without it, each call would add the
                // button columns again and subscribe the handlers again, so one click would run
                // twice.
                if (grd.Tag == null)
                {
                    grd.Tag = true;

                    grd.ShowCellErrors = false;
                    Lg.NoEditableDataGridView(grd);
                    grd.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    // The DataSource is cleared first because Rows.Clear throws
                    // InvalidOperationException on a data-bound grid.
                    grd.DataSource = null;
                    grd.Rows.Clear();
                    grd.Columns.Clear();

                    finanzasParteSupComprobantesBS = new BindingSource();
                    finanzasParteSupComprobantesBS.DataSource = Once.Config.Config.Cfg.Finanzas.ParteSuperiorFactura;
                    grd.DataSource = finanzasParteSupComprobantesBS;

                    DataGridViewButtonColumn colUp = new DataGridViewButtonColumn();
                    colUp.Name = "btnUp";
                    colUp.HeaderText = "";
                    // The button columns are added after binding; each one's width is set once it
                    // is in the grid.
                    grd.Columns.Add(colUp);
                    colUp.Width = 35;

                    DataGridViewButtonColumn colDelete = new DataGridViewButtonColumn();
                    colDelete.Name = "btnDelete";
                    colDelete.HeaderText = "";
                    grd.Columns.Add(colDelete);
                    colDelete.Width = 35;

                    grd.CellPainting += new DataGridViewCellPaintingEventHandler(grdFacturas_CellPainting);
                    grd.CellClick += new DataGridViewCellEventHandler(grdFacturas_CellClick);
                }
            }
            /// <summary>
            /// Same setup as the header grid, but bound to the footer list and using the footer
            /// click handler; it shares the painting handler.
            /// </summary>
            public void CargarParteInferiorVentas(DataGridView grd)
            {
                if (grd.Tag == null)
                {
                    grd.Tag = true;

                    grd.ShowCellErrors = false;
                    Lg.NoEditableDataGridView(grd);
                    grd.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                    grd.DataSource = null;
                    grd.Rows.Clear();
                    grd.Columns.Clear();

                    finanzasParteInfComprobantesBS = new BindingSource();
                    finanzasParteInfComprobantesBS.DataSource = Once.Config.Config.Cfg.Finanzas.ParteInferiorFactura;
                    grd.DataSource = finanzasParteInfComprobantesBS;

                    DataGridViewButtonColumn colUp = new DataGridViewButtonColumn();
                    colUp.Name = "btnUp";
                    colUp.HeaderText = "";
                    grd.Columns.Add(colUp);
                    colUp.Width = 35;

                    DataGridViewButtonColumn colDelete = new DataGridViewButtonColumn();
                    colDelete.Name = "btnDelete";
                    colDelete.HeaderText = "";
                    grd.Columns.Add(colDelete);
                    colDelete.Width = 35;

                    grd.CellPainting += new DataGridViewCellPaintingEventHandler(grdFacturas_CellPainting);
                    grd.CellClick += new DataGridViewCellEventHandler(grdFacturas_Pie_CellClick);
                }
            }

            #region Grilla Facturas
            /// <summary>
            /// Delete asks for confirmation and then removes the clicked row. Up moves the row's
            /// entry one place earlier in the header list. The configuration is saved afterwards
            /// whichever column was clicked.
            /// </summary>
            void grdFacturas_CellClick(object sender, DataGridViewCellEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                if (grd.Columns[e.ColumnIndex].Name == "btnDelete")
                {
                    // RowIndex is -1 for the column header, so header clicks are ignored.
                    if (grd.Rows.Count > 0 && e.RowIndex >= 0)
                    {
                        if (DisplayMessages.ConfirmarEliminacion())
                        {
                            // On a grid bound through a BindingSource, removing the row removes
                            // the entry from the bound list.
                            grd.Rows.Remove(grd.Rows[e.RowIndex]);
                        }
                    }
                }

                if (grd.Columns[e.ColumnIndex].Name == "btnUp")
                {
                    if (grd.Rows.Count > 0 && e.RowIndex >= 0)
                    {
                        // GetPreviousRow returns -1 for the first displayed row, which leaves it
                        // in place. Clicking up on row 2 returns 1, so the entry at index 2 is
                        // reinserted at index 1.
                        int rowIndexNew = grd.Rows.GetPreviousRow(e.RowIndex, DataGridViewElementStates.Displayed);
                        if (rowIndexNew != -1)
                        {
                            // This relies on grid row indexes matching BindingSource indexes. The
                            // entry is read before RemoveAt so it can be reinserted.
                            var item = finanzasParteSupComprobantesBS[e.RowIndex];

                            finanzasParteSupComprobantesBS.RemoveAt(e.RowIndex);
                            finanzasParteSupComprobantesBS.Insert(rowIndexNew, item);
                        }
                    }
                }

                Config.Config.Cfg.Save();
            }

            /// <summary>
            /// Draws an icon on the button cells of data rows, skipping header cells. It first
            /// paints the standard cell, then places the icon 10 pixels from the left and 3 from
            /// the top at its natural size, and sets Handled so the default painting does not draw
            /// over it.
            /// </summary>
            void grdFacturas_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                if (e.ColumnIndex >= 0)
                {
                    if (grd.Columns[e.ColumnIndex].Name == "btnDelete")
                    {
                        if (e.RowIndex >= 0)
                        {
                            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                            DataGridViewButtonCell btnCell = (DataGridViewButtonCell)grd.Rows[e.RowIndex].Cells["btnDelete"];
                            Image img = Once.LogicaGlobal.Properties.Resources.Delete;
                            e.Graphics.DrawImage(img, e.CellBounds.Left + 10, e.CellBounds.Top + 3, img.Width, img.Height);
                            e.Handled = true;
                        }
                    } 

                    if (grd.Columns[e.ColumnIndex].Name == "btnUp")
                    {
                        if (e.RowIndex >= 0)
                        {
                            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                            DataGridViewButtonCell btnCell = (DataGridViewButtonCell)grd.Rows[e.RowIndex].Cells["btnUp"];
                            Image img = Once.LogicaGlobal.Properties.Resources.Up;
                            e.Graphics.DrawImage(img, e.CellBounds.Left + 10, e.CellBounds.Top + 3, img.Width, img.Height);
                            e.Handled = true;
                        }
                    }
                }
            }
            #endregion Grilla Facturas

            #region Grilla Facturas Pie
            /// <summary>
            /// Same rules as the header click handler, but moving entries through the footer
            /// BindingSource.
            /// </summary>
            void grdFacturas_Pie_CellClick(object sender, DataGridViewCellEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                if (grd.Columns[e.ColumnIndex].Name == "btnDelete")
                {
                    if (grd.Rows.Count > 0 && e.RowIndex >= 0)
                    {
                        if (DisplayMessages.ConfirmarEliminacion())
                        {
                            grd.Rows.Remove(grd.Rows[e.RowIndex]);
                        }
                    }
                }

                if (grd.Columns[e.ColumnIndex].Name == "btnUp")
                {
                    if (grd.Rows.Count > 0 && e.RowIndex >= 0)
                    {
                        int rowIndexNew = grd.Rows.GetPreviousRow(e.RowIndex, DataGridViewElementStates.Displayed);
                        if (rowIndexNew != -1)
                        {
                            var item = finanzasParteInfComprobantesBS[e.RowIndex];

                            finanzasParteInfComprobantesBS.RemoveAt(e.RowIndex);
                            finanzasParteInfComprobantesBS.Insert(rowIndexNew, item);
                        }
                    }
                }
            
              Config.Config.Cfg.Save();
            }
            #endregion Grilla Facturas Pie
            #endregion Finanzas Ventas
        }
        #endregion Config Func
    }
}
