using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ProjectJobModel
    {
        /// <summary>Live project jobs for the sales job popup, narrowed by customer and job code or description (part).</summary>
        public DataSet JobSearchSales(ProjectJobModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT ProjectJobId, JobCode, Description, IFNULL(BOQ, '') AS BOQ, IFNULL(EstAmount, 0) AS EstAmount
                FROM Mst_ProjectJob WHERE DelFlag = 1 AND (@CustId = 0 OR CustId = @CustId)
                AND (IFNULL(JobCode, '') || ' ' || IFNULL(Description, '')) LIKE '%' || IFNULL(@JobCode, '') || '%' ORDER BY JobCode", model);
        }
    }
}
