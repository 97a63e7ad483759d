using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class VehicleModel
    {
        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet VehicleGetandGets(VehicleModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet VehicleInsertandUpdate(VehicleModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
