using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class QuotationEntryModel
    {
        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet QuotationEntryDelete(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet QuotationEntryGetandGets(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet QuotationEntryInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet QuotationEntryRecall(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet QuotationEntryUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet QuotationGetRevision(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.5.cs.</summary>
        public DataSet QuotationNoSearch(QuotationEntryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
