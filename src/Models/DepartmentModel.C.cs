using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DepartmentModel
    {
        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet CustodianGetandGets(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet ResourceAutocomplete(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet ResourceGetandGets(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet ResourceInsertandUpdate(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet UserDepartmentGetandGets(DepartmentModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
