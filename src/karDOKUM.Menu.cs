/*
 * Handles the menus, toolbar buttons and dictionary grids of the document register form. Most
 * handlers read shared state from ParDok and the selected grid rows. They then either open a
 * dialog, reload the register or a dictionary list, or send SQL text through
 * FunBaza.ExecuteNonQuery. Hiding in the contractor and product lists writes a flag column and
 * then reloads the list through SlownikOdswiez, and the context menu's Opening handler decides
 * which hide and list modes are offered. The Edit menu commands all act on the text field found by
 * EdycjaPole, and Undo and Redo share three fields between them.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Ixvanix
{
    public partial class karDOKUM: Form
    {
        private void butKarDrukuj_Click(object sender, EventArgs e)
        {
            // wydruk zestawienia dokumentów z kartoteki
            ParametryRaportu par = new ParametryRaportu();
            // The report parameters start from the current document in ParDok. If a register row
            // is selected, its dok_id and number replace those defaults.
            par.maska = "FADOK";
            par.nazwa_kar = "mag_dokumenty";
            par.nazwa_dok = ParDok.nazwa + " Nr " + ParDok.numer;
            par.dok_id = ParDok.dok_id;
            // Only the first selected row sets dok_id and the document title. The other selected
            // rows reach the report only through rej_docs further down.
            if (gridKar.SelectedRows.Count > 0)
            {
                // A direct unboxing cast, so the cell must hold a boxed long; any other value type
                // throws InvalidCastException.
                par.dok_id = (long)gridKar.SelectedRows[0].Cells["dok_id"].Value;
                par.nazwa_dok = ParDok.nazwa + " Nr " + gridKar.SelectedRows[0].Cells["numer"].Value;
            }
            par.komenda = komenda_kartoteki;
            // komsuma is derived from par.komenda, so the register query must be assigned on the
            // line before this call.
            par.komsuma = FunProg.KartotekaKomSuma(polaSUMA, par.komenda);
            // info z filtrów
            par.filtr = "";
            // With filter text the description is "field sign value", for example "Numer", "=",
            // "12" gives "Numer = 12". Otherwise only a chosen field's name is kept.
            if (txtfiltr.TextLength > 0)
            {
                par.filtr = (cmbfiltr.Text + " " + cmbznak.Text + " " + txtfiltr.Text);
            }
            else if (cmbfiltr.Text != "(brak)")
            {
                par.filtr = cmbfiltr.Text;
            }
            par.tytul = ParDok.rej_nazwa;
            if (ParDok.rej_nazwa == "Zamówienia") par.tytul = "Zamówienia";
            par.podtytul = "";
            // dok_id values of the selected rows are passed as well, so a multi-row selection can
            // be printed as a set.
            par.rej_docs = FunSys.KartotekaSelectedRows(gridKar, "dok_id");
            par.rej_id = ParDok.rej_id;
            par.rej_nrod = "";
            par.rej_nrdo = "";
            par.menu_tag = "";
            // The wait cursor is set before the dialog is built, and the using block disposes the
            // dialog as soon as ShowDialog returns.
            Cursor.Current = Cursors.WaitCursor;
            using (dlgDrukuj dr = new dlgDrukuj(this, par))
                dr.ShowDialog(this);
        }

        private void cmbrejestr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // wybór bieżącego dziennika (forma sprzedaży, faktura, faktura wew.)
            CmbItmNum item = (CmbItmNum)cmbrejestr.SelectedItem;
            // ParDok is updated before DokUstawRejestr and KartotekaOdswiez(0) run, so both of
            // them already see the newly chosen register.
            ParDok.rej_id = item.Value;
            ParDok.rej_nazwa = item.Name;
            DokUstawRejestr();
            KartotekaOdswiez(0);
        }

        private void mnuKarZamow_Click(object sender, EventArgs e)
        {
            // Builds a new document from the selected one: switch to the first register, start a
            // blank document, choose the matching document type, then load the source document's
            // content into it.
            if (gridKar.SelectedRows.Count > 0)
            {
                // przesyłanie do obsługi zamówień
                long Id = (long)gridKar.SelectedRows[0].Cells["dok_id"].Value;
                // Direct cast; the "data" cell must contain a DateTime, otherwise
                // InvalidCastException is thrown.
                DateTime dzien = (DateTime)gridKar.SelectedRows[0].Cells["data"].Value;
                string nazwa = gridKar.SelectedRows[0].Cells["nazwa"].Value.ToString() + " Nr " + gridKar.SelectedRows[0].Cells["numer"].Value.ToString() + " z " + dzien.ToShortDateString();
                string symbol = gridKar.SelectedRows[0].Cells["symbol"].Value.ToString();
                nazwa = "";
                // ustawiam mag_dziennik na numer 0 czyli pierwszy
                cmbrejestr.SelectedIndex = 0;
                // Setting SelectedIndex raises cmbrejestr_SelectedIndexChanged only when the index
                // actually changes, and that refreshes ParDok before the new document is started
                // here.
                butKarNowy_Click(sender, e);
                // cmbdokument automatyczne przypisanie mag_dokumenty bez grup
                for (int i = 0; i < cmbdokument.Items.Count; i++)
                {
                    CmbItmStrVal item = (CmbItmStrVal)cmbdokument.Items[i];
                    // The type is matched on the first two characters of the source symbol, so a
                    // symbol "AB1" selects the item whose Value is "AB". A symbol shorter than two
                    // characters makes Substring throw. With no match, the combo keeps whatever
                    // butKarNowy_Click selected.
                    if (item.Value == symbol.Substring(0, 2))
                    {
                        cmbdokument.SelectedIndex = i;
                        break;
                    }
                }
                // ta procedura przenosi całą zawartość dokumentu (nagłówek, pozycje, itp)
                DokumentWczytaj(Id, true, true, nazwa);
            }
        }

        private void mnuSloUkryj_Click(object sender, EventArgs e)
        {
            // The action follows the active dictionary tab. Any other tab does nothing.
            if (tblSlo.SelectedTab == tabKon)
            {
                if (gridKon.SelectedRows.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Thread.Sleep(100);
                    // Only the first selected row is hidden. Other selected rows are ignored.
                    int nr = gridKon.SelectedRows[0].Index;
                    // ToString on a null cell value throws NullReferenceException, while a DBNull
                    // value yields an empty string that then has to match an empty column.
                    string nip = gridKon.Rows[nr].Cells["kon_nip"].Value.ToString();
                    string kontakt = gridKon.Rows[nr].Cells["kon_kontakt"].Value.ToString();
                    string nazwa = gridKon.Rows[nr].Cells["kon_nazwa"].Value.ToString();
                    string kraj = gridKon.Rows[nr].Cells["kon_kraj"].Value.ToString();
                    string adres = gridKon.Rows[nr].Cells["kon_adres"].Value.ToString();
                    // The contractor is matched on the five text columns that the list shows
                    // rather than on a key, so every document row carrying identical contractor
                    // data is hidden at once, not only the selected one. Each value has its single
                    // quotes doubled so that an apostrophe in a name stays inside the quoted literal.
                    string dane = "UPDATE mag_dokumenty SET kon_ukryj = 1 WHERE kon_nip = '@kon_nip' And kon_kontakt = '@kon_kontakt' And kon_nazwa = '@kon_nazwa' And kon_kraj = '@kon_kraj' And kon_adres = '@kon_adres' ";
                    dane = dane.Replace("@kon_nip", nip.Replace("'", "''"));
                    dane = dane.Replace("@kon_kontakt", kontakt.Replace("'", "''"));
                    dane = dane.Replace("@kon_nazwa", nazwa.Replace("'", "''"));
                    dane = dane.Replace("@kon_kraj", kraj.Replace("'", "''"));
                    dane = dane.Replace("@kon_adres", adres.Replace("'", "''"));
                    // Any error reporting is left to FunBaza.ExecuteNonQuery, and its result is
                    // not checked here, so the list is reloaded even after a failed update.
                    FunBaza.ExecuteNonQuery(dane);
                    SlownikOdswiez("kontrahenci", "odswiez", ParDok.symbol);
                    Cursor.Current = Cursors.Default;
                }
            }
            else if (tblSlo.SelectedTab == tabPro)
            {
                if (gridPro.SelectedRows.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Thread.Sleep(100);
                    int nr = gridPro.SelectedRows[0].Index;
                    string nazwa = gridPro.Rows[nr].Cells["nazwa"].Value.ToString();
                    string jm = gridPro.Rows[nr].Cells["jm"].Value.ToString();
                    string stvat = gridPro.Rows[nr].Cells["stvat"].Value.ToString();
                    // As with contractors, matching on name, unit and VAT rate hides every
                    // position line with those three values in every document.
                    string dane = "UPDATE mag_dokumenty_pozycje SET ukryj = 1 WHERE nazwa = '@nazwa' And jm = '@jm' And stvat = '@stvat' ";
                    dane = dane.Replace("@nazwa", nazwa.Replace("'", "''"));
                    dane = dane.Replace("@jm", jm.Replace("'", "''"));
                    dane = dane.Replace("@stvat", stvat.Replace("'", "''"));
                    FunBaza.ExecuteNonQuery(dane);
                    // Contractor refreshes pass ParDok.symbol, while product refreshes pass an
                    // empty string.
                    SlownikOdswiez("produkty", "odswiez","");
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void mnuSloWszystkie_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The three list commands differ only in the mode string passed to SlownikOdswiez:
            // "wszystkie", "filtrowane" or "odswiez". Outside the two dictionary tabs they only
            // toggle the cursor.
            if (tblSlo.SelectedTab == tabKon)
                SlownikOdswiez("kontrahenci", "wszystkie", ParDok.symbol);
            else if (tblSlo.SelectedTab == tabPro)
                SlownikOdswiez("produkty", "wszystkie", "");
            Cursor.Current = Cursors.Default;
        }

        private void mnuSloFiltrowane_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (tblSlo.SelectedTab == tabKon)
                SlownikOdswiez("kontrahenci", "filtrowane", ParDok.symbol);
            else if (tblSlo.SelectedTab == tabPro)
                SlownikOdswiez("produkty", "filtrowane", "");
            Cursor.Current = Cursors.Default;
        }

        private void mnuSloOdswiez_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (tblSlo.SelectedTab == tabKon)
                SlownikOdswiez("kontrahenci", "odswiez", ParDok.symbol);
            else if (tblSlo.SelectedTab == tabPro)
                SlownikOdswiez("produkty", "odswiez","");
            Cursor.Current = Cursors.Default;
        }

        private void mnuSlownik_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both items start enabled on every opening, so a disabled state from the previous
            // opening does not carry over.
            mnuSloUkryj.Enabled = true;
            mnuSloWszystkie.Enabled = true;
            if (tblSlo.SelectedTab == tabKon)
            {
                // Commits a pending cell edit, such as a toggled checkbox, so the grid's value
                // handler has run before a menu command acts.
                gridKon.CommitEdit(DataGridViewDataErrorContexts.Commit);
                gridKon.EndEdit(DataGridViewDataErrorContexts.Commit);
                mnuSloUkryj.Text = "Ukryj kontrahenta";
                // Columns["kon_ukryj"] is null when the column is missing, and IndexOf(null) gives
                // -1. The test is therefore only whether the grid currently shows the hide column.
                if (gridKon.Columns.IndexOf(gridKon.Columns["kon_ukryj"]) >= 0)
                {
                    mnuSloWszystkie.Enabled = false;
                    mnuSloUkryj.Enabled = false;
                }
            }
            else if (tblSlo.SelectedTab == tabPro)
            {
                gridPro.CommitEdit(DataGridViewDataErrorContexts.Commit);
                gridPro.EndEdit(DataGridViewDataErrorContexts.Commit);
                mnuSloUkryj.Text = "Ukryj produkt";
                if (gridPro.Columns.IndexOf(gridPro.Columns["ukryj"]) >= 0)
                {
                    mnuSloWszystkie.Enabled = false;
                    mnuSloUkryj.Enabled = false;
                }
            }
            // Filtrowane is always the opposite of Wszystkie. With the hide column present, only
            // Filtrowane and Odśwież stay usable.
            mnuSloFiltrowane.Enabled = !mnuSloWszystkie.Enabled;
        }

        /// <summary>
        /// Writes a single document's hide flag when the checkbox in column 0 is toggled, unlike
        /// the menu command, which matches on contractor data.
        /// </summary>
        private void gridKon_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Changes made while no row is selected are not written to the database.
            if (gridKon.SelectedRows.Count == 0) return;
            // na jego podstawie uzupełniam kolumnę w bazie danych kon_ukryj
            if (e.ColumnIndex == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                Thread.Sleep(100);
                gridKon.EndEdit();
                bool wartosc = false;
                // bool.TryParse accepts "True" or "False". Any other text leaves wartosc false, so
                // the flag is cleared.
                bool.TryParse(gridKon.Rows[e.RowIndex].Cells["kon_ukryj"].Value.ToString(), out wartosc);
                long dok_id = 0;
                long.TryParse(gridKon.Rows[e.RowIndex].Cells["dok_id"].Value.ToString(), out dok_id);
                string dane = "UPDATE mag_dokumenty SET kon_ukryj = @kon_ukryj WHERE dok_id = @dok_id ";
                // A checked box stores 1 and a cleared one stores null rather than 0.
                if (wartosc) dane = dane.Replace("@kon_ukryj", "1");
                else dane = dane.Replace("@kon_ukryj", "null");
                // If dok_id cannot be parsed it stays 0, and the update then targets rows with
                // dok_id 0.
                dane = dane.Replace("@dok_id", dok_id.ToString());
                FunBaza.ExecuteNonQuery(dane);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A product position is identified by its document dok_id plus its line number lp, so only
        /// that single line is flagged.
        /// </summary>
        private void gridPro_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (gridPro.SelectedRows.Count == 0) return;
            // na jego podstawie uzupełniam kolumnę w bazie danych ukryj
            if (e.ColumnIndex == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                Thread.Sleep(100);
                gridPro.EndEdit();
                bool wartosc = false;
                bool.TryParse(gridPro.Rows[e.RowIndex].Cells["ukryj"].Value.ToString(), out wartosc);
                long dok_id = 0;
                long.TryParse(gridPro.Rows[e.RowIndex].Cells["dok_id"].Value.ToString(), out dok_id);
                long lp = 0;
                long.TryParse(gridPro.Rows[e.RowIndex].Cells["lp"].Value.ToString(), out lp);
                string dane = "UPDATE mag_dokumenty_pozycje SET ukryj = @ukryj WHERE dok_id = @dok_id And lp = @lp ";
                if (wartosc) dane = dane.Replace("@ukryj", "1");
                else dane = dane.Replace("@ukryj", "null");
                dane = dane.Replace("@dok_id", dok_id.ToString());
                dane = dane.Replace("@lp", lp.ToString());
                FunBaza.ExecuteNonQuery(dane);
                Cursor.Current = Cursors.Default;
            }
        }

        private void menuPomocProgram_Click(object sender, EventArgs e)
        {
            // dane techniczne o programie i uprawnieniach
            using (frmAbout frm = new frmAbout())
            {
                Cursor.Current = Cursors.WaitCursor;
                frm.ShowDialog(this);
            }
        }

        private void menuPomocLicencja_Click(object sender, EventArgs e)
        {
            using (dlgDemo frm = new dlgDemo("aktywacja"))
            {
                Cursor.Current = Cursors.WaitCursor;
                frm.ShowDialog(this);
            }
        }

        private void mnuNarzedziaAktualizacje_Click(object sender, EventArgs e)
        {
            // Repaints the form before the update check, which may show its own windows.
            this.Update();
            string aktver, aktdata;
            // Wykonaj runs only when Jest reports an available update, and it receives the version
            // and date that Jest returned.
            if (FunUpdate.Jest(true, out aktver, out aktdata))
                FunUpdate.Wykonaj(aktver, aktdata);
        }

        private void mnuBazaWlas_Click(object sender, EventArgs e)
        {
            using (dlgBazaWlas frm = new dlgBazaWlas())
            {
                Cursor.Current = Cursors.WaitCursor;
                frm.ShowDialog(this);
            }
        }

        private void menuPomocSpis_Click(object sender, System.EventArgs e)
        {
            // spis treści
            string plikhelp = Path.GetDirectoryName(Application.ExecutablePath) + @"\Pomoc\" + ParProg.PlikHelp;
            // File.Exists also returns false when the file cannot be accessed, which is why the
            // message mentions both cases.
            if (File.Exists(plikhelp))
            {
                Help.ShowHelp(this, plikhelp);
            }
            else
            {
                MessageBox.Show(this, "Brak pliku lub dostępu do pliku pomocy: " + plikhelp + ". Sprawdź czy ten plik istnieje i czy masz wymagane prawa dostępu do pliku.", "Błąd dostępu do pliku pomocy", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuPomocPodrecznik_Click(object sender, System.EventArgs e)
        {
            // otwarcie pliku PDF z instrukcją praktyczną
            string plikpdf = Path.GetDirectoryName(Application.ExecutablePath) + @"\Pomoc\" + ParProg.PlikPodrecznik;
            if (File.Exists(plikpdf))
            {
                FunSys.PlikOtworz(plikpdf);
            }
            else
            {
                MessageBox.Show(this, "Brak pliku lub dostępu do pliku podręcznika: " + plikpdf + ". Sprawdź czy ten plik istnieje i czy masz wymagane prawa dostępu do pliku.", "Błąd dostępu do pliku podręcznika", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuPomocPytanie_Click(object sender, System.EventArgs e)
        {
            // wysłanie pytania na adres e-mail
            this.Update();
            string ver = Application.ProductName + " " + Application.ProductVersion;
            // The leading blank lines leave room above the licence block for the user's own
            // question.
            string body = "\n\n\n\n\nDane licencji - proszę nie usuwać\n";
            body += "========================\n";
            body += "Rodzaj: " + ParProg.LicencjaRodzaj + " \n";
            body += "Użytkownik: " + ParProg.LicencjaStanowisko + " \n";
            body += "Firma: " + ParProg.LicencjaFirma + " \n";
            // The key line is added only when a key is present.
            if(ParProg.LicencjaKlucz.Length>0)
                body += "Klucz: " + ParProg.LicencjaKlucz + " \n";
            body += "Liczba użytkowników: " + ParProg.LicencjaLiczba + " \n";
            // An expiry date after 2998-12-31 is reported as perpetual instead of as a date.
            if (ParProg.LicencjaDatado > DateTime.Parse("2998-12-31"))
                body += "Licencja ważna do: wieczysta" + "\n";
            else
                body += "Licencja ważna do: " + ParProg.LicencjaDatado.ToShortDateString() + " \n";
            // Opens a new message with the subject, the body and an empty array as the last
            // argument.
            FunSys.EMailOtworzNowy("pomoc@producent.example", "Pytanie, problem " + ver, body, new string[0]);
        }

        private void mnuBazaZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        // pole tekstowe z fokusem dla poleceń menu Edycja; komórka tabeli przechodzi w edycję
        private TextBoxBase EdycjaPole()
        {
            // Descends through nested containers to the innermost focused control, for example
            // from a split panel down to the grid inside it.
            Control pole = ActiveControl;
            while (pole is ContainerControl && ((ContainerControl)pole).ActiveControl != null)
                pole = ((ContainerControl)pole).ActiveControl;
            DataGridView grid = pole as DataGridView;
            // BeginEdit(true) puts the current cell into edit mode with its whole text selected,
            // so Cut, Copy and Paste act on the entire cell value. Cells whose editor is not a
            // text box make the method return null.
            if (grid != null && grid.BeginEdit(true))
                pole = grid.EditingControl;
            return pole as TextBoxBase;
        }

        // pole i jego tekst przed i po Cofnij; Ponów przywraca tekst sprzed Cofnij, jeśli pole nie
        // zmieniło się od tej pory (pola w Mono pamiętają wiele kroków, więc drugie Undo cofa dalej)
        private TextBoxBase cofniete_pole;
        private string cofniety_tekst, tekst_po_cofnij;

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no text field focused, all three fields become null, so a later Redo finds
            // nothing to restore.
            cofniete_pole = EdycjaPole();
            cofniety_tekst = cofniete_pole?.Text;
            cofniete_pole?.Undo();
            tekst_po_cofnij = cofniete_pole?.Text;
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBoxBase pole = EdycjaPole();
            // Redo restores only if the same field still holds exactly the text Undo produced. For
            // example, "abcd" undone to "abc" returns to "abcd", but typing after the Undo cancels
            // Redo.
            if (pole != null && pole == cofniete_pole && pole.Text == tekst_po_cofnij) pole.Text = cofniety_tekst;
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EdycjaPole()?.Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EdycjaPole()?.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EdycjaPole()?.Paste();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EdycjaPole()?.SelectAll();
        }

        private void kal_Leave(object sender, EventArgs e)
        {
            // klasyczny glitch, gdy zmieniłeś datę ale wychodzisz inną
            // drogą np. przyciskiem myszy otrzymujesz powrając zły wynik
            // zamykam niezależnie od wszystkiego
            kal.Hide();
        }

        private void kal_DateSelected(object sender, DateRangeEventArgs e)
        {
            // przyciskiem myszy
            kal.Hide();
        }

        private void cmbceny_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text starting with "Netto" or "Brutto" shows the price and value columns under
            // matching headers. Any other choice hides them and clears the total.
            if (cmbceny.Text.IndexOf("Netto") == 0)
            {
                gridPozycje.Columns["colPozCena"].Visible = true;
                gridPozycje.Columns["colPozWartosc"].Visible = true;
                gridPozycje.Columns["colPozCena"].HeaderText = "Cena netto";
                gridPozycje.Columns["colPozWartosc"].HeaderText = "Wartość netto";
                labbrutto.Text = "Razem netto";
            }
            else if (cmbceny.Text.IndexOf("Brutto") == 0)
            {
                gridPozycje.Columns["colPozCena"].Visible = true;
                gridPozycje.Columns["colPozWartosc"].Visible = true;
                gridPozycje.Columns["colPozCena"].HeaderText = "Cena brutto";
                gridPozycje.Columns["colPozWartosc"].HeaderText = "Wartość brutto";
                labbrutto.Text = "Razem brutto";
            }
            else
            {
                gridPozycje.Columns["colPozCena"].Visible = false;
                gridPozycje.Columns["colPozWartosc"].Visible = false;
                labbrutto.Text = "Razem";
                txtrazem.Clear();
            }
            // "VAT" must appear after the first character: "Netto z VAT" shows the rate column,
            // while text that starts with "VAT" gives IndexOf 0 and keeps it hidden.
            if (cmbceny.Text.IndexOf("VAT") > 0)
            {
                gridPozycje.Columns["colPozStVAT"].Visible = true;
            }
            else
            {
                gridPozycje.Columns["colPozStVAT"].Visible = false;
            }
        }

        private void cmbstatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any status change marks the document as needing to be saved.
            butZapisz.Enabled = true;
        }

        private void mnuKarStatus_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (gridKar.SelectedRows.Count > 0)
            {
                // The clicked item's text is itself the stored status value.
                string opcja = e.ClickedItem.Text;
                foreach (DataGridViewRow row in gridKar.SelectedRows)
                {
                    long Id = (long)row.Cells["dok_id"].Value;
                    string dane = "UPDATE mag_dokumenty SET status = '" + opcja.Replace("'", "''") + "' WHERE dok_id = " + Id;
                    // The loop stops at the first failed update, so later rows keep their old
                    // status. The register is still reloaded afterwards.
                    if (!FunBaza.ExecuteNonQuery(dane)) break;
                }
                KartotekaOdswiez(0);
            }
        }

        private void txtdata_ValueChanged(object sender, EventArgs e)
        {
            // Only new documents with automatic numbering get a fresh number when the date
            // changes. The number depends on the register, the date and the symbol.
            if(ParBaza.NumerAuto && tblDok.Tag.ToString() == "nowy")
            {
                txtnumer.Text = FunBaza.DokNumerNowy("mag", ParDok.rej_id, txtdata.Value, ParDok.symbol);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only on an explicit Dispose call, then lets
            // the base form release its window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
