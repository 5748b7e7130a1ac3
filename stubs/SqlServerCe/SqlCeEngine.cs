// Stand-in for System.Data.SqlServerCe (SQL Server Compact): SqlCeEngine.CreateDatabase makes the
// new .sdf file as an empty SQLite database, which the stand-in OleDbConnection then opens.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
        readonly string plik;

        public SqlCeEngine(string connectionString)
        {
            DbConnectionStringBuilder p = new DbConnectionStringBuilder { ConnectionString = connectionString };
            plik = Convert.ToString(p["Data Source"]);
        }

        public void CreateDatabase()
        {
            if (File.Exists(plik)) throw new IOException("Plik bazy danych już istnieje. [ Plik = " + plik + " ]");
            using (SqliteConnection polaczenie = new SqliteConnection(new DbConnectionStringBuilder { { "Data Source", plik } }.ConnectionString))
            {
                polaczenie.Open();
            }
        }
    }
}
