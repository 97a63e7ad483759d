using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CustomerEnquiryModel
    {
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
    }
}
