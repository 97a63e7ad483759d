using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet GetQuantitybyLocation(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet SalesGetandGetsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet SalesInvoiceGetProducts(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.10.cs.</summary>
        public DataSet SalesInvoiceGetProductsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.7.cs.</summary>
        public DataSet SalesInvoiceRecall(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.9.cs.</summary>
        public DataSet SalesInvoiceRecallDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
