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

        /// <summary>The file types that an upload may keep under the web root (lower case, with the dot).</summary>
        public static readonly string[] UploadTypes = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".txt", ".csv" };
    }
}
