using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>
        /// Live invoice lines with their header (m.*), names of its series, customer, location, salesman, area, currency,
        /// department, user and job, and item details; ProdQty is what is still returnable (sold less live returns) and
        /// Status 'Open' while some is, else 'Returned'. Narrowed by SalesMainId, series, number, customer, department.
        /// </summary>
        const string ReturnableLines = @"SELECT x.*, CASE WHEN x.ProdQty > 0 THEN 'Open' ELSE 'Returned' END AS Status FROM (
            SELECT m.*, " + IListSql.Names + @", IFNULL(sm.FirstName, '') AS SalesMan, IFNULL(a.Name, '') AS Name,
                IFNULL(cu.CurrencyName, '') AS CurrencyName, IFNULL(j.JobCode, '') AS JobCode, s.SalesSubId, s.ProductId, s.ProductCode,
                s.ProductDescr, s.UnitId, s.UnitName, s.ProdQty - " + IListSql.Returned + @" AS ProdQty, s.ProdRate, s.FcProdRate,
                s.ProdDisc, s.FcProdDisc, s.TaxableAmount, s.FCTaxableAmount, s.TaxPercent, s.TaxId, s.TaxAmount, s.FCTaxAmount, s.Amount,
                s.FCAmount, s.LocnId, s.AvgCost, s.SOSubId AS SoSubId, s.DOrdSubId AS DoSubId, IFNULL(s.ImeiNo, '') AS ImeiNo, s.DesignRate,
                IFNULL(s.Batch, '') AS LOTNo, 0 AS PdtCashAdvance, m.BillDiscount AS bildisc, 0 AS ExcessAmt, IFNULL(i.HsnCode, '') AS hsncode,
                IFNULL(i.Width, 0) AS width, IFNULL(i.Length, 0) AS length, IFNULL(i.Otherdescription, '') AS Otherdescription,
                IFNULL(c.TRNNumber, '') AS TRNNumber, IFNULL(c.PhoneNumber, '') AS PhoneNumber, IFNULL(c.CreditLimit, 0) AS CreditLimit, " + IListSql.Bins + @"
            FROM Inv_SalesMain m JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId AND s.DelFlag = 1
                " + IListSql.Joins + @" LEFT JOIN Mst_Area a ON a.AreaId = m.AreaId LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId
                LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId
            WHERE m.DelFlag = 1 AND (@SalesMainId = 0 OR m.SalesMainId = @SalesMainId) AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId)
                AND (@BillSlNo = 0 OR m.BillSlNo = @BillSlNo) AND (@CustId = 0 OR m.CustId = @CustId) AND (@DeptId = 0 OR m.DeptId = @DeptId)
            ORDER BY m.SalesMainId, s.SalesSubId) x";

        /// <summary>Live enquiries, one row each, narrowed by period (InvDate..DueDate), customer, department and location.</summary>
        public DataSet CustomerEnquiryGetList(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_EnquiryMain", "m.EnquiryNo AS BillSlNo", "BillSeriesId", "Location", "", "", model);
        }

        /// <summary>Live delivery orders, one row each, narrowed like the enquiry list.</summary>
        public DataSet DeliveryOrderListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_DeliveryOrderMain", "m.DeliveryOrderNo AS BillSlNo", "DoSeriesId", "LocId", "", "", model);
        }

        /// <summary>Records items a customer asked for that were not sold (order bouncing), one row per line; Status 'Saved'.</summary>
        public DataSet OrderBouncingInsert(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                foreach (DataRow line in model.Rows)
                    IListSql.Write(db, "Inv_OrderBouncing", line, new Dictionary<string, object>
                        { { "BounceDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }, { "DelFlag", 1 } }, null);
                return db.Run("SELECT 'Saved' AS Status");
            });
        }

        /// <summary>The held (unsaved) sale lines of a customer (CustId, and DeptId unless 0), with stock at the line's location.</summary>
        public DataSet PrevoiusUnsavedProductofCustomer(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT t.BillSeriesId, t.BillSlNo, t.CustId, IFNULL(t.CustName, '') AS CustName, t.CurrencyId AS CurncyId,
                    t.CurrencyRate AS CurncyRate, t.DeptId, t.UserId, t.ProductId, t.ProductCode, t.ProductDescr, t.UnitId, t.UnitName, t.ProdQty,
                    t.ProdRate, t.FcProdRate, t.ProdDisc, t.FcProdDisc, t.TaxableAmount, t.FCTaxableAmount, t.TaxPercent, t.TaxId, t.TaxAmount,
                    t.FCTaxAmount, t.Amount, t.FCAmount, t.LocnId, t.AvgCost, t.OrderNo, t.DeliveryOrderNo, t.SOSubId AS SoSubId,
                    t.DOrdSubId AS DoSubId, IFNULL(i.Otherdescription, '') AS Otherdescription, IFNULL(t.Batch, '') AS LOTNo,
                    IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS Stock_Qty, 0 AS PdtCashAdvance, " + IListSql.Bins + @",
                    IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag
                FROM Inv_TempSales t LEFT JOIN Mst_Item i ON i.ItemId = t.ProductId
                LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = t.ProductId AND k.Stock_deptId = IFNULL(NULLIF(t.LocnId, 0), t.LocId)
                WHERE t.CustId = @CustId AND (@DeptId = 0 OR t.DeptId = @DeptId) ORDER BY t.TempSalesId", model);
        }

        /// <summary>Live quotations (the current revision), one row each, narrowed like the enquiry list.</summary>
        public DataSet QuotationEntryListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_QuotationMain", "m.QuotationNo AS BillSlNo", "BillSeriesId", "Location", "", "", model);
        }

        /// <summary>Lines of live invoices for a sales return, each with its header and what is still returnable.</summary>
        public DataSet SalesGetandGetsSalesretun(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, ReturnableLines, model);
        }

        /// <summary>Live invoices, one row each, narrowed like the enquiry list.</summary>
        public DataSet SalesInvoiceGetList(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo, IFNULL(m.LPONumber, '') AS LPONumber", "BillSeriesId", "LocId",
                ", IFNULL(m.ChassisNo, '') AS ChassisNumber, IFNULL(m.PayType, '') AS Payterms", "", model);
        }

        /// <summary>The still returnable lines of live invoices (ProdQty = sold less returned).</summary>
        public DataSet SalesInvoiceGetProductsSalesReturn(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT * FROM (" + ReturnableLines + ") WHERE ProdQty > 0", model);
        }

        /// <summary>Live invoices that still have something to return, one row each (header fields).</summary>
        public DataSet SalesInvoiceRecallSalesreturn(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT * FROM (" + ReturnableLines + ") WHERE ProdQty > 0 GROUP BY SalesMainId ORDER BY SalesMainId", model);
        }

        /// <summary>Live sales orders, one row each, narrowed like the enquiry list.</summary>
        public DataSet SalesOrderListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesOrderMain", "m.OrderNo AS BillSlNo", "BillSeriesId", "LocId", "", "", model);
        }

        /// <summary>Drops the held sale of a customer (CustId, and DeptId unless 0); Status 'Deleted'.</summary>
        public DataSet TemporarySalesDelete(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"DELETE FROM Inv_TempSales WHERE CustId = @CustId AND (@DeptId = 0 OR DeptId = @DeptId);
                SELECT 'Deleted' AS Status", model);
        }
    }

    /// <summary>SQL pieces and writing shared by helper I's lists, dashboards and return update.</summary>
    internal static class IListSql
    {
        /// <summary>Names of a document header m's customer, series, location, department, salesman and user (joined by Joins).</summary>
        public const string Names = @"IFNULL(NULLIF(m.CustName, ''), IFNULL(c.CustName, '')) AS CustoName, IFNULL(b.BillDescription, '') AS BillDescription,
            IFNULL(l.LocationName, '') AS LocationName, IFNULL(d.DepartmentName, '') AS DepartmentName, IFNULL(sm.FirstName, '') AS FirstName,
            IFNULL(u.UserName, '') AS UserName";

        public const string Joins = @" LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId
            LEFT JOIN Mst_Location l ON l.LocationId = m.LocId LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId
            LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId LEFT JOIN Mst_Users u ON u.UserId = m.UserId ";

        public const string Bins = @"IFNULL(i.BinA, '') AS BinA, IFNULL(i.BinB, '') AS BinB, IFNULL(i.BinC, '') AS BinC, IFNULL(i.BinD, '') AS BinD,
            IFNULL(i.BinE, '') AS BinE, IFNULL(i.BinF, '') AS BinF, IFNULL(i.BinG, '') AS BinG, IFNULL(i.BinH, '') AS BinH";

        /// <summary>Quantity of invoice line s taken back by live returns.</summary>
        public const string Returned = @"IFNULL((SELECT SUM(r.ProdQty) FROM Inv_SalesReturnSub r JOIN Inv_SalesReturnMain rm
            ON rm.SalesReturnMainId = r.SalesReturnMainId WHERE r.SalesSubId = s.SalesSubId AND r.DelFlag = 1 AND rm.DelFlag = 1), 0)";

        /// <summary>
        /// Live headers of table, one row each, newest first: numbers (select list), series description (seriesCol), location
        /// (locCol, as LocId and Location), names, the common header figures, and extra columns; joins after the standard
        /// ones; narrowed by period (InvDate from, DueDate to; empty = open), customer, department and location (LocId).
        /// tail goes after the filters (e.g. GROUP BY).
        /// </summary>
        public static DataSet Fill(string dbName, string table, string numbers, string seriesCol, string locCol, string extra, string joins,
            object model, string tail = "")
        {
            string sql = "SELECT " + numbers + @", IFNULL(m.BillSeriesId, 0) AS BillSeriesId, m.InvDate, IFNULL(m.CustAddress, '') AS CustAddress,
                IFNULL(m.LocId, 0) AS LocId, IFNULL(m.LocId, 0) AS Location, IFNULL(m.DeptId, 0) AS DeptId, IFNULL(m.UserId, 0) AS UserId,
                IFNULL(m.FCGrandTotal, 0) AS FCGrandTotal, IFNULL(m.SalesManId, 0) AS SalesmanId, " + Names + extra + " FROM " + table + " m"
                + Joins + joins + @" WHERE m.DelFlag = 1 AND (IFNULL(@InvDate, '') = '' OR date(m.InvDate) >= date(@InvDate))
                AND (IFNULL(@DueDate, '') = '' OR date(m.InvDate) <= date(@DueDate)) AND (@CustId = 0 OR m.CustId = @CustId)
                AND (@DeptId = 0 OR m.DeptId = @DeptId) AND (@LocId = 0 OR m.LocId = @LocId) " + tail;
            if (tail == "") sql += " ORDER BY m.rowid DESC";
            sql = sql.Replace("m.BillSeriesId", "m." + seriesCol).Replace("m.LocId", "m." + locCol);
            return SqlHelper.Fill(dbName, sql, new { DueDate = "" }, model);
        }

        /// <summary>
        /// Writes row into table (the columns both have; number columns left empty get 0), values overriding row's;
        /// inserts when key is null, else updates the row whose first column is key.
        /// </summary>
        public static void Write(SqlHelper db, string table, DataRow row, Dictionary<string, object> values, object key)
        {
            var names = new List<string>();
            var exprs = new List<string>();
            DataTable columns = db.Run("PRAGMA table_info(" + table + ")").Tables[0];
            foreach (DataRow column in columns.Rows)
            {
                string name = column["name"].ToString();
                if (column["pk"].ToString() != "0" || !(values.ContainsKey(name) || row.Table.Columns.Contains(name))) continue;
                names.Add(name);
                exprs.Add(column["type"].ToString() == "TEXT" ? "@" + name : "IFNULL(NULLIF(@" + name + ", ''), 0)");
            }
            values["Key"] = key;
            db.Run(key == null
                ? "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", exprs) + ")"
                : "UPDATE " + table + " SET " + string.Join(", ", names.ConvertAll(n => n + " = " + exprs[names.IndexOf(n)]))
                    + " WHERE " + columns.Rows[0]["name"] + " = @Key", row, values);
        }

        public static int Int(object value)
        {
            return (int)Dec(value);
        }

        public static decimal Dec(object value)
        {
            decimal d;
            decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d);
            return d;
        }
    }
}
