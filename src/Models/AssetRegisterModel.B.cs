using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class AssetRegisterModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet AssetRegisterGetandGets(AssetRegisterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet AssetRegisterInsertandUpdate(AssetRegisterModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
