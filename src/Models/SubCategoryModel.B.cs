using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SubCategoryModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet SubCategoryGetandGets(SubCategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet SubCategoryInsertandUpdate(SubCategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
