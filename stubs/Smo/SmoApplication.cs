// Stand-in for SMO's server browse (Microsoft.SqlServer.Management.Smo); waits for the database issue.
namespace Microsoft.SqlServer.Management.Smo
{
    public static class SmoApplication
    {
        public static System.Data.DataTable EnumAvailableSqlServers() { throw new System.NotImplementedException(); }
    }
}
