/*
 * Reads bill series through one shared query text, once with the model's own filters and once with
 * the bill type pinned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class BillSeriesModel
    {
        public string BillDescription { get; set; }
        public string BillType { get; set; }
        public string CurrentNo { get; set; }
        public int DeptId { get; set; }
        public int id { get; set; }
        public string Prefix { get; set; }
        public string StartingNo { get; set; }
        public string Terms { get; set; }


        /// <summary>
        /// Each filter is off at its empty value: id 0, DeptId 0, or BillType null or empty. A NULL
        /// DeptId is returned as 0.
        /// </summary>
        const string Series = @"SELECT id, BillDescription, BillType, Prefix, Terms, StartingNo, CurrentNo, IFNULL(DeptId, 0) AS DeptId FROM Mst_BillSeries
            WHERE DelFlag = 1 AND (@id = 0 OR id = @id) AND (@DeptId = 0 OR DeptId = @DeptId) AND (IFNULL(@BillType, '') = '' OR BillType = @BillType)
            ORDER BY id";

        /// <summary>Live bill series, narrowed by id, department and bill type.</summary>
        public DataSet BillSeriesGetandGets(BillSeriesModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Series, model);
        }

        /// <summary>Live sales return bill series, narrowed by id and department.</summary>
        public DataSet BillSeriesSalesReturnGetandGets(BillSeriesModel model, string dbName)
        {
            // Parameters from later sources replace earlier ones, so the second object sets
            // @BillType to SalesReturn whatever the model holds.
            return SqlHelper.Fill(dbName, Series, model, new { BillType = "SalesReturn" });
        }

    }
}
