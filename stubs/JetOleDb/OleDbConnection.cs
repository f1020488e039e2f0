// Stands in for System.Data.OleDb.OleDbConnection, OleDbTransaction and OleDbSchemaGuid (Access/Jet OLE DB, which
// Mono does not have). The Access database named by "Data Source" is a SQLite file, opened with Mono.Data.Sqlite;
// a workbook or a CSV folder ("Extended Properties=Excel 8.0/12.0" or "Text;...") is read by JetExcel.cs.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDbConnection
    {
        static OleDbConnection()
        {
            foreach (Type t in typeof(JetFunction).Assembly.GetTypes())
                if (t.IsSubclassOf(typeof(JetFunction)) && !t.IsAbstract) SqliteFunction.RegisterFunction(t);
        }

        internal SqliteConnection Sqlite;
        bool fileOpen;

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }
        /// <summary>
        /// The timeout is fixed at 15, and a Connect Timeout in the connection string is not read,
        /// unlike OleDb.
        /// </summary>
        public int ConnectionTimeout => 15;
        public string Database => "";
        public ConnectionState State => Sqlite != null ? Sqlite.State : fileOpen ? ConnectionState.Open : ConnectionState.Closed;

        internal string Setting(string key)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            return b.TryGetValue(key, out object v) ? v.ToString() : "";
        }

        internal string DataSource
        {
            get
            {
                string path = Setting("Data Source").Replace('\\', '/');
                string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                return File.Exists(path) || Directory.Exists(path) || !File.Exists(beside) ? path : beside;
            }
        }

        /// <summary>True for a workbook or a CSV folder, read by JetExcel; false for the database.</summary>
        internal bool IsExcelOrText
        {
            get
            {
                string e = Setting("Extended Properties").TrimStart();
                return e.StartsWith("Excel", StringComparison.OrdinalIgnoreCase) || e.StartsWith("Text", StringComparison.OrdinalIgnoreCase);
            }
        }

        public void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            string path = DataSource;
            if (IsExcelOrText)
            {
                if (!File.Exists(path) && !Directory.Exists(path)) throw new FileNotFoundException("Could not find file '" + path + "'.", path);
                fileOpen = true;
                return;
            }
            if (!File.Exists(path)) throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            // WAL lets a reader stay open while another connection writes, as Jet's row locks allowed.
            Sqlite = new SqliteConnection("Data Source=" + path + ";Journal Mode=WAL");
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
            fileOpen = false;
        }

        public void Dispose() => Close();

        public IDbTransaction BeginTransaction() => BeginTransaction(IsolationLevel.Unspecified);

        /// <summary>
        /// The isolation level is ignored, and the transaction always reports ReadCommitted, unlike
        /// OleDb, which passes the level on.
        /// </summary>
        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            if (Sqlite == null) throw new InvalidOperationException("BeginTransaction requires an open database connection.");
            return new OleDbTransaction(this, Sqlite.BeginTransaction());
        }

        public void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        public IDbCommand CreateCommand() => new OleDbCommand { Connection = this };

        /// <summary>The sheets of an open workbook (OleDbSchemaGuid.Tables), named as Jet names them: "Sheet1$".</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is closed.");
            // schema and restrictions are ignored, so any schema GUID gives the sheet list, where
            // OleDb returns the rowset asked for.
            return JetExcel.Tables(DataSource);
        }
    }

    internal class OleDbTransaction : IDbTransaction
    {
        internal readonly SqliteTransaction Sqlite;
        readonly OleDbConnection connection;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction transaction)
        {
            this.connection = connection;
            Sqlite = transaction;
        }

        public IDbConnection Connection => connection;
        public IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
        public void Commit() => Sqlite.Commit();
        public void Rollback() => Sqlite.Rollback();
        public void Dispose() => Sqlite.Dispose();
    }

    internal static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
