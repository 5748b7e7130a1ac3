/*
 * Drives the document register through karDOKUM's own event handlers, which are called by
 * reflection, and checks the results in the window's grids and in the database tables through SQL.
 * Each test gets a window on a new .sdf database, except the MariaDB test, which swaps the
 * database and reopens the window. Modal message boxes are answered through Srodowisko.Komunikaty,
 * and the returned texts show which check stopped a save. The constructor and Dispose bracket
 * every test, restoring the static sort state that header clicks change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    /// <summary>
    /// The register's jobs through karDOKUM's own handlers, behind the licence check, on a new
    /// .sdf database made by the program.
    /// </summary>
    public class RejestrTests : IDisposable
    {
        karDOKUM okno;
        /// <summary>
        /// komORDER is static, so a sort done in one test would outlive its window; it is saved
        /// once here and restored in Dispose.
        /// </summary>
        static readonly System.Reflection.FieldInfo Order = typeof(karDOKUM).GetField("komORDER", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        static readonly object Sortowanie = Order.GetValue(null);

        public RejestrTests()
        {
            Srodowisko.Przygotuj();
            BazaTestowa.NowaSdf();
            okno = OknoTestowe.Otworz();
        }

        /// <summary>
        /// The window is closed before being disposed, and komORDER is reset, so the next test
        /// starts with the initial sort.
        /// </summary>
        public void Dispose()
        {
            okno.Close();
            okno.Dispose();
            Order.SetValue(null, Sortowanie);
        }

        T K<T>(string nazwa) { return (T)Srodowisko.Pole(okno, nazwa); }
        /// <summary>
        /// Handlers are called with a null sender and EventArgs.Empty, so they must not read the
        /// sender.
        /// </summary>
        object Klik(string handler) { return Srodowisko.Wywolaj(okno, handler, null, EventArgs.Empty); }
        DataGridView Pozycje { get { return K<DataGridView>("gridPozycje"); } }
        DataGridView Lista { get { return K<DataGridView>("gridKar"); } }

        // tekst wpisany jak przez użytkownika: w kontrolce edycji komórki
        void Wpisz(int w, string kolumna, string tekst)
        {
            // The text is set in the editing control rather than in the cell value, so the grid's
            // own edit-end handling parses it the way it would parse typed text.
            Pozycje.Focus();
            Pozycje.CurrentCell = Pozycje.Rows[w].Cells[kolumna];
            Pozycje.BeginEdit(true);
            Pozycje.EditingControl.Text = tekst;
        }

        // pozycja wpisana w nowym wierszu, potem wyjście z komórki
        void Pozycja(string nazwa, string ilosc, string jm, string cena)
        {
            // Rows are filled in NewRowIndex, the grid's empty new row; typing there turns it into
            // a real row.
            int w = Pozycje.NewRowIndex;
            string[] teksty = { nazwa, ilosc, jm, cena };
            string[] kolumny = { "colPozNazwa", "colPozIlosc", "colPozJm", "colPozCena" };
            // A null text leaves that cell unfilled, which is how tests build incomplete items.
            for (int k = 0; k < 4; k++) if (teksty[k] != null) Wpisz(w, kolumny[k], teksty[k]);
            // Moving the current cell to Lp ends the edit, so the last typed value is committed.
            Pozycje.CurrentCell = Pozycje.Rows[w].Cells["colPozLp"];
        }

        // nowy dokument z formularza: kontrahent, pozycje, notatki, uwagi; Zapisz
        List<string> Nowy(string kontrahent, string notatki, params string[][] pozycje)
        {
            Klik("butKarNowy_Click");
            K<TextBox>("txtkon_nazwa").Text = kontrahent;
            K<TextBox>("txtnotatki").Text = notatki;
            K<TextBox>("txtuwagi").Text = "uwagi " + kontrahent;
            K<ComboBox>("cmbceny").Text = "Netto";
            foreach (string[] p in pozycje) Pozycja(p[0], p[1], p[2], p[3]);
            // Every message box raised by Zapisz is answered OK, and their texts are returned, so
            // an empty list means the save went through without any message.
            return Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click"));
        }

        [Fact]
        public void NowyDokument_ZapisanyZPozycjamiNotatkamiINumerem()
        {
            // Item values are 10 × 2.50 = 25 and 4 × 3.25 = 13, so the document total is 38.
            Assert.Empty(Nowy("Hurtownia A", "notatka 1", new[] { "Śruba", "10", "szt", "2.50" }, new[] { "Nakrętka", "4", "szt", "3.25" }));

            string numer = "1/" + DateTime.Today.ToString("MM") + "/" + DateTime.Today.ToString("yyyy");
            Assert.Equal(numer, Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 1));
            Assert.Equal("notatka 1", Sql("SELECT notatki FROM mag_dokumenty WHERE dok_id = ?", 1));
            // Sql returns text, so numbers are parsed with the invariant culture to stay
            // independent of the machine's locale.
            Assert.Equal(38m, Convert.ToDecimal(Sql("SELECT razem FROM mag_dokumenty WHERE dok_id = ?", 1), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(13m, Convert.ToDecimal(Sql("SELECT wartosc FROM mag_dokumenty_pozycje WHERE dok_id = ? And lp = ?", 1, 2), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(1, Lista.Rows.Count);
            Assert.Equal(38m, Convert.ToDecimal(Lista.Rows[0].Cells["razem"].Value));

            Zaznacz(0);
            // A double-click on column 2 of row 0 opens the selected document; the tab control's
            // Tag tells preview from edit mode.
            Srodowisko.Wywolaj(okno, "gridKar_CellDoubleClick", Lista, new DataGridViewCellEventArgs(2, 0));
            Assert.Equal("podglad", K<TabControl>("tblDok").Tag);
            Assert.Equal("Śruba 25|Nakrętka 13", string.Join("|", Pozycje.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colPozNazwa"].Value + " " + Convert.ToDecimal(r.Cells["colPozWartosc"].Value).ToString("0.##"))));
            Assert.Equal(38m.ToString("N2"), K<TextBox>("txtrazem").Text);
        }

        [Fact]
        public void NowyDokument_NumerEdytowalny_OdrzucaNumerInnegoDokumentu()
        {
            // The parameter is written and then reloaded into ParBaza, since the window reads the
            // in-memory value.
            FunBaza.ParametrZapisz("NumerEdycja", "1");
            ParBaza.OdczytParam();
            Assert.Empty(Nowy("A", "", new[] { "Śruba", "1", "szt", "1" }));
            Klik("butKarNowy_Click");
            K<TextBox>("txtkon_nazwa").Text = "B";
            // The second document is given the first document's number; the save must refuse it
            // with a single message and leave only one row in the table.
            K<TextBox>("txtnumer").Text = Nr(1);
            Pozycja("Śruba", "1", "szt", null);
            Assert.Contains("istnieje w rejestrze", Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click")).Single());
            Assert.Equal("1", Sql("SELECT count(*) FROM mag_dokumenty"));
        }

        static string Sql(string komenda, params object[] wartosci) { return BazaTestowa.Sql(komenda, wartosci); }

        /// <summary>
        /// Handlers read the current and selected rows, so both are set after clearing any earlier
        /// selection.
        /// </summary>
        void Zaznacz(int wiersz)
        {
            Lista.ClearSelection();
            Lista.CurrentCell = Lista.Rows[wiersz].Cells["numer"];
            Lista.Rows[wiersz].Selected = true;
        }

        /// <summary>
        /// First throws when no row carries that number.
        /// </summary>
        int Wiersz(string numer)
        {
            return Lista.Rows.Cast<DataGridViewRow>().First(r => r.Cells["numer"].Value.ToString() == numer).Index;
        }

        /// <summary>
        /// Builds the expected number text, for example 3 followed by the current two-digit month
        /// and the four-digit year, separated by slashes.
        /// </summary>
        static string Nr(int n) { return n + "/" + DateTime.Today.ToString("MM") + "/" + DateTime.Today.ToString("yyyy"); }

        [Fact]
        public void NowyDokument_KontrahentIProduktZeSlownika()
        {
            Nowy("Hurtownia A", "", new[] { "Śruba", "3", "szt", "2.50" });
            Klik("butKarNowy_Click");
            DataGridView kon = K<DataGridView>("gridKon"), pro = K<DataGridView>("gridPro");
            // The double-click handlers take the selected row, so it is selected before each call.
            kon.Rows[0].Selected = true;
            Srodowisko.Wywolaj(okno, "gridKon_CellDoubleClick", kon, new DataGridViewCellEventArgs(kon.Columns["kon_nazwa"].Index, 0));
            pro.Rows[0].Selected = true;
            Srodowisko.Wywolaj(okno, "gridPro_CellDoubleClick", pro, new DataGridViewCellEventArgs(pro.Columns["nazwa"].Index, 0));
            K<ComboBox>("cmbceny").Text = "Netto";
            // The product comes from the dictionary with its last price of 2.50; with quantity 4
            // the value is 10, as checked below.
            Wpisz(0, "colPozIlosc", "4");
            Pozycje.CurrentCell = Pozycje.Rows[0].Cells["colPozLp"];
            Assert.Empty(Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click")));

            Assert.Equal("Hurtownia A", Sql("SELECT kon_nazwa FROM mag_dokumenty WHERE dok_id = ?", 2));
            Assert.Equal("Śruba|szt|10", Sql("SELECT nazwa FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2) + "|" + Sql("SELECT jm FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2)
                + "|" + Convert.ToDecimal(Sql("SELECT wartosc FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2), System.Globalization.CultureInfo.InvariantCulture).ToString("0.##"));
            Assert.Equal(Nr(2), Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 2));
        }

        [Fact]
        public void Zapisz_OdrzucaNiekompletnyDokument()
        {
            // Each call leaves exactly one thing out, so exactly one message is expected; nothing
            // is saved, as the count of 0 confirms.
            Assert.Contains("nazwę kontrahenta", Nowy("", "").Single());
            Assert.Contains("pozycje dokumentu", Nowy("Firma", "").Single());
            Assert.Contains("ilość", Nowy("Firma", "", new[] { "Śruba", null, "szt", "1" }).Single());
            Assert.Contains("jednostkę miary", Nowy("Firma", "", new[] { "Śruba", "1", null, "1" }).Single());
            Klik("butKarNowy_Click");
            K<TextBox>("txtnumer").Text = "";
            Assert.Contains("Brak numeru", Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click")).Single());
            Assert.Equal("0", Sql("SELECT count(*) FROM mag_dokumenty"));

            // numer zmieniony w edycji na numer innego dokumentu
            Nowy("A", "", new[] { "Śruba", "1", "szt", "1" });
            Nowy("B", "", new[] { "Śruba", "1", "szt", "1" });
            Zaznacz(Wiersz(Nr(2)));
            Klik("butKarEdycja_Click");
            K<TextBox>("txtnumer").Text = Nr(1);
            // Every question is answered Yes; the last message still refuses the duplicate, and
            // document 2 keeps its number.
            List<string> komunikaty = Srodowisko.Komunikaty(DialogResult.Yes, () => Klik("butZapisz_Click"));
            Assert.Contains("istnieje w bazie danych", komunikaty.Last());
            Assert.Equal(Nr(2), Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 2));
        }

        [Fact]
        public void PodgladIEdycja_ZmienionyNumerPytaPrzedZapisem()
        {
            Nowy("Hurtownia A", "notatka", new[] { "Śruba", "3", "szt", "2.50" });
            Zaznacz(0);
            Srodowisko.Wywolaj(okno, "gridKar_CellDoubleClick", Lista, new DataGridViewCellEventArgs(2, 0));
            Assert.Equal("podglad", K<TabControl>("tblDok").Tag);
            Assert.Equal("notatka", K<TextBox>("txtnotatki").Text);
            Assert.Equal("uwagi Hurtownia A", K<TextBox>("txtuwagi").Text);
            Assert.Equal("Śruba", Pozycje.Rows[0].Cells["colPozNazwa"].Value);

            Klik("butKarEdycja_Click");
            Assert.Equal("edycja", K<TabControl>("tblDok").Tag);
            K<TextBox>("txtnumer").Text = "A/1";
            K<TextBox>("txtnotatki").Text = "zmiana";
            // Answering No to the prompt about a changed number cancels the save, so the stored
            // number is unchanged.
            Assert.Contains("Zmieniony został numer", Srodowisko.Komunikaty(DialogResult.No, () => Klik("butZapisz_Click")).Single());
            Assert.Equal(Nr(1), Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 1));
            Srodowisko.Komunikaty(DialogResult.Yes, () => Klik("butZapisz_Click"));
            Assert.Equal("A/1|zmiana", Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 1) + "|" + Sql("SELECT notatki FROM mag_dokumenty WHERE dok_id = ?", 1));
        }

        [Fact]
        public void Usun_TylkoOstatniNumerRejestru_PoPotwierdzeniu()
        {
            Nowy("A", "", new[] { "Śruba", "1", "szt", "1" });
            Nowy("B", "", new[] { "Śruba", "1", "szt", "1" });
            Zaznacz(Wiersz(Nr(1)));
            // Deleting a document that is not the register's last number gives only a message.
            Assert.Contains("tylko ostatni", Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butKarUsun_Click")).Single());
            Zaznacz(Wiersz(Nr(2)));
            // No at the confirmation keeps both documents.
            Srodowisko.Komunikaty(DialogResult.No, () => Klik("butKarUsun_Click"));
            Assert.Equal("2", Sql("SELECT count(*) FROM mag_dokumenty"));
            Assert.Contains("zostanie usunięty", Srodowisko.Komunikaty(DialogResult.Yes, () => Klik("butKarUsun_Click")).Single());
            // Yes removes document 2 together with its items.
            Assert.Equal("1|0", Sql("SELECT count(*) FROM mag_dokumenty") + "|" + Sql("SELECT count(*) FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2));
            Assert.Equal(1, Lista.Rows.Count);
        }

        [Fact]
        public void KopiujWklej_NowyDokumentZNowymNumeremDzisiejszaDataIPozycjami()
        {
            Nowy("A", "", new[] { "Śruba", "1", "szt", "1" }, new[] { "Nakrętka", "2", "szt", "1" });
            // The source document is moved to a past date, so the copy's today date shows up in
            // the check below.
            Sql("UPDATE mag_dokumenty SET data = ?", new DateTime(2024, 3, 5, 14, 30, 0));
            Klik("mnuKarOdswierz_Click");
            Zaznacz(0);
            Klik("mnuKarKopiuj_Click");
            Klik("mnuKarWklej_Click");
            // The copy is numbered like the first document; this expectation relies on the
            // source's date having been moved out of the current month by the UPDATE above.
            Assert.Equal(Nr(1), Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 2));
            Assert.Equal(DateTime.Today, DateTime.Parse(Sql("SELECT data FROM mag_dokumenty WHERE dok_id = ?", 2), System.Globalization.CultureInfo.InvariantCulture).Date);
            Assert.Equal("2|A", Sql("SELECT count(*) FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2) + "|" + Sql("SELECT kon_nazwa FROM mag_dokumenty WHERE dok_id = ?", 2));
            Assert.Equal(2, Lista.Rows.Count);
        }

        /// <summary>
        /// Chooses the filter column by its CmbItmStr value and the operator by the start of its
        /// menu text, then types the text and runs the filter.
        /// </summary>
        void Filtr(string kolumna, string znak, string tekst)
        {
            ToolStripComboBox filtr = K<ToolStripComboBox>("cmbfiltr");
            filtr.SelectedItem = filtr.Items.Cast<object>().First(o => o is CmbItmStr && ((CmbItmStr)o).Value == kolumna);
            ToolStripDropDownButton operatory = K<ToolStripDropDownButton>("cmbznak");
            Srodowisko.Wywolaj(okno, "cmbznak_DropDownItemClicked", operatory,
                new ToolStripItemClickedEventArgs(operatory.DropDownItems.Cast<ToolStripItem>().First(o => o.Text.StartsWith(znak))));
            K<ToolStripTextBox>("txtfiltr").Text = tekst;
            Klik("butfiltruj_Click");
        }

        string Kontrahenci() { return string.Join(",", Lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["kon_nazwa"].Value)); }

        void Sortuj(string kolumna)
        {
            // Row index −1 means a header click, as the grid reports it.
            Srodowisko.Wywolaj(okno, "gridKar_ColumnHeaderMouseClick", Lista,
                new DataGridViewCellMouseEventArgs(Lista.Columns[kolumna].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        [Fact]
        public void Lista_FiltrSortowanieOdswiezSumaWyglad_FiltrWracaPrzyStarcie()
        {
            Nowy("Beta", "", new[] { "Śruba", "1", "szt", "2" });
            Nowy("Alfa", "", new[] { "Śruba", "1", "szt", "3" });
            Nowy("Gamma", "", new[] { "Śruba", "1", "szt", "5" });

            // "=" with mm matches no whole name, "~" finds Gamma by containment, and "=" with the
            // Al* pattern matches Alfa.
            Filtr("kon_nazwa", "=", "mm");
            Assert.Equal("", Kontrahenci());
            Filtr("kon_nazwa", "~", "mm");
            Assert.Equal("Gamma", Kontrahenci());
            Filtr("kon_nazwa", "=", "Al*");
            Assert.Equal("Alfa", Kontrahenci());
            K<ToolStripTextBox>("txtfiltr").Text = "";
            Klik("butfiltruj_Click");

            Sortuj("kon_nazwa");
            Assert.Equal("Alfa,Beta,Gamma", Kontrahenci());
            // A second click on the same header reverses the order.
            Sortuj("kon_nazwa");
            Assert.Equal("Gamma,Beta,Alfa", Kontrahenci());

            Sql("UPDATE mag_dokumenty SET kon_nazwa = ? WHERE kon_nazwa = ?", "Delta", "Beta");
            Klik("mnuKarOdswierz_Click");
            // After the database change, refresh keeps the descending sort, so Delta takes Beta's
            // place.
            Assert.Equal("Gamma,Delta,Alfa", Kontrahenci());

            Klik("mnuKarSuma_Click");
            DataGridView suma = K<DataGridView>("gridSuma");
            Assert.True(suma.Visible);
            // The sum row shows 2 + 3 + 5 = 10 under the razem column.
            Assert.Equal(10m.ToString("N2"), suma.Rows[0].Cells[Lista.Columns["razem"].Index].Value);
            Klik("mnuKarSuma_Click");
            Assert.False(suma.Visible);

            Lista.Columns["kon_nazwa"].Width = 321;
            Lista.Columns["kon_nazwa"].DisplayIndex = Lista.Columns["nazwa"].DisplayIndex;
            Func<string> uklad = () => string.Join(",", Lista.Columns.Cast<DataGridViewColumn>().Select(k => k.Name + k.DisplayIndex + ":" + k.Width));
            string zapisany = uklad();
            // Yes saves the column layout, and a filter is set before closing; the reopened window
            // must bring back both.
            Srodowisko.Komunikaty(DialogResult.Yes, () => Klik("mnuKarWyglad_Click"));
            Filtr("kon_nazwa", "~", "a");
            okno.Close();
            okno = OknoTestowe.Otworz();
            Assert.Equal(zapisany, uklad());
            Assert.Equal(321, Lista.Columns["kon_nazwa"].Width);
            Assert.Equal("Nazwa kontrahenta / Z magazynu", K<ToolStripComboBox>("cmbfiltr").Text);
            Assert.Equal("~", K<ToolStripDropDownButton>("cmbznak").Text);
            // After No, the test expects WygladGridOdczyt to return false for this window.
            Srodowisko.Komunikaty(DialogResult.No, () => Klik("mnuKarWyglad_Click"));
            Assert.False(FunSys.WygladGridOdczyt(okno.Text, Lista));
        }

        [Fact]
        public void WystawDokument_ZProFormyWRejestrzeDokumentow()
        {
            // The registry value is read when a window is opened, so the window is reopened; with
            // a version other than Standard, Otworz adds the Pro formy register at index 1.
            FunReg.ProgKeySave("Wersja programu", "Profesjonalna");
            okno.Close();
            okno = OknoTestowe.Otworz();
            ToolStripComboBox rejestr = K<ToolStripComboBox>("cmbrejestr");
            rejestr.SelectedIndex = 1;
            Nowy("Klient P", "z pro formy", new[] { "Śruba", "2", "szt", "3" });
            Assert.Equal("PZPro|0", Sql("SELECT symbol FROM mag_dokumenty WHERE dok_id = ?", 1) + "|" + Sql("SELECT rej_id FROM mag_dokumenty WHERE dok_id = ?", 1));

            Zaznacz(0);
            // The opening handler decides which menu items are available, so it runs before the
            // check on mnuKarWystaw.
            Srodowisko.Wywolaj(okno, "mnuKartoteka_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.True(K<ToolStripMenuItem>("mnuKarWystaw").Available);
            // This handler switches to the documents register (index 0) with a form filled from
            // the pro forma, which the save then stores as PZ in register 1 with the first number.
            Klik("mnuKarZamow_Click");
            Assert.Equal(0, rejestr.SelectedIndex);
            Assert.Empty(Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click")));
            Assert.Equal("PZ|1|Klient P|z pro formy|" + Nr(1), Sql("SELECT symbol FROM mag_dokumenty WHERE dok_id = ?", 2) + "|" + Sql("SELECT rej_id FROM mag_dokumenty WHERE dok_id = ?", 2)
                + "|" + Sql("SELECT kon_nazwa FROM mag_dokumenty WHERE dok_id = ?", 2) + "|" + Sql("SELECT notatki FROM mag_dokumenty WHERE dok_id = ?", 2) + "|" + Sql("SELECT numer FROM mag_dokumenty WHERE dok_id = ?", 2));
            Assert.Equal("Śruba", Sql("SELECT nazwa FROM mag_dokumenty_pozycje WHERE dok_id = ?", 2));
        }

        [Fact]
        public void Slowniki_FiltrUkryjWszystkieFiltrowane()
        {
            Nowy("Alfa", "", new[] { "Śruba", "1", "szt", "2" });
            Nowy("Beta", "", new[] { "Nakrętka", "1", "szt", "3" });
            DataGridView kon = K<DataGridView>("gridKon"), pro = K<DataGridView>("gridPro");
            TabControl slo = K<TabControl>("tblSlo");
            slo.SelectedTab = K<TabPage>("tabKon");
            K<ToolStripTextBox>("txtfiltrkon").Text = "Be";
            Klik("butfiltrkon_Click");
            Assert.Equal("Beta", kon.Rows.Cast<DataGridViewRow>().Single().Cells["kon_nazwa"].Value);
            K<ToolStripTextBox>("txtfiltrkon").Text = "";
            // Refresh after clearing the filter text brings both counterparties back.
            Klik("mnuSloOdswiez_Click");
            Assert.Equal(2, kon.Rows.Count);

            kon.Rows[0].Selected = true;
            Klik("mnuSloUkryj_Click");
            Assert.Equal("Beta", kon.Rows.Cast<DataGridViewRow>().Single().Cells["kon_nazwa"].Value);
            // Hiding writes kon_ukryj into the rows of mag_dokumenty for Alfa.
            Assert.Equal("1", Sql("SELECT count(*) FROM mag_dokumenty WHERE kon_ukryj = ? And kon_nazwa = ?", true, "Alfa"));

            Klik("mnuSloWszystkie_Click");
            Assert.Equal(2, kon.Rows.Count);
            int alfa = kon.Rows.Cast<DataGridViewRow>().First(r => r.Cells["kon_nazwa"].Value.ToString() == "Alfa").Index;
            kon.Rows[alfa].Selected = true;
            // Unticking the cell writes to the database at once, so no row stays hidden.
            kon.Rows[alfa].Cells["kon_ukryj"].Value = false;
            Assert.Equal("0", Sql("SELECT count(*) FROM mag_dokumenty WHERE kon_ukryj = ?", 1));
            Klik("mnuSloFiltrowane_Click");
            // The filtered view drops the kon_ukryj column and, with nothing hidden, shows both
            // rows.
            Assert.False(kon.Columns.Contains("kon_ukryj"));
            Assert.Equal(2, kon.Rows.Count);

            slo.SelectedTab = K<TabPage>("tabPro");
            pro.Rows[0].Selected = true;
            Klik("mnuSloUkryj_Click");
            Assert.Equal(1, pro.Rows.Count);
            Klik("mnuSloWszystkie_Click");
            Assert.Equal(2, pro.Rows.Count);
        }

        [Fact]
        public void Pozycje_WstawUsunWyzejNizej_LpOdNowa()
        {
            Klik("butKarNowy_Click");
            Pozycja("A", "1", "szt", null);
            Pozycja("B", "1", "szt", null);
            Pozycja("C", "1", "szt", null);
            Func<string> kolejnosc = () => string.Join(",", Pozycje.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["colPozLp"].Value + "" + r.Cells["colPozNazwa"].Value));
            Pozycje.CurrentCell = Pozycje.Rows[1].Cells["colPozLp"];
            // A, B, C with row 1 current: up gives B, A, C; row 1 down then gives B, C, A;
            // deleting row 0 leaves C, A; inserting at row 1 adds an empty item 2 before A.
            Klik("mnuPozWyzej_Click");
            Assert.Equal("1B,2A,3C", kolejnosc());
            Pozycje.CurrentCell = Pozycje.Rows[1].Cells["colPozLp"];
            Klik("mnuPozNizej_Click");
            Assert.Equal("1B,2C,3A", kolejnosc());
            Pozycje.CurrentCell = Pozycje.Rows[0].Cells["colPozLp"];
            Klik("mnuPozUsun_Click");
            Assert.Equal("1C,2A", kolejnosc());
            Pozycje.CurrentCell = Pozycje.Rows[1].Cells["colPozLp"];
            Klik("mnuPozWstaw_Click");
            Assert.Equal("1C,2,3A", kolejnosc());
        }

        [Fact]
        public void Lista_NaSerwerzeMariaDb_ZapisFiltrSortowanieSuma()
        {
            // The window is closed before the database is swapped, then reopened on a MariaDB
            // server.
            okno.Close();
            BazaTestowa.NowaMariaDb();
            okno = OknoTestowe.Otworz();
            for (int n = 1; n <= 10; n++) Assert.Empty(Nowy(n == 2 ? "Beta" : "Alfa", "", new[] { "Śruba", "1", "szt", "1.5" }));
            // Unsorted, the list shows the newest document first.
            Assert.Equal(Nr(10), Lista.Rows[0].Cells["numer"].Value);
            Sortuj("numer");
            Assert.Equal(Nr(1), Lista.Rows[0].Cells["numer"].Value);
            // Number 10 last shows that the sort does not compare the number texts as plain text,
            // where "10/" would come second.
            Assert.Equal(Nr(10), Lista.Rows[9].Cells["numer"].Value);
            Filtr("kon_nazwa", "~", "et");
            Assert.Equal("Beta", Kontrahenci());
            Klik("mnuKarSuma_Click");
            // Only Beta's document passes the filter, so the sum is its 1.5.
            Assert.Equal(1.5m.ToString("N2"), K<DataGridView>("gridSuma").Rows[0].Cells[Lista.Columns["razem"].Index].Value);
        }
    }
}
