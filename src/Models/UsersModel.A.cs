using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class UsersModel
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet UsersGetandGetschat(UsersModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
