/*
 * Shows, refreshes and hides a one-row summary grid (gridS) docked at the bottom of a parent,
 * under a main grid (gridK). The summary holds aggregates from a query that KartotekaKomSuma
 * builds out of the main grid's SELECT. KartotekaSumuj is a toggle that sets up and shows the
 * summary, or hides it. KartotekaSumujOdswiez recalculates the values after the data changes.
 * While the summary shows, gridK has no horizontal scrollbar, so the summary's own scrolling and
 * the resize, scroll and column-width handlers copy its horizontal offset onto gridK. The two
 * static handler fields are shared by every call, so each event is wired only once.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using Microsoft.Win32;
using Microsoft.SqlServer.Management.Smo;
using System.Data;
using System.Threading; // synchronizacja wątków
using System.Data.SqlClient;
using System.Data.SqlServerCe;



namespace Ixvanix
{
    class FunProg
    {
        // the summary row's handlers, kept so that the next showing removes them before adding
        private static ScrollEventHandler suma_scroll;
        private static DataGridViewColumnEventHandler suma_szerokosc;

        /// <summary>
        /// When the summary is hidden or has not been docked yet, this builds and shows it;
        /// otherwise it hides it and gives gridK back both scrollbars and column reordering. An
        /// empty kolumny returns with nothing changed.
        /// </summary>
        public static void KartotekaSumuj(Control dock_parent, DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            // The offset and first displayed row are saved here and restored at the end of both
            // branches, so the view stays on the same spot. wier stays -1 when no cell is
            // displayed, and the row restore is then skipped.
            int offset = 0;
            int wier = -1;
            if (kolumny.Length == 0) { return; }
            // sumowanie - pokazanie 

            offset = gridK.HorizontalScrollingOffset;
            if (gridK.FirstDisplayedCell != null) { wier = gridK.FirstDisplayedCell.RowIndex; }
            if (gridS.Visible == false | gridS.Dock == DockStyle.None)
            {
                // Dock None means the summary has never been shown, so the styling and docking run
                // only once; later showings only rebuild the columns.
                if (gridS.Dock == DockStyle.None)
                {
                    gridS.Visible = false;                    
                    gridS.Parent = dock_parent;
                    gridS.BorderStyle = BorderStyle.None;
                    gridS.BackgroundColor = gridK.BackgroundColor;
                    gridS.Dock = DockStyle.Bottom;
                    gridS.ReadOnly = true;
                    gridS.AllowUserToResizeColumns = false;
                    gridS.AllowUserToOrderColumns = false;
                    gridS.ColumnHeadersVisible = false;

                    gridS.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    gridS.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Info;
                    gridS.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.InfoText;
                }
                // DisplayIndex is copied to the summary only at show time, so reordering gridK's
                // columns afterwards would misalign the two grids.
                gridK.AllowUserToOrderColumns = false;
                
            // zmiana kopiowania kolumn
                gridS.Columns.Clear();
                gridS.Rows.Clear();
                // Each gridK column gets a twin at the same index, with the same template,
                // visibility, width and style. gridS_Execute and gridK_ColumnWidth rely on index i
                // meaning the same column in both grids.
                foreach (DataGridViewColumn par in gridK.Columns)
                {
                    DataGridViewColumn q = new DataGridViewColumn(par.CellTemplate);
                    q.Visible = par.Visible;
                    q.Width = par.HeaderCell.Size.Width;
                    q.DefaultCellStyle = par.DefaultCellStyle;
                    gridS.Columns.Add(q);
                }
                // Display order is copied in a second pass, once every column exists, so each
                // DisplayIndex points into the full set.
                for (int par = 0; par < gridK.Columns.Count; par++)
                {
                    gridS.Columns[par].DisplayIndex = gridK.Columns[par].DisplayIndex;
                }
                // The single row holds the aggregates, and gridS_UstawRozmiar reads
                // Rows[0].Height, so it must exist before sizing.
                gridS.Rows.Add();
                gridS.RowHeadersWidth = gridK.RowHeadersWidth;
                // zmiana kopiowania kolumn

                gridK.ScrollBars = ScrollBars.Vertical;
                gridS.Scroll -= suma_scroll;
                suma_scroll = (sender, e) => gridS_Scroll(sender, e, gridS, gridK);
                gridS.Scroll += suma_scroll;
                gridK.ColumnWidthChanged -= suma_szerokosc;
                suma_szerokosc = (sender, e) => gridK_ColumnWidth(sender, e, gridS, gridK);
                gridK.ColumnWidthChanged += suma_szerokosc;
                gridS_UstawRozmiar(gridS, gridK);
                gridS_Execute(gridS, gridK, kolumny, komenda);
                gridS.Visible = true;
            }
            else
            {
                gridS.Visible = false;
                gridK.ScrollBars = ScrollBars.Both;
                gridK.AllowUserToOrderColumns = true;
            }
            // Both grids get the same saved offset, so their columns start aligned.
            gridS.HorizontalScrollingOffset = offset;
            gridK.HorizontalScrollingOffset = offset;
            if (wier >= 0) { gridK.FirstDisplayedScrollingRowIndex = wier; }
            
        }

        /// <summary>
        /// Re-runs the summary query for a summary that is already shown. An empty kolumny hides
        /// the summary just as the toggle does.
        /// </summary>
        public static void KartotekaSumujOdswiez(Control dock_parent, DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            if (kolumny.Length == 0) 
            {
                gridS.Visible = false;
                gridK.ScrollBars = ScrollBars.Both;
                gridK.AllowUserToOrderColumns = true;
                return; 
            }
            // sumowanie - odświeżenie

            if (gridS.Visible)
            {
                if (gridS.Rows.Count > 0)
                {
                    // Cells are cleared first because gridS_Execute leaves null results and
                    // unmatched columns untouched, which would otherwise keep stale totals.
                    for (int par = 0; par < gridS.Columns.Count; par++)
                    {
                        gridS.Rows[0].Cells[par].Value = null;
                    }
                    gridS_Execute(gridS, gridK, kolumny, komenda);
                }
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
            }
        }

        /// <summary>
        /// After a resize, gridK follows the summary's horizontal offset so the columns stay lined
        /// up.
        /// </summary>
        public static void KartotekaSumujResize(DataGridView gridS, DataGridView gridK)
        {
            // sumowanie - resize
            if (gridS.Visible)
            {
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
            }
        }


        /// <summary>
        /// While the summary shows, its scrollbar is the only horizontal one, so its offset is
        /// copied to gridK.
        /// </summary>
        private static void gridS_Scroll(object sender, ScrollEventArgs e, DataGridView gridS, DataGridView gridK)
        {
            if (gridS.Visible)
            {
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
            }
        }

        /// <summary>
        /// A width change in gridK is copied to the same-index summary column. The grids are then
        /// realigned and the summary resized, since the total width may now overflow or fit the
        /// view.
        /// </summary>
        private static void gridK_ColumnWidth(object sender, DataGridViewColumnEventArgs e, DataGridView gridS, DataGridView gridK)
        {
            if (gridS.Visible)
            {
                gridS.Columns[e.Column.Index].Width = gridK.Columns[e.Column.Index].Width;
                gridK.HorizontalScrollingOffset = gridS.HorizontalScrollingOffset;
                gridS_UstawRozmiar(gridS, gridK);
            }
        }

        // możliwe trzy sposoby SUM MIN MEDIAN. Min/Max dla tekstu też działaja
        public static string KartotekaKomSuma(string pola_suma, string komenda_select)
        {
            // Builds the aggregate query from the SELECT's tail from FROM up to ORDER. With
            // "SUM(Kwota) AS Kwota" and "SELECT * FROM Dok WHERE Typ=1 ORDER BY Nr" the result is
            // "SELECT SUM(Kwota) AS Kwota FROM Dok WHERE Typ=1". The search is case-sensitive and
            // needs the trailing space. Without a match after position 0, the FROM part is empty.
            if (pola_suma.Trim().Length == 0) { return ""; }
            int s = komenda_select.IndexOf("FROM ");
            string froma = "";
            if (s > 0)
            {
                froma = komenda_select.Substring(s).Trim();
                s = froma.IndexOf("ORDER ");
                if (s > 0)
                {
                    froma = froma.Substring(0, s).Trim();
                }
            }
            return "SELECT " + pola_suma + " " + froma;
        }

        /// <summary>
        /// Reads only the first result row. Each field is matched by name to a gridK column, and
        /// the value goes into the summary cell at that column's index. Fields with no matching
        /// column are ignored, and null values leave the cell unchanged.
        /// </summary>
        private static void gridS_Execute(DataGridView gridS, DataGridView gridK, string kolumny, string komenda)
        {
            string komenda_sumuj = KartotekaKomSuma(kolumny, komenda);
            if (komenda_sumuj.Length > 0)
            {
                OleDbDataReader DsRecordset = FunBaza.ExecuteReader(komenda_sumuj);
                if (DsRecordset != null) if (DsRecordset.Read()) // odczytuje wiersz nr 1 (w przypadku sumowania jest tylko jeden)
                    {
                        string colname = "";
                        for (int p = 0; p < DsRecordset.FieldCount; p++)
                        {
                            colname = DsRecordset.GetName(p);
                            for (int i = 0; i < gridK.Columns.Count; i++)
                            {
                                if (colname == gridK.Columns[i].Name)
                                {
                                    if (DsRecordset.IsDBNull(p)) { break; }
                                    // Currency fields are formatted with N2, so 1234.5 shows as
                                    // "1,234.50" under an en-US culture. Every other type uses
                                    // plain ToString.
                                    if (DsRecordset.GetDataTypeName(p) == "DBTYPE_CY" | DsRecordset.GetDataTypeName(p) == "Money")
                                    {
                                        gridS.Rows[0].Cells[i].Value = DsRecordset.GetDecimal(p).ToString("N2");
                                        break;
                                    }
                                    gridS.Rows[0].Cells[i].Value = DsRecordset[p].ToString();
                                    break;
                                }
                            }
                        }
                    }
                // The reader is closed whenever one was returned, even when Read found no row.
                if (DsRecordset != null)
                {
                    DsRecordset.Close();
                    DsRecordset.Dispose();
                }
            }
        }

        /// <summary>
        /// Picks the summary's scrollbars and height. nowkol is true when the visible column widths
        /// plus the row header exceed gridK's display width; for example 100+150 wide columns with
        /// a 40 header give 290, which exceeds 280. nowwer is true when a row is partly shown or
        /// rows lie beyond view. A horizontal bar adds HorizontalScrollBarHeight to the row height.
        /// </summary>
        private static void gridS_UstawRozmiar(DataGridView gridS, DataGridView gridK)
        {
            // ustawia odstęp kolumn i z/bez scrolla
            int szercol = 0;
            foreach (DataGridViewColumn par in gridK.Columns)
            {
                if (par.Visible) { szercol += par.HeaderCell.Size.Width; }
            }
            bool nowwer = false; // czy nowe wiersze

            if (gridK.DisplayedRowCount(true) != gridK.DisplayedRowCount(false))
            {
                nowwer = true;
            }
            else if (gridK.DisplayedRowCount(false) < gridK.Rows.Count)
            {
                nowwer = true;
            }
            bool nowkol = false; // czy nowe kolumny
            nowkol = szercol + gridK.RowHeadersWidth > gridK.DisplayRectangle.Width;
            if (nowkol & nowwer)
            {
                gridS.ScrollBars = ScrollBars.Both;
                gridS.Height = gridS.Rows[0].Height + SystemInformation.HorizontalScrollBarHeight;
            }
            else if (nowkol)
            {
                gridS.ScrollBars = ScrollBars.Horizontal;
                gridS.Height = gridS.Rows[0].Height + SystemInformation.HorizontalScrollBarHeight;
            }
            else if (nowwer)
            {
                gridS.ScrollBars = ScrollBars.Vertical;
                gridS.Height = gridS.Rows[0].Height;
            }
            else
            {
                gridS.ScrollBars = ScrollBars.None;
                gridS.Height = gridS.Rows[0].Height;
            }
        }
    }

}
