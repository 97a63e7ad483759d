using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet Inv_PrintCountGets(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet Inv_PrintCountInsert(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
