// Stands in for System.Data.OleDb.OleDbCommand, OleDbParameter, OleDbParameterCollection, OleDbType and
// OleDbDataAdapter (Access/Jet OLE DB, which Mono does not have). A command runs its text, rewritten by JetSql.cs,
// on the connection's SQLite database with Mono.Data.Sqlite, or reads a sheet / CSV file through JetExcel.cs.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbCommand : IDbCommand
    {
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public CommandType CommandType { get; set; } = CommandType.Text;
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();
        public UpdateRowSource UpdatedRowSource { get; set; }

        IDbConnection IDbCommand.Connection { get => Connection; set => Connection = (OleDbConnection)value; }
        IDbTransaction IDbCommand.Transaction { get => Transaction; set => Transaction = (OleDbTransaction)value; }
        IDataParameterCollection IDbCommand.Parameters => Parameters;

        /// <summary>
        /// Cancel and Prepare do nothing in this stub, while OleDb's Cancel tries to stop a running
        /// command and Prepare compiles it on the provider.
        /// </summary>
        public void Cancel() { }
        public void Prepare() { }
        public void Dispose() { }
        public IDbDataParameter CreateParameter() => new OleDbParameter();

        // The SQLite command: rewritten text, parameters bound by name (@name) or by position (?).
        SqliteCommand ToSqlite()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            // CommandType is not read, so StoredProcedure text also runs as plain SQL. When the
            // text has no ?, parameters are matched by name, whereas OleDb binds them by order
            // alone.
            var command = new SqliteCommand(JetSql.Rewrite(CommandText, out bool positional), Connection.Sqlite, Transaction?.Sqlite);
            foreach (OleDbParameter p in Parameters)
                command.Parameters.Add(new SqliteParameter(positional ? null : p.ParameterName, p.SqliteValue()));
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite()) return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = ToSqlite()) return command.ExecuteScalar();
        }

        public IDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            if (Connection == null || !Connection.IsExcelOrText)
                using (SqliteCommand command = ToSqlite()) return command.ExecuteReader(behavior); // disposed with the reader
            // Parameters play no part when a sheet or CSV file is read.
            DataTable table = JetExcel.Select(Connection, CommandText);
            if ((behavior & CommandBehavior.CloseConnection) != 0) Connection.Close();
            return table.CreateDataReader();
        }
    }

    internal enum OleDbType
    {
        Integer = 3,
        Binary = 128,
        Char = 129,
        Numeric = 131,
        VarChar = 200,
        VarWChar = 202
    }

    internal class OleDbParameter : IDbDataParameter
    {
        OleDbType? type;

        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        /// <summary>
        /// An unset type reads as VarWChar instead of being inferred from Value. It also stays
        /// apart from DbType, which OleDb keeps in step with it.
        /// </summary>
        public OleDbType OleDbType { get => type ?? OleDbType.VarWChar; set => type = value; }
        public DbType DbType { get; set; } = DbType.String;
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public bool IsNullable => true;
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public object Value { get; set; }
        public byte Precision { get; set; }
        public byte Scale { get; set; }
        public int Size { get; set; }

        // The value as the database keeps it: dates as 'yyyy-MM-dd HH:mm:ss' text, and the OleDbType's kind of value.
        internal object SqliteValue()
        {
            object v = Value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is DateTime d) return JetFunction.DateText(d);
            switch (type)
            {
                case OleDbType.Integer: return long.TryParse(Convert.ToString(v, inv), NumberStyles.Integer, inv, out long l) ? l : v;
                case OleDbType.Numeric: return double.TryParse(Convert.ToString(v, inv), NumberStyles.Float, inv, out double x) ? x : v;
                case OleDbType.Char: case OleDbType.VarChar: case OleDbType.VarWChar: return v is byte[] ? v : Convert.ToString(v, inv);
                default: return v;
            }
        }
    }

    internal class OleDbParameterCollection : ArrayList, IDataParameterCollection
    {
        public object this[string name] { get => base[IndexOf(name)]; set => base[IndexOf(name)] = value; }
        public bool Contains(string name) => IndexOf(name) >= 0;
        public void RemoveAt(string name) => RemoveAt(IndexOf(name));

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (string.Equals(((IDataParameter)base[i]).ParameterName, name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
    }

    internal class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { ((IDbDataAdapter)this).SelectCommand = selectCommand; }
    }
}
