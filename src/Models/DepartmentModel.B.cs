using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DepartmentModel
    {
        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet DepartmentGetandGets(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.3.cs.</summary>
        public DataSet DepartmentInsertandUpdate(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
