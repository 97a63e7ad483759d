using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class PassportModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet PassportGetandGets(PassportModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet PassportInsertandUpdate(PassportModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
