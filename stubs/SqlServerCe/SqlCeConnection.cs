// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe), which is a
// Windows-native engine. This stand-in hands on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection mConnection = new SqliteConnection();
        private string mStrConnectionString = string.Empty;

        /// <summary>The transaction begun on this connection and not yet committed or rolled back.</summary>
        internal SqlCeTransaction CurrentTransaction;

        internal SqliteConnection InnerConnection { get { return mConnection; } }

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            mStrConnectionString = connectionString;
        }

        /// <summary>Kept in SQL CE's form, for example Data Source=|DataDirectory|\DortalixDb.sdf.</summary>
        public override string ConnectionString
        {
            get { return mStrConnectionString; }
            set { mStrConnectionString = value; }
        }

        public override string Database { get { return string.Empty; } }

        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder lBuilder = new DbConnectionStringBuilder();
                lBuilder.ConnectionString = mStrConnectionString;
                object lValue;
                return lBuilder.TryGetValue("Data Source", out lValue) ? Convert.ToString(lValue) : string.Empty;
            }
        }

        public override string ServerVersion { get { return mConnection.ServerVersion; } }

        public override ConnectionState State { get { return mConnection.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            mConnection.ChangeDatabase(databaseName);
        }

        /// <summary>
        /// Expands |DataDirectory| as SQL CE does (the AppDomain's DataDirectory, else the application
        /// base directory) at the moment of opening, then opens the SQLite file in WAL mode with a
        /// busy timeout, so another connection waits for a lock instead of failing at once.
        /// </summary>
        public override void Open()
        {
            string lStrPath = DataSource;
            if (lStrPath.IndexOf("|DataDirectory|", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string lStrDataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(lStrDataDirectory))
                {
                    lStrDataDirectory = AppDomain.CurrentDomain.BaseDirectory;
                }
                lStrDataDirectory = lStrDataDirectory.TrimEnd('\\', '/');
                string lStrRest = lStrPath.Substring(lStrPath.IndexOf("|DataDirectory|", StringComparison.OrdinalIgnoreCase) + "|DataDirectory|".Length);
                lStrPath = lStrDataDirectory + "\\" + lStrRest.TrimStart('\\', '/');
            }
            // SQLite is native code: MONO_IOMAP does not reach it, so the separators are mapped here.
            lStrPath = lStrPath.Replace('\\', Path.DirectorySeparatorChar);

            DbConnectionStringBuilder lBuilder = new DbConnectionStringBuilder();
            lBuilder["Data Source"] = lStrPath;
            // Mono.Data.Sqlite would otherwise set journal_mode=DELETE on every open, which needs the
            // file to itself; the journal mode is settled below instead.
            lBuilder["Journal Mode"] = "Default";
            mConnection.ConnectionString = lBuilder.ConnectionString;
            mConnection.Open();

            using (SqliteCommand lCmd = new SqliteCommand("PRAGMA busy_timeout = 5000", mConnection))
            {
                lCmd.ExecuteNonQuery();
            }
            using (SqliteCommand lCmd = new SqliteCommand("PRAGMA journal_mode", mConnection))
            {
                if (!string.Equals(Convert.ToString(lCmd.ExecuteScalar()), "wal", StringComparison.OrdinalIgnoreCase))
                {
                    lCmd.CommandText = "PRAGMA journal_mode = WAL";
                    lCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Closes the connection; a transaction still open on it is rolled back first.</summary>
        public override void Close()
        {
            if (CurrentTransaction != null)
            {
                CurrentTransaction.Rollback();
            }
            mConnection.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            SqliteTransaction lTransaction = isolationLevel == IsolationLevel.Unspecified
                ? mConnection.BeginTransaction()
                : mConnection.BeginTransaction(isolationLevel);
            CurrentTransaction = new SqlCeTransaction(this, lTransaction);
            return CurrentTransaction;
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCeCommand(string.Empty, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                mConnection.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
