using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet CustomerEnquiryGetList(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet DeliveryOrderListView(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet OrderBouncingInsert(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet PrevoiusUnsavedProductofCustomer(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet QuotationEntryListView(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet SalesGetandGetsSalesretun(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SalesInvoiceGetList(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet SalesInvoiceGetProductsSalesReturn(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet SalesInvoiceRecallSalesreturn(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SalesOrderListView(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet TemporarySalesDelete(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
