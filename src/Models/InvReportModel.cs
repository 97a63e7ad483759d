using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class InvReportModel
    {
        /// <summary>The live areas (sub-areas) of an area group; AreaGrpId 0 gives all areas.</summary>
        public DataSet SubAreaGetforArea(AreaMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT AreaId, Name FROM Mst_Area
                WHERE DelFlag = 1 AND (@AreaGrpId = 0 OR AreaGrpId = @AreaGrpId) ORDER BY Name", model);
        }

    }
}
