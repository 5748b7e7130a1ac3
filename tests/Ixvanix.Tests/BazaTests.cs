/*
 * Tests the program's database layer on fresh databases made by BazaTestowa. It covers reopening a
 * .sdf from a login saved through FunReg, writing documents in a transaction and reading them back
 * in register order on both .sdf and MariaDB, password error reporting, document numbering, backup
 * rotation, and loading the main window's list. Creating a database leaves ParBaza pointing at it,
 * so later FunBaza calls and the Dodaj helper all work on that database. The extern alias takes
 * the OleDb connection and transaction types from the program's own assembly, because
 * FunBaza.TransBegin fills them through ref parameters, which need the exact type.
 */
extern alias ixvanix;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Polaczenie = ixvanix::System.Data.OleDb.OleDbConnection;
using Transakcja = ixvanix::System.Data.OleDb.OleDbTransaction;

namespace Ixvanix.Tests
{
    public class BazaTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Przygotuj runs before every test in the
        /// class.
        /// </summary>
        public BazaTests() { Srodowisko.Przygotuj(); }

        // dokument zapisany jak w DokumentZapisz: INSERT z @nowe_id w transakcji
        static long Dodaj(string par_numer, string par_data, string par_symbol = "PZ", string par_razem = "10.5")
        {
            // Both start null and are filled by TransBegin. The caller then owns them and must
            // commit and close them, as the end of Dodaj does.
            Polaczenie con = null;
            Transakcja tr = null;
            FunBaza.TransBegin(ref con, ref tr);
            // par_razem is pasted into the SQL as a literal, so it must use invariant decimal
            // notation such as "1234.5". The returned id is the new dok_id, which is 1 for the
            // first row of an empty table (checked in the theory below).
            long id = FunBaza.ExecuteInsertAutoIdLongInTrans("INSERT INTO mag_dokumenty (dok_id, rej_id, symbol, nazwa, numer, data, kon_nazwa, razem) " +
                "VALUES (@nowe_id, 1, '" + par_symbol + "', 'Przyjęcie', '" + par_numer + "', '" + par_data + "', 'Firma', " + par_razem + ") ",
                "SELECT max(dok_id) FROM mag_dokumenty ", con, tr);
            // Without the commit the insert would be lost when the connection closes, and the
            // later queries on separate connections would not see it.
            tr.Commit();
            con.Close();
            return id;
        }

        [Fact]
        public void NowaSdf_OtwartaPonownieZZapisanegoPolaczenia()
        {
            BazaTestowa.NowaSdf();
            string lok = ParBaza.BazaLokalizacja, nazwa = ParBaza.BazaNazwa;
            // BazaNazwa is the bare file name inside the BazaLokalizacja folder.
            Assert.True(File.Exists(Path.Combine(lok, nazwa)));
            // Saves a login entry named "testowa" and makes it the selected database. The finally
            // block clears the selection so later tests do not start on this file.
            FunReg.BaseKeySaveLogin("testowa", "sdf", lok, "", nazwa, "", "");
            FunReg.ProgKeySave("Baza danych", "testowa");
            try
            {
                // Blanks the current connection fields so that only OdczytStart, reading the saved
                // settings, can restore them.
                ParBaza.BazaRodzaj = ParBaza.BazaLokalizacja = ParBaza.BazaNazwa = ParBaza.BazaConStr = "";
                ParBaza.OdczytStart();
                string haslo = ParBaza.BazaHaslo, bl;
                Assert.True(FunBaza.BazaStart(null, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaPort, ParBaza.BazaNazwa, ParBaza.BazaLogin, ref haslo, true, false, out bl), bl);
                // A count of zero shows that the reopened database is the same new, empty one and
                // that its table exists.
                Assert.Equal("0", FunBaza.ExecuteSelectStr("SELECT count(*) FROM mag_dokumenty", "?"));
            }
            finally { FunReg.ProgKeySave("Baza danych", ""); }
        }

        [Theory]
        [InlineData("sdf")]
        [InlineData("sql")]
        public void Dokument_ZapisanyIOdczytanyWKolejnosciRejestru(string par_rodzaj)
        {
            if (par_rodzaj == "sdf") BazaTestowa.NowaSdf(); else BazaTestowa.NowaMariaDb();
            // The rows are inserted out of order. The expected read order (10/03, 9/03, 1/02)
            // matches neither insertion order nor the data column ascending or descending (14:30
            // on 9/03 is later than 09:00 on 10/03), so the assertion pins down komORDER.
            Assert.Equal(1, Dodaj("9/03/2024", "2024-03-05T14:30:00"));
            Dodaj("10/03/2024", "2024-03-05T09:00:00", "PZ", "1234.5");
            Dodaj("1/02/2024", "2024-02-20T10:00:00");
            // Hides the 9/03 document. It still appears in the list below, but it drops out of the
            // count on the filtered line further down.
            Assert.True(FunBaza.ExecuteNonQuery("UPDATE mag_dokumenty SET kon_ukryj = 1 WHERE dok_id = 1"));

            // komORDER is private static, so it is read by reflection. Renaming it breaks this
            // test.
            string komORDER = (string)typeof(karDOKUM).GetField("komORDER", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string sql = karDOKUM.komSELECT + " WHERE rej_id = 1 " + komORDER;
            DataTable tablica = new DataTable();
            // The table is filled straight from the provider, so the column types checked next are
            // the ones the provider reports.
            new OleDbDataAdapter(sql, ParBaza.BazaConStr).Fill(tablica);

            Assert.Equal(new[] { "10/03/2024", "9/03/2024", "1/02/2024" }, tablica.Rows.Cast<DataRow>().Select(r => (string)r["numer"]));
            Assert.Equal(typeof(long), tablica.Columns["dok_id"].DataType);
            Assert.Equal(new DateTime(2024, 3, 5, 9, 0, 0), tablica.Rows[0]["data"]);
            Assert.Equal(1234.5m, tablica.Rows[0]["razem"]);
            // Of the two March documents, one was hidden above, leaving a count of 1. The date is
            // matched on its text prefix.
            Assert.Equal("1", FunBaza.ExecuteSelectStr("SELECT count(*) FROM mag_dokumenty WHERE kon_ukryj IS null AND data LIKE '2024-03%'", ""));

            // Wraps the list query in a sum over all three rows, hidden one included: 10.5 +
            // 1234.5 + 10.5 = 1255.5. OLE DB reports the column as currency (DBTYPE_CY).
            var rd = FunBaza.ExecuteReader(FunProg.KartotekaKomSuma("sum(razem) as razem", sql));
            Assert.True(rd.Read());
            Assert.Equal("DBTYPE_CY", rd.GetDataTypeName(0));
            Assert.Equal(1255.5m, rd.GetDecimal(0));
            rd.Close();
        }

        [Fact]
        public void MariaDb_ZleHasloDajeHaslo_BrakBazyInnyKomunikat()
        {
            string haslo = "zle", bl;
            // The database exists and only the password is wrong, so the error is reported as
            // "haslo". The next call uses the right password and a missing database, and must give
            // some other, non-empty message.
            Assert.False(FunBaza.BazaStart(null, "sql", "127.0.0.1", "3306", "mysql", "ixvanix", ref haslo, false, false, out bl));
            Assert.Equal("haslo", bl);
            haslo = "ixvanix";
            Assert.False(FunBaza.BazaStart(null, "sql", "127.0.0.1", "3306", "ixvanix_brak_bazy", "ixvanix", ref haslo, false, false, out bl));
            Assert.NotEqual("haslo", bl);
            Assert.NotEmpty(bl);
        }

        [Fact]
        public void Numeracja_WgSzablonu_OdNowaWNowymMiesiacu()
        {
            BazaTestowa.NowaSdf();
            // Loads parameters from the new database first, because reading them afterwards could
            // overwrite the NumerCiagi value set on the next line.
            ParBaza.OdczytParam();
            ParBaza.NumerCiagi = false;
            DateTime marzec = new DateTime(2024, 3, 5), kwiecien = new DateTime(2024, 4, 1);
            // Numbers each PZ from DokNumerNowy before inserting it, giving 1/03/2024 to
            // 6/03/2024.
            for (int i = 1; i <= 6; i++) Dodaj(FunBaza.DokNumerNowy("mag", 1, marzec, "PZ"), "2024-03-0" + i + "T12:00:00");
            // With NumerCiagi off, a WZ continues the register's shared sequence, so it gets 7
            // after six PZ. April starts again at 1.
            Assert.Equal("7/03/2024", FunBaza.DokNumerNowy("mag", 1, marzec, "WZ"));
            Assert.Equal("1/04/2024", FunBaza.DokNumerNowy("mag", 1, kwiecien, "PZ"));
            Assert.Equal("6/03/2024", FunBaza.DokNumerOstatni("mag", "PZ", 1, marzec));

            // przy zapisie numer liczony bez właśnie wstawionego dokumentu
            long id = Dodaj("7/03/2024", "2024-03-07T12:00:00");
            Polaczenie con = null;
            Transakcja tr = null;
            FunBaza.TransBegin(ref con, ref tr);
            // The document with this id already holds 7/03/2024. The result is still 7/03/2024
            // because that document is left out of the count.
            Assert.Equal("7/03/2024", FunBaza.DokNumerNowyInTrans("mag", 1, id, marzec, "PZ", con, tr));
            // Only a read was done in the transaction, so a rollback is enough.
            tr.Rollback();
            con.Close();

            ParBaza.NumerCiagi = true;
            // With NumerCiagi on, each symbol has its own sequence. There is no WZ yet, so the
            // number is 1.
            Assert.Equal("1/03/2024", FunBaza.DokNumerNowy("mag", 1, marzec, "WZ"));
        }

        [Fact]
        public void Kopia_RazDziennie_ZostajeKopiaLiczba()
        {
            BazaTestowa.NowaSdf();
            string folder = Path.Combine(Srodowisko.Katalog, "kopie_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Both settings are stored in the database and only take effect once OdczytParam loads
            // them.
            Assert.True(FunBaza.ParametrZapisz("BazaKopiaFolder", folder));
            Assert.True(FunBaza.ParametrZapisz("BazaKopiaLiczba", "2"));
            ParBaza.OdczytParam();
            string bl;
            for (int i = 0; i < 3; i++)
            {
                System.Threading.Thread.Sleep(5);
                // Makes three copies with a limit of 2. Afterwards only two files may remain in
                // the folder.
                Assert.True(FunBaza.BazaKopiuj(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, out bl), bl);
            }
            Assert.Equal(2, Directory.GetFiles(folder).Length);

            ParBaza.OdczytParam();
            // warunek z karDOKUM_Shown: dziś kopii już nie będzie
            Assert.Equal(Convert.ToString(DateTime.Today.Date).Substring(0, 10), ParBaza.KopiaOstatnia.Substring(0, 10));
        }

        [Fact]
        public void KartotekaStart_WczytujeListeZNowejBazySdf()
        {
            BazaTestowa.NowaSdf();
            Dodaj("1/03/2024", "2024-03-05T14:30:00");
            // Opening the window must load the document inserted just before into gridKar, with
            // dok_id read as a long.
            karDOKUM okno = OknoTestowe.Otworz();
            try
            {
                DataGridView grid = (DataGridView)Srodowisko.Pole(okno, "gridKar");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(1L, (long)grid.Rows[0].Cells["dok_id"].Value);
                Assert.Equal("1/03/2024", grid.Rows[0].Cells["numer"].Value);
            }
            finally { okno.Close(); }
        }
    }
}
