/*
 * Drives the main window's print command end to end. Each test fills a new .sdf with documents
 * through direct SQL and opens karDOKUM. Drukuj then answers the dlgDrukuj dialog: it picks a
 * template, sets parameters, and runs an action that prints to PDF or to the printer. Output is
 * checked as text from pdftotext, split into pages on form feeds. The printer test waits for the
 * CUPS queue to empty and takes the new file written by cups-pdf. pdftotext, pdfinfo, lpstat and a
 * cups-pdf setup must all be present.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    /// <summary>
    /// Drukuj w oknie głównym: okno wydruku, szablony FunRapPrg, PDF i drukarka (kolejka CUPS "PDF").
    /// </summary>
    public class DrukTests
    {
        /// <summary>
        /// Runs before each test, since xUnit makes a new instance per test.
        /// </summary>
        public DrukTests() { Srodowisko.Przygotuj(); }

        [Fact]
        public void Lista_DoPdf_NaKilkuStronachZTytulemFiltremISuma()
        {
            BazaTestowa.NowaSdf();
            for (int i = 1; i <= 100; i++)
            {
                // Even numbers get "Firma Parzysta NNN" and odd ones get "Hurtownia NNN", each
                // worth 10.5. The "Firma" filter keeps the 50 even rows, so the expected sum is 50
                // × 10.5 = 525.00.
                Dokument(i, 1, "PZ", i + "/03/2024", (i % 2 == 0 ? "Firma Parzysta " : "Hurtownia ") + i.ToString("000"), 10.5m, "");
            }
            karDOKUM okno = OknoTestowe.Otworz();
            ToolStripComboBox filtr = (ToolStripComboBox)Srodowisko.Pole(okno, "cmbfiltr");
            // Chooses the filter entry whose Value is the kon_nazwa column.
            filtr.SelectedItem = filtr.Items.Cast<object>().First(p => p is CmbItmStr && ((CmbItmStr)p).Value == "kon_nazwa");
            ((ToolStripTextBox)Srodowisko.Pole(okno, "txtfiltr")).Text = "Firma";
            // Reloads the list with the filter applied, so the printout sees only the filtered
            // rows.
            okno.KartotekaOdswiez(0);
            string plik = Path.Combine(Srodowisko.Katalog, "lista.pdf");
            // DrukujPdf is private and is called by reflection with the target path.
            Drukuj(okno, "Kartoteka1", dlg => Srodowisko.Wywolaj(dlg, "DrukujPdf", plik));
            okno.Close();

            string[] strony = Strony(plik);
            string razem = string.Join("", strony);
            Assert.True(strony.Length > 1);
            Assert.Contains("Dokumenty", strony[0]);
            Assert.Contains("Filtr: " + filtr.Text + " ~ Firma", strony[0]);
            Assert.Contains("Firma Parzysta", strony[1]);
            // każdy wiersz raz, żaden nie zginął ani nie powtórzył się na granicy stron
            for (int i = 2; i <= 100; i += 2)
            {
                // Each even row must appear on exactly one page, which catches rows lost or
                // repeated at page breaks. Three-digit padding keeps, for example, 010 from
                // matching inside another name.
                Assert.Single(strony, s => s.Contains("Firma Parzysta " + i.ToString("000")));
            }
            Assert.DoesNotContain("Hurtownia", razem);
            // The sum is formatted N2 in the current culture, the same way the report is expected
            // to print it.
            Assert.Contains((50 * 10.5m).ToString("N2"), strony.Last());
        }

        [Fact]
        public void Lista_ZaznaczoneWiersze_TylkoOneISumaZNich()
        {
            BazaTestowa.NowaSdf();
            for (int i = 1; i <= 5; i++)
            {
                // Row i is worth i × 100, so selecting 2 and 4 should total 600.
                Dokument(i, 1, "RW", i + "/03/2024", "Wydział " + i, i * 100m, "");
            }
            karDOKUM okno = OknoTestowe.Otworz();
            DataGridView lista = (DataGridView)Srodowisko.Pole(okno, "gridKar");
            // Clears any default selection so only the two rows picked next are selected.
            lista.ClearSelection();
            lista.Rows.Cast<DataGridViewRow>().First(w => (long)w.Cells["dok_id"].Value == 2).Selected = true;
            lista.Rows.Cast<DataGridViewRow>().First(w => (long)w.Cells["dok_id"].Value == 4).Selected = true;
            string plik = Path.Combine(Srodowisko.Katalog, "zaznaczone.pdf");
            // Sets the "@dok_id" parameter to print only the selected rows.
            Drukuj(okno, "Kartoteka2", dlg => Srodowisko.Wywolaj(dlg, "DrukujPdf", plik), "@dok_id", "Zaznaczone wiersze");
            okno.Close();

            string tekst = string.Join("", Strony(plik));
            Assert.Contains("Wydział 2", tekst);
            Assert.Contains("Wydział 4", tekst);
            Assert.DoesNotContain("Wydział 1", tekst);
            Assert.DoesNotContain("Wydział 3", tekst);
            Assert.DoesNotContain("Wydział 5", tekst);
            Assert.Contains(600m.ToString("N2"), tekst);
        }

        [Fact]
        public void Dokument_OryginalIKopia_ZPozycjamiINotatkami()
        {
            BazaTestowa.NowaSdf();
            // Item triplets are name, quantity and price: 10 × 5 + 20 × 5 = 150, matching razem.
            Dokument(1, 1, "WZ", "7/03/2024", "Odbiorca Testowy", 150m, "Notatka wewnętrzna", "Śruba M8", 10, 5m, "Nakrętka M8", 20, 5m);
            karDOKUM okno = OknoTestowe.Otworz();
            string plik = Path.Combine(Srodowisko.Katalog, "dokument.pdf");
            // Two copies give two pages. Only the second page may carry the "Kopia" label, while
            // both must repeat the header, the items and the note.
            Drukuj(okno, "Dokument1", dlg => Srodowisko.Wywolaj(dlg, "DrukujPdf", plik), "kopie", "Oryginał + Kopia", "notatki", "Tak");
            okno.Close();

            string[] strony = Strony(plik);
            Assert.Equal(2, strony.Length);
            Assert.Contains("Oryginał", strony[0]);
            Assert.DoesNotContain("Kopia", strony[0]);
            Assert.Contains("Kopia", strony[1]);
            foreach (string s in strony)
            {
                Assert.Contains("Nr 7/03/2024", s);
                Assert.Contains("Odbiorca Testowy", s);
                Assert.Contains("Nakrętka M8", s);
                Assert.Contains("Notatka wewnętrzna", s);
            }
        }

        [Fact]
        public void ProForma_DrukujeStopkeSwojegoTypu()
        {
            BazaTestowa.NowaSdf();
            // Saves a footer parameter for PZ-type documents. The PZPro document must print it
            // too.
            FunBaza.ParametrZapisz("PZStartStopka", "Towar przyjęto bez zastrzeżeń");
            Dokument(1, 0, "PZPro", "1/03/2024", "Dostawca Pro", 20m, "", "Klej", 2, 10m);
            // Switches the program version before the window opens. The finally block restores
            // "Standard" for other tests.
            FunReg.ProgKeySave("Wersja programu", "Pełna");
            string plik = Path.Combine(Srodowisko.Katalog, "proforma.pdf");
            try
            {
                karDOKUM okno = OknoTestowe.Otworz();
                ((ToolStripComboBox)Srodowisko.Pole(okno, "cmbrejestr")).SelectedIndex = 1;
                Drukuj(okno, "Dokument1", dlg => Srodowisko.Wywolaj(dlg, "DrukujPdf", plik));
                okno.Close();
            }
            finally
            {
                FunReg.ProgKeySave("Wersja programu", "Standard");
            }

            string tekst = string.Join("", Strony(plik));
            // The title comes from the name built in Dokument, where the first two letters of the
            // symbol are replaced by the full "PZPro".
            Assert.Contains("PZPro - Przyjęcie z zewnątrz", tekst);
            Assert.Contains("Nr 1/03/2024", tekst);
            Assert.Contains("Towar przyjęto bez zastrzeżeń", tekst);
        }

        [Fact]
        public void Lista_NaDrukarke_StronyPoziomeZSumaNaOstatniej()
        {
            BazaTestowa.NowaSdf();
            for (int i = 1; i <= 60; i++)
            {
                // 60 rows of 10 give a total of 600 on the last of three pages.
                Dokument(i, 1, "PW", i + "/03/2024", "Magazyn " + i, 10m, "");
            }
            string katalog = KatalogCupsPdf();
            // Remembers the PDFs already in the output folder so the new file can be told apart.
            HashSet<string> byly = new HashSet<string>(Directory.Exists(katalog) ? Directory.GetFiles(katalog, "*.pdf") : new string[0]);
            karDOKUM okno = OknoTestowe.Otworz();
            // butDrukuj_Click sends the job to the printer instead of a file.
            Drukuj(okno, "Kartoteka1", dlg => Srodowisko.Wywolaj(dlg, "butDrukuj_Click", null, EventArgs.Empty));
            okno.Close();

            // zadanie w kolejce, potem plik od cups-pdf
            string plik = null;
            // Polls every 0.5 s for up to 60 s. A file is only taken once lpstat -o lists no jobs,
            // so cups-pdf has finished writing it.
            for (int i = 0; i < 120 && plik == null; i++)
            {
                Thread.Sleep(500);
                if (Uruchom("lpstat", "-o").Trim().Length == 0 && Directory.Exists(katalog))
                {
                    plik = Directory.GetFiles(katalog, "*.pdf").FirstOrDefault(p => !byly.Contains(p));
                }
            }
            Assert.NotNull(plik);
            string[] strony = Strony(plik);
            Assert.Equal(3, strony.Length);
            Assert.Contains("Razem", strony[2]);
            Assert.Contains(600m.ToString("N2"), strony[2]);
            // The page footer must show the number 3. The check after this one uses pdfinfo: pages
            // 1 to 3 must be 841 × 59x points (landscape A4) with rotation 0.
            Assert.Contains("Strona 3", strony[2]);
            // strony poziome A4, nieobrócone
            Assert.Equal(3, Regex.Matches(Uruchom("pdfinfo", "-f 1 -l 3 \"" + plik + "\""), @"841 x 59\d.*\n.*rot: +0\n").Count);
        }

        // dokument z pozycjami (nazwa, ilość, cena) w bazie otwartej przez FunBaza
        static void Dokument(long par_id, int par_rej, string par_symbol, string par_numer, string par_kontrahent, decimal par_razem, string par_notatki, params object[] par_pozycje)
        {
            // For "PZPro", the name of "PZ" is fetched and "PZ" in it is replaced by "PZPro".
            string nazwa = ParBaza.DokumentNazwa(par_symbol.Substring(0, 2)).Replace(par_symbol.Substring(0, 2), par_symbol);
            // Values bind to the ? markers by position, so their order must follow the column
            // list. The date is 2024-03-01 plus par_id hours; for example, id 100 gives 2024-03-05
            // 04:00.
            BazaTestowa.Sql("INSERT INTO mag_dokumenty (dok_id, rej_id, symbol, nazwa, numer, data, podstawa, przeznaczenie, uwagi, notatki, " +
                "wystawil, zatwierdzil, kon_ukryj, kon_nazwa, kon_nip, kon_adres, kon_kontakt, ceny, razem, transport) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0, ?, ?, ?, ?, ?, ?, ?)",
                par_id, par_rej, par_symbol, nazwa, par_numer, new DateTime(2024, 3, 1).AddHours(par_id), "Zamówienie 5", "Produkcja", "",
                par_notatki, "Jan Wystawca", "Anna Zatwierdza", par_kontrahent, "1234567890", "ul. Polna 1, Kraków", "tel. 123", "Netto", par_razem, "Samochód");
            // par_pozycje is read in triplets, and lp runs 1, 2, and so on. Quantity must be a
            // boxed int and price a boxed decimal, otherwise the casts for wartosc throw. For
            // example, 20 × 5m = 100.
            for (int i = 0; i < par_pozycje.Length; i += 3)
            {
                BazaTestowa.Sql("INSERT INTO mag_dokumenty_pozycje (dok_id, rej_id, lp, ukryj, nazwa, ilosc, jm, cena, wartosc, stvat) VALUES (?, ?, ?, 0, ?, ?, 'szt', ?, ?, '23')",
                    par_id, par_rej, i / 3 + 1, par_pozycje[i], par_pozycje[i + 1], par_pozycje[i + 2], (int)par_pozycje[i + 1] * (decimal)par_pozycje[i + 2]);
            }
        }

        // Drukuj w oknie głównym; w oknie wydruku szablon, parametry (nazwa, wartość, ...) i akcja
        internal static void Drukuj(karDOKUM par_okno, string par_szablon, Action<dlgDrukuj> par_akcja, params string[] par_parametry)
        {
            // The first action handles the dlgDrukuj that appears while the second one, the main
            // window's print click, is running.
            Srodowisko.Odpowiadaj<dlgDrukuj>(dlg =>
            {
                ListView lista = (ListView)Srodowisko.Pole(dlg, "lstSzablony");
                // Templates are found by their Tag.
                lista.Items.Cast<ListViewItem>().First(p => (string)p.Tag == par_szablon).Selected = true;
                DataGridView grid = (DataGridView)Srodowisko.Pole(dlg, "gridParametry");
                for (int i = 0; i < par_parametry.Length; i += 2)
                {
                    // Parameter rows are matched by the name in column 0, and the value goes into
                    // column 2.
                    grid.Rows.Cast<DataGridViewRow>().First(w => (string)w.Cells[0].Value == par_parametry[i]).Cells[2].Value = par_parametry[i + 1];
                }
                par_akcja(dlg);
                // Closing the dialog lets the print click in the main window return.
                dlg.Close();
            }, () => Srodowisko.Wywolaj(par_okno, "butKarDrukuj_Click", null, EventArgs.Empty));
        }

        internal static string[] Strony(string par_pdf)
        {
            // With "-" the text goes to standard output. The trailing form feed is trimmed so the
            // split yields no empty last page.
            return Uruchom("pdftotext", "-layout \"" + par_pdf + "\" -").TrimEnd('\f').Split('\f');
        }

        static string Uruchom(string par_program, string par_argumenty)
        {
            ProcessStartInfo start = new ProcessStartInfo(par_program, par_argumenty) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            using (Process p = Process.Start(start))
            {
                // Reads all output before WaitForExit, so a child that fills the pipe buffer
                // cannot block waiting for a reader.
                string wynik = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return wynik;
            }
        }

        // Katalog "Out" z /etc/cups/cups-pdf.conf; cups-pdf pisze jako użytkownik zadania, więc
        // ${HOME} to jego katalog domowy z /etc/passwd, nie HOME testów.
        static string KatalogCupsPdf()
        {
            string uzytkownik = Environment.UserName;
            // In /etc/passwd the sixth field is the home directory.
            string dom = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(p => p[0] == uzytkownik)[5];
            // The last "Out " line wins. For example, "Out ${HOME}/PDF" with home /home/u becomes
            // /home/u/PDF.
            string wyjscie = File.ReadAllLines("/etc/cups/cups-pdf.conf").Select(l => l.Trim()).Last(l => l.StartsWith("Out ")).Substring(4).Trim();
            return wyjscie.Replace("${HOME}", dom).Replace("${USER}", uzytkownik);
        }
    }
}
