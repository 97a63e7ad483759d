using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SubGroupMaster
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet SubGroupGetandGets(SubGroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet SubGroupInsertandUpdate(SubGroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
