using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet DocumentUploadGetandGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet DocumentUploadInsertandUpdate(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet UploadTypeGetandGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
