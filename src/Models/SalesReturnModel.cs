using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SalesReturnModel
    {
        public decimal Amount { get; set; }
        public int AreaId { get; set; }
        public decimal AvgCost { get; set; }
        public string Batch { get; set; }
        public string BatchSNo { get; set; }
        public string BillDescription { get; set; }
        public decimal BillDiscount { get; set; }
        public int BillSeries { get; set; }
        public int BillSeriesId { get; set; }
        public int BillSlNo { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string BlSlNo { get; set; }
        public int CurrencyId { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public string Department { get; set; }
        public string DepartmentName { get; set; }
        public int DeptId { get; set; }
        public string DueDate { get; set; }
        public decimal FCAmount { get; set; }
        public decimal FCGrandTotal { get; set; }
        public decimal FcProdDisc { get; set; }
        public decimal FcProdRate { get; set; }
        public decimal FCTaxableAmount { get; set; }
        public decimal FCTaxAmount { get; set; }
        public decimal FCTotalDiscount { get; set; }
        public decimal FCTotTax { get; set; }
        public decimal FCTotTaxable { get; set; }
        public string GarageName { get; set; }
        public decimal GrandTotal { get; set; }
        public string IMEINO { get; set; }
        public string InvDate { get; set; }
        public string InvTerms { get; set; }
        public string JobCode { get; set; }
        public int JobNumber { get; set; }
        public string Location { get; set; }
        public int LocId { get; set; }
        public int LocnId { get; set; }
        public string LPONumber { get; set; }
        public string Otherdescription { get; set; }
        public string PayType { get; set; }
        public string Print { get; set; }
        public decimal ProdDisc { get; set; }
        public int ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string Remarks { get; set; }
        public int ReturnNo { get; set; }
        public decimal RoundFCGrandTotal { get; set; }
        public decimal RoundGrandTotal { get; set; }
        public string SalesMan { get; set; }
        public int SalesManId { get; set; }
        public int SalesSubId { get; set; }
        public string Salesubid { get; set; }
        public string Status { get; set; }
        public string Tax0 { get; set; }
        public string Tax12 { get; set; }
        public string Tax18 { get; set; }
        public string Tax28 { get; set; }
        public string Tax5 { get; set; }
        public string Taxable0 { get; set; }
        public string Taxable12 { get; set; }
        public string Taxable18 { get; set; }
        public string Taxable28 { get; set; }
        public string Taxable5 { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public string TaxId1 { get; set; }
        public string TaxId2 { get; set; }
        public string TaxId3 { get; set; }
        public string TaxId4 { get; set; }
        public string TaxId5 { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalCost { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public string TRNNumber { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public string User { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }


        static readonly SalesDocument Return = new SalesDocument("Inv_SalesReturnMain", "Inv_SalesReturnSub", "SalesReturnMainId", "BillSeries", "ReturnNo", "SalesReturn", "ReturnType", 1);

        const string Saved = "SELECT @Status AS Status, @Number AS ReturnNo";

        /// <summary>Filters of the return lists: series, number, customer and department (0 = all).</summary>
        const string Filters = @"m.DelFlag = 1 AND (@BillSeries = 0 OR m.BillSeries = @BillSeries) AND (@ReturnNo = 0 OR m.ReturnNo = @ReturnNo)
            AND (@CustId = 0 OR m.CustId = @CustId) AND (@DeptId = 0 OR m.DeptId = @DeptId)";

        /// <summary>Lists live returns (header fields) for choosing one, newest first.</summary>
        public DataSet ReturnNoSearch(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.ReturnNo, m.BillSeries, m.InvDate, m.CustId, IFNULL(m.CustName, '') AS CustoName,
                IFNULL(d.DepartmentCode, '') AS DepartmentCode, m.FCGrandTotal
                FROM Inv_SalesReturnMain m LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId
                WHERE " + Filters + " ORDER BY m.SalesReturnMainId DESC", model);
        }

        /// <summary>Returns the lines of live returns, each with its header fields.</summary>
        public DataSet SalesReturnGetandGets(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.BillSeries, m.ReturnNo, m.PayType, m.LPONumber, m.CustId, m.CustAddress,
                IFNULL(m.CustName, '') AS CustoName, m.InvDate, m.InvTerms, m.DueDate, m.LocId, m.SalesManId, m.AreaId, m.CurrencyId,
                m.CurrencyRate, IFNULL(j.JobCode, '') AS JobCode, m.GrandTotal, m.FCGrandTotal, m.TotalDiscount, m.FCTotalDiscount,
                m.TotalTaxable, m.FCTotTaxable, m.TotalTax, m.FCTotTax, m.Remarks, m.DeptId, m.UserId, IFNULL(u.UserName, '') AS UserName,
                s.ProductId, s.ProductCode, s.ProductDescr, s.UnitId, s.ProdQty, s.ProdRate, s.FcProdRate, s.ProdDisc, s.FcProdDisc,
                s.TaxableAmount, s.FCTaxableAmount, s.TaxPercent, s.TaxId, s.TaxAmount, s.FCTaxAmount, s.Amount, s.FCAmount, s.LocnId,
                m.JobNumber, m.BillDiscount, m.TotalCost, s.AvgCost, IFNULL(s.ImeiNo, '') AS IMEINO, IFNULL(i.Otherdescription, '') AS Otherdescription,
                IFNULL(c.TRNNumber, '') AS TRNNumber, m.BillSeriesId, m.BillSlNo AS BillNo, s.SalesSubId,
                IFNULL(d.DepartmentCode, '') AS DepartmentCode, m.RoundGrandTotal, m.RoundFCGrandTotal
                FROM Inv_SalesReturnMain m JOIN Inv_SalesReturnSub s ON s.SalesReturnMainId = m.SalesReturnMainId
                LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId LEFT JOIN Mst_Users u ON u.UserId = m.UserId
                LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber
                LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId
                WHERE " + Filters + " ORDER BY m.SalesReturnMainId, s.SalesReturnSubId", model);
        }

        /// <summary>Saves a sales return (new from the 'SalesReturn' series when ReturnNo is 0, else replaces it) and puts its stock back in.</summary>
        public DataSet SalesReturnInsertandUpdate(DataTable model, string dbName)
        {
            return Return.Save(model, dbName, "Return", Saved);
        }

        /// <summary>Saves a mobile sales return (lines carry IMEINO).</summary>
        public DataSet SalesReturnMobileInsertandUpdate(DataTable model, string dbName)
        {
            return Return.Save(model, dbName, "Mobile", Saved);
        }


        /// <summary>The prints recorded of bills; BillSeriesId, BillSlNo and DeptId narrow them.</summary>
        public DataSet Inv_PrintCountGets(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT Id, IFNULL(BillSeriesId, 0) AS BillSeriesId, IFNULL(BillNo, 0) AS BillNo,
                    IFNULL(DeptId, 0) AS DeptId, IFNULL(UserId, 0) AS UserId, [Print]
                FROM Inv_PrintCount
                WHERE (@BillSeriesId = 0 OR BillSeriesId = @BillSeriesId) AND (@BillSlNo = 0 OR BillNo = @BillSlNo)
                  AND (@DeptId = 0 OR DeptId = @DeptId)
                ORDER BY Id", model);
        }

        /// <summary>Records one print of a bill (BillSeriesId, BillSlNo, DeptId, UserId, Print); answers Status 'Saved'.</summary>
        public DataSet Inv_PrintCountInsert(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"INSERT INTO Inv_PrintCount (BillSeriesId, BillNo, DeptId, UserId, [Print], PrintDate)
                VALUES (@BillSeriesId, @BillSlNo, @DeptId, @UserId, @Print, datetime('now', 'localtime'));
                SELECT 'Saved' AS Status", model);
        }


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
            return Return.Drop(model.BillSeries, model.ReturnNo, dbName, "Cancelled");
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
            DataRow head = model.Rows[0];
            DataTable found = SqlHelper.Fill(dbName, @"SELECT BillSeries FROM Inv_SalesReturnMain
                WHERE (@BillSeries = 0 OR BillSeries = @BillSeries) AND ReturnNo = @ReturnNo AND DelFlag = 1", head).Tables[0];
            if (found.Rows.Count == 0)
                return SqlHelper.Fill(dbName, "SELECT 'Not Found' AS Status, @ReturnNo AS ReturnNo, '' AS ProductCode, '' AS ProductDescr, 0 AS Maxqty", head);
            foreach (DataRow line in model.Rows) line["BillSeries"] = found.Rows[0]["BillSeries"];
            return Return.Save(model, dbName, null, @"SELECT @Status AS Status, r.ReturnNo, r.ProductCode, r.ProductDescr,
                CAST(IFNULL(s.ProdQty, r.ProdQty) - CASE WHEN r.SalesSubId = 0 THEN 0 ELSE IFNULL((SELECT SUM(o.ProdQty) FROM Inv_SalesReturnSub o
                    JOIN Inv_SalesReturnMain om ON om.SalesReturnMainId = o.SalesReturnMainId WHERE o.SalesSubId = r.SalesSubId
                    AND o.SalesReturnMainId <> r.SalesReturnMainId AND o.DelFlag = 1 AND om.DelFlag = 1), 0) END AS INTEGER) AS Maxqty
                FROM Inv_SalesReturnSub r LEFT JOIN Inv_SalesSub s ON s.SalesSubId = r.SalesSubId AND r.SalesSubId <> 0
                WHERE r.SalesReturnMainId = @MainId ORDER BY r.SalesReturnSubId");
        }

        /// <summary>Live invoices of the period (InvDate..DueDate), one row each, with salesman, print count and garage.</summary>
        public DataSet SummaryDashboard(SalesReturnModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo", "BillSeriesId", "LocId", @", IFNULL(sm.FirstName, '') AS SalesMan,
                " + Prints + " AS SummaryPrintFlag, IFNULL(m.GarageName, '') AS GarageName", "", model);
        }

    }
}
