using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CustomerEnquiryModel
    {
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
