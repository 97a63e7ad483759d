using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet Aspectsinsertandupdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet ItemDetailsGetforExcelImport(DataTable model, object arg1, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet ItemGetandGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet ItemInsertandUpdate(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet LocationWiseQuantityUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet MultiUnitGetandGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet MultiUnitInsertandUpdate(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet UserMultiDeptInsert(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
