using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class LocationModel
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet LocationInsertandUpdate(LocationModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet LocationGetandGets(LocationModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet UserLocationGetandGets(LocationModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
