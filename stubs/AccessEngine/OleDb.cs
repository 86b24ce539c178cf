// Stand-in for System.Data.OleDb with the Microsoft ACE OLE DB provider (Access database engine),
// which Mono does not have: the classes the program uses, over SQLite (Mono.Data.Sqlite). The SQL
// the code sends is Access SQL; AccessSql translates it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        VarWChar = 202
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner = null) : base(message, inner) { }
    }

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        internal SqliteConnection Inner;
        internal readonly object Lock = new object();
        internal OleDbTransaction Pending;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString
        {
            get => connectionString;
            set => connectionString = value ?? "";
        }

        public override string Database => "";
        public override string DataSource => AccessSql.FileOf(connectionString);
        public override string ServerVersion => "";
        public override ConnectionState State => Inner == null ? ConnectionState.Closed : ConnectionState.Open;

        /// <summary>Like ACE: a missing file fails with OleDbException and nothing is created.</summary>
        public override void Open()
        {
            if (Inner != null) throw new InvalidOperationException("The connection is already open.");
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            int timeout = b.TryGetValue("Connect Timeout", out object t) ? Convert.ToInt32(t) : 30;
            Inner = AccessSql.OpenFile(AccessSql.FileOf(connectionString), false, timeout);
        }

        public override void Close()
        {
            Pending = null;
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new OleDbTransaction BeginTransaction() => (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Pending != null) throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            return Pending = new OleDbTransaction(this, Native().BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() => new OleDbCommand(null, this);

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();

        /// <summary>"Tables": the user tables and views (TABLE_TYPE TABLE or VIEW), restricted by name and type.</summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            // Only the "Tables" collection is served here. System.Data.OleDb also serves others
            // such as "Columns" and "Indexes", and its "Tables" rows carry more columns and
            // include system tables.
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(collectionName);
            var dt = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) dt.Columns.Add(c);
            string name = restrictionValues?.Length > 2 ? restrictionValues[2] : null;
            string type = restrictionValues?.Length > 3 ? restrictionValues[3] : null;
            using (var cmd = new SqliteCommand("SELECT name, upper(type) FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' ORDER BY name", Native()))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    if ((name == null || name == r.GetString(0)) && (type == null || type == r.GetString(1)))
                        dt.Rows.Add(null, null, r.GetString(0), r.GetString(1));
            return dt;
        }

        internal SqliteConnection Native()
        {
            if (Inner == null) throw new InvalidOperationException("The connection is not open.");
            return Inner;
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection connection;
        internal SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public new OleDbConnection Connection => connection;
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => IsolationLevel.ReadCommitted;
        public override void Commit() => End(true);
        public override void Rollback() => End(false);

        private void End(bool commit)
        {
            if (Inner == null) throw new InvalidOperationException("The transaction has already ended.");
            if (commit) Inner.Commit(); else Inner.Rollback();
            Inner = null;
            if (connection.Pending == this) connection.Pending = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Inner != null && connection.Inner != null) Rollback();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private string commandText;
        private OleDbConnection connection;
        private OleDbTransaction transaction;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { commandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { commandText = cmdText; this.connection = connection; }

        public override string CommandText { get => commandText ?? ""; set => commandText = value; }
        public override int CommandTimeout { get; set; } = 30;
        /// <summary>
        /// Stored but never read, so every command runs as text; System.Data.OleDb also handles
        /// StoredProcedure and TableDirect.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get => connection; set => connection = value; }
        protected override DbConnection DbConnection { get => connection; set => connection = (OleDbConnection)value; }
        public new OleDbTransaction Transaction { get => transaction; set => transaction = value; }
        protected override DbTransaction DbTransaction { get => transaction; set => transaction = (OleDbTransaction)value; }
        public new OleDbParameterCollection Parameters => parameters;
        protected override DbParameterCollection DbParameterCollection => parameters;

        /// <summary>
        /// Both do nothing here. In System.Data.OleDb, Cancel tries to stop a running command and
        /// Prepare prepares it on the provider.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override int ExecuteNonQuery()
        {
            lock (Lock())
                return Run(() =>
                {
                    int? ddl = AccessSql.RunDdl(connection.Native(), CommandText);
                    if (ddl.HasValue) return ddl.Value;
                    using (var cmd = Build()) return cmd.ExecuteNonQuery();
                });
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteReader())
                return r.Read() ? r.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) => (OleDbDataReader)ExecuteDbDataReader(behavior);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            lock (Lock())
                return Run(() =>
                {
                    var cmd = Build();
                    try
                    {
                        return new OleDbDataReader(cmd, cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection), connection);
                    }
                    catch
                    {
                        cmd.Dispose();
                        throw;
                    }
                });
        }

        private object Lock()
        {
            if (connection == null) throw new InvalidOperationException("Connection property has not been initialized.");
            return connection.Lock;
        }

        private SqliteCommand Build()
        {
            SqliteConnection inner = connection.Native();
            // Wie OleDb: bei offener Transaktion muss der Befehl sie tragen.
            if (connection.Pending != transaction)
                throw new InvalidOperationException(transaction == null
                    ? "ExecuteReader requires the command to have a transaction when the connection assigned to the command is in a pending local transaction."
                    : "The transaction is not associated with the current connection or has been completed.");
            var cmd = new SqliteCommand(AccessSql.Translate(CommandText), inner, transaction?.Inner) { CommandTimeout = CommandTimeout };
            foreach (OleDbParameter p in parameters)
                cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            return cmd;
        }

        internal static T Run<T>(Func<T> f)
        {
            try
            {
                return f();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this(name, dataType) { Size = size; SourceColumn = srcColumn; }

        /// <summary>
        /// OleDbType and DbType are kept apart here, and neither is used when binding; in
        /// System.Data.OleDb, setting one also sets the other.
        /// </summary>
        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() => DbType = DbType.String;
    }

    /// <summary>The parameters are bound by position, as OLE DB does with "?"; the names are only labels.</summary>
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public new OleDbParameter this[int index] { get => items[index]; set => items[index] = value; }

        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public OleDbParameter Add(string name, OleDbType type) => Add(new OleDbParameter(name, type));
        public OleDbParameter Add(string name, OleDbType type, int size, string sourceColumn) => Add(new OleDbParameter(name, type, size, sourceColumn));
        public OleDbParameter AddWithValue(string name, object value) => Add(new OleDbParameter(name, value));

        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value) { items.Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf(value as OleDbParameter);
        public override int IndexOf(string parameterName) => items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => items.Insert(index, (OleDbParameter)value);
        public override void Remove(object value) => items.Remove(value as OleDbParameter);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        /// <summary>
        /// Here and in the name overloads below, an unknown name gives the list's
        /// ArgumentOutOfRangeException; System.Data.OleDb throws IndexOutOfRangeException instead.
        /// </summary>
        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = (OleDbParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = (OleDbParameter)value;
    }

    /// <summary>
    /// Gives values the types that Access gives: 32-bit integers (Long), Single, Boolean, DateTime;
    /// column names are found without regard to case.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader inner;
        private readonly object sync;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader inner, OleDbConnection connection)
        {
            this.command = command;
            this.inner = inner;
            sync = connection.Lock;
        }

        public override bool Read()
        {
            lock (sync) return OleDbCommand.Run(() => inner.Read());
        }

        public override void Close()
        {
            if (inner.IsClosed) return;
            inner.Close();
            command.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override object GetValue(int ordinal)
        {
            object v = inner.GetValue(ordinal);
            return v is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : v;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type t = inner.GetFieldType(ordinal);
            return t == typeof(long) ? typeof(int) : t;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable t = inner.GetSchemaTable();
            t.Columns["DataType"].ReadOnly = false;
            for (int i = 0; i < t.Rows.Count; i++) t.Rows[i]["DataType"] = GetFieldType(i);
            return t;
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < inner.FieldCount; i++)
                if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int FieldCount => inner.FieldCount;
        public override int Depth => 0;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override bool NextResult() => false;
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    }

    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping) { }

        public new OleDbCommand Command => (OleDbCommand)base.Command;
    }

    public sealed class OleDbRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public OleDbRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping) { }
    }

    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }


        public event OleDbRowUpdatedEventHandler RowUpdated;
        /// <summary>
        /// Internal here, while System.Data.OleDb exposes RowUpdating as a public event.
        /// </summary>
        internal event EventHandler<OleDbRowUpdatingEventArgs> RowUpdating;

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            => new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            => new OleDbRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);

        protected override void OnRowUpdated(RowUpdatedEventArgs value) => RowUpdated?.Invoke(this, (OleDbRowUpdatedEventArgs)value);
        protected override void OnRowUpdating(RowUpdatingEventArgs value) => RowUpdating?.Invoke(this, (OleDbRowUpdatingEventArgs)value);
    }

    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adapter;
        }

        public new OleDbCommand GetUpdateCommand() => (OleDbCommand)base.GetUpdateCommand();

        /// <summary>
        /// Empty here, so parameters keep their defaults; System.Data.OleDb fills type, size and
        /// precision from the schema row.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) => "p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "?";

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (OleDbDataAdapter)adapter;
            if (a == DataAdapter) a.RowUpdating -= Handler; else a.RowUpdating += Handler;
        }

        private void Handler(object sender, OleDbRowUpdatingEventArgs e) => RowUpdatingHandler(e);
    }
}
