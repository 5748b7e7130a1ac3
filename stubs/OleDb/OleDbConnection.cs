// Stand-in for System.Data.OleDb.OleDbConnection, OleDbTransaction and OleDbException (Mono's
// throw "OleDb is not implemented"). By the Provider in the connection string it hands on to a
// SQLite file (SQL Server Compact provider) through Mono.Data.Sqlite or to a MariaDB server (SQL
// Server provider) through MySqlConnector.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        // DB_SEC_E_AUTH_FAILED: serwer odrzucił login lub hasło
        const int BladLogowania = unchecked((int)0x80040E4D);
        static readonly HashSet<string> BazyZFunkcjami = new HashSet<string>();

        string constr = "";
        internal DbConnection wew;
        internal bool MariaDb;

        public OleDbConnection(string connectionString) { constr = connectionString; }

        public override string ConnectionString { get { return constr; } set { constr = value ?? ""; } }
        public override string Database { get { return wew != null ? wew.Database : ""; } }
        public override string DataSource { get { return wew != null ? wew.DataSource : ""; } }
        public override string ServerVersion { get { return wew.ServerVersion; } }
        public override ConnectionState State { get { return wew != null ? wew.State : ConnectionState.Closed; } }
        public override void ChangeDatabase(string databaseName) { wew.ChangeDatabase(databaseName); }

        public override void Open()
        {
            DbConnectionStringBuilder p = new DbConnectionStringBuilder { ConnectionString = constr };
            string dostawca = Convert.ToString(p.ContainsKey("Provider") ? p["Provider"] : "");
            string zrodlo = Convert.ToString(p.ContainsKey("Data Source") ? p["Data Source"] : "");
            // An open connection is dropped and opened again here, where the framework's Open
            // throws InvalidOperationException on a connection that is already open.
            if (wew != null) wew.Dispose();
            if (dostawca.StartsWith("Microsoft.SQLSERVER.CE", StringComparison.OrdinalIgnoreCase))
            {
                // plik .sdf: baza SQLite; brak pliku to błąd jak w SQL Server Compact
                MariaDb = false;
                wew = new SqliteConnection(new DbConnectionStringBuilder { { "Data Source", zrodlo }, { "FailIfMissing", "True" } }.ConnectionString);
                wew.Open();
                return;
            }
            if (!dostawca.StartsWith("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("Dostawca '" + dostawca + "' nie jest zarejestrowany na komputerze lokalnym.");
            // SQL Server: Data Source=serwer[,port]; Initial Catalog; User ID; Password
            MariaDb = true;
            MySqlConnectionStringBuilder m = new MySqlConnectionStringBuilder();
            string[] serwer = zrodlo.Split(',');
            m.Server = serwer[0].Trim();
            if (serwer.Length > 1 && serwer[1].Trim().Length > 0) m.Port = uint.Parse(serwer[1].Trim());
            if (p.ContainsKey("Initial Catalog")) m.Database = p["Initial Catalog"].ToString();
            if (p.ContainsKey("User ID")) m.UserID = p["User ID"].ToString();
            if (p.ContainsKey("Password")) m.Password = p["Password"].ToString();
            wew = new MySqlConnection(m.ConnectionString);
            try
            {
                wew.Open();
            }
            catch (MySqlException ex) when (ex.ErrorCode == MySqlErrorCode.AccessDenied)
            {
                // Only a refused login becomes an OleDbException; other MySqlException errors from
                // Open pass through as they are, where OLE DB raises OleDbException.
                throw new OleDbException(ex.Message, BladLogowania);
            }
            // || skleja teksty (REPLICATE(...) + numer); funkcje T-SQL raz na bazę
            List<string> komendy = new List<string> { "SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',PIPES_AS_CONCAT')" };
            if (m.Database.Length > 0 && BazyZFunkcjami.Add(m.Server + ":" + m.Port + "/" + m.Database)) komendy.AddRange(TSql.FunkcjeMariaDb);
            foreach (string komenda in komendy)
            {
                using (DbCommand k = wew.CreateCommand()) { k.CommandText = komenda; k.ExecuteNonQuery(); }
            }
        }

        public override void Close() { if (wew != null) wew.Close(); }

        public new OleDbTransaction BeginTransaction() { return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(this, isolationLevel == IsolationLevel.Unspecified ? wew.BeginTransaction() : wew.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && wew != null) wew.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        OleDbConnection polaczenie;
        internal DbTransaction wew;

        internal OleDbTransaction(OleDbConnection par_polaczenie, DbTransaction par_wew) { polaczenie = par_polaczenie; wew = par_wew; }

        // po Commit/Rollback transakcja nie ma już połączenia (jak w OLE DB)
        public new OleDbConnection Connection { get { return polaczenie; } }
        protected override DbConnection DbConnection { get { return polaczenie; } }
        public override IsolationLevel IsolationLevel { get { return wew.IsolationLevel; } }
        public override void Commit() { wew.Commit(); polaczenie = null; }
        public override void Rollback() { wew.Rollback(); polaczenie = null; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wew.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// Carries only the message and error code; the framework's OleDbException also lists the
        /// provider's errors in Errors.
        /// </summary>
        internal OleDbException(string message, int errorCode) : base(message, errorCode) { }
    }
}
