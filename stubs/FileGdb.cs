// Stand-in storage of the host's file workspace: a workspace is a folder (a path ending .gdb)
// whose tables live in one SQLite database, gdb.sqlite, in that folder (Mono's SQLite provider).
// Where clauses pass through to SQLite as given; values go in as parameters. A feature dataset is a named
// group of tables listed in the table GDB_FEATUREDATASETS.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>One workspace folder and its SQLite database (one open connection per folder).</summary>
    internal sealed class FileGdb
    {
        internal const string DatabaseFileName = "gdb.sqlite";
        private static readonly Dictionary<string, FileGdb> mOpen = new Dictionary<string, FileGdb>(StringComparer.Ordinal);
        private readonly SqliteConnection mConnection;
        private SqliteTransaction mEdit;

        internal string PathName { get; private set; }

        private FileGdb(string path)
        {
            PathName = path;
            mConnection = new SqliteConnection("Data Source=" + Path.Combine(path, DatabaseFileName) + ";Version=3;");
            mConnection.Open();
        }

        /// <summary>Opens the workspace of an existing folder; throws when the folder is missing.</summary>
        internal static FileGdb Open(string path)
        {
            string full = Path.GetFullPath(path);
            if (!Directory.Exists(full))
            {
                throw new System.Runtime.InteropServices.COMException("Workspace not found: " + path);
            }
            lock (mOpen)
            {
                FileGdb gdb;
                if (!mOpen.TryGetValue(full, out gdb))
                {
                    gdb = new FileGdb(path);
                    mOpen.Add(full, gdb);
                }
                return gdb;
            }
        }

        /// <summary>The workspace of a catalog path "folder\name" or "folder/name", and the name.</summary>
        internal static FileGdb FromCatalogPath(string catalogPath, out string name)
        {
            int sep = Math.Max(catalogPath.LastIndexOf('\\'), catalogPath.LastIndexOf('/'));
            name = catalogPath.Substring(sep + 1);
            return Open(catalogPath.Substring(0, Math.Max(sep, 0)));
        }

        internal bool IsBeingEdited { get { return mEdit != null; } }

        internal void StartEditing()
        {
            if (mEdit == null) mEdit = mConnection.BeginTransaction();
        }

        internal void StopEditing(bool save)
        {
            if (mEdit == null) return;
            if (save) mEdit.Commit(); else mEdit.Rollback();
            mEdit = null;
        }

        internal List<string> TableNames()
        {
            List<string> names = new List<string>();
            using (IDataReader reader = Command("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name").ExecuteReader())
            {
                while (reader.Read()) names.Add(reader.GetString(0));
            }
            return names;
        }

        /// <summary>The table's name as stored (names match without regard to case), or null.</summary>
        internal string FindTable(string name)
        {
            foreach (string table in TableNames())
            {
                if (string.Equals(table, name, StringComparison.OrdinalIgnoreCase)) return table;
            }
            return null;
        }

        /// <summary>Makes a table: OBJECTID first, then the given "NAME TYPE" columns.</summary>
        internal void CreateTable(string name, params string[] columns)
        {
            Command("CREATE TABLE IF NOT EXISTS \"" + name + "\" (OBJECTID INTEGER PRIMARY KEY AUTOINCREMENT" +
                    (columns.Length > 0 ? ", " + string.Join(", ", columns) : "") + ")").ExecuteNonQuery();
        }

        internal void DropTable(string name)
        {
            Command("DROP TABLE IF EXISTS \"" + name + "\"").ExecuteNonQuery();
        }

        // A feature dataset is a named group of tables, listed in the catalog table GDB_FEATUREDATASETS.
        internal const string DatasetCatalog = "GDB_FEATUREDATASETS";

        internal void AddToFeatureDataset(string dataset, string table)
        {
            Command("CREATE TABLE IF NOT EXISTS " + DatasetCatalog + " (NAME TEXT, MEMBER TEXT)").ExecuteNonQuery();
            DeleteWhereEquals(DatasetCatalog, "MEMBER", table);
            Insert(DatasetCatalog, new Dictionary<string, object> { { "NAME", dataset }, { "MEMBER", table } });
        }

        /// <summary>Each feature dataset's name and its member tables.</summary>
        internal Dictionary<string, List<string>> FeatureDatasets()
        {
            Dictionary<string, List<string>> datasets = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            if (FindTable(DatasetCatalog) == null) return datasets;
            foreach (KeyValuePair<int, object[]> row in Select(DatasetCatalog, ""))
            {
                string name = Convert.ToString(row.Value[0]);
                if (!datasets.ContainsKey(name)) datasets.Add(name, new List<string>());
                datasets[name].Add(Convert.ToString(row.Value[1]));
            }
            return datasets;
        }

        /// <summary>Drops a feature dataset: its member tables and its catalog rows.</summary>
        internal void DropFeatureDataset(string name)
        {
            foreach (string table in FeatureDatasets()[name]) DropTable(table);
            DeleteWhereEquals(DatasetCatalog, "NAME", name);
        }

        private void DeleteWhereEquals(string table, string column, string value)
        {
            SqliteCommand command = Command("DELETE FROM \"" + table + "\" WHERE \"" + column + "\" = @value");
            command.Parameters.AddWithValue("@value", value);
            command.ExecuteNonQuery();
        }

        /// <summary>The table's column names in order (OBJECTID first when the table has it).</summary>
        internal List<string> Columns(string table)
        {
            List<string> columns = new List<string>();
            using (IDataReader reader = Command("PRAGMA table_info(\"" + table + "\")").ExecuteReader())
            {
                while (reader.Read()) columns.Add(reader.GetString(1));
            }
            return columns;
        }

        /// <summary>The rows the where clause selects: each row's rowid and its values by column.</summary>
        internal List<KeyValuePair<int, object[]>> Select(string table, string where)
        {
            List<KeyValuePair<int, object[]>> rows = new List<KeyValuePair<int, object[]>>();
            using (IDataReader reader = Command("SELECT rowid, * FROM \"" + table + "\"" + Where(where) + " ORDER BY rowid").ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount - 1];
                    for (int i = 1; i < reader.FieldCount; i++) values[i - 1] = HostValue(reader.GetValue(i));
                    rows.Add(new KeyValuePair<int, object[]>(Convert.ToInt32(reader.GetValue(0)), values));
                }
            }
            return rows;
        }

        internal int Count(string table, string where)
        {
            return Convert.ToInt32(Command("SELECT COUNT(*) FROM \"" + table + "\"" + Where(where)).ExecuteScalar());
        }

        internal int Delete(string table, string where)
        {
            return Command("DELETE FROM \"" + table + "\"" + Where(where)).ExecuteNonQuery();
        }

        /// <summary>Adds a row of the named values and gives back its OBJECTID.</summary>
        internal int Insert(string table, IDictionary<string, object> values)
        {
            List<string> names = new List<string>();
            List<string> marks = new List<string>();
            SqliteCommand command = Command("");
            foreach (KeyValuePair<string, object> pair in values)
            {
                names.Add("\"" + pair.Key + "\"");
                marks.Add("@p" + marks.Count);
                command.Parameters.AddWithValue(marks[marks.Count - 1], pair.Value ?? DBNull.Value);
            }
            command.CommandText = names.Count == 0
                ? "INSERT INTO \"" + table + "\" DEFAULT VALUES"
                : "INSERT INTO \"" + table + "\" (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")";
            command.ExecuteNonQuery();
            return Convert.ToInt32(Command("SELECT last_insert_rowid()").ExecuteScalar());
        }

        /// <summary>Writes the named values into the row of the given rowid.</summary>
        internal void Update(string table, int oid, IDictionary<string, object> values)
        {
            if (values.Count == 0) return;
            List<string> sets = new List<string>();
            SqliteCommand command = Command("");
            foreach (KeyValuePair<string, object> pair in values)
            {
                sets.Add("\"" + pair.Key + "\" = @p" + sets.Count);
                command.Parameters.AddWithValue("@p" + (sets.Count - 1), pair.Value ?? DBNull.Value);
            }
            command.Parameters.AddWithValue("@oid", oid);
            command.CommandText = "UPDATE \"" + table + "\" SET " + string.Join(", ", sets) + " WHERE rowid = @oid";
            command.ExecuteNonQuery();
        }

        private static string Where(string where)
        {
            return string.IsNullOrEmpty(where) || where.Trim().Length == 0 ? "" : " WHERE " + where;
        }

        /// <summary>SQLite's 64-bit integers come back as the host's 32-bit ones when they fit.</summary>
        private static object HostValue(object value)
        {
            if (value is long && (long)value <= int.MaxValue && (long)value >= int.MinValue) return (int)(long)value;
            return value;
        }

        private SqliteCommand Command(string sql)
        {
            SqliteCommand command = mConnection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = mEdit;
            return command;
        }
    }
}
