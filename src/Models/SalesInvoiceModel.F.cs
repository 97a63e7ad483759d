using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet CustomerDueDateChecking(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet CustomerProductDetailsSearch(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet DeliveryNoSearch(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet DeliveryOrderTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet GarageNameSearch(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet IMEISalesTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet IMEISalesTransPopup(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet PackingHistoryCopyGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet PackingHistoryGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet PackingHistoryLTCopyGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet PackingHistoryView(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet SalesGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet SalesGetandGetsCashCollection(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.4.cs.</summary>
        public DataSet SalesTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet SerialNoSearch(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
