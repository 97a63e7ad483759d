using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CustomerEnquiryModel
    {
        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet CustomerEnquiryGetProducts(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet CustomerEnquiryGetandGets(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet CustomerEnquiryGetandGetsQtn(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet CustomerEnquiryInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet EnquiryNoSearch(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet QuotationEnquiryGets(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
