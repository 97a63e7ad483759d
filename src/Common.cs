using System.Data;

namespace RENRALIN
{
    public static class Common
    {
        /// <summary>An empty table with one text column for each name, in order.</summary>
        public static DataTable CreateTable(params string[] columns)
        {
            var table = new DataTable();
            foreach (string column in columns) table.Columns.Add(column);
            return table;
        }
    }
}
