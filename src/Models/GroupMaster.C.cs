using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class GroupMaster
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet AutomobileGroupGetandGets(GroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet GroupGetandGets(GroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet GroupInsertandUpdate(GroupMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
