/*
 * Stores and reads string settings under the program's key in the current user's registry hive,
 * and every method builds its key path through Sciezka. Reads open the key read-only and fall back
 * to the caller's default, while saves create missing keys on demand. The connection methods map
 * six fixed value names onto one subkey per connection, so saving and then reading under the same
 * name returns the same fields.
 */
using Microsoft.Win32;

namespace Ixvanix
{
    /// <summary>
    /// Ustawienia programu i użytkownika w rejestrze (HKCU\Software\Ixvanix); zapisane połączenia z
    /// bazami w podkluczu "Bazy\nazwa połączenia".
    /// </summary>
    class FunReg
    {
        public const string KluczProgramu = @"Software\Ixvanix";

        public static string ProgKeyRead(string par_nazwa, string par_domyslna)
        {
            // An empty subkey makes Sciezka return the program key itself.
            return ProgSubKeyRead("", par_nazwa, par_domyslna);
        }

        public static string ProgSubKeyRead(string par_podklucz, string par_nazwa, string par_domyslna)
        {
            // OpenSubKey gives null for a missing key, so reading never creates anything.
            using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(Sciezka(par_podklucz)))
            {
                if (klucz == null) return par_domyslna;
                // A missing value yields par_domyslna, and a value of another registry type comes
                // back converted to text.
                return System.Convert.ToString(klucz.GetValue(par_nazwa, par_domyslna));
            }
        }

        public static void ProgKeySave(string par_nazwa, string par_wartosc)
        {
            ProgSubKeySave("", par_nazwa, par_wartosc);
        }

        public static void ProgSubKeySave(string par_podklucz, string par_nazwa, string par_wartosc)
        {
            // CreateSubKey opens the key writable, creating it and any missing parents.
            using (RegistryKey klucz = Registry.CurrentUser.CreateSubKey(Sciezka(par_podklucz)))
            {
                // Null is stored as an empty string, because SetValue rejects null.
                klucz.SetValue(par_nazwa, par_wartosc ?? "");
                klucz.Flush();
            }
        }

        public static void ProgSubKeyDelete(string par_podklucz)
        {
            // With false, a missing subkey is ignored, and an empty par_podklucz removes the whole
            // program key with every setting and connection.
            Registry.CurrentUser.DeleteSubKeyTree(Sciezka(par_podklucz), false);
        }

        /// <summary>
        /// Fills the connection fields from the saved connection; a missing one leaves them as they
        /// were.
        /// </summary>
        public static void BaseKeyReadLogin(string par_polaczenie, ref string par_rodzaj, ref string par_lokalizacja, ref string par_port,
            ref string par_nazwa, ref string par_login, ref string par_haslo)
        {
            // The connection name is used as a path segment, so a name containing a backslash
            // nests deeper subkeys.
            string podklucz = @"Bazy\" + par_polaczenie;
            par_rodzaj = ProgSubKeyRead(podklucz, "Rodzaj", par_rodzaj);
            par_lokalizacja = ProgSubKeyRead(podklucz, "Lokalizacja", par_lokalizacja);
            par_port = ProgSubKeyRead(podklucz, "Port", par_port);
            par_nazwa = ProgSubKeyRead(podklucz, "Nazwa", par_nazwa);
            par_login = ProgSubKeyRead(podklucz, "Login", par_login);
            par_haslo = ProgSubKeyRead(podklucz, "Haslo", par_haslo);
        }

        public static void BaseKeySaveLogin(string par_polaczenie, string par_rodzaj, string par_lokalizacja, string par_port,
            string par_nazwa, string par_login, string par_haslo)
        {
            // Each field is written through its own open, set and flush, and null fields are saved
            // as empty strings.
            string podklucz = @"Bazy\" + par_polaczenie;
            ProgSubKeySave(podklucz, "Rodzaj", par_rodzaj);
            ProgSubKeySave(podklucz, "Lokalizacja", par_lokalizacja);
            ProgSubKeySave(podklucz, "Port", par_port);
            ProgSubKeySave(podklucz, "Nazwa", par_nazwa);
            ProgSubKeySave(podklucz, "Login", par_login);
            ProgSubKeySave(podklucz, "Haslo", par_haslo);
        }

        private static string Sciezka(string par_podklucz)
        {
            // "Bazy\Test" gives "Software\Ixvanix\Bazy\Test", while "" gives just the program key.
            return par_podklucz.Length > 0 ? KluczProgramu + @"\" + par_podklucz : KluczProgramu;
        }
    }
}
