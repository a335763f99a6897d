// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0), which does not
// exist on Linux: the few OleDb members the program calls, handing the work on to SQLite through
// Mono.Data.Sqlite. The connection string's "Data source" is opened as an SQLite file that must already exist.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection sqlite = new SqliteConnection();
        string connectionString;

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                string file = "";
                foreach (string part in value.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0 && part.Substring(0, eq).Trim().Equals("data source", StringComparison.OrdinalIgnoreCase))
                        file = part.Substring(eq + 1).Trim().Replace('\\', '/');
                }
                // Only the Data source value is kept here; Provider and every other key are
                // dropped, whereas System.Data.OleDb hands them to the OLE DB provider.
                sqlite.ConnectionString = "Data Source=" + file + ";FailIfMissing=True";
            }
        }

        public void Open() { sqlite.Open(); }
        public void Close() { sqlite.Close(); }
        public void Dispose() { sqlite.Dispose(); }
    }

    /// <summary>
    /// AddWithValue returns void in this stub, while the System.Data.OleDb one returns the
    /// OleDbParameter it adds.
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<object> values = new List<object>();

        // Jet binds parameters by position: the name is not used.
        public void AddWithValue(string name, object value) { values.Add(value); }
    }

    public class OleDbCommand : IDisposable
    {
        readonly string sql;
        readonly OleDbConnection connection;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        }

        SqliteCommand Command()
        {
            var command = new SqliteCommand(sql, connection.sqlite);
            foreach (object value in Parameters.values)
                command.Parameters.Add(new SqliteParameter { Value = value });
            return command;
        }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Command().ExecuteReader()); }
        public int ExecuteNonQuery() { return Command().ExecuteNonQuery(); }

        /// <summary>
        /// An empty body here, unlike System.Data.OleDb, whose OleDbCommand releases its resources
        /// on Dispose.
        /// </summary>
        public void Dispose() { }
    }

    public class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }
        public int FieldCount { get { return reader.FieldCount; } }
        public int GetInt32(int i) { return reader.GetInt32(i); }
        public float GetFloat(int i) { return reader.GetFloat(i); }
        public object GetValue(int i) { return reader.GetValue(i); }
        public void Close() { reader.Close(); }
        public void Dispose() { reader.Dispose(); }
    }
}
