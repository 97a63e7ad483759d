using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SalesOrderModel
    {
        public decimal Amount { get; set; }
        public string Area { get; set; }
        public int AreaId { get; set; }
        public string Attention { get; set; }
        public decimal AvgCost { get; set; }
        public string Batch { get; set; }
        public string BatchSNo { get; set; }
        public int BelowCostFlag { get; set; }
        public string BillSeriesId { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string Comments { get; set; }
        public string Currency { get; set; }
        public int CurrencyId { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public string Delivery { get; set; }
        public string DepartmentName { get; set; }
        public int DeptId { get; set; }
        public decimal DesignRate { get; set; }
        public string EndTime { get; set; }
        public string EnqNo { get; set; }
        public string ExpectedDate { get; set; }
        public decimal FCAmount { get; set; }
        public decimal FCGrandTotal { get; set; }
        public decimal FcProdDisc { get; set; }
        public decimal FcProdRate { get; set; }
        public decimal FCTaxableAmount { get; set; }
        public decimal FCTaxAmount { get; set; }
        public decimal FCTotalDiscount { get; set; }
        public decimal FCTotTax { get; set; }
        public decimal FCTotTaxable { get; set; }
        public decimal GrandTotal { get; set; }
        public string InvDate { get; set; }
        public string InvTerms { get; set; }
        public string JobCode { get; set; }
        public int JobNumber { get; set; }
        public string Location { get; set; }
        public int LocId { get; set; }
        public int LocnId { get; set; }
        public string LOTNo { get; set; }
        public string LPONumber { get; set; }
        public int OrderNo { get; set; }
        public string PayType { get; set; }
        public string PhoneNumber { get; set; }
        public decimal ProdDisc { get; set; }
        public decimal ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string QtnNo { get; set; }
        public string QtnSubId { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string SalesMan { get; set; }
        public int SalesManId { get; set; }
        public string SalesNo { get; set; }
        public int SalesOrderMainId { get; set; }
        public int SalesOrderSubId { get; set; }
        public string StartTime { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public string TRNNumber { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }


        const string OrderHeads = @"SELECT m.*, " + OrderDocument.Names + @", IFNULL(j.JobCode, '') AS JobCode
            FROM Inv_SalesOrderMain m " + OrderDocument.Joins + @" LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber
            WHERE m.DelFlag = 1 AND (@OrderNo = 0 OR m.OrderNo = @OrderNo) AND (@CustId = 0 OR m.CustId = @CustId)";

        /// <summary>Live sales orders (one row each) for the order number popup, narrowed by order number and customer.</summary>
        public DataSet OrderNoSearch(SalesOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, OrderHeads + " ORDER BY m.OrderNo DESC", model);
        }

        /// <summary>Lines of the live sales orders, each repeating its header, narrowed by order number and customer.</summary>
        public DataSet SalesOrderGetandGets(SalesOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT h.*, s.* FROM (" + OrderHeads + @") h
                JOIN Inv_SalesOrderSub s ON s.SalesOrderMainId = h.SalesOrderMainId AND s.DelFlag = 1
                ORDER BY h.OrderNo, s.SalesOrderSubId", model);
        }

        /// <summary>Saves a sales order (OrderNo 0: new, numbered from the SalesOrder series; else replaces it); Status, OrderNo.</summary>
        public DataSet SalesOrderInsertandUpdate(DataTable model, string dbName)
        {
            return OrderDocument.Save(dbName, model, OrderDocument.Order, false);
        }

        /// <summary>Saves a press sales order: a sales order whose lines also carry start and end time and design rate.</summary>
        public DataSet SalesOrderPressInsertandUpdate(DataTable model, string dbName)
        {
            return OrderDocument.Save(dbName, model, OrderDocument.Order, false);
        }


        // Pieces shared by the document reads: header m, line s, item i.

        /// <summary>Item columns of the line s: average cost, lot, bins, below-cost and tax-inclusive flags.</summary>
        internal const string ItemColumns = @"IFNULL(i.AvgCost, 0) AS AvgCost, '' AS LOTNo, i.BinA, i.BinB, i.BinC, i.BinD, i.BinE, i.BinF,
            i.BinG, i.BinH, i.Model2, IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag, 0 AS InclTax";

        /// <summary>ItemColumns for lines s that keep their lot (Batch): the lot read from the line.</summary>
        internal static readonly string LotItemColumns = ItemColumns.Replace("'' AS LOTNo", "IFNULL(s.Batch, '') AS LOTNo");

        internal const string ItemJoin = " LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId";

        /// <summary>Amount columns of the line s.</summary>
        internal const string AmountColumns = @"s.ProductId, s.ProductCode, s.ProductDescr, s.UnitId, s.UnitName, s.ProdQty, s.ProdRate,
            s.FcProdRate, s.ProdDisc, s.FcProdDisc, s.TaxableAmount, s.FCTaxableAmount, s.TaxId, s.TaxPercent, s.TaxAmount, s.FCTaxAmount,
            s.Amount, s.FCAmount";

        /// <summary>Totals of the header m.</summary>
        internal const string TotalColumns = @"m.CurrencyId, m.CurrencyRate, m.GrandTotal, m.FCGrandTotal, m.TotalDiscount, m.FCTotalDiscount,
            m.TotalTaxable, m.FCTotTaxable, m.TotalTax, m.FCTotTax, m.Remarks, m.DeptId, m.UserId, m.CustId, m.CustAddress,
            m.CustName AS CustoName, m.InvDate, m.SalesManId, m.AreaId";

        /// <summary>Salesman, area and currency names of the header m, under the given column names.</summary>
        internal static string Names(string salesman, string area)
        {
            return "IFNULL(sm.FirstName, '') AS " + salesman + ", IFNULL(ar.Name, '') AS " + area + ", IFNULL(cu.CurrencyName, '') AS CurrencyName";
        }

        internal static readonly string NameColumns = Names("FirstName", "Name");

        internal const string NameJoins = @" LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId LEFT JOIN Mst_Area ar ON ar.AreaId = m.AreaId
            LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId";

        internal const string PhoneColumn = "IFNULL(c.PhoneNumber, '') AS PhoneNumber, IFNULL(c.TRNNumber, '') AS TRNNumber";
        internal const string PhoneJoin = " LEFT JOIN Mst_Customer c ON c.CustId = m.CustId";

        internal const string PlaceJoins = @" LEFT JOIN Mst_Location l ON l.LocationId = m.LocId
            LEFT JOIN Mst_ProjectJob pj ON pj.ProjectJobId = m.JobNumber";

        /// <summary>
        /// Live (not cancelled) sales orders narrowed by OrderNo, CustId and LocId (0 = all): one row per order,
        /// or with lines one row per line carrying its header.
        /// </summary>
        DataSet Orders(SalesOrderModel model, string dbName, bool lines)
        {
            return SqlHelper.Fill(dbName, "SELECT m.SalesOrderMainId, m.OrderNo, m.PayType, m.LPONumber, m.InvTerms, m.ExpectedDate, m.LocId, " +
                @"IFNULL(l.LocationName, '') AS LocationName, m.JobNumber, IFNULL(pj.JobCode, '') AS JobCode, m.Attention, m.Subject,
                m.Comments, m.Delivery, " + TotalColumns + ", " + NameColumns +
                (lines ? ", s.SalesOrderSubId, s.LocnId, s.DesignRate, " + AmountColumns + ", " + LotItemColumns + ", " + PhoneColumn : "") +
                " FROM Inv_SalesOrderMain m" + NameJoins + PlaceJoins +
                (lines ? " JOIN Inv_SalesOrderSub s ON s.SalesOrderMainId = m.SalesOrderMainId" + ItemJoin + PhoneJoin : "") +
                @" WHERE m.DelFlag = 1 AND (@OrderNo = 0 OR m.OrderNo = @OrderNo) AND (@CustId = 0 OR m.CustId = @CustId)
                AND (@LocId = 0 OR m.LocId = @LocId) ORDER BY m.OrderNo" + (lines ? ", s.SalesOrderSubId" : ""), model);
        }

        /// <summary>Headers of the live sales orders (filters OrderNo, CustId, LocId) with location, salesman, area, currency and job names.</summary>
        public DataSet SalesOrderRecall(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, false);
        }

        /// <summary>Lines of the live sales orders (filters as above).</summary>
        public DataSet SalesOrderGetProducts(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, true);
        }

        /// <summary>Headers of the sales orders that can still be taken into a sales invoice (live ones).</summary>
        public DataSet SalesOrderRecallSalesInv(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, false);
        }

        /// <summary>Live sales orders with their lines, one row per line, for a sales invoice.</summary>
        public DataSet SalesOrderGetandGetsSalesInv(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, true);
        }

        /// <summary>Lines of the live sales orders, with item cost, bins and below-cost flag, for a sales invoice.</summary>
        public DataSet SalesOrderGetProductsSalesInv(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, true);
        }

        /// <summary>Headers of the sales orders that can still be taken into a delivery order (live ones).</summary>
        public DataSet SalesOrderRecallDeliveryOrder(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, false);
        }

        /// <summary>Live sales orders with their lines, one row per line, for a delivery order.</summary>
        public DataSet SalesOrderGetandGetsDeliveryOrder(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, true);
        }

        /// <summary>Lines of the live sales orders for a delivery order.</summary>
        public DataSet SalesOrderGetProductsDeliveryOrder(SalesOrderModel model, string dbName)
        {
            return Orders(model, dbName, true);
        }


        /// <summary>Live sales orders, one row each, newest first, narrowed by period (InvDate..DueDate), customer, department and location.</summary>
        public DataSet SalesOrderGetList(SalesOrderModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesOrderMain", "m.OrderNo, IFNULL(m.LPONumber, '') AS LPONumber", "BillSeriesId", "LocId", "", "", model);
        }

    }
}
