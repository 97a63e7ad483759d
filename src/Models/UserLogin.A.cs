using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class UserLogin
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet UserLoginDetailsGet(UserLogin model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet UserLoginHistoryGet(UserLogin model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
