using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>The shape shared by the customer, currency, salesman, branch and unit master saves.</summary>
    internal static class MasterRows
    {
        /// <summary>Runs insertSql when id is 0 and updateSql otherwise (as one SQL text); answers Status ('Saved' or 'Updated') and the row's id as idColumn.</summary>
        public static DataSet Save(string dbName, long id, string idColumn, string insertSql, string updateSql, params object[] parameters)
        {
            var all = new List<object>(parameters) { new { SavedId = id } };
            return SqlHelper.Fill(dbName, id == 0
                ? insertSql + "; SELECT 'Saved' AS Status, last_insert_rowid() AS " + idColumn
                : updateSql + "; SELECT 'Updated' AS Status, @SavedId AS " + idColumn, all.ToArray());
        }

        /// <summary>A number sent as text; empty or not a number is 0.</summary>
        public static long Id(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id : 0;
        }
    }
}
