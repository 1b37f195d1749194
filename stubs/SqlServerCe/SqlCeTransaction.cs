// Stand-in for SQL Server Compact's SqlCeTransaction (System.Data.SqlServerCe), which is a
// Windows-native engine. This stand-in hands on to a SQLite transaction through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection mConnection;
        private readonly SqliteTransaction mTransaction;
        private bool mIsEnded;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction transaction)
        {
            mConnection = connection;
            mTransaction = transaction;
        }

        internal SqliteTransaction InnerTransaction { get { return mTransaction; } }

        protected override DbConnection DbConnection { get { return mIsEnded ? null : mConnection; } }

        public override IsolationLevel IsolationLevel { get { return mTransaction.IsolationLevel; } }

        public override void Commit()
        {
            mTransaction.Commit();
            End();
        }

        public override void Rollback()
        {
            mTransaction.Rollback();
            End();
        }

        private void End()
        {
            mIsEnded = true;
            if (mConnection.CurrentTransaction == this)
            {
                mConnection.CurrentTransaction = null;
            }
        }

        /// <summary>A transaction disposed before Commit or Rollback is rolled back.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !mIsEnded)
            {
                Rollback();
            }
            base.Dispose(disposing);
        }
    }
}
