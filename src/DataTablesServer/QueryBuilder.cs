/*
 * Turns a grid definition and one page request into a page of rows with counts. The Add methods
 * only record settings and return the builder for chaining. ExecuteObjectDictionary wraps the base
 * SELECT as subquery q and sends three statements in one Fill call: the total count, the searched
 * count, and the searched, sorted, paged rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.DataTablesServer
{
    /// <summary>
    /// Builds the grid's SELECT from its columns, table section and where text, then searches,
    /// sorts, pages and numbers the rows of one request.
    /// </summary>
    public class QueryBuilder<T>
    {
        /// <summary>
        /// One added column: Expression is the SQL that computes it, Name is its alias in q and its
        /// key in each returned row, and Type decides how the search text is matched.
        /// </summary>
        class Col
        {
            public string Expression, Name, Caption;
            public int Width;
            public ABDataColType Type;
        }

        readonly List<Col> cols = new List<Col>();
        ABDataTableModel<T> model;
        string slnoCaption, defaultSort, tableSection, where;

        public string DownloadName { get; private set; }

        public QueryBuilder<T> AddModel(ABDataTableModel<T> model) { this.model = model; return this; }
        public QueryBuilder<T> AddSlnoCaption(string caption, int width) { slnoCaption = caption; return this; }
        public QueryBuilder<T> AddDefaultSort(string name) { defaultSort = name; return this; }
        public QueryBuilder<T> AddTableSection(string tables) { tableSection = tables; return this; }
        public QueryBuilder<T> AddWhere(string condition) { where = condition; return this; }
        public QueryBuilder<T> AddDownloadName(string name) { DownloadName = name; return this; }

        public QueryBuilder<T> AddCol(string expression, string name, string caption, int width, ABDataColType type)
        {
            cols.Add(new Col { Expression = expression, Name = name, Caption = caption, Width = width, Type = type });
            return this;
        }

        /// <summary>
        /// Rows of the requested page as column name to value, with the serial column numbered from
        /// start + 1; total counts all rows, filtered those that match the search text.
        /// </summary>
        public List<Dictionary<string, object>> ExecuteObjectDictionary(string dbName, out int total, out int filtered)
        {
            // Expression, tableSection and where are pasted into the SQL as they stand. Each Name
            // is bracket-quoted so the outer queries can refer to q.[Name].
            string inner = "SELECT " + string.Join(", ", cols.Select(c => c.Expression + " AS [" + c.Name + "]")) +
                           " FROM " + tableSection + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);
            string search = model == null || model.search == null ? null : (model.search.value ?? "").Trim();
            var conditions = new List<string>();
            decimal number = 0;
            // A search such as "1,250.50" parses to 1250.50 under the invariant culture, and
            // numeric columns are then compared by equality. Text that does not parse leaves
            // numeric columns out of the search.
            bool isNumber = !string.IsNullOrEmpty(search) &&
                            decimal.TryParse(search, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            if (!string.IsNullOrEmpty(search))
                foreach (Col c in cols)
                {
                    // String columns match when the search text occurs anywhere in them; a % or _
                    // typed into the search still acts as a LIKE wildcard.
                    if (c.Type == ABDataColType.String) conditions.Add("CAST(q.[" + c.Name + "] AS TEXT) LIKE '%' || @search || '%'");
                    else if (c.Type == ABDataColType.Numeric && isNumber) conditions.Add("q.[" + c.Name + "] = @number");
                }
            // Conditions are joined with OR, so a row passes when any column matches. No search
            // text means no filter, and filtered then equals total.
            string filter = conditions.Count == 0 ? "" : " WHERE " + string.Join(" OR ", conditions);

            string sort = defaultSort, dir = "ASC";
            if (model != null && model.order != null && model.order.Count > 0)
            {
                int index = model.order[0].column;
                // Grid index 0 is the serial column, and it and out-of-range indexes keep the
                // default sort; index 2, for example, sorts by the second added column. Only the
                // first order entry is used.
                if (index >= 1 && index <= cols.Count) sort = cols[index - 1].Name;
                if (string.Equals(model.order[0].dir, "desc", StringComparison.OrdinalIgnoreCase)) dir = "DESC";
            }
            int start = model == null ? 0 : Math.Max(model.start, 0);
            // A length of 0 or less becomes -1, which SQLite's LIMIT treats as no limit, so the
            // whole filtered set is returned.
            int length = model == null || model.length <= 0 ? -1 : model.length;

            string sql = "SELECT COUNT(*) FROM (" + inner + ") q;\n" +
                         "SELECT COUNT(*) FROM (" + inner + ") q" + filter + ";\n" +
                         "SELECT * FROM (" + inner + ") q" + filter +
                         (string.IsNullOrEmpty(sort) ? "" : " ORDER BY q.[" + sort + "] " + dir) +
                         " LIMIT @length OFFSET @start";
            // Run keeps a table only for statements that return columns, and all three do, so
            // Tables[0], [1] and [2] line up with total, filtered and page.
            DataSet ds = SqlHelper.Fill(dbName, sql, new { search = search ?? "", number, length, start });
            total = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            filtered = Convert.ToInt32(ds.Tables[1].Rows[0][0]);

            var rows = new List<Dictionary<string, object>>();
            // Serial numbers continue from the page offset: with start 20 the rows are numbered
            // 21, 22 and so on.
            int serial = start;
            foreach (DataRow dr in ds.Tables[2].Rows)
            {
                var row = new Dictionary<string, object>();
                row[slnoCaption ?? "SlNo"] = ++serial;
                foreach (Col c in cols) row[c.Name] = dr[c.Name] == DBNull.Value ? null : dr[c.Name];
                rows.Add(row);
            }
            return rows;
        }
    }
}
