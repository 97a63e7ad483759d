using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DailyClosing
    {
        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet DailyCashCheckInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet DailyCashCollectionGetandGets(DailyClosing model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet DailyClosingInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
