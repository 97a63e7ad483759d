using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class EmployeeModel
    {
        /// <summary>Called by SalesInvoiceController.11.cs.</summary>
        public DataSet DriverGetandGets(EmployeeModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
