using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class BillSeriesModel
    {
        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet BillSeriesGetandGets(BillSeriesModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet BillSeriesSalesReturnGetandGets(BillSeriesModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
