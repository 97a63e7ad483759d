using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesOrderModel
    {
        /// <summary>Live sales orders, one row each, newest first, narrowed by period (InvDate..DueDate), customer, department and location.</summary>
        public DataSet SalesOrderGetList(SalesOrderModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesOrderMain", "m.OrderNo, IFNULL(m.LPONumber, '') AS LPONumber", "BillSeriesId", "LocId", "", "", model);
        }
    }
}
