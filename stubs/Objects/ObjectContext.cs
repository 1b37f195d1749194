// Stand-in for Entity Framework 4's ObjectContext (System.Data.Objects, in System.Data.Entity.dll),
// whose Mono build cannot load an entity model here. This stand-in maps each entity class to the
// table of the same name through the SqlCeConnection stand-in (SQLite), tracks the entities it
// reads or adds, and writes their changes as parameterised SQL on SaveChanges.
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace System.Data.Objects
{
    public class ObjectContext : IDisposable
    {
        private readonly SqlCeConnection mConnection;
        private readonly Dictionary<Type, IEntitySet> mSets = new Dictionary<Type, IEntitySet>();
        private readonly List<IEntitySet> mSetOrder = new List<IEntitySet>();
        // Entities added and not yet accepted, in the order AddObject was called.
        private readonly List<KeyValuePair<IEntitySet, object>> mAdded = new List<KeyValuePair<IEntitySet, object>>();

        internal readonly EntityQueryProvider QueryProvider;

        public ObjectContext(string connectionString) : this(connectionString, null)
        {
        }

        /// <summary>
        /// connectionString is either "name=X", read from the config file's connection strings as EF
        /// does, or the connection string itself; an EF-form string gives its
        /// "provider connection string" part to the store connection.
        /// </summary>
        public ObjectContext(string connectionString, string defaultContainerName)
        {
            DbConnectionStringBuilder lBuilder = new DbConnectionStringBuilder();
            lBuilder.ConnectionString = connectionString;
            object lValue;
            if (lBuilder.Count == 1 && lBuilder.TryGetValue("name", out lValue))
            {
                ConnectionStringSettings lSettings = ConfigurationManager.ConnectionStrings[Convert.ToString(lValue)];
                if (lSettings == null)
                {
                    throw new ArgumentException("The specified named connection is either not found in the configuration, not intended to be used with the EntityClient provider, or not valid.");
                }
                connectionString = lSettings.ConnectionString;
                lBuilder.ConnectionString = connectionString;
            }
            if (lBuilder.TryGetValue("provider connection string", out lValue))
            {
                connectionString = Convert.ToString(lValue);
            }
            mConnection = new SqlCeConnection(connectionString);
            QueryProvider = new EntityQueryProvider(this);
        }

        public DbConnection Connection { get { return mConnection; } }

        public ObjectSet<T> CreateObjectSet<T>() where T : class, new()
        {
            IEntitySet lSet;
            if (!mSets.TryGetValue(typeof(T), out lSet))
            {
                lSet = new ObjectSet<T>(this);
                mSets.Add(typeof(T), lSet);
                mSetOrder.Add(lSet);
            }
            return (ObjectSet<T>)lSet;
        }

        /// <summary>The set's table is named like T whatever the entity set's name.</summary>
        public ObjectSet<T> CreateObjectSet<T>(string entitySetName) where T : class, new()
        {
            return CreateObjectSet<T>();
        }

        internal void AddEntity(IEntitySet set, object entity)
        {
            if (IndexOfAdded(entity) < 0)
            {
                mAdded.Add(new KeyValuePair<IEntitySet, object>(set, entity));
            }
        }

        /// <summary>Forgets an added, unsaved entity; false when the entity was not added.</summary>
        internal bool RemoveAdded(object entity)
        {
            int lIndex = IndexOfAdded(entity);
            if (lIndex < 0)
            {
                return false;
            }
            mAdded.RemoveAt(lIndex);
            return true;
        }

        private int IndexOfAdded(object entity)
        {
            for (int i = 0; i < mAdded.Count; i++)
            {
                if (ReferenceEquals(mAdded[i].Value, entity))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Runs work on the context's connection: as it is when the caller opened it (so inside its
        /// transaction), else opened for this work alone and closed again.
        /// </summary>
        internal TResult RunOnConnection<TResult>(Func<SqlCeConnection, TResult> work)
        {
            if (mConnection.State == ConnectionState.Open)
            {
                return work(mConnection);
            }
            mConnection.Open();
            try
            {
                return work(mConnection);
            }
            finally
            {
                mConnection.Close();
            }
        }

        /// <summary>
        /// Writes deletes, then updates of tracked entities whose values differ from their snapshot,
        /// then inserts in the order they were added (each generated key is written back into its
        /// entity). Runs in the caller's open transaction, else in one of its own. On success the
        /// changes are accepted; returns the number of entities written.
        /// </summary>
        public int SaveChanges()
        {
            int lCount = RunOnConnection(delegate (SqlCeConnection lConnection)
            {
                SqlCeTransaction lOwnTransaction = null;
                if (lConnection.CurrentTransaction == null)
                {
                    lOwnTransaction = (SqlCeTransaction)lConnection.BeginTransaction();
                }
                try
                {
                    int lWritten = 0;
                    foreach (IEntitySet lSet in mSetOrder)
                    {
                        lWritten += lSet.SaveDeletes(lConnection);
                    }
                    foreach (IEntitySet lSet in mSetOrder)
                    {
                        lWritten += lSet.SaveUpdates(lConnection);
                    }
                    foreach (KeyValuePair<IEntitySet, object> lAdded in mAdded)
                    {
                        lAdded.Key.SaveInsert(lConnection, lAdded.Value);
                        lWritten++;
                    }
                    if (lOwnTransaction != null)
                    {
                        lOwnTransaction.Commit();
                    }
                    return lWritten;
                }
                finally
                {
                    if (lOwnTransaction != null)
                    {
                        lOwnTransaction.Dispose();
                    }
                }
            });
            AcceptAllChanges();
            return lCount;
        }

        /// <summary>
        /// Marks everything saved: added entities become tracked under their keys, deleted ones are
        /// forgotten, and every tracked entity's snapshot is taken afresh.
        /// </summary>
        public void AcceptAllChanges()
        {
            foreach (IEntitySet lSet in mSetOrder)
            {
                lSet.AcceptChanges();
            }
            foreach (KeyValuePair<IEntitySet, object> lAdded in mAdded)
            {
                lAdded.Key.AcceptAdded(lAdded.Value);
            }
            mAdded.Clear();
        }

        public void Dispose()
        {
            mConnection.Dispose();
        }
    }
}
