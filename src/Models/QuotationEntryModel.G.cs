using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class QuotationEntryModel
    {
        /// <summary>
        /// Live (current revision, not cancelled) quotations narrowed by QuotationNo and CustId (0 = all): one row
        /// per quotation, or with lines one row per line carrying its header.
        /// </summary>
        DataSet Quotations(QuotationEntryModel model, string dbName, bool lines)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.QuotationEntryMainId, m.QuotationNo, m.QuotationCount, IFNULL(m.EnquiryNo, '') AS EnquiryNo,
                m.PhoneNumber, m.DocNumber, m.Subjects, m.Attention, m.Location, m.QDays, " + SalesOrderModel.TotalColumns + ", " +
                SalesOrderModel.Names("Salesman", "AreaName") +
                (lines ? ", s.QuotationEntrySubId, " + SalesOrderModel.AmountColumns + ", " + SalesOrderModel.ItemColumns : "") +
                " FROM Inv_QuotationMain m" + SalesOrderModel.NameJoins +
                (lines ? " JOIN Inv_QuotationSub s ON s.QuotationEntryMainId = m.QuotationEntryMainId" + SalesOrderModel.ItemJoin : "") +
                @" WHERE m.DelFlag = 1 AND (@QuotationNo = 0 OR m.QuotationNo = @QuotationNo) AND (@CustId = 0 OR m.CustId = @CustId)
                ORDER BY m.QuotationNo" + (lines ? ", s.QuotationEntrySubId" : ""), model);
        }

        /// <summary>Lines of the live quotations (filters QuotationNo, CustId) with item cost, bins and below-cost flag.</summary>
        public DataSet QuotationEntryGetProducts(QuotationEntryModel model, string dbName)
        {
            return Quotations(model, dbName, true);
        }

        /// <summary>Lines of the live quotations for pulling into a sales order.</summary>
        public DataSet QuotationEntryGetProductsSalesOrder(QuotationEntryModel model, string dbName)
        {
            return Quotations(model, dbName, true);
        }

        /// <summary>Live quotations with their lines, one row per line, for a sales order.</summary>
        public DataSet QuotationEntryGetandGetsSalesOrder(QuotationEntryModel model, string dbName)
        {
            return Quotations(model, dbName, true);
        }

        /// <summary>Headers of the quotations that can still be taken into a sales order (live ones).</summary>
        public DataSet QuotationEntryRecallSalesOrder(QuotationEntryModel model, string dbName)
        {
            return Quotations(model, dbName, false);
        }
    }
}
