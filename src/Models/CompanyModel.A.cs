using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CompanyModel
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet BusinessTypeGetandGets(CompanyModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
