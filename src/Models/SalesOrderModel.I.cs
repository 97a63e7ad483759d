using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesOrderModel
    {
        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SalesOrderGetList(SalesOrderModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
