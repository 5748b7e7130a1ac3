/*
 * Loads, edits, validates, saves and deletes a warehouse document: a header row in mag_dokumenty
 * and its item rows in mag_dokumenty_pozycje, shown in the header text boxes and in gridPozycje.
 * The form's mode is kept as text in tblDok.Tag ("nowy", "edycja" or "podglad"), and ParDok holds
 * the current document's id, symbol, name and original number. These values are shared between
 * loading, refreshing and saving: DokumentWczytaj sets the mode and ParDok, DokumentRefresh
 * reapplies editing from the mode, and DokumentZapisz picks INSERT or UPDATE from the mode.
 * DokumentZapisz and DokumentUsun each run their SQL inside one transaction, so the header and its
 * items change together.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Ixvanix
{
    public partial class karDOKUM : Form
    {
        #region Formularz

        /// <summary>
        /// Always targets the grid's last row, whichever row was added, and writes the current row
        /// count there. With three rows, the last one shows 3. DokumentWczytaj overwrites the Lp of
        /// each loaded row right after Rows.Add with the stored lp.
        /// </summary>
        private void gridPozycje_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            gridPozycje.Rows[gridPozycje.Rows.Count - 1].Cells["colPozLp"].Value = gridPozycje.Rows.Count;
        }

        /// <summary>
        /// Closes the document panels without saving. The same three steps follow a successful save
        /// in butZapisz_Click.
        /// </summary>
        private void butAnuluj_Click(object sender, EventArgs e)
        {
            splitKar.Panel2Collapsed = true;
            splitDok.Panel2Collapsed = true;
            butKarZamknij.Visible = false;
        }

        #endregion

        #region Dokumenty

        /// <summary>
        /// Empties the item grid and the header text boxes. The date, the document type combo and
        /// the price mode combo keep their values. txtnumer is refilled only with automatic
        /// numbering in "nowy" mode; otherwise it keeps its old text.
        /// </summary>
        private void DokumentClear()
        {
            gridPozycje.Rows.Clear();
            if (ParBaza.NumerAuto && tblDok.Tag.ToString() == "nowy")
            {
                // The new number depends on the register, the date and the symbol, so those must
                // already be set when this runs.
                txtnumer.Text = FunBaza.DokNumerNowy("mag", ParDok.rej_id, txtdata.Value, ParDok.symbol);
            }
            txtpodstawa.Clear();
            txtprzeznaczenie.Clear();
            txtkon_adres.Clear();
            txtkon_nazwa.Clear();
            txtkon_kontakt.Clear();
            txtkon_nip.Clear();
            txtuwagi.Clear();
            txtnotatki.Clear();
            txtwystawil.Clear();
            txtzatwierdzil.Clear();
            txttransport.Clear();
            txtrazem.Clear();
        }

        /// <summary>
        /// Fills the form from document par_dokid. With par_nowy, the row serves as a template: the
        /// mode becomes "nowy", ParDok is left alone, and the number, date and przeznaczenie are
        /// not copied. Contractor data, transport, total, signatures, notes and price mode are
        /// still copied. Without par_nowy, the number, date and ParDok are taken from the row and
        /// the stored symbol is selected in cmbdokument. In both cases the item rows of par_dokid
        /// are loaded, so a new document starts with the source's items. Errors are reported
        /// through FunSys.ErrorHandler together with the SQL text in use.
        /// </summary>
        private void DokumentWczytaj(Int64 par_dokid, bool par_edycja, bool par_nowy, String par_podstawa)
        {
            // The wait cursor is reset at the end, and also on the early return when the symbol is
            // missing.
            Cursor.Current = Cursors.WaitCursor;
            // Applied before any value is read. butZapisz.Enabled is set here and then again in
            // the edit branch, and cmbdokument.Enabled may be overridden below for new documents
            // and under NumerCiagi.
            DokUstawEdycja(par_edycja);
            // The Int64 id is concatenated as its decimal text; an id of 42 gives "WHERE dok_id =
            // 42".
            String komenda_tekst = "SELECT * FROM mag_dokumenty WHERE dok_id = " + par_dokid;
            OleDbDataReader mag_dokumenty = null;
            try
            {
                mag_dokumenty = FunBaza.ExecuteReader(komenda_tekst);
                // When no reader is returned, the header part is skipped but the item query below
                // still runs.
                if (mag_dokumenty != null)
                {
                    // When no row matches, the header controls and tblDok.Tag keep their previous
                    // contents, while the item grid is still cleared and refilled.
                    if (mag_dokumenty.Read())
                    {
                        if (par_nowy)
                        {
                            cmbdokument.Enabled = true;
                            // This tag makes DokumentZapisz build an INSERT and draw the number
                            // inside its transaction.
                            tblDok.Tag = "nowy";
                            tabDok.Text = "Nowy dokument";
                            // A non-empty par_podstawa stands in place of the stored podstawa,
                            // which the shared block below sets only when none is passed.
                            if (par_podstawa.Length > 0)
                            {
                                txtpodstawa.Text = par_podstawa;
                            }
                        }
                        else
                        {
                            // DokUstawEdycja has just enabled the combo for edit mode; with
                            // NumerCiagi set, the type of an existing document is locked again.
                            if (ParBaza.NumerCiagi)
                            {
                                cmbdokument.Enabled = false;
                            }
                            // DokumentRefresh later re-enables editing only for "edycja" and
                            // "nowy", so "podglad" stays read-only.
                            tblDok.Tag = par_edycja ? "edycja" : "podglad";
                            tabDok.Text = mag_dokumenty["symbol"].ToString() + " Nr " + mag_dokumenty["numer"].ToString();
                            // ParDok.numer keeps the number as loaded, and DokumentZapisz compares
                            // it with txtnumer to detect a renumbered document.
                            ParDok.dok_id = par_dokid;
                            ParDok.symbol = mag_dokumenty["symbol"].ToString();
                            ParDok.nazwa = mag_dokumenty["nazwa"].ToString();
                            ParDok.numer = mag_dokumenty["numer"].ToString();
                            // Looks for the combo item whose Value equals the stored symbol.
                            // Outside the "Dokumenty" register, DokUstawRejestr gives the items
                            // values with a "Pro" suffix, so a stored symbol matches only in that
                            // form.
                            for (int i = 0; i < cmbdokument.Items.Count; ++i)
                            {
                                CmbItmStrVal itm = (CmbItmStrVal)cmbdokument.Items[i];
                                if (itm.Value == ParDok.symbol)
                                {
                                    cmbdokument.SelectedIndex = i;
                                    break;
                                }
                            }
                            // The index is negative here when the combo had no selection and no
                            // item matched. This also covers a type left out of the list by
                            // DokUstawRejestr because its StartUkryj setting is "Tak".
                            if (cmbdokument.SelectedIndex < 0)
                            {
                                MessageBox.Show(this, "Na liście dokumentów nie ma symbolu poprawianego dokumentu. W ustawieniach początkowych wyłącz ukrywanie dokumentu i spróbuj ponownie.",
                                    "Błąd odczytu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                mag_dokumenty.Close();
                                // Hands over to the new-document button handler with a null sender
                                // and returns before any item rows are read.
                                butKarNowy_Click(null, EventArgs.Empty);
                                Cursor.Current = Cursors.Default;
                                return;
                            }

                            txtnumer.Text = mag_dokumenty["numer"].ToString();
                            // The unboxing cast needs a real date in the column; a DBNull throws
                            // and ends in the catch block below.
                            txtdata.Value = (DateTime)mag_dokumenty["data"];
                            butZapisz.Enabled = par_edycja;
                            txtpodstawa.Text = mag_dokumenty["podstawa"].ToString();
                            txtprzeznaczenie.Text = mag_dokumenty["przeznaczenie"].ToString();
                        }
                        txtkon_nip.Text = mag_dokumenty["kon_nip"].ToString();
                        // Pairs with the new-document branch: a passed par_podstawa wins,
                        // otherwise the stored value is shown.
                        if (par_podstawa.Length == 0) txtpodstawa.Text = mag_dokumenty["podstawa"].ToString();
                        txtkon_nazwa.Text = mag_dokumenty["kon_nazwa"].ToString();
                        txtkon_adres.Text = mag_dokumenty["kon_adres"].ToString();
                        txtkon_kontakt.Text = mag_dokumenty["kon_kontakt"].ToString();
                        txttransport.Text = mag_dokumenty["transport"].ToString();
                        // A NULL total leaves the box empty. Otherwise "N2" formats with the
                        // current culture, so 1234.5 shows as "1,234.50" under en-US and as "1
                        // 234,50" under pl-PL.
                        if (mag_dokumenty.IsDBNull(mag_dokumenty.GetOrdinal("razem")))
                        {
                            txtrazem.Clear();
                        }
                        else
                        {
                            txtrazem.Text = Convert.ToDecimal(mag_dokumenty["razem"]).ToString("N2");
                        }
                        txtwystawil.Text = mag_dokumenty["wystawil"].ToString();
                        txtzatwierdzil.Text = mag_dokumenty["zatwierdzil"].ToString();
                        txtuwagi.Text = mag_dokumenty["uwagi"].ToString();
                        txtnotatki.Text = mag_dokumenty["notatki"].ToString();
                        // This text sets the price column headers through DokUstawCeny. On save it
                        // also decides whether VAT rates are kept, since a text without "VAT"
                        // blanks them.
                        cmbceny.Text = mag_dokumenty["ceny"].ToString();
                    }
                    mag_dokumenty.Close();
                }

                // Each Rows.Add below raises gridPozycje_RowsAdded before the stored lp is written
                // into the row.
                gridPozycje.Rows.Clear();
                // Ordering by lp makes the grid follow the stored item order.
                komenda_tekst = "SELECT * FROM mag_dokumenty_pozycje WHERE dok_id = " + par_dokid + " ORDER BY lp";
                mag_dokumenty = FunBaza.ExecuteReader(komenda_tekst);
                if (mag_dokumenty != null)
                {
                    while (mag_dokumenty.Read())
                    {
                        int o = gridPozycje.Rows.Add();
                        gridPozycje.Rows[o].Cells["colPozLp"].Value = mag_dokumenty["lp"].ToString();
                        gridPozycje.Rows[o].Cells["colPozNazwa"].Value = mag_dokumenty["nazwa"].ToString();
                        Decimal d;
                        // The quantity goes through its string form and the current culture. When
                        // parsing fails, the cell stays empty and DokumentZapisz then refuses the
                        // row as having no quantity.
                        if (Decimal.TryParse(mag_dokumenty["ilosc"].ToString(), out d))
                        {
                            gridPozycje.Rows[o].Cells["colPozIlosc"].Value = d.ToString();
                        }

                        // A combo cell whose value is not in its Items list raises a DataError in
                        // the DataGridView. The stored unit is therefore added to this cell's own
                        // list before the value is assigned; the VAT rate below is handled the
                        // same way.
                        String jm = mag_dokumenty["jm"].ToString();
                        DataGridViewComboBoxCell cmbjm = (DataGridViewComboBoxCell)gridPozycje.Rows[o].Cells["colPozJm"];
                        if(!cmbjm.Items.Contains(jm))
                            cmbjm.Items.Add(jm);
                        tmp_combocellvalue = jm;
                        gridPozycje.Rows[o].Cells["colPozJm"].Value = jm;

                        String stvat = mag_dokumenty["stvat"].ToString();
                        DataGridViewComboBoxCell cmbvat = (DataGridViewComboBoxCell)gridPozycje.Rows[o].Cells["colPozStVAT"];
                        if(!cmbvat.Items.Contains(stvat))
                            cmbvat.Items.Add(stvat);
                        tmp_combocellvalue = stvat;
                        gridPozycje.Rows[o].Cells["colPozStVAT"].Value = stvat;

                        // With a NULL price, the price and value cells stay empty. The value
                        // column is converted only when the price exists, and a NULL value next to
                        // a price would throw into the catch block.
                        if (!mag_dokumenty.IsDBNull(mag_dokumenty.GetOrdinal("cena")))
                        {
                            gridPozycje.Rows[o].Cells["colPozCena"].Value = Convert.ToDecimal(mag_dokumenty["cena"]);
                            gridPozycje.Rows[o].Cells["colPozWartosc"].Value = Convert.ToDecimal(mag_dokumenty["wartosc"]);
                            }

                        // The flag is kept as text; on save it goes back through PodstawNullBool.
                        gridPozycje.Rows[o].Cells["colPozUkryj"].Value = mag_dokumenty["ukryj"].ToString();
                        gridPozycje.AutoResizeRow(o);
                    }
                    mag_dokumenty.Close();
                    // Leaves no cell selected once loading is done.
                    gridPozycje.CurrentCell = null;
                }
            }
            catch (Exception ex)
            {
                // The reader may still be open when reading fails. The error report gets the SQL
                // of whichever query failed, the header or the items.
                if (mag_dokumenty != null) mag_dokumenty.Close();
                FunSys.ErrorHandler(ex, "Błąd wczytywania dokumentu", komenda_tekst);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the document type list from ParProg.DokMag and skips types whose StartUkryj
        /// setting is "Tak". Outside the "Dokumenty" register, each value gets a "Pro" suffix, and
        /// the symbol inside its display name is replaced the same way: a type "X" named "X
        /// dokument" becomes value "XPro" with display "XPro dokument". The previous selection is
        /// restored by position, not by symbol. A fresh number is then drawn for ParDok.symbol.
        /// </summary>
        private void DokUstawRejestr()
        {
            // blok_odswiez is raised only while the item list is built, and this method returns at
            // once if it is already raised. It is lowered again before the combo is bound.
            if (blok_odswiez) return;
            int old_index = cmbdokument.SelectedIndex;
            // Items.Clear is not allowed while a DataSource is bound, so the binding is dropped
            // first.
            cmbdokument.DataSource = null;
            cmbdokument.Items.Clear();
            ArrayList source = new ArrayList();
            blok_odswiez = true;
            if (ParDok.rej_nazwa == "Dokumenty")
            {
                foreach (String typ in ParProg.DokMag)
                {
                    if (ParBaza.StartUkryj[typ] != "Tak")
                    {
                        source.Add(new CmbItmStrVal(ParBaza.StartNazwa[typ], typ, ""));
                    }
                }
            }
            else
            {
                foreach (String typ in ParProg.DokMag)
                {
                    if (ParBaza.StartUkryj[typ] != "Tak")
                    {
                        source.Add(new CmbItmStrVal(ParBaza.StartNazwa[typ].Replace(typ, typ + "Pro"), typ + "Pro", ""));
                    }
                }
            }
            blok_odswiez = false;
            cmbdokument.DataSource = source;
            // A separate BindingContext gives this combo its own currency manager, independent of
            // any other control bound to the same list.
            cmbdokument.BindingContext = new BindingContext();
            cmbdokument.DisplayMember = "Display";
            cmbdokument.ValueMember = "Value";
            cmbdokument.SelectedIndex = old_index;
            // The number is drawn for the register, the date and ParDok.symbol, not for the item
            // just selected in the combo.
            txtnumer.Text = FunBaza.DokNumerNowy("mag", ParDok.rej_id, txtdata.Value, ParDok.symbol);
            txtnumer.ReadOnly = !ParBaza.NumerEdycja;
        } // end of private void DokUstawRejestr()

        /// <summary>
        /// Switches the header controls and the editable item columns between edit and read-only,
        /// and records the choice in ParDok.edycja. The number is editable only when both
        /// par_edycja and NumerEdycja are true. txtnotatki, txtrazem and the Lp, value and hide
        /// columns are not touched here.
        /// </summary>
        private void DokUstawEdycja(bool par_edycja)
        {
            ParDok.edycja = par_edycja;
            cmbdokument.Enabled = par_edycja;
            txtnumer.ReadOnly = !(par_edycja && ParBaza.NumerEdycja);
            txtpodstawa.ReadOnly = !par_edycja;
            txttransport.ReadOnly = !par_edycja;
            txtdata.Enabled = par_edycja;
            txtkon_adres.ReadOnly = !par_edycja;
            txtkon_kontakt.ReadOnly = !par_edycja;
            txtprzeznaczenie.ReadOnly = !par_edycja;
            txtkon_nazwa.ReadOnly = !par_edycja;
            txtkon_nip.ReadOnly = !par_edycja;
            txtuwagi.ReadOnly = !par_edycja;
            txtwystawil.ReadOnly = !par_edycja;
            txtzatwierdzil.ReadOnly = !par_edycja;
            cmbceny.Enabled = par_edycja;
            butZapisz.Enabled = par_edycja;
            // The grey background marks a read-only grid.
            if (par_edycja)
            {
                gridPozycje.DefaultCellStyle.BackColor = SystemColors.Window;
            }
            else
            {
                gridPozycje.DefaultCellStyle.BackColor = Color.WhiteSmoke;
            }
            // In edit mode, the grid keeps a blank new row at the bottom. DokumentZapisz relies on
            // this when it treats a row count of 1 as "no items".
            gridPozycje.AllowUserToAddRows = par_edycja;
            gridPozycje.Columns["colPozNazwa"].ReadOnly = !par_edycja;
            gridPozycje.Columns["colPozIlosc"].ReadOnly = !par_edycja;
            gridPozycje.Columns["colPozJm"].ReadOnly = !par_edycja;
            gridPozycje.Columns["colPozCena"].ReadOnly = !par_edycja;
            gridPozycje.Columns["colPozStVAT"].ReadOnly = !par_edycja;
        }

        /// <summary>
        /// Reapplies the mode kept in tblDok.Tag. "nowy" also resets the price headers and
        /// recalculates the rows, "edycja" only re-enables editing, and "podglad" changes nothing.
        /// </summary>
        public void DokumentRefresh()
        {
            if (tblDok.Tag.ToString() == "nowy")
            {
                DokUstawEdycja(true);
                DokUstawCeny(cmbceny.Text);
                DokPrzeliczWiersze();
            }
            else
                if (tblDok.Tag.ToString() == "edycja")
                {
                    DokUstawEdycja(true);
                }
        }

        /// <summary>
        /// Only the exact text "Netto" gives net headers; any other text, empty included, gives
        /// gross headers.
        /// </summary>
        private void DokUstawCeny(String par_sposob)
        {
            if (par_sposob == "Netto")
            {
                gridPozycje.Columns["colPozCena"].HeaderText = "Cena netto";
                gridPozycje.Columns["colPozWartosc"].HeaderText = "Razem netto";
            }
            else
            {

                gridPozycje.Columns["colPozCena"].HeaderText = "Cena brutto";
                gridPozycje.Columns["colPozWartosc"].HeaderText = "Razem brutto";
            }
        }

        /// <summary>
        /// Preselects the start document type from ParBaza.StartDokument, with the "Pro" suffix
        /// outside the "Dokumenty" register, and falls back to the first item. It then sets the
        /// price headers and the default issuer, and switches the dictionary tabs to contractors.
        /// </summary>
        private void DokUstawPoczatkowe()
        {
            String ref_dok = (String)cmbdokument.SelectedValue;
            // In a "Pro" register, the selected value carries the suffix and never equals the
            // plain start symbol, so the search always runs there.
            if (ref_dok != ParBaza.StartDokument)
            {
                String symb_dok = ParBaza.StartDokument;
                if (ParDok.rej_nazwa != "Dokumenty")
                {
                    symb_dok = ParBaza.StartDokument + "Pro";
                }
                for (int i = 0; i < cmbdokument.Items.Count; ++i)
                {
                    CmbItmStrVal itm = (CmbItmStrVal)cmbdokument.Items[i];
                    if (itm.Value == symb_dok)
                    {
                        cmbdokument.SelectedIndex = i;
                        break;
                    }
                }
            }

            if (cmbdokument.SelectedIndex < 0)
            {
                // Index 0 is used when the start type is hidden or missing from the list.
                cmbdokument.SelectedIndex = 0;
            }
            DokUstawCeny(cmbceny.Text);
            txtwystawil.Text = ParBaza.StartWystawil;
            tblSlo.SelectedTab = tabKon;
        }

        #endregion

        #region Zdarzenia do dokumentu

        /// <summary>
        /// After a successful save, the panels close and the list is refreshed at the saved
        /// document's id. The contractor and product dictionaries are refreshed too, and the
        /// row-enter handler is run with null arguments.
        /// </summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            if (DokumentZapisz())
            {
                splitKar.Panel2Collapsed = true;
                splitDok.Panel2Collapsed = true;
                butKarZamknij.Visible = false;
                KartotekaOdswiez(ParDok.dok_id);
                SlownikOdswiez("kontrahenci", "odswiez", ParDok.symbol);
                SlownikOdswiez("produkty", "odswiez", "");
                gridKar_RowEnter(null, null);
            }
        }

        /// <summary>
        /// Returns true only when the transaction was committed. The checks run in this order:
        /// number present; a date warning for new ZAM documents under automatic numbering;
        /// contractor name present; at least one item row; quantity and unit present on each named
        /// row. The header is then inserted or updated. All stored items of the document are
        /// deleted and the named grid rows are inserted again, numbered from 1. Every check that
        /// fails moves focus to the field concerned and returns false.
        /// </summary>
        private bool DokumentZapisz()
        {
            if (txtnumer.TextLength == 0)
            {
                MessageBox.Show("Brak numeru dokumentu. Wprowadź numer i spróbuj ponownie.", "Błąd zapisu dokumentu",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtnumer.Focus();
                return false;
            }
            // For a new ZAM with automatic numbering, the method warns when the chosen date is
            // earlier than the latest date stored in the register, for example one day before it.
            // No is the default button, and it cancels the save.
            if (tblDok.Tag.ToString() == "nowy" & ParDok.symbol == "ZAM" && ParBaza.NumerAuto == true)
            {
                DateTime data_zam = FunBaza.ExecuteSelectDate("SELECT max(data) FROM mag_dokumenty WHERE rej_id = " + ParDok.rej_id, txtdata.Value);
                if (data_zam.Date > txtdata.Value.Date)
                {
                    Cursor.Current = Cursors.Default;
                    if (MessageBox.Show(this, "Data dokumentu jest wcześniejsza niż data ostatniego dokumentu: " + data_zam.ToShortDateString() + ". "
                        + "Zapisać dokument?", "Błędna data dokumentu",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                                == System.Windows.Forms.DialogResult.No)
                    {
                        txtdata.Focus();
                        return false;
                    }
                }
            }
            if (txtkon_nazwa.TextLength == 0)
            {
                MessageBox.Show("Wprowadź nazwę kontrahenta i spróbuj ponownie.", "Błąd zapisu dokumentu",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtkon_nazwa.Focus();
                return false;
            }
            // In edit mode the blank new row is always present, so a count of 1 means no item was
            // entered.
            if (gridPozycje.Rows.Count == 1)
            {
                MessageBox.Show("Wprowadź pozycje dokumentu i spróbuj ponownie.", "Błąd zapisu dokumentu",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                gridPozycje.Focus();
                return false;
            }
            // Only rows with a non-empty name are checked, so the blank new row and unnamed rows
            // are ignored. The first row missing a quantity or a unit is selected and gets the
            // focus.
            foreach (DataGridViewRow rzadek in gridPozycje.Rows)
            {
                if (rzadek.Cells["colPozNazwa"].Value != null && rzadek.Cells["colPozNazwa"].Value.ToString().Length > 0)
                {
                    if (rzadek.Cells["colPozIlosc"].Value == null)
                    {
                        rzadek.Selected = true;
                        MessageBox.Show(this, "Niekompletne dane pozycji dokumentu. Wprowadź ilość towaru / usługi lub usuń pozycje i spróbuj ponownie.",
                            "Brak wymaganych danych",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                        gridPozycje.CurrentCell = rzadek.Cells["colPozIlosc"];
                        return false;
                    }
                    else
                    {
                        if (rzadek.Cells["colPozJm"].Value == null)
                        {
                            rzadek.Selected = true;
                            MessageBox.Show(this, "Niekompletne dane pozycji dokumentu. Wprowadź jednostkę miary lub usuń pozycje i spróbuj ponownie.",
                                "Brak wymaganych danych",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                            gridPozycje.CurrentCell = rzadek.Cells["colPozJm"];
                            return false;
                        }
                        else
                        {
                            if (rzadek.Cells["colPozJm"].Value.ToString() == "")
                            {
                                rzadek.Selected = true;
                                MessageBox.Show(this, "Niekompletne dane pozycji dokumentu. Wprowadź jednostkę miary lub usuń pozycje i spróbuj ponownie.",
                                    "Brak wymaganych danych",
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                                gridPozycje.CurrentCell = rzadek.Cells["colPozJm"];
                                return false;
                            }
                            // A missing VAT rate becomes "", so the ToString call in the item
                            // INSERT always has a value.
                            if (rzadek.Cells["colPozStVAT"].Value == null)
                            {
                                rzadek.Cells["colPozStVAT"].Value = "";
                            }
                        }
                    }
                    // When the price mode text does not contain "VAT", every named row's rate is
                    // blanked; under "Netto", for example, stvat is stored as ''.
                    if (cmbceny.Text.IndexOf("VAT") < 0)
                    {
                        rzadek.Cells["colPozStVAT"].Value = "";
                    }
                }
            }

            bool ok = true;
            String komenda_tekst = "";
            // In these templates, the quoted @tokens become SQL string literals after Replace, and
            // @razem stays unquoted as a number or null. @nowe_id is not replaced here; the INSERT
            // text goes as it is to ExecuteInsertAutoIdLongInTrans together with the max(dok_id)
            // query.
            if (tblDok.Tag.ToString() == "nowy")
            {
                komenda_tekst = "INSERT INTO mag_dokumenty " +
                    "(dok_id, rej_id, symbol, nazwa, numer, data, podstawa, przeznaczenie, uwagi, notatki, wystawil, zatwierdzil, kon_nazwa, kon_nip, kon_adres, kon_kraj, kon_kontakt, ceny, razem, transport) " +
                    "VALUES (@nowe_id, @rej_id, '@symbol', '@nazwa', '@numer', '@data', '@podstawa', '@przeznaczenie', '@uwagi', '@notatki', '@wystawil', '@zatwierdzil', '@kon_nazwa', '@kon_nip', '@kon_adres', '@kon_kraj', '@kon_kontakt', '@ceny', @razem, '@transport') ";
            }
            else
            {
                komenda_tekst = "UPDATE mag_dokumenty " +
                    "SET symbol = '@symbol', nazwa = '@nazwa', numer = '@numer', data = '@data', przeznaczenie = '@przeznaczenie', podstawa = '@podstawa', ceny = '@ceny', razem = @razem, " +
                    "uwagi = '@uwagi', notatki = '@notatki', kon_nip = '@kon_nip', kon_nazwa = '@kon_nazwa', kon_adres = '@kon_adres', kon_kontakt = '@kon_kontakt', transport = '@transport', " +
                    "wystawil = '@wystawil', zatwierdzil = '@zatwierdzil' WHERE dok_id = " + ParDok.dok_id;
            }

            // The symbol and name come from the combo rather than from the loaded row, so a type
            // changed during editing is saved, and ParDok follows it.
            CmbItmStrVal itmdokument = (CmbItmStrVal)cmbdokument.SelectedItem;
            ParDok.symbol = itmdokument.Value;
            ParDok.nazwa = itmdokument.Display;
            komenda_tekst = komenda_tekst.Replace("@rej_id", "" + ParDok.rej_id);
            komenda_tekst = komenda_tekst.Replace("@symbol", FunSys.SqlText(ParDok.symbol));
            komenda_tekst = komenda_tekst.Replace("@nazwa", FunSys.SqlText(ParDok.nazwa));
            komenda_tekst = komenda_tekst.Replace("@numer", FunSys.SqlText(txtnumer.Text));
            // The "s" format gives yyyy-MM-ddTHH:mm:ss whatever the current culture is.
            komenda_tekst = komenda_tekst.Replace("@data", txtdata.Value.ToString("s"));
            komenda_tekst = komenda_tekst.Replace("@podstawa", FunSys.SqlText(txtpodstawa.Text));
            komenda_tekst = komenda_tekst.Replace("@przeznaczenie", FunSys.SqlText(txtprzeznaczenie.Text));
            komenda_tekst = komenda_tekst.Replace("@uwagi", FunSys.SqlText(txtuwagi.Text));
            komenda_tekst = komenda_tekst.Replace("@notatki", FunSys.SqlText(txtnotatki.Text));
            komenda_tekst = komenda_tekst.Replace("@kon_nip", FunSys.SqlText(txtkon_nip.Text));
            komenda_tekst = komenda_tekst.Replace("@kon_nazwa", FunSys.SqlText(txtkon_nazwa.Text));
            komenda_tekst = komenda_tekst.Replace("@kon_kontakt", FunSys.SqlText(txtkon_kontakt.Text));
            komenda_tekst = komenda_tekst.Replace("@kon_adres", FunSys.SqlText(txtkon_adres.Text));
            komenda_tekst = komenda_tekst.Replace("@kon_kraj", FunSys.SqlText(""));
            komenda_tekst = komenda_tekst.Replace("@ceny", FunSys.SqlText(cmbceny.Text));
            komenda_tekst = komenda_tekst.Replace("@razem", FunSys.PodstawNullNumber(txtrazem.Text, "null"));
            komenda_tekst = komenda_tekst.Replace("@transport", FunSys.SqlText(txttransport.Text));
            komenda_tekst = komenda_tekst.Replace("@wystawil", FunSys.SqlText(txtwystawil.Text));
            komenda_tekst = komenda_tekst.Replace("@zatwierdzil", FunSys.SqlText(txtzatwierdzil.Text));
            String komenda_max = "SELECT max(dok_id) FROM mag_dokumenty ";

            Cursor.Current = Cursors.WaitCursor;
            OleDbConnection polaczenie = null;
            OleDbTransaction transakcja = null;
            try
            {
                // TransBegin fills polaczenie and transakcja through its ref parameters, and every
                // InTrans call below shares them.
                FunBaza.TransBegin(ref polaczenie, ref transakcja);

                if (tblDok.Tag.ToString() == "nowy")
                {
                    // The number is written again in a second UPDATE; an editable number, already
                    // in the INSERT, is first checked against the register's other documents.
                    ParDok.dok_id = FunBaza.ExecuteInsertAutoIdLongInTrans(komenda_tekst, komenda_max, polaczenie, transakcja);
                    // The number is written in a second UPDATE. Under automatic numbering without
                    // editing, it is drawn inside the transaction now that dok_id is known, and
                    // txtnumer is overwritten. An editable number is first looked up among the
                    // register's other documents. With neither setting, the typed number is
                    // written again unchanged.
                    if (txtnumer.ReadOnly || ParBaza.NumerEdycja)
                    {
                        komenda_tekst = "UPDATE mag_dokumenty SET numer = '@numer' WHERE dok_id = " + ParDok.dok_id;
                        if (ParBaza.NumerAuto && !ParBaza.NumerEdycja)
                        {
                            txtnumer.Text = FunBaza.DokNumerNowyInTrans("mag", ParDok.rej_id, ParDok.dok_id, txtdata.Value, ParDok.symbol, polaczenie, transakcja);
                        }
                        else
                        {
                            if (ParBaza.NumerEdycja)
                            {
                                String edit_numer = FunBaza.ExecuteSelectStrInTrans("SELECT numer FROM mag_dokumenty WHERE rej_id = " + ParDok.rej_id + " And numer = '" + FunSys.SqlText(txtnumer.Text) + "' And dok_id <> " + ParDok.dok_id,
                                        "", polaczenie, transakcja);
                                // The lookup returns the number only when another document in the
                                // register already has it. In that case everything is rolled back
                                // and the connection is closed before the message.
                                if (edit_numer == txtnumer.Text)
                                {
                                    transakcja.Rollback();
                                    polaczenie.Close();
                                    polaczenie.Dispose();
                                    transakcja.Dispose();
                                    MessageBox.Show(this, "Dokument o numerze: " + txtnumer.Text + " istnieje w rejestrze: " + ParDok.rej_nazwa + ". Zmień numer dokumentu lub edytuj istniejący dokument. Operacja zapisu nie może być kontynuowana.",
                                       "Błąd zapisu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        komenda_tekst = komenda_tekst.Replace("@numer", FunSys.SqlText(txtnumer.Text));
                        FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                    }
                }
                else
                {
                    // Editing an existing document: a number that differs from the one loaded
                    // needs confirmation. Unlike the check for new documents, the duplicate query
                    // below is not limited to the register.
                    if (ParDok.numer != txtnumer.Text)
                    {
                        if (MessageBox.Show(this, "Zmieniony został numer edytowanego dokumentu. Zapisać dokument?", "Zapis dokumentu",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            polaczenie.Close();
                            polaczenie.Dispose();
                            transakcja.Dispose();
                            return false;
                        }
                        String old_numer = FunBaza.ExecuteSelectStrInTrans("SELECT numer FROM mag_dokumenty WHERE numer = '" + FunSys.SqlText(txtnumer.Text) + "' ", "",
                                polaczenie, transakcja);
                        if (old_numer == txtnumer.Text)
                        {
                            transakcja.Rollback();
                            polaczenie.Close();
                            polaczenie.Dispose();
                            transakcja.Dispose();
                            MessageBox.Show(this, "Dokument o numerze: " + txtnumer.Text + " istnieje w bazie danych. Zmień numer dokumentu lub edytuj istniejący dokument. Operacja zapisu nie może być kontynuowana.",
                               "Błąd zapisu dokumentu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    // The header UPDATE runs only after the number checks have passed.
                    FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                }

                // Items are replaced, not updated. Named rows are renumbered consecutively, so
                // grid rows named, unnamed and named are stored as lp 1 and 2.
                komenda_tekst = "DELETE FROM mag_dokumenty_pozycje WHERE dok_id = " + ParDok.dok_id;
                FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                int nowa_lp = 1;
                foreach (DataGridViewRow rzadek in gridPozycje.Rows)
                {
                    // Rows with an empty name are skipped, as in the validation above.
                    if (rzadek.Cells["colPozNazwa"].Value != null && rzadek.Cells["colPozNazwa"].Value.ToString().Length > 0)
                    {
                        komenda_tekst = "INSERT INTO mag_dokumenty_pozycje " +
                        "(dok_id, rej_id, lp, ukryj, nazwa, ilosc, jm, cena, wartosc, stvat) " +
                        "VALUES (@dok_id, @rej_id, @lp, @ukryj, '@nazwa', @ilosc, '@jm', @cena, @wartosc,'@stvat') ";
                        komenda_tekst = komenda_tekst.Replace("@dok_id", "" + ParDok.dok_id);
                        komenda_tekst = komenda_tekst.Replace("@rej_id", "" + ParDok.rej_id);
                        komenda_tekst = komenda_tekst.Replace("@lp", "" + nowa_lp);
                        // Convert.ToString turns a null cell into "" instead of throwing.
                        komenda_tekst = komenda_tekst.Replace("@ukryj", FunSys.PodstawNullBool(Convert.ToString(rzadek.Cells["colPozUkryj"].Value), "null"));
                        komenda_tekst = komenda_tekst.Replace("@nazwa", FunSys.SqlText(rzadek.Cells["colPozNazwa"].Value.ToString()));
                        komenda_tekst = komenda_tekst.Replace("@ilosc", FunSys.PodstawNullNumber(rzadek.Cells["colPozIlosc"].Value, "0"));
                        komenda_tekst = komenda_tekst.Replace("@jm", FunSys.SqlText(rzadek.Cells["colPozJm"].Value.ToString()));
                        komenda_tekst = komenda_tekst.Replace("@cena", FunSys.PodstawNullNumber(rzadek.Cells["colPozCena"].Value, "null"));
                        komenda_tekst = komenda_tekst.Replace("@wartosc", FunSys.PodstawNullNumber(rzadek.Cells["colPozWartosc"].Value, "null"));
                        komenda_tekst = komenda_tekst.Replace("@stvat", FunSys.SqlText(rzadek.Cells["colPozStVAT"].Value.ToString()));
                        FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                        ++nowa_lp;
                    }
                }
                if (ok)
                {
                    transakcja.Commit();
                }
                else
                {
                    transakcja.Rollback();
                }
            }
            catch (Exception ex)
            {
                // error_found makes sure each failure is reported at most once. This holds even
                // when the rollback itself throws and the inner catch runs. IndexOf here is
                // case-sensitive, so "Duplicate" does not count as "duplicate".
                bool error_found = false;
                try
                {
                    if (transakcja.Connection != null)
                    {
                        transakcja.Rollback();
                        FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", komenda_tekst);
                        error_found = true;
                    }
                    // Errors whose message has no "duplicate" in it are reported here, unless the
                    // rollback above already reported them.
                    if (!error_found && ex.Message.IndexOf("duplicate") < 0)
                    {
                        FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", komenda_tekst);
                        error_found = true;
                    }
                }
                catch
                {
                    if (!error_found)
                    {
                        FunSys.ErrorHandler(ex, "Błąd dodawania rekordu", komenda_tekst);
                    }
                }
                ok = false;
            }
            // The connection is closed on both the success and the failure path. The transaction
            // is disposed only when TransBegin created one.
            polaczenie.Close();
            polaczenie.Dispose();
            if (transakcja != null)
            {
                transakcja.Dispose();
            }
            Cursor.Current = Cursors.Default;
            return ok;
        }

        /// <summary>
        /// Same action as the delete button.
        /// </summary>
        private void mnuKarUsun_Click(object sender, EventArgs e)
        {
            butKarUsun_Click(sender, e);
        }

        /// <summary>
        /// The id cell is unboxed as Int64, so the column must hold that type. The row's symbol
        /// goes into ParDok because DokumentUsun uses it in the last-number check.
        /// </summary>
        private void butKarUsun_Click(object sender, EventArgs e)
        {
            if (gridKar.SelectedRows.Count > 0)
            {
                Int64 par_dokid = (Int64)gridKar.SelectedRows[0].Cells["dok_id"].Value;
                ParDok.symbol = gridKar.SelectedRows[0].Cells["symbol"].Value.ToString();
                DokumentUsun(par_dokid);
            }
        }

        /// <summary>
        /// Deletes one document after several checks. It looks up the number and date; under
        /// automatic numbering, only the register's last number for that symbol and date may go.
        /// The user must confirm, with No as the default. Items and header are then deleted in one
        /// transaction and the list is refreshed. Every refusal returns false without changing
        /// data.
        /// </summary>
        private bool DokumentUsun(Int64 par_dokid)
        {
            if (gridKar.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, "Wskaż dokument podlegający usunięciu i spróbuj ponownie.", "Błąd usuwania dokumentu",
                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            String komenda_tekst = "SELECT * FROM mag_dokumenty WHERE dok_id = " + par_dokid;
            OleDbDataReader dok_rekord = FunBaza.ExecuteReader(komenda_tekst);
            // A missing reader or a missing row ends the method silently.
            if (dok_rekord == null)
            {
                return false;
            }
            if (!dok_rekord.Read())
            {
                dok_rekord.Close();
                return false;
            }
            String dok_numer = dok_rekord["numer"].ToString();
            DateTime dok_data = Convert.ToDateTime(dok_rekord["data"]);
            dok_rekord.Close();
            dok_rekord.Dispose();
            if (ParBaza.NumerAuto)
            {
                String dok_ostatni = FunBaza.DokNumerOstatni("mag", ParDok.symbol, ParDok.rej_id, dok_data);
                if (dok_numer != dok_ostatni)
                {
                    MessageBox.Show(this, "Usunięty może zostać tylko ostatni dokument rejestru. Wskazany dokument nie jest ostatnim dokumentem.", "Błąd usuwania dokumentu",
                          MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            if (MessageBox.Show(this, "Dokument Nr " + dok_numer + " zostanie usunięty. Usunąć dokument?", "Usuwanie dokumentu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return false;
            }
            OleDbConnection polaczenie = null;
            OleDbTransaction transakcja = null;
            try
            {
                FunBaza.TransBegin(ref polaczenie, ref transakcja);
                // Items go before the header, and the transaction commits both deletions or
                // neither.
                komenda_tekst = "DELETE FROM mag_dokumenty_pozycje WHERE dok_id = " + par_dokid;
                FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                komenda_tekst = "DELETE FROM mag_dokumenty WHERE dok_id = " + par_dokid;
                FunBaza.ExecuteNonQueryInTrans(komenda_tekst, polaczenie, transakcja);
                transakcja.Commit();
                polaczenie.Close();
                polaczenie.Dispose();
                transakcja.Dispose();
                KartotekaOdswiez(0);
                gridKar_RowEnter(null, null);
                return true;
            }
            catch (Exception ex)
            {
                if (transakcja != null && transakcja.Connection != null)
                {
                    transakcja.Rollback();
                }
                polaczenie.Close();
                polaczenie.Dispose();
                FunSys.ErrorHandler(ex, "Błąd usuwania dokumentu.", komenda_tekst);
            }
            return false;
        }

        private void gridPozycje_Leave(object sender, EventArgs e)
        {

        }

        #endregion

        private void butfiltruj_Click(object sender, EventArgs e)
        {
            // Reloads the list with the current filter, the same call that follows a deletion.
            KartotekaOdswiez(0);
        }

        private void mnuKarSuma_Click(object sender, EventArgs e)
        {
            // Win32 LockWindowUpdate stops this window from repainting while the sums are built,
            // and passing IntPtr.Zero lets it repaint again.
            FunSys.LockWindowUpdate(Handle);
            FunProg.KartotekaSumuj(splitKar.Panel1, gridSuma, gridKar, polaSUMA, komenda_kartoteki);
            FunSys.LockWindowUpdate(IntPtr.Zero);
        }
    }

}
