// Stands in for SQL Server Compact (System.Data.SqlServerCe.dll): hands the work on to Mono's
// SQLite provider (Mono.Data.Sqlite), accepting the SQL Server Compact dialect the program uses.
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;
        // SQL Server Compact does not create a missing file on Open.
        public SqlCeConnection(string connectionString) { Inner = new SqliteConnection("Data Source=" + SqlCeEngine.PathOf(connectionString) + ";FailIfMissing=True"); }
        public void Open() { SqlCeException.Run(() => { Inner.Open(); return 0; }); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }
        public SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
    }

    public class SqlCeEngine
    {
        private readonly string path;
        public SqlCeEngine(string connectionString) { path = PathOf(connectionString); }
        public void CreateDatabase() { SqliteConnection.CreateFile(path); }
        internal static string PathOf(string connectionString) { return Regex.Match(connectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim(); }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand inner;
        public string CommandText { get; set; }
        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; inner = connection.Inner.CreateCommand(); }
        /// <summary>
        /// Does nothing in this stub, unlike SQL Server Compact, which prepares the command on the
        /// data source; here each execution sets the text and parameters anew through Bind.
        /// </summary>
        public void Prepare() { }
        public int ExecuteNonQuery() { return SqlCeException.Run(() => Bind().ExecuteNonQuery()); }
        public SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(SqlCeException.Run(() => Bind().ExecuteReader())); }
        // COUNT(*) comes back from SQLite as long; SQL Server Compact gives int.
        public object ExecuteScalar()
        {
            object r = SqlCeException.Run(() => Bind().ExecuteScalar());
            return r is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : r;
        }
        public void Dispose() { inner.Dispose(); }

        internal SqliteCommand Bind()
        {
            inner.CommandText = Translate(CommandText);
            inner.Parameters.Clear();
            foreach (SqlCeParameter p in Parameters)
            {
                // SqlTypes nulls (SqlDateTime.Null, SqlInt32.Null...) become DBNull, other SqlTypes their Value.
                object v = p.Value is INullable n ? (n.IsNull ? DBNull.Value : p.Value.GetType().GetProperty("Value").GetValue(p.Value, null)) : p.Value;
                inner.Parameters.Add(new SqliteParameter(p.ParameterName, v));
            }
            return inner;
        }

        // SQL Server Compact dialect to SQLite: "DELETE table" without FROM, LEN().
        private static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"^\s*DELETE\s+(?!FROM\b)", "DELETE FROM ", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\bLEN\s*\(", "LENGTH(", RegexOptions.IgnoreCase);
        }
    }

    public class SqlCeParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }
        public SqlCeParameter(string name, SqlDbType type) : this(name, type, 0) { }
        /// <summary>
        /// Type and size are ignored in this stub, whereas SQL Server Compact keeps them on the
        /// parameter; only the name and value reach SqliteParameter in Bind.
        /// </summary>
        public SqlCeParameter(string name, SqlDbType type, int size) { ParameterName = name; }
    }

    public class SqlCeParameterCollection : Collection<SqlCeParameter>
    {
        public new SqlCeParameter Add(SqlCeParameter p) { base.Add(p); return p; }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter Add(string name, SqlDbType type, int size) { return Add(new SqlCeParameter(name, type, size)); }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader r;
        internal SqlCeDataReader(SqliteDataReader reader) { r = reader; }
        public bool Read() { return SqlCeException.Run(() => r.Read()); }
        public bool HasRows { get { return r.HasRows; } }
        public object this[string name] { get { return r[name]; } }
        public bool IsDBNull(int i) { return r.IsDBNull(i); }
        public string GetString(int i) { return r.GetString(i); }
        public int GetInt32(int i) { return r.GetInt32(i); }
        public long GetInt64(int i) { return r.GetInt64(i); }
        public byte GetByte(int i) { return r.GetByte(i); }
        public bool GetBoolean(int i) { return r.GetBoolean(i); }
        public DateTime GetDateTime(int i) { return r.GetDateTime(i); }
        public void Close() { r.Close(); }
        public void Dispose() { r.Dispose(); }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        public SqlCeCommand SelectCommand { get; private set; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) { SelectCommand = new SqlCeCommand(selectCommandText, connection); }
        public int Fill(DataSet dataSet, string srcTable)
        {
            using (var a = new SqliteDataAdapter(SelectCommand.Bind())) return SqlCeException.Run(() => a.Fill(dataSet, srcTable));
        }
        public void Dispose() { }
    }

    public class SqlCeError
    {
        public int HResult { get; internal set; }
        public string Message { get; internal set; }
        public int NativeError { get; internal set; }
        public string Source { get; internal set; }
        /// <summary>
        /// These stay zeros here, and ErrorParameters stays empty strings, while SQL Server Compact
        /// fills them from the error.
        /// </summary>
        public int[] NumericErrorParameters { get; } = new int[3];
        public string[] ErrorParameters { get; } = { "", "", "" };
    }

    public class SqlCeErrorCollection : Collection<SqlCeError> { }

    public class SqlCeException : DbException
    {
        public SqlCeErrorCollection Errors { get; } = new SqlCeErrorCollection();
        private SqlCeException(SqliteException e) : base(e.Message, e)
        {
            HResult = unchecked((int)0x80004005);
            Errors.Add(new SqlCeError { HResult = HResult, Message = e.Message, NativeError = (int)e.ErrorCode, Source = "SQLite" });
        }

        // The program's threads share one connection: one call into SQLite at a time.
        private static readonly object gate = new object();

        internal static T Run<T>(Func<T> f)
        {
            lock (gate)
            {
                try { return f(); }
                catch (SqliteException e) { throw new SqlCeException(e); }
            }
        }
    }
}
