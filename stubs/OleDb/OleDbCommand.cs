// Stand-in for System.Data.OleDb.OleDbCommand, OleDbParameter and OleDbParameterCollection: the
// T-SQL text goes through the front end (TSql) to the command of the back end behind the
// OleDbConnection; `?` parameters are handed on by position.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        OleDbConnection polaczenie;
        OleDbTransaction transakcja;
        readonly OleDbParameterCollection parametry = new OleDbParameterCollection();

        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; polaczenie = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { transakcja = transaction; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        /// <summary>
        /// CommandType is kept but never handed to the back end, so every command runs as text; the
        /// framework's OleDbCommand also runs StoredProcedure and TableDirect.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public new OleDbConnection Connection { get { return polaczenie; } set { polaczenie = value; } }
        protected override DbConnection DbConnection { get { return polaczenie; } set { polaczenie = (OleDbConnection)value; } }
        public new OleDbTransaction Transaction { get { return transakcja; } set { transakcja = value; } }
        protected override DbTransaction DbTransaction { get { return transakcja; } set { transakcja = (OleDbTransaction)value; } }
        public new OleDbParameterCollection Parameters { get { return parametry; } }
        protected override DbParameterCollection DbParameterCollection { get { return parametry; } }

        /// <summary>
        /// Cancel and Prepare do nothing here, unlike the framework's, which cancel a running
        /// command and prepare it on the data source.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        // komenda zaplecza: tekst po przekładzie T-SQL, parametry w kolejności
        DbCommand Wewnetrzna()
        {
            if (polaczenie == null || polaczenie.State != ConnectionState.Open) throw new InvalidOperationException("Polecenie wymaga otwartego połączenia.");
            DbCommand k = polaczenie.wew.CreateCommand();
            k.CommandText = TSql.Przeloz(CommandText, polaczenie.MariaDb);
            k.CommandTimeout = CommandTimeout;
            if (transakcja != null) k.Transaction = transakcja.wew;
            foreach (OleDbParameter p in parametry)
            {
                // Only each parameter's Value reaches the back end; its DbType, Size and Direction
                // are dropped, so unlike OLE DB no output value comes back.
                DbParameter w = k.CreateParameter();
                object wartosc = p.Value ?? DBNull.Value;
                // SQLite trzyma daty jako tekst ISO, jak w poleceniach programu
                if (!polaczenie.MariaDb && wartosc is DateTime) wartosc = ((DateTime)wartosc).ToString("s");
                w.Value = wartosc;
                k.Parameters.Add(w);
            }
            return k;
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(Wewnetrzna().ExecuteReader(behavior), polaczenie); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
        /// <summary>
        /// Errors from the back end come out as its own exception types, not as the OleDbException
        /// the framework's command throws.
        /// </summary>
        public override int ExecuteNonQuery() { using (DbCommand k = Wewnetrzna()) return k.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (DbCommand k = Wewnetrzna()) return k.ExecuteScalar(); }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> lista = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { lista.Add(value); return value; }

        public override int Count { get { return lista.Count; } }
        public override object SyncRoot { get { return ((ICollection)lista).SyncRoot; } }
        public override int Add(object value) { lista.Add((OleDbParameter)value); return lista.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { lista.Clear(); }
        public override bool Contains(object value) { return lista.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)lista).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return lista[index]; }
        protected override DbParameter GetParameter(string parameterName) { return lista[IndexOf(parameterName)]; }
        public override int IndexOf(object value) { return lista.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return lista.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { lista.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { lista.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { lista.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { lista.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { lista[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { lista[IndexOf(parameterName)] = (OleDbParameter)value; }
    }
}
