using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ProjectJobModel
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet JobEstimateGets(ProjectJobModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ProjectJobGetandGets(ProjectJobModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ProjectJobInsertandUpdate(ProjectJobModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
