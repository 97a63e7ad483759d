using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>Insert-or-update of one master row, shared by the area, driver, reminder and project job models.</summary>
    internal static class SavedRow
    {
        /// <summary>
        /// Inserts a row of table when id is 0, else updates the row whose key is id; answers Status
        /// ('Saved' or 'Updated') and the row's id under idColumn. columns lists "Column=Property" pairs
        /// split by ';' ("Column" alone when both are named alike; a value holding '@' is SQL).
        /// </summary>
        internal static DataSet Save(string dbName, string table, string key, int id, string idColumn, string columns, object model)
        {
            var pairs = columns.Split(';').Select(c => c.Trim().Split(new[] { '=' }, 2)).ToList();
            Func<string[], string> value = p => p.Length == 1 ? "@" + p[0] : p[1].Contains("@") ? p[1] : "@" + p[1];
            string sql = id == 0
                ? "INSERT INTO " + table + " (" + string.Join(", ", pairs.Select(p => p[0])) + ") VALUES (" + string.Join(", ", pairs.Select(value))
                  + "); SELECT 'Saved' AS Status, last_insert_rowid() AS " + idColumn
                : "UPDATE " + table + " SET " + string.Join(", ", pairs.Select(p => p[0] + " = " + value(p))) + " WHERE " + key
                  + " = @RowId; SELECT 'Updated' AS Status, @RowId AS " + idColumn;
            return SqlHelper.Fill(dbName, sql, model, new { RowId = id });
        }
    }
}
