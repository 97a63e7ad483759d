using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>
        /// Live (not cancelled) sales invoices narrowed by BillSeriesId, BillSlNo, CustId and LocId (0 = all): one row
        /// per invoice, or with lines one row per line carrying its header.
        /// </summary>
        DataSet Invoices(SalesInvoiceModel model, string dbName, bool lines)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.SalesMainId, m.BillSeriesId, m.BillSlNo, IFNULL(b.BillDescription, '') AS BillDescription,
                m.PayType, m.LPONumber, m.InvTerms, m.DueDate, m.LocId, IFNULL(l.LocationName, '') AS LocationName, m.JobNumber,
                IFNULL(pj.JobCode, '') AS JobCode, m.CashAdvance AS PdtCashAdvance, m.BillDiscount AS bildisc, " +
                SalesOrderModel.TotalColumns + ", " + SalesOrderModel.NameColumns +
                (lines ? ", s.SalesSubId, s.LocnId, IFNULL(i.Weight, 0) AS IWeight, " + SalesOrderModel.AmountColumns + ", " + SalesOrderModel.ItemColumns : "") +
                " FROM Inv_SalesMain m LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId" + SalesOrderModel.NameJoins + SalesOrderModel.PlaceJoins +
                (lines ? " JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId" + SalesOrderModel.ItemJoin : "") +
                @" WHERE m.DelFlag = 1 AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId) AND (@BillSlNo = 0 OR m.BillSlNo = @BillSlNo)
                AND (@CustId = 0 OR m.CustId = @CustId) AND (@LocId = 0 OR m.LocId = @LocId)
                ORDER BY m.BillSeriesId, m.BillSlNo" + (lines ? ", s.SalesSubId" : ""), model);
        }

        /// <summary>Stock (opening + in - out) of ProductId at each live location, or only at LocId when given, in location order.</summary>
        public DataSet GetQuantitybyLocation(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT l.LocationId, IFNULL(st.Stock_OpeningQty + st.Stock_InQty - st.Stock_OutQty, 0) AS Stock_TotLoseQty
                FROM Mst_Location l LEFT JOIN Inv_Stock st ON st.Stock_deptId = l.LocationId AND st.Stock_Item_Id = @ProductId
                WHERE l.DelFlag = 1 AND (@LocId = 0 OR l.LocationId = @LocId) ORDER BY l.LocationId", model);
        }

        /// <summary>Live sales invoices with their lines, one row per line, for a delivery order.</summary>
        public DataSet SalesGetandGetsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Lines of the live sales invoices (filters BillSeriesId, BillSlNo, CustId, LocId) with item cost, bins and weight.</summary>
        public DataSet SalesInvoiceGetProducts(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Lines of the live sales invoices for a delivery order.</summary>
        public DataSet SalesInvoiceGetProductsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Headers of the live sales invoices with series, location, salesman, area, currency and job names.</summary>
        public DataSet SalesInvoiceRecall(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, false);
        }

        /// <summary>Headers of the sales invoices that can still be taken into a delivery order (live ones).</summary>
        public DataSet SalesInvoiceRecallDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, false);
        }
    }
}
