using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet ReturnNoSearch(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet SalesReturnGetandGets(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet SalesReturnInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet SalesReturnMobileInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
