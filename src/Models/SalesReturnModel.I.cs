using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet ItemwiseDashboard(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet PH_Dashboard(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet SalesReturnCancel(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SalesReturnGetList(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SalesReturnUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.15.cs.</summary>
        public DataSet SummaryDashboard(SalesReturnModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
