using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CustomerEnquiryModel
    {
        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet CustomerEnquiryGetProductsSales(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet CustomerEnquiryGetandGetsSales(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet CustomerSearchPopuPEnqSales(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet SalesEnquiryGets(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet SearchCustomerEnquiryProductsInSales(CustomerEnquiryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
