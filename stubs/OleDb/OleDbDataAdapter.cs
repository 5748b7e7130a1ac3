// Stand-in for System.Data.OleDb.OleDbDataAdapter: the framework's DbDataAdapter over the stand-in
// OleDbCommand, which opens and closes its own OleDbConnection when filling.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }
    }
}
