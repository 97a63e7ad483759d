using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>
    /// Saving of the documents that move no stock (enquiries, quotations, sales orders): a header row and its
    /// lines from a DataTable whose rows each repeat the header, and the taken-on mark on the lines they came from.
    /// </summary>
    internal static class OrderDocument
    {
        internal class Kind
        {
            public string BillType, Main, Sub, MainId, No, LinkCol, LinkSub, LinkSubId, LinkMain, LinkMainId, LinkStatus;
        }

        internal static readonly Kind Enquiry = new Kind { BillType = "Enquiry", Main = "Inv_EnquiryMain", Sub = "Inv_EnquirySub",
            MainId = "CustEnquiryMainId", No = "EnquiryNo" };
        internal static readonly Kind Quotation = new Kind { BillType = "Quotation", Main = "Inv_QuotationMain", Sub = "Inv_QuotationSub",
            MainId = "QuotationEntryMainId", No = "QuotationNo", LinkCol = "EnqSubId", LinkSub = "Inv_EnquirySub",
            LinkSubId = "CustEnquirySubId", LinkMain = "Inv_EnquiryMain", LinkMainId = "CustEnquiryMainId", LinkStatus = "QtnStatus" };
        internal static readonly Kind Order = new Kind { BillType = "SalesOrder", Main = "Inv_SalesOrderMain", Sub = "Inv_SalesOrderSub",
            MainId = "SalesOrderMainId", No = "OrderNo", LinkCol = "QtnSubId", LinkSub = "Inv_QuotationSub",
            LinkSubId = "QuotationEntrySubId", LinkMain = "Inv_QuotationMain", LinkMainId = "QuotationEntryMainId", LinkStatus = "OrderStatus" };

        /// <summary>Names shown with a header m: customer, salesman, area, currency.</summary>
        internal const string Names = @"IFNULL(NULLIF(m.CustName, ''), IFNULL(c.CustName, '')) AS CustoName, IFNULL(sm.FirstName, '') AS Salesman,
            IFNULL(a.Name, '') AS AreaName, IFNULL(cu.CurrencyName, '') AS CurrencyName, IFNULL(c.TRNNumber, '') AS TRNNumber";
        internal const string Joins = @" LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId
            LEFT JOIN Mst_Area a ON a.AreaId = m.AreaId LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId ";

        /// <summary>
        /// Saves header and lines in one transaction. Number 0 in the first row: a new document numbered from its series;
        /// otherwise the live document of that number gets the header and its lines replaced, or, with revise, is kept
        /// as an old revision (Revised 1, DelFlag 0) and a new revision with QuotationCount + 1 takes its place.
        /// </summary>
        internal static DataSet Save(string dbName, DataTable lines, Kind kind, bool revise)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = lines.Rows[0];
                int no = SalesDocument.Int(head[kind.No]);
                var keys = new Dictionary<string, object>();
                string status = "Saved";
                long id = 0;
                if (no == 0)
                {
                    int seriesId;
                    keys[kind.No] = no = StockLedger.NextNumber(db, null, kind.BillType, out seriesId);
                    keys["BillSeriesId"] = seriesId;
                    keys["QuotationCount"] = 1;
                }
                else
                {
                    DataTable cur = db.Run("SELECT * FROM " + kind.Main + " WHERE DelFlag = 1 AND " + kind.No + " = @no", new { no }).Tables[0];
                    if (cur.Rows.Count == 0) return Answer(db, kind, "NotFound", no);
                    id = Convert.ToInt64(cur.Rows[0][kind.MainId]);
                    keys[kind.No] = no;
                    keys["BillSeriesId"] = cur.Rows[0]["BillSeriesId"];
                    Mark(db, kind, id, 0);
                    status = "Updated";
                    if (revise)
                    {
                        keys["QuotationCount"] = SalesDocument.Int(cur.Rows[0]["QuotationCount"]) + 1;
                        db.Run("UPDATE " + kind.Main + " SET Revised = 1, DelFlag = 0 WHERE " + kind.MainId + " = @id", new { id });
                    }
                    else
                    {
                        keys["QuotationCount"] = cur.Rows[0].Table.Columns.Contains("QuotationCount") ? cur.Rows[0]["QuotationCount"] : 0;
                        var sets = new List<string>();
                        foreach (var c in Columns(db, kind.Main, lines, keys)) sets.Add(c.Key + " = " + c.Value);
                        db.Run("UPDATE " + kind.Main + " SET " + string.Join(", ", sets) + " WHERE " + kind.MainId + " = @id; DELETE FROM "
                            + kind.Sub + " WHERE " + kind.MainId + " = @id", head, keys, new { id });
                    }
                }
                if (id == 0 || revise)
                    id = Convert.ToInt64(db.Scalar(Insert(db, kind.Main, lines, keys) + "; SELECT last_insert_rowid()", head, keys));
                keys[kind.MainId] = id;
                string sub = Insert(db, kind.Sub, lines, keys);
                foreach (DataRow line in lines.Rows) db.Run(sub, line, keys);
                Mark(db, kind, id, 1);
                return Answer(db, kind, status, no);
            });
        }

        /// <summary>Cancels the live document of a number (DelFlag 0) and clears the taken-on mark of its sources; Status 1, or 0 if none.</summary>
        internal static DataSet Cancel(string dbName, Kind kind, int no)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                object id = db.Scalar("SELECT " + kind.MainId + " FROM " + kind.Main + " WHERE DelFlag = 1 AND " + kind.No + " = @no", new { no });
                if (id == null) return db.Run("SELECT 0 AS Status");
                Mark(db, kind, id, 0);
                return db.Run("UPDATE " + kind.Main + " SET DelFlag = 0 WHERE " + kind.MainId + " = @id; UPDATE " + kind.Sub
                    + " SET DelFlag = 0 WHERE " + kind.MainId + " = @id; SELECT 1 AS Status", new { id });
            });
        }

        static DataSet Answer(SqlHelper db, Kind kind, string status, int no)
        {
            return db.Run("SELECT @status AS Status, @no AS " + kind.No, new { status, no });
        }

        /// <summary>Sets the taken-on status of the source lines of document id to flag, and of their headers (any line taken).</summary>
        static void Mark(SqlHelper db, Kind kind, object id, int flag)
        {
            if (kind.LinkCol == null) return;
            string sources = "SELECT " + kind.LinkCol + " FROM " + kind.Sub + " WHERE " + kind.MainId + " = @id";
            db.Run("UPDATE " + kind.LinkSub + " SET " + kind.LinkStatus + " = @flag WHERE " + kind.LinkSubId + " IN (" + sources + ");"
                + " UPDATE " + kind.LinkMain + " SET " + kind.LinkStatus + " = EXISTS (SELECT 1 FROM " + kind.LinkSub + " s WHERE s."
                + kind.LinkMainId + " = " + kind.LinkMain + "." + kind.LinkMainId + " AND s." + kind.LinkStatus + " = 1 AND s.DelFlag = 1)"
                + " WHERE " + kind.LinkMainId + " IN (SELECT " + kind.LinkMainId + " FROM " + kind.LinkSub + " WHERE " + kind.LinkSubId
                + " IN (" + sources + "))", new { id, flag });
        }

        static string Insert(SqlHelper db, string table, DataTable lines, Dictionary<string, object> keys)
        {
            var cols = Columns(db, table, lines, keys);
            return "INSERT INTO " + table + " (" + string.Join(", ", cols.Keys) + ") VALUES (" + string.Join(", ", cols.Values) + ")";
        }

        /// <summary>
        /// The table's columns that the lines or the keys give, each with its value expression: keys as they are,
        /// line values with an empty text taken as the column's default.
        /// </summary>
        static Dictionary<string, string> Columns(SqlHelper db, string table, DataTable lines, Dictionary<string, object> keys)
        {
            var cols = new Dictionary<string, string>();
            foreach (DataRow c in db.Run("PRAGMA table_info(" + table + ")").Tables[0].Rows)
            {
                string name = c["name"].ToString();
                if (Convert.ToInt64(c["pk"]) == 1) continue;
                if (keys.ContainsKey(name) || c["dflt_value"] is DBNull) { if (keys.ContainsKey(name) || lines.Columns.Contains(name)) cols[name] = "@" + name; }
                else if (lines.Columns.Contains(name) && name != "DelFlag") cols[name] = "IFNULL(NULLIF(@" + name + ", ''), " + c["dflt_value"] + ")";
            }
            return cols;
        }
    }
}
