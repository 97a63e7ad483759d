using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class QuotationEntryModel
    {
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
    }
}
