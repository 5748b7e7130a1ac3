// Stand-in for the T-SQL dialect of SQL Server / SQL Server Compact behind OLE DB: a small front
// end that lets the program's SQL run unchanged on SQLite (Mono.Data.Sqlite) and MariaDB
// (MySqlConnector), with DATEADD, DATEDIFF, REPLICATE and LEN in SQL Server's meaning.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    static class TSql
    {
        // funkcje T-SQL tworzone w bazie MariaDB (DATEDIFF MariaDB ma inną postać, stąd TSQL_DATEDIFF)
        public static readonly string[] FunkcjeMariaDb = {
            "CREATE FUNCTION IF NOT EXISTS TSQL_DATA(d VARCHAR(40)) RETURNS DATETIME DETERMINISTIC " +
                "RETURN IF(d REGEXP '^-?[0-9]+$', TIMESTAMP '1900-01-01 00:00:00' + INTERVAL d DAY, CAST(d AS DATETIME))",
            "CREATE FUNCTION IF NOT EXISTS DATEADD(p VARCHAR(10), n INT, d VARCHAR(40)) RETURNS DATETIME DETERMINISTIC RETURN CASE " +
                "WHEN LOWER(p) IN ('dd','d','day') THEN TSQL_DATA(d) + INTERVAL n DAY " +
                "WHEN LOWER(p) IN ('mm','m','month') THEN TSQL_DATA(d) + INTERVAL n MONTH " +
                "WHEN LOWER(p) IN ('yy','yyyy','year') THEN TSQL_DATA(d) + INTERVAL n YEAR END",
            "CREATE FUNCTION IF NOT EXISTS TSQL_DATEDIFF(p VARCHAR(10), a VARCHAR(40), b VARCHAR(40)) RETURNS BIGINT DETERMINISTIC RETURN CASE " +
                "WHEN LOWER(p) IN ('dd','d','day') THEN DATEDIFF(TSQL_DATA(b), TSQL_DATA(a)) " +
                "WHEN LOWER(p) IN ('mm','m','month') THEN YEAR(TSQL_DATA(b)) * 12 + MONTH(TSQL_DATA(b)) - YEAR(TSQL_DATA(a)) * 12 - MONTH(TSQL_DATA(a)) " +
                "WHEN LOWER(p) IN ('yy','yyyy','year') THEN YEAR(TSQL_DATA(b)) - YEAR(TSQL_DATA(a)) END",
            "CREATE FUNCTION IF NOT EXISTS REPLICATE(s LONGTEXT, n INT) RETURNS LONGTEXT DETERMINISTIC RETURN IF(n < 0, NULL, REPEAT(s, n))",
            "CREATE FUNCTION IF NOT EXISTS LEN(s LONGTEXT) RETURNS INT DETERMINISTIC RETURN CHAR_LENGTH(RTRIM(s))"
        };

        // typy T-SQL w CREATE TABLE i ich odpowiedniki MariaDB
        static readonly Dictionary<string, string> TypyMariaDb = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            { "bit", "boolean" }, { "money", "decimal(19,4)" }, { "ntext", "longtext" }, { "nvarchar", "varchar" },
            { "image", "longblob" }, { "float", "double" } };

        /// <summary>
        /// T-SQL as the program sends it, rewritten for SQLite or MariaDB; text inside string
        /// literals is left alone (on MariaDB its backslashes are doubled, T-SQL has no escapes).
        /// </summary>
        public static string Przeloz(string par_sql, bool par_mariadb)
        {
            List<string> teksty = new List<string>();
            string sql = Regex.Replace(par_sql, "'(?:[^']|'')*'", m => { teksty.Add(m.Value); return "\u0001" + (teksty.Count - 1) + "\u0001"; });
            // pierwszy argument DATEADD/DATEDIFF to nazwa części daty: dd -> 'dd'
            sql = Regex.Replace(sql, @"\b(DATEADD|DATEDIFF)(\s*\(\s*)([A-Za-z]+)\s*,", "$1$2'$3',", RegexOptions.IgnoreCase);
            // REPLICATE(...) + x: plus po tekście to sklejenie tekstów
            foreach (Match m in Regex.Matches(sql, @"\bREPLICATE\s*\(", RegexOptions.IgnoreCase | RegexOptions.RightToLeft))
            {
                int i = m.Index + m.Length, poziom = 1;
                for (; i < sql.Length && poziom > 0; i++) { if (sql[i] == '(') poziom++; else if (sql[i] == ')') poziom--; }
                // Only a + right after a REPLICATE(...) call becomes ||; a + between other texts
                // keeps its numeric meaning in SQLite and MariaDB, unlike T-SQL, where it joins
                // strings.
                Match plus = Regex.Match(sql.Substring(i), @"^\s*\+");
                if (plus.Success) sql = sql.Substring(0, i + plus.Length - 1) + "||" + sql.Substring(i + plus.Length);
            }
            if (par_mariadb)
            {
                sql = Regex.Replace(sql, @"\bDATEDIFF(\s*\()", "TSQL_DATEDIFF$1", RegexOptions.IgnoreCase);
                sql = Regex.Replace(sql, @"\[([^\]]*)\]", m => "`" + m.Groups[1].Value.Replace("`", "``") + "`");
                if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE\b", RegexOptions.IgnoreCase))
                {
                    sql = Regex.Replace(sql, @"\b(bit|money|ntext|nvarchar|image|float)\b", m => TypyMariaDb[m.Value], RegexOptions.IgnoreCase);
                }
            }
            return Regex.Replace(sql, "\u0001(\\d+)\u0001", m => par_mariadb ? teksty[int.Parse(m.Groups[1].Value)].Replace(@"\", @"\\") : teksty[int.Parse(m.Groups[1].Value)]);
        }

        // data T-SQL: liczba to dni od 1900-01-01, tekst to data ISO
        public static DateTime Data(object par_wartosc)
        {
            if (par_wartosc is string) return DateTime.Parse((string)par_wartosc, CultureInfo.InvariantCulture);
            if (par_wartosc is DateTime) return (DateTime)par_wartosc;
            return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(par_wartosc, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Only day, month and year parts are known: others throw NotSupportedException here, and
        /// on MariaDB the CASE without ELSE gives NULL, while SQL Server also takes hour, week and
        /// more.
        /// </summary>
        public static string Czesc(object par_czesc)
        {
            switch (par_czesc.ToString().ToLowerInvariant())
            {
                case "dd": case "d": case "day": return "day";
                case "mm": case "m": case "month": return "month";
                case "yy": case "yyyy": case "year": return "year";
            }
            throw new NotSupportedException("DATEADD/DATEDIFF: " + par_czesc);
        }
    }

    [SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
    class FunkcjaDATEADD : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
            DateTime d = TSql.Data(args[2]);
            int n = Convert.ToInt32(args[1]);
            string c = TSql.Czesc(args[0]);
            d = c == "day" ? d.AddDays(n) : c == "month" ? d.AddMonths(n) : d.AddYears(n);
            // DATEADD returns ISO text here, not a datetime as in SQL Server.
            return d.ToString("s");
        }
    }

    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    class FunkcjaDATEDIFF : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] is DBNull || args[2] is DBNull) return DBNull.Value;
            DateTime a = TSql.Data(args[1]), b = TSql.Data(args[2]);
            string c = TSql.Czesc(args[0]);
            return c == "day" ? (long)(b.Date - a.Date).TotalDays : c == "month" ? (b.Year - a.Year) * 12L + b.Month - a.Month : (long)(b.Year - a.Year);
        }
    }

    [SqliteFunction(Name = "REPLICATE", Arguments = 2, FuncType = FunctionType.Scalar)]
    class FunkcjaREPLICATE : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull || Convert.ToInt32(args[1]) < 0) return DBNull.Value;
            return new Text.StringBuilder().Insert(0, args[0].ToString(), Convert.ToInt32(args[1])).ToString();
        }
    }

    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    class FunkcjaLEN : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0] is DBNull ? (object)DBNull.Value : (long)args[0].ToString().TrimEnd(' ').Length;
        }
    }
}
