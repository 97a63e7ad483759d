using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>Called by SalesInvoiceController.2.cs.</summary>
        public DataSet MobileSalesInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.2.cs.</summary>
        public DataSet PressSalesInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.13.cs.</summary>
        public DataSet PressSalesInvoiceUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.cs.</summary>
        public DataSet SalesInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet SalesInvoiceCancel(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.12.cs.</summary>
        public DataSet SalesInvoiceRentCarDelete(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.12.cs.</summary>
        public DataSet SalesInvoiceRentCarUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.12.cs.</summary>
        public DataSet SalesInvoiceUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.13.cs.</summary>
        public DataSet TemporarySalesInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.2.cs.</summary>
        public DataSet UsedCarSalesInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.13.cs.</summary>
        public DataSet UsedCarSalesInvoiceUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
