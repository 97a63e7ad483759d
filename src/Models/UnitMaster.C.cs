using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class UnitMaster
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet UnitGetandGets(UnitMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet UnitInsertandUpdate(UnitMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
