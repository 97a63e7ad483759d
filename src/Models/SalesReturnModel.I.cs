using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
        /// <summary>How many times the invoice m was printed (Inv_PrintCount).</summary>
        const string Prints = "(SELECT COUNT(*) FROM Inv_PrintCount p WHERE p.BillSeriesId = m.BillSeriesId AND p.BillNo = m.BillSlNo)";

        /// <summary>
        /// Live invoices of the period (InvDate..DueDate) with, per item, the quantity sold (summed), bins, print count and garage;
        /// narrowed by customer, department and location.
        /// </summary>
        public DataSet ItemwiseDashboard(SalesReturnModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo", "BillSeriesId", "LocId", @", IFNULL(sm.FirstName, '') AS SalesMan, s.ProductId,
                s.ProductCode, s.ProductDescr, CAST(SUM(s.ProdQty) AS INTEGER) AS ProdQty, " + Prints + " AS PrintFlag, " + IListSql.Bins + @",
                IFNULL(m.GarageName, '') AS GarageName", " JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId AND s.DelFlag = 1 LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId",
                model, "GROUP BY m.SalesMainId, s.ProductId ORDER BY m.SalesMainId DESC, s.ProductId");
        }

        /// <summary>Live invoices of the period (InvDate..DueDate), one row each, with how many times each was printed.</summary>
        public DataSet PH_Dashboard(SalesReturnModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo", "BillSeriesId", "LocId", ", " + Prints + " AS Print", "", model);
        }

        /// <summary>Cancels the live return ReturnNo (of series BillSeries, any when 0): marks it DelFlag 0 and takes back the stock it
        /// brought in; answers the return's series and number as BillSeriesId, BillSlNo and Status 'Cancelled' (or 'Not Found').</summary>
        public DataSet SalesReturnCancel(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataTable found = Find(db, model.BillSeries, model.ReturnNo);
                if (found.Rows.Count == 0)
                    return db.Run("SELECT @BillSeries AS BillSeriesId, @ReturnNo AS BillSlNo, 'Not Found' AS Status", model);
                object mainId = TakeBack(db, found.Rows[0]);
                return db.Run(@"UPDATE Inv_SalesReturnMain SET DelFlag = 0 WHERE SalesReturnMainId = @mainId;
                    UPDATE Inv_SalesReturnSub SET DelFlag = 0 WHERE SalesReturnMainId = @mainId;
                    SELECT BillSeries AS BillSeriesId, ReturnNo AS BillSlNo, 'Cancelled' AS Status FROM Inv_SalesReturnMain WHERE SalesReturnMainId = @mainId",
                    new { mainId });
            });
        }

        /// <summary>Live returns, one row each, newest first, narrowed by period (InvDate..DueDate), customer, department and location.</summary>
        public DataSet SalesReturnGetList(SalesReturnModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesReturnMain", "m.BillSlNo, m.ReturnNo, m.BillSeries, IFNULL(m.LPONumber, '') AS LPONumber",
                "BillSeries", "LocId", "", "", model);
        }

        /// <summary>
        /// Updates the live return BillSeries/ReturnNo of the lines: takes back the stock of its old lines, replaces header and lines, and
        /// puts the new lines' stock in (at the line's LocnId, else LocId). Answers per line Status 'Updated', ReturnNo, ProductCode,
        /// ProductDescr and Maxqty (the invoice line's quantity less what other live returns took back); 'Not Found' when no such return.
        /// </summary>
        public DataSet SalesReturnUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = model.Rows[0];
                DataTable found = Find(db, IListSql.Int(head["BillSeries"]), IListSql.Int(head["ReturnNo"]));
                if (found.Rows.Count == 0)
                    return db.Run("SELECT 'Not Found' AS Status, @ReturnNo AS ReturnNo, '' AS ProductCode, '' AS ProductDescr, 0 AS Maxqty", head);
                DataRow old = found.Rows[0];
                object mainId = TakeBack(db, old);
                db.Run("DELETE FROM Inv_SalesReturnSub WHERE SalesReturnMainId = @mainId", new { mainId });
                Func<Dictionary<string, object>> keep = () => new Dictionary<string, object>
                    { { "BillSeries", old["BillSeries"] }, { "ReturnNo", old["ReturnNo"] }, { "DelFlag", 1 } };
                IListSql.Write(db, "Inv_SalesReturnMain", head, keep(), mainId);
                foreach (DataRow line in model.Rows)
                {
                    object loc = IListSql.Int(line["LocnId"]) != 0 ? line["LocnId"] : head["LocId"];
                    var values = keep();
                    values["SalesReturnMainId"] = mainId;
                    values["LocnId"] = loc;
                    values["AvgCost"] = line["AverageCost"];
                    values["SalesSubId"] = line["Salesubid"];
                    IListSql.Write(db, "Inv_SalesReturnSub", line, values, null);
                    if (IListSql.Int(old["StockFlag"]) == 1 && IListSql.Int(line["ProductId"]) != 0)
                        StockLedger.Move(db, line["ProductId"], loc, IListSql.Dec(line["ProdQty"]), 0);
                }
                return db.Run(@"SELECT 'Updated' AS Status, r.ReturnNo, r.ProductCode, r.ProductDescr,
                    CAST(IFNULL(s.ProdQty, r.ProdQty) - CASE WHEN r.SalesSubId = 0 THEN 0 ELSE IFNULL((SELECT SUM(o.ProdQty) FROM Inv_SalesReturnSub o
                        JOIN Inv_SalesReturnMain om ON om.SalesReturnMainId = o.SalesReturnMainId WHERE o.SalesSubId = r.SalesSubId
                        AND o.SalesReturnMainId <> r.SalesReturnMainId AND o.DelFlag = 1 AND om.DelFlag = 1), 0) END AS INTEGER) AS Maxqty
                    FROM Inv_SalesReturnSub r LEFT JOIN Inv_SalesSub s ON s.SalesSubId = r.SalesSubId AND r.SalesSubId <> 0
                    WHERE r.SalesReturnMainId = @mainId ORDER BY r.SalesReturnSubId", new { mainId });
            });
        }

        /// <summary>Live invoices of the period (InvDate..DueDate), one row each, with salesman, print count and garage.</summary>
        public DataSet SummaryDashboard(SalesReturnModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo", "BillSeriesId", "LocId", @", IFNULL(sm.FirstName, '') AS SalesMan,
                " + Prints + " AS SummaryPrintFlag, IFNULL(m.GarageName, '') AS GarageName", "", model);
        }

        /// <summary>The live return ReturnNo of series (any when 0): its id, series, number and stock flag.</summary>
        static DataTable Find(SqlHelper db, int series, int no)
        {
            return db.Run(@"SELECT SalesReturnMainId, BillSeries, ReturnNo, StockFlag FROM Inv_SalesReturnMain
                WHERE (@series = 0 OR BillSeries = @series) AND ReturnNo = @no AND DelFlag = 1", new { series, no }).Tables[0];
        }

        /// <summary>Takes back out of stock what the live lines of the found return put in (when it moved stock); returns its id.</summary>
        static object TakeBack(SqlHelper db, DataRow found)
        {
            object mainId = found["SalesReturnMainId"];
            if (IListSql.Int(found["StockFlag"]) == 1)
                foreach (DataRow line in db.Run("SELECT ProductId, LocnId, ProdQty FROM Inv_SalesReturnSub WHERE SalesReturnMainId = @mainId AND DelFlag = 1 AND ProductId <> 0",
                    new { mainId }).Tables[0].Rows)
                    StockLedger.Move(db, line["ProductId"], line["LocnId"], 0, IListSql.Dec(line["ProdQty"]));
            return mainId;
        }
    }
}
