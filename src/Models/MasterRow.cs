using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>The insert-or-update shared by the masters that save one row from their model.</summary>
    internal static class MasterRow
    {
        /// <summary>
        /// Inserts a row into table when id is 0, else updates the row with that id, taking every column from the
        /// model's property of the same name ("Column=Property" where they differ; a value holding '@' is SQL).
        /// Answers one row: Status (insertedStatus or 'Updated') and the row's id, named idName (default: the id
        /// column's name).
        /// </summary>
        public static DataSet Save(string dbName, string table, string idColumn, long id, string columns, object model,
            string idName = null, string insertedStatus = "Inserted")
        {
            idName = idName ?? idColumn;
            var pairs = Regex.Split(columns, @",(?![^(]*\))").Select(c => c.Split(new[] { '=' }, 2))
                .Select(p => new { Column = p[0].Trim(), Parameter = p.Length == 2 && p[1].Contains("@") ? p[1].Trim() : "@" + p[p.Length - 1].Trim() })
                .ToList();
            string sql = id == 0
                ? "INSERT INTO " + table + " (" + string.Join(", ", pairs.Select(p => p.Column)) + ") VALUES ("
                  + string.Join(", ", pairs.Select(p => p.Parameter)) + "); SELECT '" + insertedStatus + "' AS Status, last_insert_rowid() AS " + idName
                : "UPDATE " + table + " SET " + string.Join(", ", pairs.Select(p => p.Column + " = " + p.Parameter))
                  + " WHERE " + idColumn + " = @SavedId; SELECT 'Updated' AS Status, @SavedId AS " + idName;
            return SqlHelper.Fill(dbName, sql, model, new { SavedId = id });
        }

        /// <summary>A number sent as text; empty or not a number is 0.</summary>
        public static long Id(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id : 0;
        }
    }
}
