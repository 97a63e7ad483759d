/*
 * Reads account schedules through SqlHelper.Fill, binding the passed model's properties as query
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class AccountSchedule
    {
        public int AcntCode { get; set; }
        public string AcntDescription { get; set; }
        public int AcntId { get; set; }
        public int AcntSlno { get; set; }


        /// <summary>Live account schedules, narrowed by AcntId.</summary>
        public DataSet AcntGetandGets(AccountSchedule model, string dbName)
        {
            // Of the model's bound properties the text reads only @AcntId; 0 lists every live
            // schedule, ordered by AcntSlNo.
            return SqlHelper.Fill(dbName,
                @"SELECT AcntId, AcntDescription, AcntCode, AcntSlNo FROM Mst_AccountSchedule
                  WHERE DelFlag = 1 AND (@AcntId = 0 OR AcntId = @AcntId) ORDER BY AcntSlNo", model);
        }

    }
}
