using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Called by MasterController.cs.</summary>
        public DataSet GetourprojectsGets(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet GetourprojectsList(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet PDCTODOReminderDetailed(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.cs.</summary>
        public DataSet PDCandToDoReminder(ItemMasterModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
