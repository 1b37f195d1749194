// Stand-in for SQL Server Compact's SqlCeParameterCollection (System.Data.SqlServerCe), which is a
// Windows-native engine. This stand-in hands on to the parameters of a Mono.Data.Sqlite command.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly SqliteParameterCollection mParameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            mParameters = parameters;
        }

        /// <summary>
        /// Adds a parameter. A DateTime goes in as text that SQLite sorts ("yyyy-MM-dd HH:mm:ss") and a
        /// decimal as a number, the forms the ObjectContext stand-in writes.
        /// </summary>
        public DbParameter AddWithValue(string parameterName, object value)
        {
            return mParameters.AddWithValue(parameterName, ToStoreValue(value));
        }

        /// <summary>
        /// DateTime values lose their fractional seconds and decimal values lose digits beyond
        /// double precision, unlike SQL Server Compact, which keeps both.
        /// </summary>
        internal static object ToStoreValue(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is decimal)
            {
                return Convert.ToDouble((decimal)value);
            }
            return value;
        }

        public override int Count { get { return mParameters.Count; } }

        public override object SyncRoot { get { return mParameters.SyncRoot; } }

        /// <summary>
        /// Parameters put in through Add or the indexer setters keep their values unconverted and
        /// must be SqliteParameter objects, where SQL Server Compact's collection takes
        /// SqlCeParameter.
        /// </summary>
        public override int Add(object value)
        {
            return mParameters.Add(value);
        }

        public override void AddRange(Array values)
        {
            mParameters.AddRange(values);
        }

        public override void Clear()
        {
            mParameters.Clear();
        }

        public override bool Contains(object value)
        {
            return mParameters.Contains(value);
        }

        public override bool Contains(string value)
        {
            return mParameters.Contains(value);
        }

        public override void CopyTo(Array array, int index)
        {
            mParameters.CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return mParameters.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return mParameters[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return mParameters[parameterName];
        }

        public override int IndexOf(object value)
        {
            return mParameters.IndexOf(value);
        }

        public override int IndexOf(string parameterName)
        {
            return mParameters.IndexOf(parameterName);
        }

        public override void Insert(int index, object value)
        {
            mParameters.Insert(index, value);
        }

        public override void Remove(object value)
        {
            mParameters.Remove(value);
        }

        public override void RemoveAt(int index)
        {
            mParameters.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            mParameters.RemoveAt(parameterName);
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            mParameters[index] = (SqliteParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            mParameters[parameterName] = (SqliteParameter)value;
        }
    }
}
