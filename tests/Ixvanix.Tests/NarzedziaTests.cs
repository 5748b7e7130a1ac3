/*
 * Tests the main window's Tools and Help menus: update checks against a file URI folder, automatic
 * update timing, mailto links for questions and error reports, help files, the About box, closing
 * the database, edit menu commands and the status line option. Narzedzia's static constructor
 * writes two shell scripts that append their arguments to log files. It puts them first on PATH
 * and in MONO_HELP_VIEWER, so anything the program opens through xdg-open or the help viewer
 * leaves a trace that tests read with Czekaj. The test constructor deletes the logs first, so each
 * test sees only its own output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    /// <summary>
    /// Helpers for the tools tests: logging stand-ins for xdg-open and the help viewer (first on
    /// PATH, MONO_HELP_VIEWER), the update server's stand-in folder.
    /// </summary>
    static class Narzedzia
    {
        /// <summary>
        /// xdg-open writes to this log, which therefore records both mail links and the manual
        /// opened through xdg-open.
        /// </summary>
        public static readonly string LogPoczty = Path.Combine(Srodowisko.Katalog, "xdg-open.log");
        public static readonly string LogPomocy = Path.Combine(Srodowisko.Katalog, "pomoc.log");
        /// <summary>
        /// Only read and deleted here. Tests take its appearance as a sign that the installer ran.
        /// </summary>
        public static readonly string LogInstalatora = Path.Combine(Srodowisko.Katalog, "aktualizacja.log");

        /// <summary>
        /// Runs once, before the first use of Narzedzia. The test constructor touches LogPoczty, so
        /// it runs before any test here, and the static fields are already set when the scripts
        /// embed them.
        /// </summary>
        static Narzedzia()
        {
            string bin = Path.Combine(Srodowisko.Katalog, "bin");
            Directory.CreateDirectory(bin);
            // Appends each argument on its own line to the log.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + LogPoczty + "'\n");
            File.WriteAllText(Path.Combine(bin, "pomoc"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + LogPomocy + "'\n");
            // Waits for chmod so the scripts are executable before anything launches them.
            System.Diagnostics.Process.Start("chmod", "+x '" + bin + "/xdg-open' '" + bin + "/pomoc'").WaitForExit();
            // Prepended so this xdg-open is found before the system one.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(bin, "pomoc"));
        }

        // zawartość pliku dziennika, gdy pojawi się w ciągu 5 s
        public static string Czekaj(string par_plik)
        {
            // Waits up to 50 × 100 ms = 5 s for the file. The extra 200 ms gives the writer time
            // to finish. The result is "" if the file never appears.
            for (int i = 0; i < 50 && !File.Exists(par_plik); i++) Thread.Sleep(100);
            Thread.Sleep(200);
            return File.Exists(par_plik) ? File.ReadAllText(par_plik) : "";
        }

        public static string Serwer()
        {
            // Climbs from the test binaries' folder until it finds stubs/Aktualizacja, then
            // returns that folder as a file URI.
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(katalog, "stubs", "Aktualizacja"))) katalog = Path.GetDirectoryName(katalog.TrimEnd('/'));
            return new Uri(Path.Combine(katalog, "stubs", "Aktualizacja")).AbsoluteUri;
        }
    }

    public class NarzedziaTests
    {
        static karDOKUM Okno()
        {
            // Each test using Okno gets its own new .sdf.
            BazaTestowa.NowaSdf();
            return OknoTestowe.Otworz();
        }

        public NarzedziaTests()
        {
            Srodowisko.Przygotuj();
            File.Delete(Narzedzia.LogPoczty);
            File.Delete(Narzedzia.LogPomocy);
            File.Delete(Narzedzia.LogInstalatora);
        }

        [Fact]
        public void AktualizujTeraz_NowszaWersjaNaSerwerze_UruchamiaInstalatorIZapisujeDate()
        {
            FunReg.ProgKeySave("Aktualizacja adres", Narzedzia.Serwer());
            // Clears the last-check date so the manual check runs from a clean state.
            FunReg.ProgKeySave("Aktualizacja data", "");
            List<string> pytania = null;
            using (karDOKUM okno = Okno())
            {
                Srodowisko.Odpowiadaj<dlgParProg>(dlg =>
                {
                    // Answers Yes to every message box, which accepts the install question, and
                    // collects the message texts.
                    pytania = Srodowisko.Komunikaty(DialogResult.Yes, () => ((Button)Srodowisko.Pole(dlg, "butSprawdz")).PerformClick());
                    dlg.Close();
                }, () => Srodowisko.Wywolaj(okno, "mnuNarzedziaParProg_Click", null, EventArgs.Empty));
            }

            Assert.Contains("nowsza wersja programu: 1.1.0 z dnia 2025-06-30", Assert.Single(pytania));
            Assert.StartsWith("Instalator wersji 1.1.0 uruchomiony", Narzedzia.Czekaj(Narzedzia.LogInstalatora));
            // The saved date is parsed with the invariant culture and must fall on today.
            Assert.Equal(DateTime.Today, DateTime.Parse(FunReg.ProgKeyRead("Aktualizacja data", ""), System.Globalization.CultureInfo.InvariantCulture).Date);
        }

        [Fact]
        public void Aktualizacja_TaSamaWersjaNaSerwerze_BrakNowszejBezInstalatora()
        {
            string serwer = Path.Combine(Srodowisko.Katalog, "serwer");
            Directory.CreateDirectory(serwer);
            // Writes three lines: the running assembly's version, a date and a script name. The
            // same version must produce "no newer version".
            File.WriteAllText(Path.Combine(serwer, "wersja.txt"), typeof(karDOKUM).Assembly.GetName().Version + "\n2024-01-01\ninstaluj.sh\n");
            ParProg.AktualizacjaAdres = new Uri(serwer).AbsoluteUri;

            List<string> komunikaty = Srodowisko.Komunikaty(DialogResult.OK, () => Srodowisko.Wywolaj(new karDOKUM(), "mnuNarzedziaAktualizacje_Click", null, EventArgs.Empty));

            Assert.StartsWith("Brak nowszej wersji programu", Assert.Single(komunikaty));
            // Gives a wrongly started installer half a second to write its log before checking
            // that it did not.
            Thread.Sleep(500);
            Assert.False(File.Exists(Narzedzia.LogInstalatora));
        }

        [Fact]
        public void AktualizacjaAuto_UruchamiaSieTylkoPoUplywieDni()
        {
            FunReg.ProgKeySave("Aktualizacja adres", Narzedzia.Serwer());
            FunReg.ProgKeySave("Aktualizacja auto", "1");
            FunReg.ProgKeySave("Aktualizacja co dni", "30");
            // Last check 10 days ago with a 30-day interval, so the first SprawdzAuto must do
            // nothing. The second, after 40 days, must run once. OdczytUser reloads the settings
            // after each registry change.
            FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-10).ToString("s"));
            ParProg.OdczytUser();
            FunUpdate.SprawdzAuto();
            FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-40).ToString("s"));
            ParProg.OdczytUser();
            FunUpdate.SprawdzAuto();
            // Turns automatic updates off again so other tests are not affected.
            FunReg.ProgKeySave("Aktualizacja auto", "0");

            Assert.Single(Narzedzia.Czekaj(Narzedzia.LogInstalatora).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
            // A successful automatic run moves the last-check date to today.
            Assert.Equal(DateTime.Today, ParProg.AktualizacjaData.Date);
        }

        [Fact]
        public void Pytanie_OtwieraPocztePrzezLinkMailto()
        {
            // The window is never shown; the menu handler is called by reflection.
            Srodowisko.Wywolaj(new karDOKUM(), "menuPomocPytanie_Click", null, EventArgs.Empty);

            string link = Narzedzia.Czekaj(Narzedzia.LogPoczty);
            Assert.StartsWith("mailto:pomoc@producent.example?subject=Pytanie%2C%20problem%20", link);
            Assert.Contains("&body=%0A%0A%0A%0A%0ADane%20licencji", link);
        }

        [Fact]
        public void OknoBledu_Wyslij_OtwieraPocztePrzezLinkMailto()
        {
            // Throwing and catching gives the exception a stack trace, unlike the never-thrown one
            // used below.
            Exception blad;
            try { throw new InvalidOperationException("Awaria testowa"); }
            catch (Exception ex) { blad = ex; }
            Srodowisko.Odpowiadaj<frmError>(okno =>
            {
                ((Button)Srodowisko.Pole(okno, "butWyslij")).PerformClick();
                okno.Close();
            }, () => FunSys.ErrorHandler(blad, "Opis testowy", "SELECT 1"));

            string link = Narzedzia.Czekaj(Narzedzia.LogPoczty);
            Assert.StartsWith("mailto:bledy@vendor.example?subject=B%C5%82%C4%85d%20programu%20", link);
            Assert.Contains("&body=Opis%20testowy%0D%0AAwaria%20testowa%0D%0A", link);
            // The SQL passed to ErrorHandler must appear, encoded, in the link.
            Assert.Contains("SELECT%201", link);

            // błąd nigdy nie rzucony: bez źródła i stosu, opis i komunikat pokazane
            string opis = null;
            Srodowisko.Odpowiadaj<frmError>(okno =>
            {
                opis = ((TextBox)Srodowisko.Pole(okno, "txtopis")).Text;
                okno.Close();
            }, () => FunSys.ErrorHandler(new InvalidOperationException("Awaria bez stosu"), "Opis testowy", ""));
            Assert.Contains("Opis testowy", opis);
            Assert.Contains("Awaria bez stosu", opis);
        }

        [Fact]
        public void Pomoc_PlikiSa_OtwieraSpisWPrzegladarceIPodrecznikPrzezXdgOpen()
        {
            // Creates the Pomoc folder next to the executable with dummy help and manual files.
            string katalog = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Pomoc");
            Directory.CreateDirectory(katalog);
            File.WriteAllText(Path.Combine(katalog, ParProg.PlikHelp), "chm");
            File.WriteAllText(Path.Combine(katalog, ParProg.PlikPodrecznik), "pdf");
            try
            {
                karDOKUM okno = new karDOKUM();
                Srodowisko.Wywolaj(okno, "menuPomocSpis_Click", null, EventArgs.Empty);
                Srodowisko.Wywolaj(okno, "menuPomocPodrecznik_Click", null, EventArgs.Empty);
                // The help index goes to the MONO_HELP_VIEWER script, while the manual goes
                // through xdg-open and so lands in the mail log.
                Assert.Equal(Path.Combine(katalog, ParProg.PlikHelp), Narzedzia.Czekaj(Narzedzia.LogPomocy).Trim());
                Assert.Equal(Path.Combine(katalog, ParProg.PlikPodrecznik), Narzedzia.Czekaj(Narzedzia.LogPoczty).Trim());
            }
            finally
            {
                File.Delete(Path.Combine(katalog, ParProg.PlikHelp));
                File.Delete(Path.Combine(katalog, ParProg.PlikPodrecznik));
                // Removes the folder only if empty, so files that were there before survive.
                if (!Directory.EnumerateFileSystemEntries(katalog).Any()) Directory.Delete(katalog);
            }
        }

        [Fact]
        public void Pomoc_BrakPlikow_PokazujeKomunikatyBledu()
        {
            karDOKUM okno = new karDOKUM();
            List<string> komunikaty = Srodowisko.Komunikaty(DialogResult.OK, () =>
            {
                Srodowisko.Wywolaj(okno, "menuPomocSpis_Click", null, EventArgs.Empty);
                Srodowisko.Wywolaj(okno, "menuPomocPodrecznik_Click", null, EventArgs.Empty);
            });

            // Without the files, both menu items show their error in order, and the help viewer is
            // never started.
            Assert.Equal(2, komunikaty.Count);
            Assert.StartsWith("Brak pliku lub dostępu do pliku pomocy: ", komunikaty[0]);
            Assert.StartsWith("Brak pliku lub dostępu do pliku podręcznika: ", komunikaty[1]);
            Assert.False(File.Exists(Narzedzia.LogPomocy));
        }

        [Fact]
        public void OProgramie_PokazujeWersjeLicencjeIBaze()
        {
            // Setting the name directly is enough for the About box to show it.
            ParBaza.BazaNazwa = "dokumenty.sdf";
            string tekst = null;
            Srodowisko.Odpowiadaj<frmAbout>(f =>
            {
                tekst = ((Label)Srodowisko.Pole(f, "labProgram")).Text + "\n" + ((TextBox)Srodowisko.Pole(f, "txtOpis")).Text;
                f.Close();
            }, () => ((ToolStripMenuItem)Srodowisko.Pole(new karDOKUM(), "menuPomocProgram")).PerformClick());

            // The label starts with the program name and a three-part assembly version.
            Assert.StartsWith("Ixvanix " + typeof(karDOKUM).Assembly.GetName().Version.ToString(3) + "\n", tekst);
            Assert.Contains("Wersja programu: " + ParProg.ProgramWersja, tekst);
            Assert.Contains("Rodzaj: " + ParProg.LicencjaRodzaj, tekst);
            Assert.Contains("Nazwa: dokumenty.sdf", tekst);
        }

        [Fact]
        public void BazaZamknij_ZamykaOkno()
        {
            karDOKUM okno = Okno();
            ((ToolStripMenuItem)Srodowisko.Pole(okno, "mnuBazaZamknij")).PerformClick();
            // Processes pending messages so the close triggered by the menu completes and the
            // window is disposed.
            Application.DoEvents();

            Assert.True(okno.IsDisposed);
        }

        [Fact]
        public void EdycjaMenu_KopiujWklejDoPolaIKomorki_WytnijCofnijPonow()
        {
            using (karDOKUM okno = Okno())
            {
                // Starts a new document so the edit fields and item grid are in use.
                Srodowisko.Wywolaj(okno, "butKarNowy_Click", null, EventArgs.Empty);
                TextBox podstawa = (TextBox)Srodowisko.Pole(okno, "txtpodstawa");
                TextBox przeznaczenie = (TextBox)Srodowisko.Pole(okno, "txtprzeznaczenie");
                Action<string> menu = nazwa => ((ToolStripMenuItem)Srodowisko.Pole(okno, nazwa)).PerformClick();
                podstawa.Text = "Zamówienie 12/2024";
                podstawa.Focus();
                // Edit menu commands act on the focused control, so focus is moved before each
                // one.
                menu("selectAllToolStripMenuItem");
                menu("copyToolStripMenuItem");
                przeznaczenie.Focus();
                menu("pasteToolStripMenuItem");
                // komórka nazwy pozycji w edycji (jak po F2)
                DataGridView pozycje = (DataGridView)Srodowisko.Pole(okno, "gridPozycje");
                pozycje.CurrentCell = pozycje.Rows[0].Cells["colPozNazwa"];
                // Puts the first item's name cell in edit mode, as F2 would, so paste goes into
                // its editor. EndEdit then commits the value.
                pozycje.BeginEdit(true);
                menu("pasteToolStripMenuItem");
                pozycje.EndEdit();

                Assert.Equal("Zamówienie 12/2024", przeznaczenie.Text);
                Assert.Contains(pozycje.Rows.Cast<DataGridViewRow>(), w => (string)w.Cells["colPozNazwa"].Value == "Zamówienie 12/2024");

                // Wytnij, Cofnij, Ponów: znów tekst po wycięciu
                przeznaczenie.Focus();
                // Selects the first 11 characters, "Zamówienie " including the space, leaving
                // "12/2024" after the cut.
                przeznaczenie.Select(0, 11);
                menu("cutToolStripMenuItem");
                // Undo must restore the full text, and redo must repeat the cut.
                menu("undoToolStripMenuItem");
                Assert.Equal("Zamówienie 12/2024", przeznaczenie.Text);
                menu("redoToolStripMenuItem");
                Assert.Equal("12/2024", przeznaczenie.Text);
            }
        }

        [Fact]
        public void ParametryProgramu_LiniaStatusu_OknoJaUkrywa()
        {
            // Turns the status line on first, so the window starts with it visible.
            FunReg.ProgSubKeySave("Widok", "Linia statusu", "1");
            using (karDOKUM okno = Okno())
            {
                StatusStrip status = (StatusStrip)Srodowisko.Pole(okno, "statMenu");
                Assert.True(status.Visible);
                Srodowisko.Odpowiadaj<dlgParProg>(dlg =>
                {
                    ((CheckBox)Srodowisko.Pole(dlg, "cbLiniaStatus")).Checked = false;
                    ((Button)Srodowisko.Pole(dlg, "butOk")).PerformClick();
                }, () => ((ToolStripMenuItem)Srodowisko.Pole(okno, "mnuNarzParProg")).PerformClick());

                // The change applies to the open window at once and is stored as "0".
                Assert.False(status.Visible);
                Assert.Equal("0", FunReg.ProgSubKeyRead("Widok", "Linia statusu", ""));
            }
            // Restores the setting for other tests. It only runs if the assertions above pass.
            FunReg.ProgSubKeySave("Widok", "Linia statusu", "1");
        }
    }
}
