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

        public RejestrTests()
        {
            Srodowisko.Przygotuj();
            BazaTestowa.NowaSdf();
            okno = OknoTestowe.Otworz();
        }

        public void Dispose()
        {
            okno.Close();
            okno.Dispose();
        }

        T K<T>(string nazwa) { return (T)Srodowisko.Pole(okno, nazwa); }
        object Klik(string handler) { return Srodowisko.Wywolaj(okno, handler, null, EventArgs.Empty); }
        DataGridView Pozycje { get { return K<DataGridView>("gridPozycje"); } }
        DataGridView Lista { get { return K<DataGridView>("gridKar"); } }

        void Pozycja(string nazwa, string ilosc, string jm, string cena)
        {
            int w = Pozycje.Rows.Add();
            Pozycje.Rows[w].Cells["colPozNazwa"].Value = nazwa;
            Pozycje.Rows[w].Cells["colPozIlosc"].Value = ilosc;
            DataGridViewComboBoxCell kom = (DataGridViewComboBoxCell)Pozycje.Rows[w].Cells["colPozJm"];
            if (jm != null && !kom.Items.Contains(jm)) kom.Items.Add(jm);
            kom.Value = jm;
            Pozycje.Rows[w].Cells["colPozCena"].Value = cena;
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
            Srodowisko.Wywolaj(okno, "DokPrzeliczWiersze");
            return Srodowisko.Komunikaty(DialogResult.OK, () => Klik("butZapisz_Click"));
        }

        [Fact]
        public void NowyDokument_ZapisanyZPozycjamiNotatkamiINumerem()
        {
            Assert.Empty(Nowy("Hurtownia A", "notatka 1", new[] { "Śruba", "3", "szt", "2.50" }, new[] { "Nakrętka", "2", "szt", "1.25" }));

            string numer = "1/" + DateTime.Today.ToString("MM") + "/" + DateTime.Today.ToString("yyyy");
            Assert.Equal(numer, FunBaza.ExecuteSelectStr("SELECT numer FROM mag_dokumenty WHERE dok_id = 1", ""));
            Assert.Equal("notatka 1", FunBaza.ExecuteSelectStr("SELECT notatki FROM mag_dokumenty WHERE dok_id = 1", ""));
            Assert.Equal(10m, Convert.ToDecimal(FunBaza.ExecuteSelectStr("SELECT razem FROM mag_dokumenty WHERE dok_id = 1", ""), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("2", FunBaza.ExecuteSelectStr("SELECT count(*) FROM mag_dokumenty_pozycje WHERE dok_id = 1", ""));
            Assert.Equal(1, Lista.Rows.Count);
        }
    }
}
