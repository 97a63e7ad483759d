using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesModels
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet SalesmanGetandGets(SalesModels model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet SalesmanInsertandUpdate(SalesModels model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet UserSalesmanGetandGets(SalesModels model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
