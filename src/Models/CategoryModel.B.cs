using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CategoryModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet CategoryGetandGets(CategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet CategoryInsertandUpdate(CategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet ToolsGetandGets(CategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet ToolsInsertandUpdate(CategoryModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
