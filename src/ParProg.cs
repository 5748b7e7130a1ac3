/*
 * Holds program and user settings as static fields that start with built-in values and are
 * overwritten by OdczytUser, which reads each one through FunReg.ProgKeyRead (or ProgSubKeyRead
 * for the view section) with a default for a missing key. Numbers and dates are parsed with
 * TryParse, so a value that fails to parse leaves the field at 0 or DateTime.MinValue rather than
 * at the default. FunUpdate reads the four update fields and writes AktualizacjaData back.
 */
using System;

namespace Ixvanix
{
    /// <summary>
    /// Ustawienia programu i użytkownika, czytane z rejestru przez OdczytUser; zapisuje je
    /// dlgParProg, dlgDemo, FunUpdate i FunSys (wygląd tabel).
    /// </summary>
    class ParProg
    {
        //- Dokumenty magazynowe: symbole bazowe (ParBaza.DokumentNazwa) -------------------------
        public static readonly string[] DokMag = { "PZ", "WZ", "PW", "RW", "ZW", "MM", "PL" };
        //- Program -------------------------------------------------------------------------------
        public static string ProgramWersja = "Standard";
        public static string PlikHelp = "Ixvanix.chm";
        public static string PlikPodrecznik = "Ixvanix.pdf";
        //- Okno programu ------------------------------------------------------------------------
        public static string OknoProgramu = "";
        public static int OknoStartX;
        public static int OknoStartY;
        public static int OknoStartSzer;
        public static int OknoStartWys;
        //- Widok --------------------------------------------------------------------------------
        public static bool WidokStatusLinia = true;
        public static bool WygladKartotekaUstaw;
        //- Aktualizacje -------------------------------------------------------------------------
        public static bool AktualizacjaAuto;
        public static int AktualizacjaDni;
        /// <summary>
        /// Time of the last update start; DateTime.MinValue when the key is missing or unreadable,
        /// so MinValue plus AktualizacjaDni days is already past and SprawdzAuto checks at once.
        /// </summary>
        public static DateTime AktualizacjaData;
        public static string AktualizacjaAdres = "";
        //- Licencja -----------------------------------------------------------------------------
        public static string LicencjaRodzaj = "";
        public static string LicencjaStanowisko = "";
        public static string LicencjaFirma = "";
        public static string LicencjaKlucz = "";
        public static int LicencjaLiczba;
        public static DateTime LicencjaDatado;
        public static string LicencjaSerwer = "";

        public static void OdczytUser()
        {
            ProgramWersja = FunReg.ProgKeyRead("Wersja programu", "Standard");
            OknoProgramu = FunReg.ProgKeyRead("Okno programu", "maksymalny");
            // On a non-numeric value TryParse stores 0, the same as the default text.
            int.TryParse(FunReg.ProgKeyRead("Okno start X", "0"), out OknoStartX);
            int.TryParse(FunReg.ProgKeyRead("Okno start Y", "0"), out OknoStartY);
            int.TryParse(FunReg.ProgKeyRead("Okno start szerkosc", "0"), out OknoStartSzer);
            int.TryParse(FunReg.ProgKeyRead("Okno start wysokosc", "0"), out OknoStartWys);

            WidokStatusLinia = FunReg.ProgSubKeyRead("Widok", "Linia statusu", "1") == "1";

            // Only the exact text "1" turns automatic checks on.
            AktualizacjaAuto = FunReg.ProgKeyRead("Aktualizacja auto", "0") == "1";
            // A value such as "abc" gives 0, not 30, and with 0 days SprawdzAuto checks at every
            // start.
            int.TryParse(FunReg.ProgKeyRead("Aktualizacja co dni", "30"), out AktualizacjaDni);
            // Read with the invariant culture, matching the sortable "s" format that
            // FunUpdate.Wykonaj saves.
            DateTime.TryParse(FunReg.ProgKeyRead("Aktualizacja data", ""), System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out AktualizacjaData);
            AktualizacjaAdres = FunReg.ProgKeyRead("Aktualizacja adres", "");

            LicencjaRodzaj = FunReg.ProgKeyRead("Licencja rodzaj", "Demo");
            // Defaults to the name of the signed-in system user.
            LicencjaStanowisko = FunReg.ProgKeyRead("Licencja stanowisko", Environment.UserName);
            LicencjaFirma = FunReg.ProgKeyRead("Licencja firma", "");
            LicencjaKlucz = FunReg.ProgKeyRead("Licencja klucz", "");
            // An unparsable count gives 0, not the default of 1.
            int.TryParse(FunReg.ProgKeyRead("Licencja liczba", "1"), out LicencjaLiczba);
            DateTime.TryParse(FunReg.ProgKeyRead("Licencja data do", ""), System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out LicencjaDatado);
            LicencjaSerwer = FunReg.ProgKeyRead("Licencja serwer", "");
        }
    }
}
