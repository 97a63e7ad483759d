using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesOrderModel
    {
        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet OrderNoSearch(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet SalesOrderGetandGets(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet SalesOrderInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.6.cs.</summary>
        public DataSet SalesOrderPressInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
