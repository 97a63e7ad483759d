using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DeliveryOrderModel
    {
        /// <summary>Called by SalesInvoiceController.18.cs.</summary>
        public DataSet DeliveryOrderCancel(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.18.cs.</summary>
        public DataSet DeliveryOrderGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.18.cs.</summary>
        public DataSet DeliveryOrderGasTradingUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet PackingListGetandGets(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet PackingListInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet PackingListNoSearch(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet PackingListView(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
