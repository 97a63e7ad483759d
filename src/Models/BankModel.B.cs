using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class BankModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet BankGetandGets(BankModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet BankInsertandUpdate(BankModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
