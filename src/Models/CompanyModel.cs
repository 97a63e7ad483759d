/*
 * Reads the live rows of Mst_BusinessType through SqlHelper.Fill, with the model's BusinessTypeId
 * bound to the query: 0 lists every live type, and any other value lists only that one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class CompanyModel
    {
        public string BusinessType { get; set; }
        public int BusinessTypeId { get; set; }


        /// <summary>Live business types; BusinessTypeId narrows (0 = all).</summary>
        public DataSet BusinessTypeGetandGets(CompanyModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT BusinessTypeId, BusinessType FROM Mst_BusinessType
                WHERE DelFlag = 1 AND (@BusinessTypeId = 0 OR BusinessTypeId = @BusinessTypeId) ORDER BY BusinessTypeId", model);
        }

    }
}
