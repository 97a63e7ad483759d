using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class AccountSchedule
    {
        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet AcntGetandGets(AccountSchedule model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
