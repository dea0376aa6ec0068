// Stand-in for SQL Server: the service's SqlClient calls, handed on to SQLite through Mono.Data.Sqlite.
// The connection string's Initial Catalog names the database file, |DataDirectory|<catalog>.db.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlConnection
    {
        internal SqliteConnection sqlite;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Only Initial Catalog is read; without it this throws, unlike SqlConnection, which
            // falls back to the login's default database.
            sqlite = new SqliteConnection("Data Source=|DataDirectory|" + builder["Initial Catalog"] + ".db");
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }
    }

    public class SqlCommand
    {
        internal SqliteCommand sqlite;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            sqlite = new SqliteCommand(cmdText, connection.sqlite);
        }

        /// <summary>
        /// Gives SQLite's collection, not a SqlParameterCollection.
        /// </summary>
        public SqliteParameterCollection Parameters
        {
            get { return sqlite.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return sqlite.ExecuteNonQuery();
        }
    }

    public class SqlDataAdapter
    {
        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public SqlCommand SelectCommand { get; private set; }

        public int Fill(DataTable dataTable)
        {
            return new SqliteDataAdapter(SelectCommand.sqlite).Fill(dataTable);
        }
    }
}
