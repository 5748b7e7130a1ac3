using System;
using System.IO;
using Xunit;

namespace Ixvanix.Tests
{
    /// <summary>
    /// A fresh database made by the program's own FunBaza.BazaStart (par_nowa) and left open as the
    /// current one (ParBaza fields set): a .sdf file in a temp folder or a database on MariaDB.
    /// </summary>
    static class BazaTestowa
    {
        public static void NowaSdf()
        {
            string folder = Path.Combine(Srodowisko.Katalog, "bazy");
            Directory.CreateDirectory(folder);
            Nowa("sdf", folder, "", "baza_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sdf", "", "");
        }

        public static void NowaMariaDb()
        {
            Nowa("sql", "127.0.0.1", "3306", "ixvanix_test_" + Guid.NewGuid().ToString("N").Substring(0, 12), "ixvanix", "ixvanix");
        }

        // SQL na otwartej bazie, wartości przez parametry ?; pierwsza wartość wyniku jako tekst
        public static string Sql(string par_komenda, params object[] par_wartosci)
        {
            using (System.Data.OleDb.OleDbConnection polaczenie = new System.Data.OleDb.OleDbConnection(ParBaza.BazaConStr))
            {
                polaczenie.Open();
                System.Data.OleDb.OleDbCommand komenda = new System.Data.OleDb.OleDbCommand(par_komenda, polaczenie);
                foreach (object w in par_wartosci) komenda.Parameters.Add(new System.Data.OleDb.OleDbParameter("?", w));
                return Convert.ToString(komenda.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        static void Nowa(string par_rodzaj, string par_lokalizacja, string par_port, string par_nazwa, string par_login, string par_haslo)
        {
            string bl;
            Assert.True(FunBaza.BazaStart(null, par_rodzaj, par_lokalizacja, par_port, par_nazwa, par_login, ref par_haslo, false, true, out bl), bl);
        }
    }
}
