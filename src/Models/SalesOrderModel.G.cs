using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesOrderModel
    {
        // Pieces shared by helper G's document reads: header m, line s, item i.

        /// <summary>Item columns of the line s: average cost, lot, bins, below-cost and tax-inclusive flags.</summary>
        internal const string ItemColumns = @"IFNULL(i.AvgCost, 0) AS AvgCost, '' AS LOTNo, i.BinA, i.BinB, i.BinC, i.BinD, i.BinE, i.BinF,
            i.BinG, i.BinH, i.Model2, IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag, 0 AS InclTax";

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
                (lines ? ", s.SalesOrderSubId, s.LocnId, s.DesignRate, " + AmountColumns + ", " + ItemColumns + ", " + PhoneColumn : "") +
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
    }
}
