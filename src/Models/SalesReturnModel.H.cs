using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesReturnModel
    {
        /// <summary>The prints recorded of bills; BillSeriesId, BillSlNo and DeptId narrow them.</summary>
        public DataSet Inv_PrintCountGets(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT Id, IFNULL(BillSeriesId, 0) AS BillSeriesId, IFNULL(BillNo, 0) AS BillNo,
                    IFNULL(DeptId, 0) AS DeptId, IFNULL(UserId, 0) AS UserId, [Print]
                FROM Inv_PrintCount
                WHERE (@BillSeriesId = 0 OR BillSeriesId = @BillSeriesId) AND (@BillSlNo = 0 OR BillNo = @BillSlNo)
                  AND (@DeptId = 0 OR DeptId = @DeptId)
                ORDER BY Id", model);
        }

        /// <summary>Records one print of a bill (BillSeriesId, BillSlNo, DeptId, UserId, Print); answers Status 'Saved'.</summary>
        public DataSet Inv_PrintCountInsert(SalesReturnModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"INSERT INTO Inv_PrintCount (BillSeriesId, BillNo, DeptId, UserId, [Print], PrintDate)
                VALUES (@BillSeriesId, @BillSlNo, @DeptId, @UserId, @Print, datetime('now', 'localtime'));
                SELECT 'Saved' AS Status", model);
        }
    }
}
