using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class Aspects
    {
        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet AspectsGetandGets(Aspects model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
