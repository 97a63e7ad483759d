using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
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
    }
}
