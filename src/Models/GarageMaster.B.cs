using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class GarageMaster
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet GarageGetandGets(GarageMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet GarageInsertandUpdate(GarageMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
