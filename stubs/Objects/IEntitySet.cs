// Part of the stand-in for Entity Framework 4's ObjectContext (System.Data.Objects): what the
// context asks of each of its ObjectSet<T> stand-ins when it saves or accepts changes.
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace System.Data.Objects
{
    internal interface IEntitySet
    {
        /// <summary>Reads the table's rows for one query; rows not yet tracked go into candidates.</summary>
        IQueryable Load(SqlCeConnection connection, Dictionary<object, Action> candidates);

        int SaveDeletes(SqlCeConnection connection);

        int SaveUpdates(SqlCeConnection connection);

        void SaveInsert(SqlCeConnection connection, object entity);

        void AcceptChanges();

        void AcceptAdded(object entity);
    }

    /// <summary>Compares by reference, so entities are told apart even if they override Equals.</summary>
    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();

        public new bool Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(object obj)
        {
            return Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
