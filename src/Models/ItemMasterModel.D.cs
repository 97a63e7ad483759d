using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet AutoMobileProductDetailsSearch(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.cs.</summary>
        public DataSet AutomobileProductSearchSales(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.14.cs.</summary>
        public DataSet ItemCodeSearchSales(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet LocationWiseProductQty(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.16.cs.</summary>
        public DataSet MIProductSearch(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet ProductDetailsSearchSalesInvoice(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ProductMultiPriceGetandGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ProductMultiPriceInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ProductRateGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.cs.</summary>
        public DataSet ProductSearchRentCarSales(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.cs.</summary>
        public DataSet ProductSearchSales(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by SalesInvoiceController.cs.</summary>
        public DataSet ProductSearchSalesMobile(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet SubCategoryGetforCategory(SubCategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet SubGroupGetforGroup(SubGroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public string UploadMultipleProductImage(string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
