/*
 * Tests for the database-parameters dialog opened from the karDOKUM menu. The dialog is filled
 * through its own grids and buttons, and the effects are then checked on a new document, a
 * printout and the ParBaza values. Each test opens its own window on a fresh .sdf database.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    public class ParametryTests
    {
        /// <summary>
        /// The empty call only makes Srodowisko's static constructor run, so HOME and the registry
        /// path point into the temp folder before any program code reads them.
        /// </summary>
        public ParametryTests() { Srodowisko.Przygotuj(); }

        static karDOKUM OknoZBaza()
        {
            BazaTestowa.NowaSdf();
            return OknoTestowe.Otworz();
        }

        /// <summary>
        /// Searches every tab's first control as a grid, with column 0 holding the name and column
        /// 1 the value, and sets the first match; an unknown name throws ArgumentException.
        /// </summary>
        static void Ustaw(dlgParBaza par_okno, string par_nazwa, string par_wartosc)
        {
            foreach (TabPage karta in ((TabControl)Srodowisko.Pole(par_okno, "tblParametry")).TabPages)
                foreach (DataGridViewRow wiersz in ((DataGridView)karta.Controls[0]).Rows)
                    if ((string)wiersz.Cells[0].Value == par_nazwa) { wiersz.Cells[1].Value = par_wartosc; return; }
            throw new ArgumentException(par_nazwa);
        }

        [Fact]
        public void ParametryDokumentow_OK_NowyDokumentIKolumnaVatWedlugZmian()
        {
            string plikLogo = Path.Combine(Srodowisko.Katalog, "logo.png");
            // A 20×10 picture whose size is checked at the end against ParBaza.RaportLogo.
            using (Bitmap obraz = new Bitmap(20, 10)) obraz.Save(plikLogo, ImageFormat.Png);
            // okno pliku pod Mono otwiera się na pulpicie; bez tego katalogu pokazuje komunikat błędu
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            using (karDOKUM okno = OknoZBaza())
            {
                // The outer handler fills the dialog opened by the menu item; inside it, a second
                // handler answers the file dialog opened by butLogo, before butOk closes the
                // parameters dialog.
                Srodowisko.Odpowiadaj<dlgParBaza>(dlg =>
                {
                    Ustaw(dlg, "NumerSzablon", "Rok[4]/Numer");
                    Ustaw(dlg, "NumerSeparator", "-");
                    Ustaw(dlg, "VATStawki", "23,5,zw");
                    Ustaw(dlg, "PZStartUkryj", "Tak");
                    Ustaw(dlg, "StartDokument", "RW");
                    Ustaw(dlg, "RWStartPrzeznaczenie", "Produkcja");
                    Ustaw(dlg, "RWStartCeny", "Netto+VAT");
                    Ustaw(dlg, "RaportNaglowek1", "Firma Testowa sp. z o.o.");
                    // okno otwierania pliku (pod Mono formularz CommonDialog)
                    Srodowisko.Odpowiadaj<Form>(plik =>
                    {
                        plik.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = plikLogo;
                        plik.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }, () => ((Button)Srodowisko.Pole(dlg, "butLogo")).PerformClick());
                    ((Button)Srodowisko.Pole(dlg, "butOk")).PerformClick();
                }, () => ((ToolStripMenuItem)Srodowisko.Pole(okno, "mnuNarzParBaza")).PerformClick());
                // A new document is started only after the dialog closes, so it is built from the
                // changed parameters.
                Srodowisko.Wywolaj(okno, "butKarNowy_Click", null, EventArgs.Empty);

                ComboBox typy = (ComboBox)Srodowisko.Pole(okno, "cmbdokument");
                DataGridView pozycje = (DataGridView)Srodowisko.Pole(okno, "gridPozycje");
                // With PZStartUkryj set to Tak, PZ is missing from the document types.
                Assert.Equal(new[] { "WZ", "PW", "RW", "ZW", "MM", "PL" }, typy.Items.Cast<CmbItmStrVal>().Select(i => i.Value));
                Assert.Equal("RW", typy.SelectedValue);
                // With template Rok[4]/Numer and separator "-", the first number is the four-digit
                // year, a dash and 1.
                Assert.Equal(DateTime.Today.Year + "-1", ((TextBox)Srodowisko.Pole(okno, "txtnumer")).Text);
                Assert.Equal("Produkcja", ((TextBox)Srodowisko.Pole(okno, "txtprzeznaczenie")).Text);
                Assert.Equal("Netto+VAT", ((ComboBox)Srodowisko.Pole(okno, "cmbceny")).Text);
                Assert.Equal(new[] { "23", "5", "zw" }, ((DataGridViewComboBoxColumn)pozycje.Columns["colPozStVAT"]).Items.Cast<string>());
                string wydruk = Path.Combine(Srodowisko.Katalog, "naglowek.pdf");
                DrukTests.Drukuj(okno, "Kartoteka1", dlg => Srodowisko.Wywolaj(dlg, "DrukujPdf", wydruk));
                Assert.Contains("Firma Testowa sp. z o.o.", DrukTests.Strony(wydruk)[0]);
                Assert.Equal(new Size(20, 10), ParBaza.RaportLogo.Size);
            }
        }

        [Fact]
        public void ParametryDokumentow_Anuluj_NicNieZmienia()
        {
            using (karDOKUM okno = OknoZBaza())
            {
                Srodowisko.Odpowiadaj<dlgParBaza>(dlg =>
                {
                    Ustaw(dlg, "VATStawki", "7");
                    ((Button)Srodowisko.Pole(dlg, "butAnuluj")).PerformClick();
                }, () => ((ToolStripMenuItem)Srodowisko.Pole(okno, "mnuNarzParBaza")).PerformClick());

                // After Anuluj, both the stored value and ParBaza keep the default list, not "7".
                Assert.Equal("23,8,0,zw", FunBaza.ParametrOdczyt("VATStawki", "23,8,0,zw"));
                Assert.Equal("23,8,0,zw", ParBaza.VATStawki);
            }
        }
    }
}
