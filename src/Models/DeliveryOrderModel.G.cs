using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DeliveryOrderModel
    {
        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet DeliveryOrderGetProductsSalesInv(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet DeliveryOrderGetandGets(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet DeliveryOrderGetandGetsSalesInv(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet DeliveryOrderInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet DeliveryOrderNoSearch(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet DeliveryOrderRecallSalesInv(DeliveryOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
