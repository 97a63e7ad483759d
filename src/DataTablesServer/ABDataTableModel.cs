using System.Collections.Generic;

namespace RENRALIN.DataTablesServer
{
    /// <summary>
    /// The server-side grid's request: draw counter, page (start, length), search text and sort.
    /// </summary>
    public class ABDataTableModel<T>
    {
        public int draw { get; set; }
        public int start { get; set; }
        public int length { get; set; }
        public ABDataTableSearch search { get; set; }
        public List<ABDataTableOrder> order { get; set; }
    }

    public class ABDataTableSearch
    {
        public string value { get; set; }
    }

    public class ABDataTableOrder
    {
        /// <summary>Grid column index: 0 is the serial column, 1 the first added column.</summary>
        public int column { get; set; }
        public string dir { get; set; }
    }
}
