using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Aktualizacja programu z serwera aktualizacji (adres w ustawieniu "Aktualizacja adres"): plik
    /// wersja.txt podaje w kolejnych wierszach wersję, datę i nazwę instalatora; wiersze od "#" to
    /// komentarz.
    /// </summary>
    class FunUpdate
    {
        // instalator podany przez ostatnio odczytany plik wersji
        private static string instalator = "";

        /// <summary>
        /// True when the server offers a version newer than this program's assembly version. With
        /// par_komunikat the user is told the result, and a newer version counts only when the
        /// user answers "Tak" to installing it.
        /// </summary>
        public static bool Jest(bool par_komunikat, out string par_wersja, out string par_data)
        {
            par_wersja = "";
            par_data = "";
            Version program = typeof(FunUpdate).Assembly.GetName().Version;
            bool nowsza;
            try
            {
                string[] linie;
                using (WebClient wc = new WebClient())
                {
                    linie = wc.DownloadString(ParProg.AktualizacjaAdres + "/wersja.txt").Split('\n')
                        .Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
                }
                par_wersja = linie[0];
                par_data = linie[1];
                instalator = linie[2];
                nowsza = new Version(par_wersja) > program;
            }
            catch (Exception ex)
            {
                if (par_komunikat)
                    MessageBox.Show("Brak dostępu do informacji o aktualizacjach: " + ex.Message, "Aktualizacja programu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (par_komunikat)
            {
                if (nowsza)
                    return MessageBox.Show("Dostępna jest nowsza wersja programu: " + par_wersja + " z dnia " + par_data + " (zainstalowana wersja: " + program + "). Zainstalować ją teraz?",
                        "Aktualizacja programu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                MessageBox.Show("Brak nowszej wersji programu. Zainstalowana wersja " + program + " jest aktualna.", "Aktualizacja programu", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return nowsza;
        }

        /// <summary>
        /// Downloads the installer named by the version file read last and starts it; the date of
        /// the update is kept in "Aktualizacja data".
        /// </summary>
        public static void Wykonaj(string par_wersja, string par_data)
        {
            string plik = Path.Combine(Path.GetTempPath(), instalator);
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(ParProg.AktualizacjaAdres + "/" + instalator, plik);
                }
                // pod Mono pobrany skrypt (bez prawa wykonania) uruchamia powłoka
                if (Type.GetType("Mono.Runtime") != null)
                {
                    Process.Start(new ProcessStartInfo("sh", "\"" + plik + "\"") { UseShellExecute = false });
                }
                else
                {
                    Process.Start(plik);
                }
                ParProg.AktualizacjaData = DateTime.Now;
                FunReg.ProgKeySave("Aktualizacja data", ParProg.AktualizacjaData.ToString("s", CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd aktualizacji programu do wersji " + par_wersja + " z dnia " + par_data, ParProg.AktualizacjaAdres + "/" + instalator);
            }
        }

        // sprawdzenie przy starcie programu: gdy włączone i minęło AktualizacjaDni dni od ostatniej aktualizacji
        public static void SprawdzAuto()
        {
            if (!ParProg.AktualizacjaAuto || DateTime.Now < ParProg.AktualizacjaData.AddDays(ParProg.AktualizacjaDni)) return;
            string wersja, data;
            if (Jest(false, out wersja, out data))
                Wykonaj(wersja, data);
        }
    }
}
