using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet CustomerSalesGetandGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet ExportSalesDocStatusGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.19.cs.</summary>
        public DataSet ExportSalesDocsSave(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet MobileSalesInvoiceUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.20.cs.</summary>
        public DataSet NonInvSalesInsert(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.20.cs.</summary>
        public DataSet NonInvSalesUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.17.cs.</summary>
        public DataSet SalesGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet SalesInvoceFileDelete(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet SalesInvoceFileInsert(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet SalesInvocieFileGets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.17.cs.</summary>
        public DataSet SalesInvoiceGasTradingUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.18.cs.</summary>
        public DataSet SalesRentCarInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.20.cs.</summary>
        public DataSet Salesbyprojectidgetsandgets(SalesInvoiceModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
