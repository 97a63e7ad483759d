using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class CustomerMaster
    {
        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet CustomerGetandGets(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.4.cs.</summary>
        public DataSet CustomerInsertandUpdate(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet CustomerSupplierLinking(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet CustomerSupplierLinkingGetandGets(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet CustomerSupplierLinkingUpdate(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.5.cs.</summary>
        public DataSet DashBoardCustInfoGets(CustomerMaster model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
