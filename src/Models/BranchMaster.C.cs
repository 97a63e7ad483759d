using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class BranchMaster
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet BranchGetandGets(BranchMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet BranchInsertandUpdate(BranchMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
