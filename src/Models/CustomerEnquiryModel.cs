using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class CustomerEnquiryModel
    {
        public decimal Amount { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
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
        public int CurrencyId { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CustAddress { get; set; }
        public int CustEnquiryMainId { get; set; }
        public int CustEnquirySubId { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public int DeptId { get; set; }
        public string DocNumber { get; set; }
        public int EnquiryNo { get; set; }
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
        public int Location { get; set; }
        public string LOTNo { get; set; }
        public string PhoneNumber { get; set; }
        public decimal ProdDisc { get; set; }
        public int ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string Salesman { get; set; }
        public int SalesManId { get; set; }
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


        const string Heads = @"SELECT m.*, " + OrderDocument.Names + " FROM Inv_EnquiryMain m " + OrderDocument.Joins + @"
            WHERE m.DelFlag = 1 AND (@EnquiryNo = 0 OR m.EnquiryNo = @EnquiryNo) AND (@CustId = 0 OR m.CustId = @CustId)";
        const string Lines = "SELECT h.*, s.* FROM (" + Heads + @") h
            JOIN Inv_EnquirySub s ON s.CustEnquiryMainId = h.CustEnquiryMainId AND s.DelFlag = 1";

        /// <summary>Lines of an enquiry not yet taken into a quotation, for the quotation page.</summary>
        public DataSet CustomerEnquiryGetProducts(CustomerEnquiryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Lines + " WHERE s.QtnStatus = 0 ORDER BY h.EnquiryNo, s.CustEnquirySubId", model);
        }

        /// <summary>Lines of the live enquiries, each repeating its header, narrowed by enquiry number and customer.</summary>
        public DataSet CustomerEnquiryGetandGets(CustomerEnquiryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Lines + " ORDER BY h.EnquiryNo, s.CustEnquirySubId", model);
        }

        /// <summary>Enquiry lines not yet quoted, with header, main and line ids, to recall them into a quotation.</summary>
        public DataSet CustomerEnquiryGetandGetsQtn(CustomerEnquiryModel model, string dbName)
        {
            return CustomerEnquiryGetProducts(model, dbName);
        }

        /// <summary>Saves an enquiry (EnquiryNo 0: new, numbered from the Enquiry series; else replaces it); Status, EnquiryNo.</summary>
        public DataSet CustomerEnquiryInsertandUpdate(DataTable model, string dbName)
        {
            return OrderDocument.Save(dbName, model, OrderDocument.Enquiry, false);
        }

        /// <summary>Live enquiries, one row each, for the enquiry number popup.</summary>
        public DataSet EnquiryNoSearch(CustomerEnquiryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Heads + " ORDER BY m.EnquiryNo DESC", model);
        }

        /// <summary>Enquiries with a line not yet quoted, one row each, for the quotation page.</summary>
        public DataSet QuotationEnquiryGets(CustomerEnquiryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Heads + @" AND EXISTS (SELECT 1 FROM Inv_EnquirySub s
                WHERE s.CustEnquiryMainId = m.CustEnquiryMainId AND s.DelFlag = 1 AND s.QtnStatus = 0) ORDER BY m.EnquiryNo DESC", model);
        }


        /// <summary>
        /// Live (not cancelled) customer enquiries narrowed by EnquiryNo, CustId (0 = all) and a part of CustName:
        /// one row per enquiry, or with lines one row per line carrying its header.
        /// </summary>
        DataSet Enquiries(CustomerEnquiryModel model, string dbName, bool lines)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.CustEnquiryMainId, m.EnquiryNo, m.PhoneNumber, m.DocNumber, m.Subject, m.Location, " +
                SalesOrderModel.TotalColumns + ", " + SalesOrderModel.Names("Salesman", "AreaName") +
                (lines ? ", s.CustEnquirySubId, " + SalesOrderModel.AmountColumns + ", " + SalesOrderModel.ItemColumns : "") +
                " FROM Inv_EnquiryMain m" + SalesOrderModel.NameJoins +
                (lines ? " JOIN Inv_EnquirySub s ON s.CustEnquiryMainId = m.CustEnquiryMainId" + SalesOrderModel.ItemJoin : "") +
                @" WHERE m.DelFlag = 1 AND (@EnquiryNo = 0 OR m.EnquiryNo = @EnquiryNo) AND (@CustId = 0 OR m.CustId = @CustId)
                AND IFNULL(m.CustName, '') LIKE '%' || IFNULL(@CustName, '') || '%'
                ORDER BY m.EnquiryNo" + (lines ? ", s.CustEnquirySubId" : ""), model);
        }

        /// <summary>Lines of the live enquiries (filters EnquiryNo, CustId, CustName) with item cost, bins and below-cost flag.</summary>
        public DataSet CustomerEnquiryGetProductsSales(CustomerEnquiryModel model, string dbName)
        {
            return Enquiries(model, dbName, true);
        }

        /// <summary>Live enquiries with their lines, one row per line, for a sales invoice.</summary>
        public DataSet CustomerEnquiryGetandGetsSales(CustomerEnquiryModel model, string dbName)
        {
            return Enquiries(model, dbName, true);
        }

        /// <summary>Headers of the live enquiries for the customer search popup of the sales invoice.</summary>
        public DataSet CustomerSearchPopuPEnqSales(CustomerEnquiryModel model, string dbName)
        {
            return Enquiries(model, dbName, false);
        }

        /// <summary>Headers of the enquiries that can still be taken into a sale (live ones).</summary>
        public DataSet SalesEnquiryGets(CustomerEnquiryModel model, string dbName)
        {
            return Enquiries(model, dbName, false);
        }

        /// <summary>Lines of the live enquiries for a sales invoice.</summary>
        public DataSet SearchCustomerEnquiryProductsInSales(CustomerEnquiryModel model, string dbName)
        {
            return Enquiries(model, dbName, true);
        }

    }
}
