// Stand-in for Entity Framework 4's ObjectSet<TEntity> (System.Data.Objects, in
// System.Data.Entity.dll), whose Mono build cannot load an entity model here. The set reads the
// table named like T (columns named like T's properties, key marked [Key]) through the
// SqlCeConnection stand-in and tracks the entities of its context.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace System.Data.Objects
{
    public class ObjectSet<T> : IQueryable<T>, IEntitySet where T : class, new()
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly ObjectContext mContext;
        private readonly PropertyInfo[] mProperties;
        private readonly PropertyInfo mKeyProperty;
        private readonly string mStrTable;
        private readonly Dictionary<long, Entry> mTracked = new Dictionary<long, Entry>();
        private readonly Dictionary<object, Entry> mEntries = new Dictionary<object, Entry>(ReferenceComparer.Instance);

        /// <summary>A tracked entity, its values when last read or saved, and whether it is deleted.</summary>
        private sealed class Entry
        {
            public T Entity;
            public object[] Snapshot;
            public bool IsDeleted;
        }

        internal ObjectSet(ObjectContext context)
        {
            mContext = context;
            mStrTable = typeof(T).Name;
            // Only properties of these scalar types become columns, so navigation and complex-type
            // properties are never loaded or saved, unlike Entity Framework, which maps them from
            // the model.
            mProperties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsColumnType(p.PropertyType))
                .ToArray();
            mKeyProperty = mProperties.FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
            if (mKeyProperty == null)
            {
                throw new InvalidOperationException("The entity type " + mStrTable + " has no property marked [Key].");
            }
        }

        private static bool IsColumnType(Type type)
        {
            Type lType = Nullable.GetUnderlyingType(type) ?? type;
            return lType.IsPrimitive || lType == typeof(string) || lType == typeof(decimal)
                || lType == typeof(DateTime) || lType == typeof(byte[]);
        }

        #region IQueryable

        public Type ElementType { get { return typeof(T); } }

        public Expression Expression { get { return Expression.Constant(this); } }

        public IQueryProvider Provider { get { return mContext.QueryProvider; } }

        public IEnumerator<T> GetEnumerator()
        {
            return mContext.QueryProvider.Enumerate<T>(Expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>Marks the entity to be inserted by the next SaveChanges.</summary>
        public void AddObject(T entity)
        {
            mContext.AddEntity(this, entity);
        }

        /// <summary>
        /// Marks a tracked entity to be deleted by the next SaveChanges; an added, unsaved entity is
        /// simply forgotten.
        /// </summary>
        public void DeleteObject(T entity)
        {
            if (mContext.RemoveAdded(entity))
            {
                return;
            }
            Entry lEntry;
            if (!mEntries.TryGetValue(entity, out lEntry))
            {
                throw new InvalidOperationException("The object cannot be deleted because it was not found in the ObjectStateManager.");
            }
            lEntry.IsDeleted = true;
        }

        #region Reading

        IQueryable IEntitySet.Load(SqlCeConnection connection, Dictionary<object, Action> candidates)
        {
            List<T> lRows = new List<T>();
            using (SqlCeCommand lCmd = new SqlCeCommand("SELECT * FROM " + Quote(mStrTable), connection))
            using (DbDataReader lReader = lCmd.ExecuteReader())
            {
                PropertyInfo[] lColumns = new PropertyInfo[lReader.FieldCount];
                int lKeyOrdinal = -1;
                for (int i = 0; i < lColumns.Length; i++)
                {
                    string lStrName = lReader.GetName(i);
                    lColumns[i] = mProperties.FirstOrDefault(p => string.Equals(p.Name, lStrName, StringComparison.OrdinalIgnoreCase));
                    if (lColumns[i] == mKeyProperty)
                    {
                        lKeyOrdinal = i;
                    }
                }
                while (lReader.Read())
                {
                    Entry lEntry;
                    if (mTracked.TryGetValue(Convert.ToInt64(lReader.GetValue(lKeyOrdinal)), out lEntry))
                    {
                        // Identity resolution: the tracked instance comes back as it is.
                        lRows.Add(lEntry.Entity);
                        continue;
                    }
                    T lEntity = new T();
                    for (int i = 0; i < lColumns.Length; i++)
                    {
                        if (lColumns[i] != null)
                        {
                            lColumns[i].SetValue(lEntity, FromStore(lReader.GetValue(i), lColumns[i].PropertyType), null);
                        }
                    }
                    object[] lSnapshot = GetValues(lEntity);
                    candidates[lEntity] = delegate { Track(lEntity, lSnapshot); };
                    lRows.Add(lEntity);
                }
            }
            return lRows.AsQueryable();
        }

        private void Track(T entity, object[] snapshot)
        {
            long lKey = GetKey(entity);
            if (!mTracked.ContainsKey(lKey))
            {
                Entry lEntry = new Entry { Entity = entity, Snapshot = snapshot };
                mTracked.Add(lKey, lEntry);
                mEntries[entity] = lEntry;
            }
        }

        /// <summary>
        /// Converts a value SQLite gives (long, double, string, or what Mono.Data.Sqlite makes of the
        /// declared column type) to the property's type; DBNull becomes null.
        /// </summary>
        private static object FromStore(object value, Type type)
        {
            Type lType = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
            {
                // A NULL read into a non-nullable value-type property gives that type's default,
                // such as 0, where Entity Framework throws because the property cannot be set to
                // null.
                return lType == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (lType.IsInstanceOfType(value))
            {
                return value;
            }
            if (lType == typeof(DateTime) && value is string)
            {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            if (lType == typeof(string) && value is DateTime)
            {
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, lType, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Writing

        int IEntitySet.SaveDeletes(SqlCeConnection connection)
        {
            int lCount = 0;
            foreach (Entry lEntry in mTracked.Values.Where(e => e.IsDeleted))
            {
                using (SqlCeCommand lCmd = new SqlCeCommand("DELETE FROM " + Quote(mStrTable) + " WHERE " + Quote(mKeyProperty.Name) + " = @key", connection))
                {
                    lCmd.Parameters.AddWithValue("@key", mKeyProperty.GetValue(lEntry.Entity, null));
                    lCmd.ExecuteNonQuery();
                }
                lCount++;
            }
            return lCount;
        }

        /// <summary>Updates only the changed columns of entities that differ from their snapshot.</summary>
        int IEntitySet.SaveUpdates(SqlCeConnection connection)
        {
            int lCount = 0;
            foreach (Entry lEntry in mTracked.Values.Where(e => !e.IsDeleted))
            {
                object[] lValues = GetValues(lEntry.Entity);
                StringBuilder lSql = new StringBuilder();
                using (SqlCeCommand lCmd = new SqlCeCommand())
                {
                    for (int i = 0; i < mProperties.Length; i++)
                    {
                        if (mProperties[i] != mKeyProperty && !Equals(lValues[i], lEntry.Snapshot[i]))
                        {
                            lSql.Append(lSql.Length == 0 ? "UPDATE " + Quote(mStrTable) + " SET " : ", ");
                            lSql.Append(Quote(mProperties[i].Name) + " = @p" + i);
                            lCmd.Parameters.AddWithValue("@p" + i, lValues[i] ?? DBNull.Value);
                        }
                    }
                    if (lSql.Length == 0)
                    {
                        continue;
                    }
                    lSql.Append(" WHERE " + Quote(mKeyProperty.Name) + " = @key");
                    lCmd.Parameters.AddWithValue("@key", mKeyProperty.GetValue(lEntry.Entity, null));
                    lCmd.CommandText = lSql.ToString();
                    lCmd.Connection = connection;
                    lCmd.ExecuteNonQuery();
                }
                lCount++;
            }
            return lCount;
        }

        /// <summary>Inserts every column but the key, then writes the key SQLite generated back.</summary>
        void IEntitySet.SaveInsert(SqlCeConnection connection, object entity)
        {
            object[] lValues = GetValues((T)entity);
            List<string> lColumns = new List<string>();
            List<string> lNames = new List<string>();
            using (SqlCeCommand lCmd = new SqlCeCommand())
            {
                for (int i = 0; i < mProperties.Length; i++)
                {
                    // The key column is always left out and the generated rowid is read back, so a
                    // key set before saving is dropped, unlike Entity Framework, which inserts it
                    // when the model does not mark the key as store-generated.
                    if (mProperties[i] != mKeyProperty)
                    {
                        lColumns.Add(Quote(mProperties[i].Name));
                        lNames.Add("@p" + i);
                        lCmd.Parameters.AddWithValue("@p" + i, lValues[i] ?? DBNull.Value);
                    }
                }
                lCmd.CommandText = "INSERT INTO " + Quote(mStrTable) + " (" + string.Join(", ", lColumns) + ") VALUES (" + string.Join(", ", lNames) + ")";
                lCmd.Connection = connection;
                lCmd.ExecuteNonQuery();
            }
            using (SqlCeCommand lCmd = new SqlCeCommand("SELECT last_insert_rowid()", connection))
            {
                mKeyProperty.SetValue(entity, FromStore(lCmd.ExecuteScalar(), mKeyProperty.PropertyType), null);
            }
        }

        void IEntitySet.AcceptChanges()
        {
            foreach (Entry lEntry in mTracked.Values.ToList())
            {
                if (lEntry.IsDeleted)
                {
                    mTracked.Remove(GetKey(lEntry.Entity));
                    mEntries.Remove(lEntry.Entity);
                }
                else
                {
                    lEntry.Snapshot = GetValues(lEntry.Entity);
                }
            }
        }

        void IEntitySet.AcceptAdded(object entity)
        {
            Track((T)entity, GetValues((T)entity));
        }

        #endregion

        private object[] GetValues(T entity)
        {
            return mProperties.Select(p => p.GetValue(entity, null)).ToArray();
        }

        /// <summary>
        /// The key is read as a long, so only a single key convertible to an integer works, unlike
        /// Entity Framework, which takes composite and non-numeric keys.
        /// </summary>
        private long GetKey(T entity)
        {
            return Convert.ToInt64(mKeyProperty.GetValue(entity, null));
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
