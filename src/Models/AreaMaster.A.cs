using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class AreaMaster
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet AreaGetandGets(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet AreaGroupGetandGets(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet AreaGroupInsertandUpdate(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet AreaInsertandUpdate(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet CharGroupCreation(DataTable model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet DriverMasterInsertandUpdate(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet DrivereGetsandGets(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
