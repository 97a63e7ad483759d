using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ABItemList
    {
        /// <summary>Called by MasterController.5.cs.</summary>
        public static List<ABItemList> ItemGetAll(string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
