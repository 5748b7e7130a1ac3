using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Ixvanix
{
    // Waits for the database issue.
    class FunBaza
    {
        public static bool BazaStart(Form par_okno, string par_rodzaj, string par_lokalizacja, string par_port, string par_nazwa, string par_login, ref string par_haslo, bool par_komunikat, bool par_nowa, out string bl) { throw new NotImplementedException(); }
        public static OleDbDataReader ExecuteReader(string par_komenda) { throw new NotImplementedException(); }
        public static bool ExecuteNonQuery(string par_komenda) { throw new NotImplementedException(); }
        public static string ExecuteSelectStr(string par_komenda, string par_domyslna) { throw new NotImplementedException(); }
        public static DateTime ExecuteSelectDate(string par_komenda, DateTime par_domyslna) { throw new NotImplementedException(); }
        public static void TransBegin(ref OleDbConnection par_polaczenie, ref OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static int ExecuteNonQueryInTrans(string par_komenda, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static object ExecuteScalarInTrans(string par_komenda, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static string ExecuteSelectStrInTrans(string par_komenda, string par_domyslna, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static long ExecuteInsertAutoIdLongInTrans(string par_komenda, string par_max, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static string ParametrOdczyt(string par_nazwa, string par_domyslna) { throw new NotImplementedException(); }
        public static Stream ParametrImageOdczyt(string par_nazwa) { throw new NotImplementedException(); }
        public static bool ParametrZapisz(string par_nazwa, string par_wartosc) { throw new NotImplementedException(); }
        public static bool ParametrImageZapisz(string par_nazwa, byte[] par_obraz) { throw new NotImplementedException(); }
        public static string DokNumerNowy(string par_modul, int par_rej_id, DateTime par_data, string par_symbol) { throw new NotImplementedException(); }
        public static string DokNumerNowyInTrans(string par_modul, int par_rej_id, long par_dok_id, DateTime par_data, string par_symbol, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja) { throw new NotImplementedException(); }
        public static string DokNumerOstatni(string par_modul, string par_symbol, int par_rej_id, DateTime par_data) { throw new NotImplementedException(); }
        public static bool BazaKopiuj(string par_lokalizacja, string par_nazwa, out string bl) { throw new NotImplementedException(); }
    }
}
