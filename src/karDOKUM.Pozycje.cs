/*
 * Event handlers and helpers of the warehouse document window. Picking a document type relabels
 * the contractor and transport fields and loads that type's start values. The document list can be
 * filtered and sorted, and a copied document can be pasted, which writes a new header and its
 * positions in one database transaction. The positions grid keeps its last row as an empty entry
 * row: rows are inserted, moved or deleted above it, and the Lp column is renumbered after each
 * change. Contractors and products come from the dictionary grids by double-click or
 * drag-and-drop, and the form fields rowIndexFromMouseDown, dragBoxFromMouseDown and
 * rowIndexToMouseDown carry a drag from mouse-down to drop.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace Ixvanix
{
   public partial class karDOKUM : System.Windows.Forms.Form
    {
        private void cmbdokument_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While blok_odswiez is set, a change of the selected document type does nothing, so
            // values set in code do not trigger relabelling, renumbering or a dictionary refresh.
            if (blok_odswiez) return;
            if (cmbdokument.SelectedItem != null)
            {
                CmbItmStrVal mycmb = (CmbItmStrVal)cmbdokument.SelectedItem;
                ParDok.symbol = mycmb.Value;
                ParDok.nazwa = mycmb.Display;
                panDokument_Resize(sender, e);
                // The labels are chosen by the first two letters of the symbol; PW and RW share
                // one set of texts, and a prefix not listed here leaves the labels as they were.
                if (ParDok.symbol.Substring(0, 2) == "PZ")
                {
                    labpodstawa.Text = "Nr dokumentu zakupu, zamówienia";
                    labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
                    labkon_nazwa.Text = "Dostawca (nazwa kontrahenta)";
                    labkon_adres.Text = "Adres (kod, miejscowość, ulica, nr domu, lokalu)";
                    labtransport.Text = "Środek transportu, nr listu przewozowego";
                    labkon_nip.Text = "NIP";
                    labkon_kontakt.Text = "Kontakt";
                }
                else if (ParDok.symbol.Substring(0, 2) == "WZ")
                {
                    labpodstawa.Text = "Nr dokumentu przedaży, zamówienia";
                    labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
                    labkon_nazwa.Text = "Odbiorca (nazwa kontrahenta)";
                    labkon_adres.Text = "Adres (kod, miejscowość, ulica, nr domu, lokalu)";
                    labtransport.Text = "Środek transportu, nr listu przewozowego";
                    labkon_nip.Text = "NIP";
                    labkon_kontakt.Text = "Kontakt";
                }
                else if (ParDok.symbol.Substring(0, 2) == "PW" | ParDok.symbol.Substring(0, 2) == "RW")
                {
                    labpodstawa.Text = "Podstawa wystawienia, nr zamówienia";
                    labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
                    labkon_nazwa.Text = "Skąd (nazwa magazynu)";
                    labkon_nip.Text = "Symbol magazynu";
                    labkon_adres.Text = "Dokąd (dział, wydział, oddział)";
                    labkon_kontakt.Text = "Symbol wydziału";
                    labtransport.Text = "Konto, nr zlecenia, kontraktu, dostawy";
                }
                else if (ParDok.symbol.Substring(0, 2) == "ZW")
                {
                    labpodstawa.Text = "Podstawa wystawienia, nr zamówienia";
                    labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
                    labkon_nazwa.Text = "Skąd (dział, wydział, oddział)";
                    labkon_nip.Text = "Symbol wydziału";
                    labkon_adres.Text = "Dokąd (nazwa magazynu)";
                    labkon_kontakt.Text = "Symbol magazynu";
                    labtransport.Text = "Konto, nr zlecenia, kontraktu, dostawy";
                }
                else if (ParDok.symbol.Substring(0, 2) == "MM")
                {
                    labpodstawa.Text = "Dyspozycja";
                    labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
                    labkon_nazwa.Text = "Skąd (nazwa magazynu)";
                    labkon_adres.Text = "Dokąd (nazwa magazynu)";
                    labtransport.Text = "Środek transportu";
                    labkon_kontakt.Text = "Symbol magazynu";
                    labkon_nip.Text = "Symbol magazynu";
                }
                else if (ParDok.symbol.Substring(0, 2) == "PL")
                {
                    labpodstawa.Text = "Na podstawie dokumentu";
                    labprzeznaczenie.Text = "Przyczyna likwidacji";
                    labkon_nazwa.Text = "Nazwa wydziału, oddziału, działu";
                    labkon_nip.Text = "Symbol wydziału";
                    labkon_adres.Text = "Członkowie komisji likwidacyjnej";
                    labkon_kontakt.Text = "Przew.komisji";
                    labtransport.Text = "Sposób likwidacji";
                }
                // A number is generated only when both numbering settings are on and the document
                // tab is tagged "nowy"; an existing document keeps its number when its type
                // changes.
                if (ParBaza.NumerCiagi && ParBaza.NumerAuto && tblDok.Tag.ToString() == "nowy")
                {
                    txtnumer.Text = FunBaza.DokNumerNowy("mag", ParDok.rej_id, txtdata.Value, ParDok.symbol);
                }
                // czytaj w parametrach wartości startowe dla danego symbolu: przeznaczenie, transport, ceny, zatwierdzil
                string ss = ParDok.symbol;
                // The start-value tables are keyed by a two-letter prefix, so a longer symbol such
                // as "PZX" looks up "PZ", while a symbol of two letters or fewer is used as it is.
                if (ss.Length > 2) ss = ParDok.symbol.Substring(0, 2);
                txtprzeznaczenie.Text = ParBaza.StartPrzeznaczenie[ss];
                txttransport.Text = ParBaza.StartTransport[ss];
                cmbceny.Text = ParBaza.StartCeny[ss];
                txtzatwierdzil.Text = ParBaza.StartZatwierdzil[ss];
            }
            // The dictionary on the selected tab is refreshed even when no document type is
            // selected, using the symbol already stored in ParDok.
            OdswiezSlownik(gridKon, cmbfiltrkon, txtfiltrkon.Text, ParDok.symbol);
        }
        private void cmbznak_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // operator filtru: pierwszy znak pozycji, "=" albo "~"
            cmbznak.Text = e.ClickedItem.Text.Substring(0, 1);
        }
        private void txtfiltr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the refresh, and SuppressKeyPress keeps the key from reaching the text
            // box.
            if (e.KeyCode == Keys.Enter)
            {
                this.KartotekaOdswiez(0);
                e.SuppressKeyPress = true;
            }
        }
        private void mnuKarOdswierz_Click(object sender, EventArgs e)
        {
            KartotekaOdswiez(0);
        }
        private void gridPozycje_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every data error in the positions grid is cancelled here and nothing is shown to the
            // user.
            e.Cancel = true;
        }
        private void mnuKarWyglad_Click(object sender, EventArgs e)
        {
            DialogResult r;
            r = MessageBox.Show(this, "Zapamiętany zostanie wygląd tablicy okna dokumentów. Zapisane zostaną ustawienia kolejności i szerokości kolumn.\n[Tak] - zapamiętać wygląd okna\n[Nie] - przywrócić ustawienia standardowe\n[Anuluj] - rezygnacja z operacji", "Wygląd okna", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Yes saves the current column order and widths with flag "1"; No saves flag "0",
            // closes the open document and restarts the list so the standard layout is applied;
            // Cancel changes nothing.
            if (r == DialogResult.Yes) { FunSys.WygladGridZapisz(this.Text, gridKar, "1"); }
            if (r == DialogResult.No) { FunSys.WygladGridZapisz(this.Text, gridKar, "0"); butKarZamknij_Click(sender, e); KartotekaStart(); }
        }
        private void cmbfiltr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The filter text, operator and filter button are hidden when the chosen filter starts
            // with "#" or is "(brak)", because such entries need no typed value; the list is
            // refreshed either way.
            txtfiltr.Visible = (cmbfiltr.Text.Substring(0, 1) != "#" & cmbfiltr.Text != "(brak)");
            cmbznak.Visible = txtfiltr.Visible;
            butfiltruj.Visible = txtfiltr.Visible;
            KartotekaOdswiez(0);
        }
        private void txtnotatki_TextChanged(object sender, EventArgs e)
        {
            butZapisz.Enabled = true;
            // Any edit enables saving, and the tab caption shows the character count, so 12
            // characters give "Notatki [12]".
            tabNotatki.Text = "Notatki [" + txtnotatki.Text.Length + "]";
        }
        private void mnuKartoteka_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string mydokument = "";
            // Only the first selected row decides whether the issue items are shown: they appear
            // for symbols longer than two characters.
            if (gridKar.SelectedRows.Count > 0) mydokument = gridKar.SelectedRows[0].Cells["symbol"].Value.ToString();
            mnuKarWystaw.Visible = mydokument.Length > 2;
            mnuKarSep1.Visible = mydokument.Length > 2;
            mnuKarPodglad.Enabled = gridKar.SelectedRows.Count > 0;
            mnuKarEdycja.Enabled = gridKar.SelectedRows.Count > 0;
            // Delete needs exactly one selected row, while preview, edit and print accept several;
            // paste becomes available once a document id has been copied.
            mnuKarUsun.Enabled = gridKar.SelectedRows.Count == 1;
            mnuBazaDrukuj.Enabled = gridKar.SelectedRows.Count > 0;
            this.mnuKarWklej.Enabled = kopia_dokid > 0;
        }
        private void gridKar_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a data row, outside column 0, moves the selection to that row only
            // when at most one row is selected, so a multi-row selection survives for the context
            // menu.
            if (e.RowIndex >= 0 & (e.ColumnIndex > 0) & (e.Button == MouseButtons.Right) & (gridKar.SelectedRows.Count < 2))
            {
                foreach (DataGridViewRow r in gridKar.SelectedRows) { r.Selected = false; }
                gridKar.Rows[e.RowIndex].Selected = true;
                // An invisible cell cannot become the current cell, so the current cell moves only
                // when the clicked cell is visible.
                if (gridKar[e.ColumnIndex, e.RowIndex].Visible) { gridKar.CurrentCell = gridKar[e.ColumnIndex, e.RowIndex]; }
            }
        }
        /// <summary>
        /// Copy only remembers the id, symbol and name of the first selected row; nothing is
        /// written to the database until paste.
        /// </summary>
        private void mnuKarKopiuj_Click(object sender, EventArgs e)
        {
            if (gridKar.SelectedRows.Count > 0)
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The cast needs the dok_id cell to hold a boxed long.
                kopia_dokid = (long)gridKar.SelectedRows[0].Cells["dok_id"].Value;
                kopia_symbol = gridKar.SelectedRows[0].Cells["symbol"].Value.ToString();
                kopia_nazwa = gridKar.SelectedRows[0].Cells["nazwa"].Value.ToString();
                System.Threading.Thread.Sleep(100);
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        private void mnuKarWklej_Click(object sender, EventArgs e)
        {
            long mynewdokid = DokumentWklej(kopia_dokid, kopia_symbol, kopia_nazwa);
            // A result of 0 means the paste failed and the window is left as it was; on success
            // the detail panels collapse and the list is refreshed with the new id.
            if (mynewdokid > 0)
            {
                this.splitKar.Panel2Collapsed = true;
                this.splitDok.Panel2Collapsed = true;
                this.butKarZamknij.Visible = false;
                KartotekaOdswiez(mynewdokid);
            }
        }
        /// <summary>
        /// Copies a document as a new one: within one transaction it takes max(dok_id)+1 as the new
        /// id, draws a new number for the current time, copies the header row with new id,
        /// register, number, date, symbol and name, and then copies all position rows under the new
        /// id. It returns the new id, or 0 after an error has been reported and the work rolled
        /// back.
        /// </summary>
        private long DokumentWklej(long par_dokid, string par_symbol, string par_nazwa)
        {
            string mysymbol = par_symbol;
            string mynazwa = par_nazwa;
            // In the "Dokumenty" register the copy keeps the source symbol and name; in any other
            // register the symbol is cut to its first two letters, for example "WZK" to "WZ", and
            // the name is the start name for that prefix.
            if (ParDok.rej_nazwa == "Dokumenty")
            {
                mysymbol = par_symbol;
                mynazwa = par_nazwa;
            }
            else
            {
                mysymbol = par_symbol.Substring(0, 2);
                mynazwa = ParBaza.StartNazwa[mysymbol];
            }
            long mydokid = 0;
            // The placeholders are replaced as plain text below; '@numer', '@data', '@symbol' and
            // '@nazwa' sit inside quotes and become SQL string literals, while @dok_id and @rej_id
            // become bare numbers.
            string mycmd = @"INSERT INTO mag_dokumenty (dok_id, rej_id, numer, data, symbol, nazwa, podstawa, przeznaczenie, kon_ukryj, kon_nazwa, kon_nip, kon_adres, kon_kraj, kon_kontakt, ceny, razem, transport, uwagi, notatki, wystawil, zatwierdzil) " +
            @"SELECT @dok_id, @rej_id, '@numer', '@data', '@symbol', '@nazwa', podstawa, przeznaczenie, kon_ukryj, kon_nazwa, kon_nip, kon_adres, kon_kraj, kon_kontakt, ceny, razem, transport, uwagi, notatki, wystawil, zatwierdzil " +
            @"FROM mag_dokumenty WHERE dok_id = " + par_dokid.ToString();

            OleDbConnection mycon = null; OleDbTransaction myTrans = null;
            try
            {
                FunBaza.TransBegin(ref mycon, ref myTrans);
                // The new id is the highest existing id plus one, read inside the transaction; an
                // empty table returns DBNull and gives id 1, and a highest id of 41 gives 42.
                object myobject = FunBaza.ExecuteScalarInTrans("SELECT max(dok_id) FROM mag_dokumenty ", mycon, myTrans);
                if (myobject is DBNull) { mydokid = 0; }
                else { mydokid = (long)myobject; }
                mydokid = mydokid + 1;
                DateTime mytimenow = DateTime.Now;
                // The number is drawn inside the same transaction, so it is rolled back together
                // with the inserts.
                string mynumer = FunBaza.DokNumerNowyInTrans("mag", ParDok.rej_id, 0, mytimenow, mysymbol, mycon, myTrans);
                mycmd = mycmd.Replace("@dok_id", mydokid.ToString());
                mycmd = mycmd.Replace("@rej_id", ParDok.rej_id.ToString());
                // Single quotes are doubled so the value stays one string literal, and a null
                // becomes an empty string.
                mycmd = mycmd.Replace("@numer", (mynumer ?? "").Replace("'", "''"));
                mycmd = mycmd.Replace("@data", mytimenow.ToString("s"));  // konwersja na format yyyy-MM-ddTHH:mm:ss
                mycmd = mycmd.Replace("@symbol", (mysymbol ?? "").Replace("'", "''"));
                mycmd = mycmd.Replace("@nazwa", (mynazwa ?? "").Replace("'", "''"));
                FunBaza.ExecuteNonQueryInTrans(mycmd, mycon, myTrans);
                // Positions keep their Lp, name, quantity, unit, price, value and VAT rate, and
                // take the new document id and the current register id.
                mycmd = "INSERT INTO mag_dokumenty_pozycje (dok_id, rej_id, lp, ukryj, nazwa, ilosc, jm, cena, wartosc, stvat) " +
                        "SELECT @dok_id, @rej_id, lp, ukryj, nazwa, ilosc, jm, cena, wartosc, stvat " +
                        "FROM mag_dokumenty_pozycje WHERE dok_id = " + par_dokid.ToString();
                mycmd = mycmd.Replace("@dok_id", mydokid.ToString());
                mycmd = mycmd.Replace("@rej_id", ParDok.rej_id.ToString());
                FunBaza.ExecuteNonQueryInTrans(mycmd, mycon, myTrans);
                // The commit comes only after both inserts, so a failure in either leaves neither
                // the header nor the positions behind.
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                try
                {
                    if (myTrans.Connection != null)
                    {
                        myTrans.Rollback();
                        FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", mycmd);
                    }
                    // Without a rollback, a message containing "duplicate" is not reported; any
                    // other error is reported once, here or above.
                    else if (ex.Message.IndexOf("duplicate") < 0)
                    {
                        FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", mycmd);
                    }
                }
                // No transaction, or a failed rollback: the error has not been reported yet.
                catch { FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", mycmd); }
                // The connection and transaction are released on the error path as well, before 0
                // is returned to the caller.
                if (mycon != null) { mycon.Close(); mycon.Dispose(); }
                if (myTrans != null) { myTrans.Dispose(); }
                return 0;
            }
            mycon.Close(); mycon.Dispose(); myTrans.Dispose();
            return mydokid;
        }
        private void cmbkor_numer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blok_odswiez) return;
            // Changing the corrected document number recalculates the totals unless refreshing is
            // blocked.
            DokSumujPozycje();
        }

        private void txtuwagi_TextChanged(object sender, EventArgs e)
        {
            tabUwagi.Text = "Uwagi do dokumentu [" + txtuwagi.Text.Length + "]";
        }
        private void gridKar_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string mykolumna = gridKar.Columns[e.ColumnIndex].Name;
            // The number column is sorted by date and then by the number left-padded with spaces
            // to 20 characters, so "9" sorts before "10" even though the number is text.
            if (mykolumna == "numer")
            {
                // The number column flips direction on every click: a current order containing
                // DESC gives the ascending expression, otherwise the descending one.
                if (komORDER.IndexOf("DESC") > 0) { mykolumna = "data, REPLICATE(' ',20 - LEN(numer)) + numer"; }
                else { mykolumna = "data DESC, REPLICATE(' ',20 - LEN(numer)) + numer DESC"; }
            }
            // For other columns, a click on the column already sorted ascending turns it
            // descending; a click on a new column, or on any column while the order is descending,
            // sorts ascending.
            if (komORDER.IndexOf("DESC") > 0 | komORDER.IndexOf(mykolumna) < 0) { komORDER = " ORDER BY " + mykolumna; }
            else { komORDER = " ORDER BY " + mykolumna + " DESC"; }
            KartotekaOdswiez(0);
        }
        private void txtkon_nazwa_Enter(object sender, EventArgs e)
        {
            // Entering the contractor name switches the dictionary to contractors, and focus is
            // put back on the name box after the tab switch.
            tblSlo.SelectedTab = tabKon;
            txtkon_nazwa.Focus();
        }

        private void txtkon_nip_Enter(object sender, EventArgs e)
        {
            tblSlo.SelectedTab = tabKon;
        }
        private void txtkon_kodpocz_Enter(object sender, EventArgs e)
        {
            tblSlo.SelectedTab = tabKon;
        }
        private void txtkon_miasto_Enter(object sender, EventArgs e)
        {
            tblSlo.SelectedTab = tabKon;
        }
        private void txtkon_adres_Enter(object sender, EventArgs e)
        {
            tblSlo.SelectedTab = tabKon;
        }

        private void gridPozycje_Enter(object sender, EventArgs e)
        {
            // The handler calls itself once after switching to the products tab; the second call
            // finds that tab selected and stops.
            if (tblSlo.SelectedTab != tabPro) { tblSlo.SelectedTab = tabPro; gridPozycje.Focus(); gridPozycje_Enter(sender, e); }
        }

        private void panDokument_Click(object sender, EventArgs e)
        {
            tblSlo.SelectedTab = tabKon;
        }

        private void gridPozycje_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The line menu opens only in edit mode, for read-only columns, and never for a KOR
            // document; a header (index -1) has no cell for it.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right & gridPozycje.Columns[e.ColumnIndex].ReadOnly & ParDok.edycja & ParDok.symbol != "KOR")
            {
                // The clicked cell becomes current, so the menu items and the row helpers act on
                // that row.
                gridPozycje.CurrentCell = gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex];
                menuPozycje.Show(gridPozycje, gridPozycje.PointToClient(Cursor.Position));
            }
        }

        private void menuPozycje_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnuPozUsun.Enabled = true;
            // The last row is the entry row: with only that row, nothing can be moved or deleted.
            if (gridPozycje.Rows.Count == 1)
            {
                mnuPozWyzej.Enabled = false; mnuPozNizej.Enabled = false; mnuPozUsun.Enabled = false;
            }
            else if (gridPozycje.Rows.Count > 1)
            {
                // With four rows, three filled plus the entry row, row 0 cannot move up, row 2
                // cannot move down, row 3 allows nothing and row 1 allows both moves.
                if (gridPozycje.CurrentCell.RowIndex == 0)
                {
                    mnuPozWyzej.Enabled = false; mnuPozNizej.Enabled = true;
                }
                else if (gridPozycje.CurrentCell.RowIndex == gridPozycje.Rows.Count - 2)
                {
                    mnuPozWyzej.Enabled = true; mnuPozNizej.Enabled = false; mnuPozUsun.Enabled = true;
                }
                else if (gridPozycje.CurrentCell.RowIndex == gridPozycje.Rows.Count - 1)
                {
                    mnuPozWyzej.Enabled = false; mnuPozNizej.Enabled = false; mnuPozUsun.Enabled = false;
                }
                else { mnuPozWyzej.Enabled = true; mnuPozNizej.Enabled = true; }
            }
        }
        private void mnuPozUsun_Click(object sender, EventArgs e)
        {
            WierszUsun();
        }
        private void WierszUsun()
        {
            int row = gridPozycje.CurrentCell.RowIndex;
            // The entry row and rows with a negative index are never deleted.
            if (row >= 0 & row < gridPozycje.Rows.Count - 1)
            {
                if (gridPozycje.Rows.Count > 1)
                {
                    gridPozycje.Rows.Remove(gridPozycje.Rows[row]);
                    foreach (DataGridViewRow r in gridPozycje.Rows)
                    {
                        // After a removal, Lp is rewritten as the position plus one, so rows 1,2,3
                        // with row 2 removed become 1,2.
                        r.Cells["colPozLp"].Value = r.Index + 1;
                    }
                }
                else { gridPozycje.Rows.Clear(); }
                // Totals are recalculated only when a row was actually removed.
                DokSumujPozycje();
            }
        }
        private void mnuPozWyzej_Click(object sender, EventArgs e)
        {
            WierszWyzej();
        }
        private void WierszWyzej()
        {
            DataGridView grid = gridPozycje;
            try
            {
                // The row to move is found from the first selected cell; the top row cannot move
                // up.
                int rowIndex = grid.SelectedCells[0].OwningRow.Index;
                if (rowIndex == 0) return;
                int columnIndex = grid.SelectedCells[0].OwningColumn.Index;
                DataGridViewRowCollection rows = grid.Rows;
                DataGridViewRow row = rows[rowIndex];
                rows.Remove(row);
                // The row is taken out and inserted one index higher up, and the same column stays
                // selected, so a move from index 3 lands at index 2 and the Lp values are then
                // renumbered.
                rows.Insert(rowIndex - 1, row);
                grid.ClearSelection();
                grid.Rows[rowIndex - 1].Cells[columnIndex].Selected = true;
                foreach (DataGridViewRow r in grid.Rows) r.Cells["colPozLp"].Value = r.Index + 1;
            }
            catch { }
        }
        private void mnuPozNizej_Click(object sender, EventArgs e)
        {
            WierszNizej();
        }
        private void WierszNizej()
        {
            DataGridView grid = gridPozycje;
            try
            {
                int totalRows = grid.Rows.Count;
                int rowIndex = grid.SelectedCells[0].OwningRow.Index;
                // A row already just above the entry row cannot move down, so filled rows never go
                // below the entry row.
                if (rowIndex == totalRows - 2) return;
                int columnIndex = grid.SelectedCells[0].OwningColumn.Index;
                DataGridViewRowCollection rows = grid.Rows;
                DataGridViewRow row = rows[rowIndex];
                rows.Remove(row);
                rows.Insert(rowIndex + 1, row);
                grid.ClearSelection();
                grid.Rows[rowIndex + 1].Cells[columnIndex].Selected = true;
                foreach (DataGridViewRow r in grid.Rows) r.Cells["colPozLp"].Value = r.Index + 1;
            }
            catch { }
        }
        private void gridPozycje_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Insert act on rows only while a read-only column is current, so in
            // editable cells the keys keep their normal editing role.
            if (gridPozycje.CurrentCell != null && gridPozycje.Columns[gridPozycje.CurrentCell.ColumnIndex].ReadOnly)
            {
                if (e.KeyCode == Keys.Delete) { WierszUsun(); }
                if (e.KeyCode == Keys.Insert) { WierszWstaw(); }
            }
        }
        private void gridKon_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on a header or empty area gives row index -1 and clears the drag box, so no
            // drag can start.
            rowIndexFromMouseDown = gridKon.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag box is centred on the press point and is the system drag size, so small
                // mouse jitter does not start a drag.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else { dragBoxFromMouseDown = Rectangle.Empty; }
        }
        private void gridKon_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // A drag starts only when the left button is held and the pointer has left the
                // drag box.
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    gridKon.DoDragDrop(gridKon.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
                }
            }
        }
        private void panDokument_DragOver(object sender, DragEventArgs e)
        {
            // Only rows from the contractor grid are accepted over the document panel; other rows
            // are refused.
            if (e.Data.GetData(typeof(DataGridViewRow)) != null)
            {
                DataGridViewRow dataGridViewRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                if (dataGridViewRow.DataGridView.Name == "gridKon")
                {
                    e.Effect = DragDropEffects.Move;
                }
                else { e.Effect = DragDropEffects.None; }
            }
        }
        private void panDokument_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                // A drop fills the contractor fields from the row selected in the contractor grid.
                WpiszKontrahenta();
            }
        }
        private void gridKon_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking any column except kon_ukryj copies the contractor into the document.
            if (e.ColumnIndex != gridKon.Columns.IndexOf(gridKon.Columns["kon_ukryj"]))
                WpiszKontrahenta();
        }
        private void WpiszKontrahenta()
        {
            if (gridKon.SelectedRows.Count > 0)
            {
                // Name, NIP, contact and address are copied as text from the first selected row.
                txtkon_nazwa.Text = gridKon.SelectedRows[0].Cells["kon_nazwa"].Value.ToString();
                txtkon_nip.Text = gridKon.SelectedRows[0].Cells["kon_nip"].Value.ToString();
                txtkon_kontakt.Text = gridKon.SelectedRows[0].Cells["kon_kontakt"].Value.ToString();
                txtkon_adres.Text = gridKon.SelectedRows[0].Cells["kon_adres"].Value.ToString();
            }
        }
        private void gridPro_MouseDown(object sender, MouseEventArgs e)
        {
            rowIndexFromMouseDown = gridPro.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else { dragBoxFromMouseDown = Rectangle.Empty; }
        }
        private void gridPro_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // The target row is reset before each product drag, so a drop that never
                    // passed over a positions row is added at the end.
                    rowIndexToMouseDown = -1;
                    gridPro.DoDragDrop(gridPro.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
                }
            }
        }
        private void tabPozycje_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(DataGridViewRow)) != null)
            {
                DataGridViewRow dataGridViewRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                // Rows from the product grid may be dropped anywhere on the positions tab.
                if (dataGridViewRow.DataGridView.Name == "gridPro") e.Effect = DragDropEffects.Move;
            }
        }
        private void gridPozycje_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(typeof(DataGridViewRow)) != null)
            {
                DataGridViewRow dataGridViewRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                if (dataGridViewRow.DataGridView.Name == "gridPro")
                {
                    e.Effect = DragDropEffects.Move;
                    Point point1 = new Point(e.X, e.Y);
                    // Drag coordinates are in screen units, so they are converted to the grid's
                    // client area before the row under the pointer is found; -1 means no row.
                    point1 = gridPozycje.PointToClient(point1);
                    rowIndexToMouseDown = gridPozycje.HitTest(point1.X, point1.Y).RowIndex;
                }
                else { e.Effect = DragDropEffects.None; }
            }
        }
        private void tabPozycje_DragDrop(object sender, DragEventArgs e)
        {
            // A drop on the tab inserts a new row before the entry row, so the product is appended
            // after the filled rows.
            gridPozycje.CurrentCell = gridPozycje.Rows[gridPozycje.Rows.Count - 1].Cells["colPozLp"];
            WierszWpiszProdukt(WierszWstaw());
        }
        private void gridPro_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != gridPro.Columns.IndexOf(gridPro.Columns["ukryj"]))
            {
                int mywstawrow = gridPozycje.Rows.Count - 1;
                // With the current cell in column 0 of a filled row, the product overwrites that
                // row; otherwise a new row is inserted before the entry row.
                if (gridPozycje.CurrentCell != null && gridPozycje.CurrentCell.ColumnIndex == 0) mywstawrow = gridPozycje.CurrentCell.RowIndex;
                gridPozycje.CurrentCell = gridPozycje.Rows[mywstawrow].Cells["colPozLp"];
                // Example: with three rows and the current cell in column 2, the target is row 2,
                // the entry row, so a new row is inserted at index 2 and filled.
                if (mywstawrow == gridPozycje.Rows.Count - 1) mywstawrow = WierszWstaw();
                WierszWpiszProdukt(mywstawrow);
            }
        }
        private void gridPozycje_DragDrop(object sender, DragEventArgs e)
        {
            // A drop on a row inserts the product as a new row before it; a drop elsewhere adds it
            // before the entry row.
            if (rowIndexToMouseDown >= 0)
            {
                gridPozycje.CurrentCell = gridPozycje.Rows[rowIndexToMouseDown].Cells["colPozLp"];
            }
            else { gridPozycje.CurrentCell = gridPozycje.Rows[gridPozycje.Rows.Count - 1].Cells["colPozLp"]; }
            WierszWpiszProdukt(WierszWstaw());
        }

        private void mnuPozWstaw_Click(object sender, EventArgs e)
        {
            WierszWstaw();
        }
        private void WierszWpiszProdukt(int nr)
        {
            // The product row selected in gridPro supplies the values, and the quantity starts at
            // 1.
            gridPozycje.Rows[nr].Cells["colPozNazwa"].Value = gridPro.SelectedRows[0].Cells["nazwa"].Value;
            gridPozycje.Rows[nr].Cells["colPozIlosc"].Value = "1";
            string mytekst = gridPro.SelectedRows[0].Cells["jm"].Value.ToString();
            DataGridViewComboBoxCell mycmb = (DataGridViewComboBoxCell)gridPozycje.Rows[nr].Cells["colPozJm"];
            // A combo cell accepts only values in its item list, so an unknown unit is added to
            // the list before it is assigned.
            if (!mycmb.Items.Contains(mytekst))
                mycmb.Items.Add(mytekst);
            tmp_combocellvalue = mytekst;
            gridPozycje.Rows[nr].Cells["colPozJm"].Value = mytekst;
            decimal mydecimal;
            // The price is filled only when the product has one; Convert.ToDecimal reads it with
            // the current culture, and "N2" writes it with two decimals and group separators.
            if (gridPro.SelectedRows[0].Cells["cena"].Value != null && gridPro.SelectedRows[0].Cells["cena"].Value.ToString().Length > 0)
            {
                mydecimal = Convert.ToDecimal(gridPro.SelectedRows[0].Cells["cena"].Value.ToString());
                gridPozycje.Rows[nr].Cells["colPozCena"].Value = mydecimal.ToString("N2");
            }

            mytekst = gridPro.SelectedRows[0].Cells["stvat"].Value.ToString();
            DataGridViewComboBoxCell mycmb2 = (DataGridViewComboBoxCell)gridPozycje.Rows[nr].Cells["colPozStVAT"];
            if (!mycmb2.Items.Contains(mytekst))
                mycmb2.Items.Add(mytekst);
            tmp_combocellvalue = mytekst;
            gridPozycje.Rows[nr].Cells["colPozStVAT"].Value = mytekst;
            gridPozycje.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            // The row values are recalculated before the document totals, and editing starts in
            // the quantity cell.
            DokPrzeliczWiersze();
            DokSumujPozycje();
            gridPozycje.CurrentCell = gridPozycje.Rows[nr].Cells["colPozIlosc"];
            gridPozycje.BeginEdit(true);
        }

        private int WierszWstaw()
        {
            // Inserts one blank row at the current row, which moves down by one, and returns the
            // index of the new row for the caller to fill.
            int col = gridPozycje.CurrentCell.ColumnIndex;
            int row = gridPozycje.CurrentCell.RowIndex;
            if (row >= 0)
            {
                gridPozycje.Rows.Insert(row, 1);
                // Every row is renumbered, so with the current row at index 2 the new row gets Lp
                // 3 and the rows below it move up by one.
                foreach (DataGridViewRow r in gridPozycje.Rows) { r.Cells["colPozLp"].Value = r.Index + 1; }
                gridPozycje.CurrentCell = gridPozycje.Rows[row].Cells[col];
            }
            // When the current row index is negative, nothing is inserted and that index is
            // returned unchanged.
            return row;
        }

        private void butfiltrkon_Click(object sender, EventArgs e)
        {
            OdswiezSlownik(gridKon, cmbfiltrkon, txtfiltrkon.Text, ParDok.symbol);
        }

        private void txtfiltrkon_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OdswiezSlownik(gridKon, cmbfiltrkon, txtfiltrkon.Text, ParDok.symbol);
            }
        }

        private void OdswiezSlownik(DataGridView grid, ToolStripComboBox cmb, string filtr, string dok)
        {
            // Only the dictionary on the selected tab is refreshed; contractors are refreshed with
            // the document symbol, products with an empty one.
            if (tblSlo.SelectedTab == tabKon) { SlownikOdswiez("kontrahenci" ,"odswiez", dok); }
            if (tblSlo.SelectedTab == tabPro) { SlownikOdswiez("produkty", "odswiez", ""); }
        }

        private void butfiltrpro_Click(object sender, EventArgs e)
        {
            this.OdswiezSlownik(this.gridPro, this.cmbfiltrpro, this.txtfiltrpro.Text, "");
        }

        private void txtfiltrpro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OdswiezSlownik(gridPro, cmbfiltrpro, txtfiltrpro.Text, "");
            }
        }

        private void mnuBazaDrukuj_Click(object sender, EventArgs e)
        {
            // drukuj dokument z menu kartoteki
            this.butKarDrukuj_Click(sender, EventArgs.Empty);
        }

        private void mnuKarDrukuj_Click(object sender, EventArgs e)
        {
            // drukuj dokument z menu kartoteki
            this.butKarDrukuj_Click(sender, EventArgs.Empty);
        }
    }

    
}
