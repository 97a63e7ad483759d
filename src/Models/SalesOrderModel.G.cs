using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesOrderModel
    {
        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet SalesOrderGetProducts(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet SalesOrderGetProductsDeliveryOrder(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet SalesOrderGetProductsSalesInv(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet SalesOrderGetandGetsDeliveryOrder(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet SalesOrderGetandGetsSalesInv(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet SalesOrderRecall(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet SalesOrderRecallDeliveryOrder(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.8.cs.</summary>
        public DataSet SalesOrderRecallSalesInv(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
