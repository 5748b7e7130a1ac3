/*
 * Drives the database dialogs of the main window karDOKUM: creating a database as an .sdf file or
 * on the local server and reopening it, a refused server login, picking a server, and the
 * properties view. Controls and handlers are reached by name through Srodowisko, whose Odpowiadaj
 * pairs a handler for a dialog type with the call that opens that dialog. Documents go straight
 * into mag_dokumenty, and gridKar shows what the window loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    public class BazaDialogTests
    {
        public BazaDialogTests() { Srodowisko.Przygotuj(); }

        // Main window behind the licence check with no start connection: Shown then runs
        // Baza > Otwórz itself, so the register is started by the dialog.
        static karDOKUM OknoBezBazy()
        {
            ParBaza.BazaRodzaj = ParBaza.BazaLokalizacja = ParBaza.BazaPort = ParBaza.BazaNazwa = ParBaza.BazaLogin = ParBaza.BazaHaslo = "";
            karDOKUM okno = new karDOKUM();
            // A delegate made for the same instance and method equals the one the form subscribed,
            // so -= detaches karDOKUM_Shown before Show can raise it.
            MethodInfo shown = typeof(karDOKUM).GetMethod("karDOKUM_Shown", BindingFlags.Instance | BindingFlags.NonPublic);
            okno.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), okno, shown);
            okno.Show();
            // One register with id 1 is listed and selected, the rej_id that Dokument(…, 1)
            // writes, so such documents can appear in the grid.
            ToolStripComboBox rejestr = (ToolStripComboBox)Srodowisko.Pole(okno, "cmbrejestr");
            rejestr.Items.Add(new CmbItmNum(1, "Dokumenty"));
            rejestr.SelectedIndex = 0;
            return okno;
        }

        /// <summary>
        /// Chooses rbPlik or rbSerwer, fills location, name and password, always port 3306 and
        /// login ixvanix (also in file mode), then presses OK.
        /// </summary>
        static void Wypelnij(dlgBazaOtworz par_okno, bool par_plik, string par_lokalizacja, string par_nazwa, string par_haslo)
        {
            ((RadioButton)Srodowisko.Pole(par_okno, par_plik ? "rbPlik" : "rbSerwer")).Checked = true;
            ((TextBox)Srodowisko.Pole(par_okno, "txtLokalizacja")).Text = par_lokalizacja;
            ((TextBox)Srodowisko.Pole(par_okno, "txtNazwa")).Text = par_nazwa;
            ((TextBox)Srodowisko.Pole(par_okno, "txtPort")).Text = "3306";
            ((TextBox)Srodowisko.Pole(par_okno, "txtLogin")).Text = "ixvanix";
            ((TextBox)Srodowisko.Pole(par_okno, "txtHaslo")).Text = par_haslo;
            ((Button)Srodowisko.Pole(par_okno, "butOK")).PerformClick();
        }

        /// <summary>
        /// Inserts a PZ document with a fixed date whose number is built from the id, e.g.
        /// Dokument(2, 1) gives "2/03/2024"; values bind to the ? placeholders in order.
        /// </summary>
        static void Dokument(long par_dok_id, int par_rej_id)
        {
            BazaTestowa.Sql("INSERT INTO mag_dokumenty (dok_id, rej_id, symbol, numer, data) VALUES (?, ?, ?, ?, ?)",
                par_dok_id, par_rej_id, "PZ", par_dok_id + "/03/2024", new DateTime(2024, 3, 5));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BazaNowaPotemOtworz_LadujaKartotekeIZapisujaPolaczenieStartowe(bool plik)
        {
            // Each run gets its own target: a new folder holding nowa.sdf, or a server database
            // named ixvanix_dlg_ plus the first 8 of the 32 hex digits of a new Guid.
            string lokalizacja = plik ? Path.Combine(Srodowisko.Katalog, "bazy" + Guid.NewGuid().ToString("N")) : "127.0.0.1";
            string nazwa = plik ? "nowa.sdf" : "ixvanix_dlg_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            if (plik) Directory.CreateDirectory(lokalizacja);
            karDOKUM okno = OknoBezBazy();
            try
            {
                DataGridView grid = (DataGridView)Srodowisko.Pole(okno, "gridKar");
                Srodowisko.Odpowiadaj<dlgBazaOtworz>(d => Wypelnij(d, plik, lokalizacja, nazwa, "ixvanix"),
                    () => Srodowisko.Wywolaj(okno, "mnuBazaNowa_Click", null, EventArgs.Empty));
                Assert.True(grid.Columns.Contains("dok_id"));
                Assert.Equal(0, grid.Rows.Count);

                // Baza > Otwórz offers the open database; OK reloads the list with its document.
                Dokument(1, 1);
                string podpowiedz = null;
                Srodowisko.Odpowiadaj<dlgBazaOtworz>(d =>
                {
                    podpowiedz = ((TextBox)Srodowisko.Pole(d, "txtNazwa")).Text;
                    ((Button)Srodowisko.Pole(d, "butOK")).PerformClick();
                }, () => Srodowisko.Wywolaj(okno, "mnuBazaOtworz_Click", null, EventArgs.Empty));
                Assert.Equal(nazwa, podpowiedz);
                Assert.Equal(1, grid.Rows.Count);

                // Clearing the three fields and calling OdczytStart checks that opening stored the
                // start connection: kind "sdf" or "sql", location and name come back.
                ParBaza.BazaRodzaj = ParBaza.BazaLokalizacja = ParBaza.BazaNazwa = "";
                ParBaza.OdczytStart();
                Assert.Equal(new[] { plik ? "sdf" : "sql", lokalizacja, nazwa }, new[] { ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa });
            }
            finally
            {
                okno.Close();
                // Clears the stored start connection so later tests start without one; the server
                // database is dropped only when it was opened, judged by ParBaza.BazaNazwa.
                FunReg.ProgKeySave("Baza danych", "");
                if (!plik && ParBaza.BazaNazwa == nazwa) FunBaza.ExecuteNonQuery("DROP DATABASE " + nazwa);
            }
        }

        [Fact]
        public void BazaOtworz_ZleHasloSerwera_OknoZostajeZKomunikatem()
        {
            karDOKUM okno = OknoBezBazy();
            string komunikat = null;
            bool widoczne = false;
            Srodowisko.Odpowiadaj<dlgBazaOtworz>(d =>
            {
                // With password "zle" the dialog must stay visible with labKomunikat set; both are
                // read before DialogResult = Cancel closes it so the opening call returns.
                Wypelnij(d, false, "127.0.0.1", "ixvanix", "zle");
                komunikat = ((Label)Srodowisko.Pole(d, "labKomunikat")).Text;
                widoczne = d.Visible;
                d.DialogResult = DialogResult.Cancel;
            }, () => Srodowisko.Wywolaj(okno, "mnuBazaOtworz_Click", null, EventArgs.Empty));
            okno.Close();

            Assert.True(widoczne);
            Assert.Equal("Serwer odrzucił login lub hasło.", komunikat);
            // No columns in gridKar shows that no database was loaded after the refusal.
            Assert.Empty(((DataGridView)Srodowisko.Pole(okno, "gridKar")).Columns);
        }

        [Fact]
        public void BazaOtworz_PrzyciskSerwera_WpisujeSerwerWybranyWdlgSerwery()
        {
            using (dlgBazaOtworz okno = new dlgBazaOtworz(false))
            {
                ((RadioButton)Srodowisko.Pole(okno, "rbSerwer")).Checked = true;
                Srodowisko.Odpowiadaj<dlgSerwery>(d => ((Button)Srodowisko.Pole(d, "butOK")).PerformClick(),
                    () => Srodowisko.Wywolaj(okno, "butLokalizacja_Click", null, EventArgs.Empty));
                Assert.Equal("127.0.0.1", ((TextBox)Srodowisko.Pole(okno, "txtLokalizacja")).Text);
            }
        }

        [Fact]
        public void BazaWlasciwosci_PokazujeLiczbyDokumentowWRejestrach()
        {
            // Two documents in register 1 and one in register 0: the test expects "2" under
            // txtDokumenty and "1" under txtProformy.
            BazaTestowa.NowaSdf();
            Dokument(1, 1);
            Dokument(2, 1);
            Dokument(3, 0);
            karDOKUM okno = OknoTestowe.Otworz();

            string[] pola = null;
            Srodowisko.Odpowiadaj<dlgBazaWlas>(d =>
            {
                pola = new[] { "txtRodzaj", "txtNazwa", "txtDokumenty", "txtProformy", "txtRozmiar" }.Select(p => ((TextBox)Srodowisko.Pole(d, p)).Text).ToArray();
                d.DialogResult = DialogResult.OK;
            }, () => Srodowisko.Wywolaj(okno, "mnuBazaWlas_Click", null, EventArgs.Empty));
            okno.Close();

            Assert.Equal(new[] { "Plik lokalny (sdf)", ParBaza.BazaNazwa, "2", "1" }, pola.Take(4));
            // The size depends on the file, so only the KB unit is checked.
            Assert.EndsWith(" KB", pola[4]);
        }
    }
}
