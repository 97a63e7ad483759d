using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DesignationModel
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet DesignationGetandGets(DesignationModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet DesignationInsertandUpdate(DesignationModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
