using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CurrencyModels
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet CurrencyGetandGets(CurrencyModels model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet CurrencyInsertandUpdate(CurrencyModels model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
