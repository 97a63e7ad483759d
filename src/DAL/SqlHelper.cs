using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;

namespace RENRALIN.DAL
{
    /// <summary>
    /// Opens the SQLite database of a dbName (App_Data/dbName.db, created from the embedded schema
    /// when the file does not exist yet), runs one SQL text with parameters into a DataSet (one
    /// table per result set), or runs a batch of them in one transaction.
    /// Parameters come from objects: each public property (or DataRow column, or dictionary key)
    /// binds as @Name; a later object overrides an earlier one.
    /// </summary>
    public class SqlHelper : IDisposable
    {
        static readonly object schemaLock = new object();
        readonly SqliteConnection connection;
        readonly SqliteTransaction transaction;

        SqlHelper(string dbName)
        {
            connection = new SqliteConnection("Data Source=" + DatabasePath(dbName));
            connection.Open();
            transaction = connection.BeginTransaction();
        }

        public static string DatabasePath(string dbName)
        {
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                         ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, dbName + ".db");
            lock (schemaLock)
            {
                if (!File.Exists(path))
                {
                    string schema;
                    using (var s = typeof(SqlHelper).Assembly.GetManifestResourceStream("RENRALIN.DAL.Schema.sql"))
                    using (var reader = new StreamReader(s)) schema = reader.ReadToEnd();
                    string temp = path + ".new";
                    File.Delete(temp);
                    using (var c = new SqliteConnection("Data Source=" + temp))
                    {
                        c.Open();
                        using (var cmd = new SqliteCommand(schema, c)) cmd.ExecuteNonQuery();
                    }
                    File.Move(temp, path);
                }
            }
            return path;
        }

        /// <summary>Runs one SQL text in its own transaction.</summary>
        public static DataSet Fill(string dbName, string sql, params object[] parameters)
        {
            return Batch(dbName, db => db.Run(sql, parameters));
        }

        /// <summary>Runs work in one transaction: committed when it returns, rolled back when it throws.</summary>
        public static T Batch<T>(string dbName, Func<SqlHelper, T> work)
        {
            using (var db = new SqlHelper(dbName))
            {
                T result = work(db);
                db.transaction.Commit();
                return result;
            }
        }

        /// <summary>Runs one SQL text inside the batch and returns its result sets.</summary>
        public DataSet Run(string sql, params object[] parameters)
        {
            var ds = new DataSet();
            using (var cmd = new SqliteCommand(sql, connection, transaction))
            {
                foreach (object source in parameters) Bind(cmd, source);
                using (var reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        var table = ds.Tables.Add();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i);
                            while (table.Columns.Contains(name)) name += "1";
                            table.Columns.Add(name, typeof(object));
                        }
                        while (reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            for (int i = 0; i < values.Length; i++) values[i] = Value(reader, i);
                            table.Rows.Add(values);
                        }
                    } while (reader.NextResult());
                }
            }
            return ds;
        }

        /// <summary>First column of the first row of the SQL's first result, or null.</summary>
        public object Scalar(string sql, params object[] parameters)
        {
            var ds = Run(sql, parameters);
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
        }

        static object Value(SqliteDataReader reader, int i)
        {
            try { return reader.GetValue(i); }
            catch (FormatException) { return reader.GetString(i); }
        }

        static void Bind(SqliteCommand cmd, object source)
        {
            if (source == null) return;
            var row = source as DataRow;
            var dictionary = source as IDictionary;
            if (row != null)
                foreach (DataColumn column in row.Table.Columns) Set(cmd, column.ColumnName, row[column]);
            else if (dictionary != null)
                foreach (DictionaryEntry entry in dictionary) Set(cmd, entry.Key.ToString(), entry.Value);
            else
                foreach (PropertyInfo p in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.GetIndexParameters().Length == 0 && p.CanRead) Set(cmd, p.Name, p.GetValue(source, null));
        }

        static void Set(SqliteCommand cmd, string name, object value)
        {
            if (value is Array && !(value is byte[])) return;
            if (value != null && !(value is string) && value is IEnumerable) return;
            string key = "@" + name;
            if (cmd.Parameters.Contains(key)) cmd.Parameters[key].Value = value ?? DBNull.Value;
            else cmd.Parameters.AddWithValue(key, value ?? DBNull.Value);
        }

        public void Dispose()
        {
            transaction.Dispose();
            connection.Dispose();
        }
    }
}
