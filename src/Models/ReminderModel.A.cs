using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ReminderModel
    {
        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ReminderGetandGets(ReminderModel model, string dbName)
        {
            throw new NotImplementedException();
        }

        /// <summary>Called by MasterController.6.cs.</summary>
        public DataSet ReminderInsertandUpdate(ReminderModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
