// Stand-in for SQL Server Compact's SqlCeDataAdapter (System.Data.SqlServerCe), which is a
// Windows-native engine. Filling runs the stand-in SqlCeCommand, which hands on to SQLite.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Fill (from DbDataAdapter) opens a closed connection and closes it again afterwards, and
    /// leaves an open one open.
    /// </summary>
    public class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
