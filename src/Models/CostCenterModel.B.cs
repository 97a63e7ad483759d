using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CostCenterModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet CostCenterGetandGets(CostCenterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet CostCenterInsertandUpdate(CostCenterModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
