// Stand-in for SQL Server Compact's SqlCeCommand (System.Data.SqlServerCe), which is a
// Windows-native engine. This stand-in hands on to a SQLite command through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand mCommand = new SqliteCommand();
        private readonly SqlCeParameterCollection mParameters;
        private SqlCeConnection mConnection;
        private SqlCeTransaction mTransaction;

        public SqlCeCommand()
        {
            mParameters = new SqlCeParameterCollection(mCommand.Parameters);
        }

        public SqlCeCommand(string sql, SqlCeConnection conn) : this()
        {
            mCommand.CommandText = sql;
            mConnection = conn;
        }

        public override string CommandText
        {
            get { return mCommand.CommandText; }
            set { mCommand.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return mCommand.CommandTimeout; }
            set { mCommand.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return mCommand.CommandType; }
            set { mCommand.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return mCommand.DesignTimeVisible; }
            set { mCommand.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return mCommand.UpdatedRowSource; }
            set { mCommand.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return mConnection; }
            set { mConnection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters { get { return mParameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return mParameters; } }

        /// <summary>The transaction set on the command, else the connection's open transaction.</summary>
        protected override DbTransaction DbTransaction
        {
            get { return mTransaction ?? (mConnection == null ? null : mConnection.CurrentTransaction); }
            // Bind always uses the connection's open transaction, so a transaction set here is
            // never passed to SQLite, unlike SQL Server Compact, which runs the command in it.
            set { mTransaction = (SqlCeTransaction)value; }
        }

        public override void Cancel()
        {
            mCommand.Cancel();
        }

        protected override DbParameter CreateDbParameter()
        {
            return mCommand.CreateParameter();
        }

        public override void Prepare()
        {
            Bind();
            mCommand.Prepare();
        }

        public override int ExecuteNonQuery()
        {
            Bind();
            return mCommand.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Bind();
            return mCommand.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Bind();
            // Like CreateDbParameter, this returns a Mono.Data.Sqlite object, a SqliteDataReader,
            // where SQL Server Compact returns its own SqlCe type, so casting the result to
            // SqlCeDataReader fails.
            return mCommand.ExecuteReader(behavior);
        }

        /// <summary>
        /// Points the SQLite command at the connection and at its open transaction, so a command on a
        /// connection inside a transaction runs in it.
        /// </summary>
        private void Bind()
        {
            if (mConnection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }
            if (!ReferenceEquals(mCommand.Connection, mConnection.InnerConnection))
            {
                mCommand.Connection = mConnection.InnerConnection;
            }
            SqlCeTransaction lTransaction = mConnection.CurrentTransaction;
            mCommand.Transaction = lTransaction == null ? null : lTransaction.InnerTransaction;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mCommand.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
