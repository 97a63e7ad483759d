using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class TaxModel
    {
        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet TaxGetandGets(TaxModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet TaxInsertandUpdate(TaxModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
