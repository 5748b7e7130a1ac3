// Stand-in for System.Data.SqlServerCe (SQL Server Compact); waits for the database issue.
namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
    }
}
