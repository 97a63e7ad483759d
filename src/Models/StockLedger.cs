using System;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>
    /// What every document save shares: the next number of its bill series, and the stock it moves
    /// (Inv_Stock, one row per item and location).
    /// </summary>
    public static class StockLedger
    {
        /// <summary>
        /// Takes the next number of the series seriesId, or, when it is 0 or empty, of the first
        /// live series of billType; returns the number and the series id used.
        /// </summary>
        public static int NextNumber(SqlHelper db, object seriesId, string billType, out int usedSeriesId)
        {
            DataSet ds = db.Run(@"SELECT id, StartingNo, CurrentNo FROM Mst_BillSeries
                WHERE DelFlag = 1 AND (id = @seriesId OR (IFNULL(@seriesId, '') IN ('', '0') AND BillType = @billType))
                ORDER BY id LIMIT 1", new { seriesId = Convert.ToString(seriesId), billType });
            if (ds.Tables[0].Rows.Count == 0) throw new InvalidOperationException("No bill series for " + billType);
            DataRow row = ds.Tables[0].Rows[0];
            usedSeriesId = Convert.ToInt32(row["id"]);
            int current, starting;
            int.TryParse(Convert.ToString(row["CurrentNo"]), out current);
            int.TryParse(Convert.ToString(row["StartingNo"]), out starting);
            int next = Math.Max(current + 1, starting);
            db.Run("UPDATE Mst_BillSeries SET CurrentNo = @next WHERE id = @usedSeriesId", new { next = next.ToString(), usedSeriesId });
            return next;
        }

        /// <summary>Adds inQty and outQty to the stock of an item at a location.</summary>
        public static void Move(SqlHelper db, object itemId, object deptId, decimal inQty, decimal outQty)
        {
            db.Run(@"INSERT OR IGNORE INTO Inv_Stock (Stock_Item_Id, Stock_deptId) VALUES (@itemId, @deptId);
                UPDATE Inv_Stock SET Stock_InQty = Stock_InQty + @inQty, Stock_OutQty = Stock_OutQty + @outQty
                WHERE Stock_Item_Id = @itemId AND Stock_deptId = @deptId",
                new { itemId = Convert.ToInt32(Convert.ToDecimal(itemId)), deptId = Convert.ToInt32(Convert.ToDecimal(deptId)), inQty, outQty });
        }
    }
}
