// Stand-in for SMO's server browse (Microsoft.SqlServer.Management.Smo): lists the replacement
// database server (MariaDB) when it answers on this machine; nothing is sent to another address.
using System.Data;
using System.Net.Sockets;

namespace Microsoft.SqlServer.Management.Smo
{
    public static class SmoApplication
    {
        const int PortMariaDb = 3306;

        public static DataTable EnumAvailableSqlServers()
        {
            DataTable lista = new DataTable();
            lista.Columns.Add("Name", typeof(string));
            using (TcpClient klient = new TcpClient())
            {
                try
                {
                    if (klient.ConnectAsync("127.0.0.1", PortMariaDb).Wait(1000) && klient.Connected) lista.Rows.Add("127.0.0.1");
                }
                catch (System.Exception) { }
            }
            return lista;
        }
    }
}
