using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Sprawdzenie licencji: dane licencji z rejestru potwierdza serwer licencji (adres w
    /// ustawieniu "Licencja serwer").
    /// </summary>
    class FunLic
    {
        /// <summary>
        /// True only when the licence server confirms the licence data. Otherwise the licence form
        /// is shown and the answer stays false unless the server confirms an activation there.
        /// </summary>
        public static bool Sprawdz(Form par_okno)
        {
            ParProg.OdczytUser();
            string odpowiedz;
            if (Potwierdz(out odpowiedz)) return true;
            using (dlgDemo okno = new dlgDemo("start"))
            {
                okno.Komunikat = odpowiedz;
                okno.ShowDialog(par_okno);
                return okno.DialogResult == DialogResult.OK;
            }
        }

        public static bool Potwierdz(out string par_odpowiedz)
        {
            return Licencja.SerwerLicencji.Potwierdz(ParProg.LicencjaSerwer, ParProg.LicencjaRodzaj, ParProg.LicencjaFirma,
                ParProg.LicencjaStanowisko, ParProg.LicencjaKlucz, out par_odpowiedz);
        }
    }
}
