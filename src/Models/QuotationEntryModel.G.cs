using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class QuotationEntryModel
    {
        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet QuotationEntryGetProducts(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet QuotationEntryGetProductsSalesOrder(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet QuotationEntryGetandGetsSalesOrder(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet QuotationEntryRecallSalesOrder(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
