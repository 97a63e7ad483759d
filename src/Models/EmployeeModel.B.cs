using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class EmployeeModel
    {
        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet IncrementGetandGets(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeInsertandUpdate(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeFileInsert(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeDocumentDelete(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeGetandGets(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeDocumentsView(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.2.cs.</summary>
        public DataSet EmployeeDocumentGetandGets(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
