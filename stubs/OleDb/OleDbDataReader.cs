// Stand-in for System.Data.OleDb.OleDbDataReader: the back end's reader, with the type names of
// the OLE DB provider where the program reads them ("DBTYPE_CY" for money).
using System.Collections;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly DbDataReader wew;
        readonly OleDbConnection polaczenie;

        internal OleDbDataReader(DbDataReader par_wew, OleDbConnection par_polaczenie) { wew = par_wew; polaczenie = par_polaczenie; }

        /// <summary>
        /// money: SQLite kolumna typu money albo wyrażenie (np. sum(razem) as razem) nazwane jak
        /// kolumna money; MariaDB decimal (w bazie tylko money jest decimal).
        /// </summary>
        public override string GetDataTypeName(int ordinal)
        {
            string typ = wew.GetDataTypeName(ordinal);
            // On MariaDB every DECIMAL column reports DBTYPE_CY; all other names are the back
            // end's own, not the DBTYPE_ names OLE DB gives.
            if (polaczenie.MariaDb) return typ == "DECIMAL" ? "DBTYPE_CY" : typ;
            if (typ.Length == 0)
            {
                // A SQLite column with no declared type is called money when any table has a money
                // column of that name, compared without case.
                using (OleDbCommand k = new OleDbCommand("SELECT count(*) FROM sqlite_master m, pragma_table_info(m.name) p " +
                    "WHERE m.type = 'table' AND p.name = ? COLLATE NOCASE AND lower(p.type) = 'money'", polaczenie))
                {
                    k.Parameters.Add(new OleDbParameter("?", wew.GetName(ordinal)));
                    if (Convert.ToInt64(k.ExecuteScalar()) > 0) typ = "money";
                }
            }
            return string.Equals(typ, "money", StringComparison.OrdinalIgnoreCase) ? "DBTYPE_CY" : typ;
        }

        public override object this[int ordinal] { get { return wew[ordinal]; } }
        public override object this[string name] { get { return wew[name]; } }
        public override int Depth { get { return wew.Depth; } }
        public override int FieldCount { get { return wew.FieldCount; } }
        public override bool HasRows { get { return wew.HasRows; } }
        public override bool IsClosed { get { return wew.IsClosed; } }
        public override int RecordsAffected { get { return wew.RecordsAffected; } }
        public override void Close() { wew.Close(); }
        public override bool GetBoolean(int ordinal) { return wew.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return wew.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return wew.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return wew.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return wew.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return wew.GetDateTime(ordinal); }
        /// <summary>
        /// Any value is converted with Convert.ToDecimal, where the framework's reader throws
        /// InvalidCastException for a column that is not decimal.
        /// </summary>
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(wew.GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return wew.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int ordinal) { return wew.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return wew.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return wew.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return wew.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return wew.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return wew.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return wew.GetName(ordinal); }
        public override int GetOrdinal(string name) { return wew.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return wew.GetSchemaTable(); }
        public override string GetString(int ordinal) { return wew.GetString(ordinal); }
        public override object GetValue(int ordinal) { return wew.GetValue(ordinal); }
        public override int GetValues(object[] values) { return wew.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return wew.IsDBNull(ordinal); }
        public override bool NextResult() { return wew.NextResult(); }
        public override bool Read() { return wew.Read(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wew.Dispose();
            base.Dispose(disposing);
        }
    }
}
