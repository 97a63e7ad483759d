using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class EmployeeDivisionModel
    {
        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeDivisionInsertandUpdate(EmployeeDivisionModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeDivisionGetandGets(EmployeeDivisionModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
