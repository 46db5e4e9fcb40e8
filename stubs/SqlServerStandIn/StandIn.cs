// Stand-in for SQL Server's ADO.NET provider (System.Data.SqlClient), which reaches a server these machines
// lack. It hands every call to MySqlConnector against the MariaDB stand-in (stubs/mariadb.sh) and changes
// only what MariaDB cannot take: LINQ to SQL's identity read after an INSERT and its INSERT of a row with no
// column values, and the ReturnValue parameters of stored procedures, which MariaDB procedures give back as
// OUT parameters.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand(new MySqlCommand());
        }
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand(new MySqlCommand()) { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        internal readonly MySqlTransaction Inner;

        internal StandInTransaction(StandInConnection connection, MySqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInCommand : DbCommand
    {
        private const string ScopeIdentity = "\nSELECT CONVERT(Int,SCOPE_IDENTITY()) AS [value]";
        private readonly MySqlCommand _inner;
        private StandInConnection _connection;
        private StandInTransaction _transaction;

        internal StandInCommand(MySqlCommand inner)
        {
            _inner = inner;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return _inner.CommandTimeout; }
            set { _inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _inner.CommandType; }
            set { _inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _inner.UpdatedRowSource; }
            set { _inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (StandInConnection)value;
                _inner.Connection = _connection == null ? null : _connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set
            {
                _transaction = (StandInTransaction)value;
                _inner.Transaction = _transaction == null ? null : _transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _inner.Parameters; } }

        protected override DbParameter CreateDbParameter()
        {
            return _inner.CreateParameter();
        }

        /// <summary>
        /// Hands the command to MySqlConnector with the changes MariaDB needs
        /// </summary>
        private MySqlCommand Prepared()
        {
            // Unlike SqlClient, which sends CommandText unchanged, the text is rewritten on each
            // execute, and the identity query is matched only in its exact newline-led form.
            _inner.CommandText = CommandText.Replace(ScopeIdentity, ";SELECT LAST_INSERT_ID() AS [value]")
                .Replace("DEFAULT VALUES", "() VALUES ()");
            // Unlike SqlClient, this changes the caller's ReturnValue parameters to Output for
            // good, so their Direction reads Output after the call.
            if (CommandType == CommandType.StoredProcedure)
                foreach (MySqlParameter parameter in _inner.Parameters)
                    if (parameter.Direction == ParameterDirection.ReturnValue)
                        parameter.Direction = ParameterDirection.Output;
            return _inner;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Prepared().ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Prepared().ExecuteScalar();
        }

        /// <summary>
        /// Does nothing in this stub, whereas SqlCommand.Prepare can create a prepared version of
        /// the command on the server.
        /// </summary>
        public override void Prepare() { }

        public override void Cancel()
        {
            _inner.Cancel();
        }
    }
}
