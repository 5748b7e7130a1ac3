/*
 * Opens or creates an OLE DB database, either a local Compact file or a SQL Server database, and
 * keeps its connection string in ParBaza; every later call reads ParBaza.BazaConStr and opens its
 * own short-lived connection, so BazaStart must succeed first. Standalone helpers report errors
 * through FunSys.ErrorHandler and return a default. The ...InTrans helpers run on a connection and
 * transaction from TransBegin and let exceptions reach the caller. The parameters table works as a
 * name-to-value store with update-or-insert. Document numbers are read back through a regex built
 * from the numbering template, and the next counter is formatted with the same template. Backups
 * copy the database file, prune old copies and record the backup day as a parameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Baza danych przez OLE DB: plik lokalny SQL Server Compact (rodzaj "sdf") albo SQL Server
    /// (serwer, port, baza, login, hasło); połączenie w ParBaza.BazaConStr.
    /// </summary>
    class FunBaza
    {
        /// <summary>
        /// Provider names placed under the "Provider" key of the connection string, one for each
        /// database kind.
        /// </summary>
        private const string DostawcaSdf = "Microsoft.SQLSERVER.CE.OLEDB.4.0";
        private const string DostawcaSql = "SQLOLEDB";
        // DB_SEC_E_AUTH_FAILED: serwer odrzucił login lub hasło
        private const int BladLogowania = unchecked((int)0x80040E4D);
        // część szablonu numeru: Numer, Miesiąc, Rok z szerokością w nawiasie
        private const string CzescSzablonu = @"^(Numer|Miesiąc|Rok)(?:\[(\d+)\])?$";

        // tabele nowej bazy
        private static readonly string[] Schemat = {
            "CREATE TABLE mag_dokumenty (dok_id bigint NOT NULL PRIMARY KEY, rej_id int, symbol nvarchar(10), nazwa nvarchar(100), " +
                "numer nvarchar(50), data datetime, podstawa nvarchar(255), przeznaczenie nvarchar(255), uwagi ntext, notatki ntext, " +
                "wystawil nvarchar(100), zatwierdzil nvarchar(100), kon_ukryj bit, kon_nazwa nvarchar(255), kon_nip nvarchar(50), " +
                "kon_adres nvarchar(255), kon_kraj nvarchar(50), kon_kontakt nvarchar(100), kon_kodpocz nvarchar(10), kon_miasto nvarchar(100), " +
                "ceny nvarchar(50), razem money, transport nvarchar(255))",
            "CREATE TABLE mag_dokumenty_pozycje (dok_id bigint NOT NULL, rej_id int, lp int NOT NULL, ukryj bit, nazwa nvarchar(255), " +
                "ilosc float, jm nvarchar(20), cena money, wartosc money, stvat nvarchar(10), PRIMARY KEY (dok_id, lp))",
            "CREATE TABLE parametry (nazwa nvarchar(100) NOT NULL PRIMARY KEY, wartosc ntext, obraz image)"
        };

        /// <summary>
        /// Otwiera bazę (par_nowa: najpierw ją tworzy razem z tabelami) i ustawia pola ParBaza.
        /// bl: "haslo", gdy serwer odrzucił login lub hasło, inaczej opis błędu.
        /// </summary>
        public static bool BazaStart(Form par_okno, string par_rodzaj, string par_lokalizacja, string par_port, string par_nazwa, string par_login, ref string par_haslo, bool par_komunikat, bool par_nowa, out string bl)
        {
            // The out value must be set on every path; an empty string means success.
            bl = "";
            // The builder's ConnectionString is copied to ParBaza only after the connection has
            // opened, so a failed attempt leaves the previous connection settings untouched.
            DbConnectionStringBuilder constr = new DbConnectionStringBuilder();
            try
            {
                // Any kind other than "sdf" is handled as SQL Server.
                if (par_rodzaj == "sdf")
                {
                    // The file path is the folder joined with the name; for example, folder
                    // "C:\dane" and name "mag.sdf" give "C:\dane\mag.sdf".
                    string plik = Path.Combine(par_lokalizacja, par_nazwa);
                    constr.Add("Provider", DostawcaSdf);
                    constr.Add("Data Source", plik);
                    if (par_nowa)
                    {
                        // SqlCeEngine is not an OLE DB object, so it gets a separate connection
                        // string that holds only the data source and no provider key; any failure
                        // goes to the general catch and comes back in bl.
                        new SqlCeEngine(new DbConnectionStringBuilder { { "Data Source", plik } }.ConnectionString).CreateDatabase();
                    }
                }
                else
                {
                    constr.Add("Provider", DostawcaSql);
                    // A non-empty port is added after a comma, so "srv" and "1433" give
                    // "srv,1433"; with an empty port the server name is used unchanged.
                    constr.Add("Data Source", par_port.Length > 0 ? par_lokalizacja + "," + par_port : par_lokalizacja);
                    constr.Add("User ID", par_login);
                    constr.Add("Password", par_haslo);
                    if (par_nowa)
                    {
                        // At this point the string has no Initial Catalog, so the connection goes
                        // to the server's default database, because the target database does not
                        // exist yet.
                        using (OleDbConnection serwer = new OleDbConnection(constr.ConnectionString))
                        {
                            serwer.Open();
                            // The name is placed in brackets and any closing bracket is doubled,
                            // so "a]b" becomes "[a]]b]".
                            new OleDbCommand("CREATE DATABASE [" + par_nazwa.Replace("]", "]]") + "]", serwer).ExecuteNonQuery();
                        }
                    }
                    // Initial Catalog is added only after the creation step, so that the creation
                    // step connects without it.
                    constr.Add("Initial Catalog", par_nazwa);
                }
                // Opening this connection is the real test of the file, or of the server, login
                // and database; for a new database the tables are created on it.
                using (OleDbConnection polaczenie = new OleDbConnection(constr.ConnectionString))
                {
                    polaczenie.Open();
                    if (par_nowa)
                    {
                        foreach (string tabela in Schemat)
                        {
                            // Each statement runs as a separate command in array order. If one
                            // fails, the tables created before it remain, and the call returns
                            // false through the general catch.
                            new OleDbCommand(tabela, polaczenie).ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (OleDbException ex) when (ex.ErrorCode == BladLogowania)
            {
                // The filter matches only the login-rejected error code. The value "haslo" lets
                // the caller tell a bad password apart from other errors, and par_komunikat
                // controls the message box only for this case.
                bl = "haslo";
                if (par_komunikat)
                {
                    MessageBox.Show(par_okno, "Serwer bazy danych odrzucił login lub hasło.", "Błąd otwarcia bazy danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any other error returns only its message in bl; no message box is shown,
                // whatever par_komunikat says.
                bl = ex.Message;
                return false;
            }
            // The ParBaza fields are changed only after the connection opened, and the tables were
            // created when requested.
            ParBaza.BazaRodzaj = par_rodzaj;
            ParBaza.BazaLokalizacja = par_lokalizacja;
            ParBaza.BazaPort = par_port;
            ParBaza.BazaNazwa = par_nazwa;
            ParBaza.BazaLogin = par_login;
            ParBaza.BazaHaslo = par_haslo;
            ParBaza.BazaConStr = constr.ConnectionString;
            return true;
        }

        // czytnik na własnym połączeniu, zamykanym razem z czytnikiem; błąd: null
        public static OleDbDataReader ExecuteReader(string par_komenda)
        {
            // The connection is not in a using block because the returned reader owns it:
            // CommandBehavior.CloseConnection closes it when the reader is closed. The caller must
            // check for null and dispose the reader.
            OleDbConnection polaczenie = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                polaczenie.Open();
                return new OleDbCommand(par_komenda, polaczenie).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                polaczenie.Close();
                FunSys.ErrorHandler(ex, "Błąd odczytu danych", par_komenda);
                return null;
            }
        }

        /// <summary>
        /// Uses its own connection for each call; returns true on success, or reports the error and
        /// returns false.
        /// </summary>
        public static bool ExecuteNonQuery(string par_komenda)
        {
            try
            {
                using (OleDbConnection polaczenie = new OleDbConnection(ParBaza.BazaConStr))
                {
                    polaczenie.Open();
                    new OleDbCommand(par_komenda, polaczenie).ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd zapisu danych", par_komenda);
                return false;
            }
        }

        /// <summary>
        /// Pierwsza has already reported any error and returned null. An error, no row
        /// (ExecuteScalar gives null) and a NULL value therefore all give par_domyslna.
        /// </summary>
        public static string ExecuteSelectStr(string par_komenda, string par_domyslna)
        {
            object wartosc = Pierwsza(par_komenda);
            return wartosc == null || wartosc is DBNull ? par_domyslna : Convert.ToString(wartosc);
        }

        /// <summary>
        /// Same default rules as ExecuteSelectStr; a value that is present is converted with
        /// Convert.ToDateTime.
        /// </summary>
        public static DateTime ExecuteSelectDate(string par_komenda, DateTime par_domyslna)
        {
            object wartosc = Pierwsza(par_komenda);
            return wartosc == null || wartosc is DBNull ? par_domyslna : Convert.ToDateTime(wartosc);
        }

        // połączenie przypisane przed otwarciem, żeby wołający mógł je zamknąć po błędzie
        public static void TransBegin(ref OleDbConnection par_polaczenie, ref OleDbTransaction par_transakcja)
        {
            // If Open throws, par_transakcja keeps the caller's value, while par_polaczenie
            // already refers to the new connection; ParametrUstaw disposes it in its finally
            // block.
            par_polaczenie = new OleDbConnection(ParBaza.BazaConStr);
            par_polaczenie.Open();
            par_transakcja = par_polaczenie.BeginTransaction();
        }

        /// <summary>
        /// The ...InTrans methods catch nothing, so a failing command throws to the caller, which
        /// decides whether to commit. This method returns the number of affected rows.
        /// </summary>
        public static int ExecuteNonQueryInTrans(string par_komenda, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja)
        {
            return new OleDbCommand(par_komenda, par_polaczenie, par_transakcja).ExecuteNonQuery();
        }

        public static object ExecuteScalarInTrans(string par_komenda, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja)
        {
            return new OleDbCommand(par_komenda, par_polaczenie, par_transakcja).ExecuteScalar();
        }

        /// <summary>
        /// Same null and DBNull rule as ExecuteSelectStr, but errors are thrown rather than
        /// reported.
        /// </summary>
        public static string ExecuteSelectStrInTrans(string par_komenda, string par_domyslna, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja)
        {
            object wartosc = ExecuteScalarInTrans(par_komenda, par_polaczenie, par_transakcja);
            return wartosc == null || wartosc is DBNull ? par_domyslna : Convert.ToString(wartosc);
        }

        /// <summary>
        /// Nowy id = max + 1 (1 w pustej tabeli) wstawiony w miejsce @nowe_id; zwraca id.
        /// </summary>
        public static long ExecuteInsertAutoIdLongInTrans(string par_komenda, string par_max, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja)
        {
            // par_max must be a query that returns the current largest id, and it runs in the same
            // transaction. For example, a maximum of 41 gives 42, and an empty table (NULL) gives
            // 1.
            object max = ExecuteScalarInTrans(par_max, par_polaczenie, par_transakcja);
            long nowe_id = max == null || max is DBNull ? 1 : Convert.ToInt64(max) + 1;
            // The id is placed by plain text replacement of every "@nowe_id" in the command, not
            // through an OLE DB parameter.
            ExecuteNonQueryInTrans(par_komenda.Replace("@nowe_id", nowe_id.ToString()), par_polaczenie, par_transakcja);
            return nowe_id;
        }

        //- parametry bazy (tabela parametry) ------------------------------------------------------
        // brak parametru albo błąd odczytu: wartość domyślna
        public static string ParametrOdczyt(string par_nazwa, string par_domyslna)
        {
            try
            {
                // OLE DB parameters are positional, so the single value fills the one "?"
                // placeholder. A missing row gives null, and then the default is returned.
                object wartosc = Skalar("SELECT wartosc FROM parametry WHERE nazwa = ?", par_nazwa);
                return wartosc == null || wartosc is DBNull ? par_domyslna : Convert.ToString(wartosc);
            }
            catch (Exception)
            {
                return par_domyslna;
            }
        }

        public static Stream ParametrImageOdczyt(string par_nazwa)
        {
            try
            {
                // The "as" cast turns null, DBNull or any non-byte value into null. An empty array
                // is also treated as no image. The returned stream wraps the array, and the caller
                // must dispose it.
                byte[] obraz = Skalar("SELECT obraz FROM parametry WHERE nazwa = ?", par_nazwa) as byte[];
                return obraz == null || obraz.Length == 0 ? null : new MemoryStream(obraz);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool ParametrZapisz(string par_nazwa, string par_wartosc)
        {
            // Text and image values share one code path; only the target column differs.
            return ParametrUstaw("wartosc", par_nazwa, par_wartosc);
        }

        // null usuwa obraz
        public static bool ParametrImageZapisz(string par_nazwa, byte[] par_obraz)
        {
            return ParametrUstaw("obraz", par_nazwa, par_obraz);
        }

        /// <summary>
        /// Update-or-insert in one transaction: UPDATE first, and if it changed no row, INSERT.
        /// </summary>
        private static bool ParametrUstaw(string par_kolumna, string par_nazwa, object par_wartosc)
        {
            OleDbConnection polaczenie = null;
            OleDbTransaction transakcja = null;
            try
            {
                TransBegin(ref polaczenie, ref transakcja);
                OleDbCommand komenda = new OleDbCommand("UPDATE parametry SET " + par_kolumna + " = ? WHERE nazwa = ?", polaczenie, transakcja);
                // DBNull.Value is how ADO.NET writes SQL NULL, so a null value clears the column;
                // for images this removes the image.
                komenda.Parameters.Add(new OleDbParameter("?", par_wartosc ?? DBNull.Value));
                komenda.Parameters.Add(new OleDbParameter("?", par_nazwa));
                if (komenda.ExecuteNonQuery() == 0)
                {
                    // The same parameter list is reused, and the order still matches: the value
                    // comes first and the name second, as in the UPDATE.
                    komenda.CommandText = "INSERT INTO parametry (" + par_kolumna + ", nazwa) VALUES (?, ?)";
                    komenda.ExecuteNonQuery();
                }
                // Without this commit the changes are not kept. On any exception the transaction
                // is never committed, and the connection is disposed in finally.
                transakcja.Commit();
                return true;
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd zapisu parametru", par_nazwa);
                return false;
            }
            finally
            {
                // polaczenie is null only when TransBegin failed before it created the connection.
                if (polaczenie != null) polaczenie.Dispose();
            }
        }

        //- numeracja dokumentów ---------------------------------------------------------------------
        // numer proponowany dla nowego dokumentu; błąd: ""
        public static string DokNumerNowy(string par_modul, int par_rej_id, DateTime par_data, string par_symbol)
        {
            // Uses its own connection and no transaction. dok_id 0 is passed to exclude no
            // document, because ids from ExecuteInsertAutoIdLongInTrans start at 1. The largest
            // counter plus one is formatted into a number.
            try
            {
                using (OleDbConnection polaczenie = new OleDbConnection(ParBaza.BazaConStr))
                {
                    polaczenie.Open();
                    string ostatni;
                    return DokNumerTworz(DokNumerLicznik(par_modul, par_rej_id, 0, par_data, par_symbol, polaczenie, null, out ostatni) + 1, par_data);
                }
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd numeracji dokumentu", par_modul);
                return "";
            }
        }

        // numer nadawany przy zapisie, w transakcji zapisu; dokument par_dok_id nie jest liczony
        public static string DokNumerNowyInTrans(string par_modul, int par_rej_id, long par_dok_id, DateTime par_data, string par_symbol, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja)
        {
            // Runs inside the caller's save transaction, and errors are thrown to it. Leaving out
            // par_dok_id means a document that is being saved again does not count its own number.
            string ostatni;
            return DokNumerTworz(DokNumerLicznik(par_modul, par_rej_id, par_dok_id, par_data, par_symbol, par_polaczenie, par_transakcja, out ostatni) + 1, par_data);
        }

        // numer ostatniego dokumentu w ciągu numeracji daty par_data; brak: ""
        public static string DokNumerOstatni(string par_modul, string par_symbol, int par_rej_id, DateTime par_data)
        {
            try
            {
                using (OleDbConnection polaczenie = new OleDbConnection(ParBaza.BazaConStr))
                {
                    polaczenie.Open();
                    string ostatni;
                    // Only the out value is needed here; the returned counter is discarded.
                    DokNumerLicznik(par_modul, par_rej_id, 0, par_data, par_symbol, polaczenie, null, out ostatni);
                    return ostatni;
                }
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd numeracji dokumentu", par_modul);
                return "";
            }
        }

        /// <summary>
        /// Największy licznik (część "Numer" szablonu) w ciągu: rejestr, symbol przy NumerCiagi,
        /// miesiąc lub rok daty wg NumerZerowanie; par_ostatni to numer z tym licznikiem.
        /// </summary>
        private static long DokNumerLicznik(string par_modul, int par_rej_id, long par_dok_id, DateTime par_data, string par_symbol, OleDbConnection par_polaczenie, OleDbTransaction par_transakcja, out string par_ostatni)
        {
            // par_modul is a table prefix: "mag" reads mag_dokumenty. Conditions added below
            // append their "?" parameters in the same order as in the text, because OLE DB binds
            // by position.
            OleDbCommand komenda = new OleDbCommand("SELECT numer FROM " + par_modul + "_dokumenty WHERE rej_id = ? AND dok_id <> ?", par_polaczenie, par_transakcja);
            komenda.Parameters.Add(new OleDbParameter("?", par_rej_id));
            komenda.Parameters.Add(new OleDbParameter("?", par_dok_id));
            // The reset period limits the sequence. "Miesiąc" keeps the month of par_data, "Rok"
            // keeps its year, and any other value adds no date filter, so the counter never
            // restarts.
            if (ParBaza.NumerZerowanie == "Miesiąc" || ParBaza.NumerZerowanie == "Rok")
            {
                // For a date in March with "Miesiąc", the range runs from the 1st of March up to,
                // but not including, the 1st of April. With "Rok" it runs from the 1st of January
                // to the next 1st of January.
                DateTime od = new DateTime(par_data.Year, ParBaza.NumerZerowanie == "Miesiąc" ? par_data.Month : 1, 1);
                komenda.CommandText += " AND data >= ? AND data < ?";
                komenda.Parameters.Add(new OleDbParameter("?", od));
                komenda.Parameters.Add(new OleDbParameter("?", ParBaza.NumerZerowanie == "Miesiąc" ? od.AddMonths(1) : od.AddYears(1)));
            }
            if (ParBaza.NumerCiagi)
            {
                komenda.CommandText += " AND symbol = ?";
                // With separate sequences, each symbol has its own counter; a null symbol is
                // compared as an empty string.
                komenda.Parameters.Add(new OleDbParameter("?", par_symbol ?? ""));
            }
            // wzór numeru z szablonu: licznik w grupie, miesiąc i rok cyframi, reszta stałym tekstem
            string wzor = "^" + string.Join(Regex.Escape(ParBaza.NumerSeparator), ParBaza.NumerSzablon.Split('/').Select(czesc =>
            {
                // The template is always split on '/', and its parts are joined with the escaped
                // separator. For example, "Numer/Miesiąc[2]/Rok[4]" with separator "-" gives
                // ^(\d+)-\d{2,}-\d{4,}$.
                Match m = Regex.Match(czesc, CzescSzablonu);
                // Parts that are not Numer, Miesiąc or Rok must appear as literal text.
                if (!m.Success) return Regex.Escape(czesc);
                // Only the Numer part is a capturing group, so group 1 in the match below is the
                // counter. A width becomes a minimum digit count, and a part without a width
                // accepts any number of digits.
                return m.Groups[1].Value == "Numer" ? @"(\d+)" : m.Groups[2].Success ? @"\d{" + m.Groups[2].Value + ",}" : @"\d+";
            })) + "$";
            long licznik = 0;
            par_ostatni = "";
            using (OleDbDataReader rd = komenda.ExecuteReader())
            {
                while (rd.Read())
                {
                    // Numbers that do not fit the current template and separator are ignored. The
                    // largest counter wins, not the latest row, and on a tie the first one read is
                    // kept.
                    Match m = Regex.Match(Convert.ToString(rd[0]), wzor);
                    if (m.Success && long.Parse(m.Groups[1].Value) > licznik)
                    {
                        licznik = long.Parse(m.Groups[1].Value);
                        par_ostatni = Convert.ToString(rd[0]);
                    }
                }
            }
            // Returns 0 when no number matches, so the first document in a sequence gets counter
            // 1.
            return licznik;
        }

        // szablon "Numer/Miesiąc[2]/Rok[4]" i separator "/": 7 w marcu 2024 daje "7/03/2024"
        private static string DokNumerTworz(long par_licznik, DateTime par_data)
        {
            return string.Join(ParBaza.NumerSeparator, ParBaza.NumerSzablon.Split('/').Select(czesc =>
            {
                Match m = Regex.Match(czesc, CzescSzablonu);
                if (!m.Success) return czesc;
                // A part without a width gets 0, and PadLeft(0) leaves the text as it is.
                int szer = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
                string wartosc = m.Groups[1].Value == "Numer" ? par_licznik.ToString() : m.Groups[1].Value == "Miesiąc" ? par_data.Month.ToString() : par_data.Year.ToString();
                // Rok[2] daje dwie ostatnie cyfry roku
                if (m.Groups[1].Value == "Rok" && szer > 0 && wartosc.Length > szer) wartosc = wartosc.Substring(wartosc.Length - szer);
                // PadLeft only lengthens text: with Numer[3], counter 7 gives "007" and 1234 stays
                // "1234". Only Rok is cut, so Rok[2] of 2024 gives "24".
                return wartosc.PadLeft(szer, '0');
            }));
        }

        //- kopia zapasowa ---------------------------------------------------------------------------
        /// <summary>
        /// Kopiuje plik bazy do ParBaza.KopiaFolder (nazwa_rrrrMMdd_GGmmssfff.roz), zostawia
        /// ParBaza.KopiaLiczba najnowszych kopii i zapisuje dzień kopii w "BazaKopiaOstatnia".
        /// </summary>
        public static bool BazaKopiuj(string par_lokalizacja, string par_nazwa, out string bl)
        {
            bl = "";
            try
            {
                // For "mag.sdf" the prefix is "mag_" and the extension ".sdf"; the timestamp goes
                // between them.
                string nazwa = Path.GetFileNameWithoutExtension(par_nazwa) + "_";
                string rozszerzenie = Path.GetExtension(par_nazwa);
                File.Copy(Path.Combine(par_lokalizacja, par_nazwa), Path.Combine(ParBaza.KopiaFolder, nazwa + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + rozszerzenie));
                // The regex keeps only names with exactly the timestamp shape, so other files that
                // match the wildcard are never deleted. The timestamp has a fixed width, so
                // descending name order is newest first. Skip keeps KopiaLiczba files, the new
                // copy included; with 3 and five copies, the two oldest are deleted.
                foreach (string stara in Directory.GetFiles(ParBaza.KopiaFolder, nazwa + "*" + rozszerzenie)
                    .Where(p => Regex.IsMatch(Path.GetFileName(p), "^" + Regex.Escape(nazwa) + @"\d{8}_\d{9}" + Regex.Escape(rozszerzenie) + "$"))
                    .OrderByDescending(p => p).Skip(ParBaza.KopiaLiczba))
                {
                    File.Delete(stara);
                }
            }
            catch (Exception ex)
            {
                bl = "Nie udało się wykonać kopii bazy danych: " + ex.Message;
                return false;
            }
            // Runs only after the copy succeeded. The stored text is today's date at midnight, in
            // current-culture format. If saving the parameter fails, the result is false, and the
            // error has been reported by ErrorHandler rather than put in bl.
            ParBaza.KopiaOstatnia = Convert.ToString(DateTime.Today.Date);
            return ParametrZapisz("BazaKopiaOstatnia", ParBaza.KopiaOstatnia);
        }

        //- pomocnicze -------------------------------------------------------------------------------
        // pierwsza kolumna pierwszego wiersza; błąd zgłoszony, wynik null
        private static object Pierwsza(string par_komenda)
        {
            try
            {
                // Wraps Skalar so that callers get null instead of an exception, after the error
                // has been reported.
                return Skalar(par_komenda);
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd odczytu danych", par_komenda);
                return null;
            }
        }

        /// <summary>
        /// Each value fills the next "?" placeholder in order; with no values the command runs as
        /// written. ExecuteScalar returns null when the query gives no rows.
        /// </summary>
        private static object Skalar(string par_komenda, params object[] par_wartosci)
        {
            using (OleDbConnection polaczenie = new OleDbConnection(ParBaza.BazaConStr))
            {
                polaczenie.Open();
                OleDbCommand komenda = new OleDbCommand(par_komenda, polaczenie);
                foreach (object wartosc in par_wartosci)
                {
                    komenda.Parameters.Add(new OleDbParameter("?", wartosc));
                }
                return komenda.ExecuteScalar();
            }
        }
    }
}
