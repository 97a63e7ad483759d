using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class InvReportModel
    {
        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet SubAreaGetforArea(AreaMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
