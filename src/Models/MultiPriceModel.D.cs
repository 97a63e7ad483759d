using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class MultiPriceModel
    {
        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet MultiPriceInsertandUpdate(MultiPriceModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
