using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class QuotationEntryModel
    {
        public decimal Amount { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public string Attention { get; set; }
        public decimal AvgCost { get; set; }
        public int BelowCostFlag { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string ContactNo { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public int DeptId { get; set; }
        public string DesignationCode { get; set; }
        public string DocNumber { get; set; }
        public int EnqSubId { get; set; }
        public string EnquiryNo { get; set; }
        public string EntryDate { get; set; }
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
        public string Header { get; set; }
        public string InvDate { get; set; }
        public int Location { get; set; }
        public string LOTNo { get; set; }
        public string PhoneNumber { get; set; }
        public decimal ProdDisc { get; set; }
        public decimal ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string QDays { get; set; }
        public int QuotationCount { get; set; }
        public int QuotationEntryMainId { get; set; }
        public int QuotationEntrySubId { get; set; }
        public int QuotationNo { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string Salesman { get; set; }
        public int SalesManId { get; set; }
        public string Status { get; set; }
        public string Subjects { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }


        const string Heads = @"SELECT m.*, " + OrderDocument.Names + " FROM Inv_QuotationMain m " + OrderDocument.Joins + @"
            WHERE (@QuotationNo = 0 OR m.QuotationNo = @QuotationNo) AND (@CustId = 0 OR m.CustId = @CustId)";
        const string Live = Heads + " AND m.DelFlag = 1";

        /// <summary>Cancels the live quotation of QuotationNo and frees its enquiry lines; Status 1, or 0 if there is none.</summary>
        public DataSet QuotationEntryDelete(QuotationEntryModel model, string dbName)
        {
            return OrderDocument.Cancel(dbName, OrderDocument.Quotation, model.QuotationNo);
        }

        /// <summary>
        /// Lines of the live quotations (or, with QuotationCount, of that revision of QuotationNo), each repeating its
        /// header, with the item's cost and bins.
        /// </summary>
        public DataSet QuotationEntryGetandGets(QuotationEntryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT h.*, s.*, s.EnqSubId AS EnquirySubIds, IFNULL(i.AvgCost, 0) AS AvgCost, '' AS LOTNo,
                    IFNULL(i.BinA, '') AS BinA, IFNULL(i.BinB, '') AS BinB, IFNULL(i.BinC, '') AS BinC, IFNULL(i.BinD, '') AS BinD,
                    IFNULL(i.BinE, '') AS BinE, IFNULL(i.BinF, '') AS BinF, IFNULL(i.BinG, '') AS BinG, IFNULL(i.BinH, '') AS BinH,
                    IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag, IFNULL(h.EntryDate, h.InvDate) AS QtnDate, '' AS DesignationCode,
                    IFNULL(c.CustContactNo1, '') AS ContactNo
                FROM (" + Heads + @" AND (m.DelFlag = 1 AND @QuotationCount = 0 OR m.QuotationCount = @QuotationCount AND (m.DelFlag = 1 OR m.Revised = 1))) h
                JOIN Inv_QuotationSub s ON s.QuotationEntryMainId = h.QuotationEntryMainId
                LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId LEFT JOIN Mst_Customer c ON c.CustId = h.CustId
                ORDER BY h.QuotationNo, s.QuotationEntrySubId", model);
        }

        /// <summary>Saves a quotation (QuotationNo 0: new, numbered from the Quotation series; else replaces it); Status, QuotationNo.</summary>
        public DataSet QuotationEntryInsertandUpdate(DataTable model, string dbName)
        {
            return OrderDocument.Save(dbName, model, OrderDocument.Quotation, false);
        }

        /// <summary>Live quotations, one row each, to recall one, narrowed by quotation number and customer.</summary>
        public DataSet QuotationEntryRecall(QuotationEntryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Live + " ORDER BY m.QuotationNo DESC", model);
        }

        /// <summary>Saves the quotation QuotationNo as a new revision (QuotationCount + 1), keeping the old one; Status, QuotationNo.</summary>
        public DataSet QuotationEntryUpdate(DataTable model, string dbName)
        {
            return OrderDocument.Save(dbName, model, OrderDocument.Quotation, true);
        }

        /// <summary>All revisions of the quotation QuotationNo, oldest first.</summary>
        public DataSet QuotationGetRevision(QuotationEntryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Heads + " AND (m.DelFlag = 1 OR m.Revised = 1) ORDER BY m.QuotationNo, m.QuotationCount", model);
        }

        /// <summary>Live quotations, one row each, for the quotation number popup.</summary>
        public DataSet QuotationNoSearch(QuotationEntryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Live + " ORDER BY m.QuotationNo DESC", model);
        }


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
