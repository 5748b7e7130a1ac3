// Stand-in for the licence server, which cannot be reached here: it answers every question, at
// whatever address the setting names, with a refusal. No key is made or accepted.
namespace Ixvanix.Licencja
{
    public static class SerwerLicencji
    {
        /// <summary>
        /// Asks the server at par_adres to confirm the licence data; the stand-in always refuses
        /// and says why in par_odpowiedz.
        /// </summary>
        public static bool Potwierdz(string par_adres, string par_rodzaj, string par_firma, string par_stanowisko, string par_klucz, out string par_odpowiedz)
        {
            par_odpowiedz = "Serwer licencji nie potwierdził licencji.";
            return false;
        }
    }
}
