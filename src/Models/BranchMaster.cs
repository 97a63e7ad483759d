/*
 * Reads and saves branches: reads bind the model as parameters through SqlHelper.Fill, and saves
 * go to MasterRow.Save with Mst_Branch as the table and BrnchId as the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class BranchMaster
    {
        public string BrnchAddress1 { get; set; }
        public string BrnchAddress2 { get; set; }
        public string BrnchAddress3 { get; set; }
        public string BrnchCode { get; set; }
        public string BrnchContactNo { get; set; }
        public string BrnchDescription { get; set; }
        public string BrnchEmail { get; set; }
        public int BrnchId { get; set; }
        public string BrnchMobileNo { get; set; }
        public string BrnchName { get; set; }
        public string Status { get; set; }


        /// <summary>Live branches, narrowed by BrnchId.</summary>
        public DataSet BranchGetandGets(BranchMaster model, string dbName)
        {
            // BrnchId 0 lists every live branch; rows come in BrnchId order rather than by name.
            return SqlHelper.Fill(dbName,
                @"SELECT BrnchId, BrnchName, BrnchCode, BrnchDescription, BrnchAddress1, BrnchAddress2, BrnchAddress3, BrnchContactNo,
                    BrnchMobileNo, BrnchEmail FROM Mst_Branch WHERE DelFlag = 1 AND (@BrnchId = 0 OR BrnchId = @BrnchId) ORDER BY BrnchId", model);
        }

        /// <summary>Saves a branch: inserts when BrnchId is 0, updates otherwise; answers Status.</summary>
        public DataSet BranchInsertandUpdate(BranchMaster model, string dbName)
        {
            // Column names match property names one to one. The call passes null and "Saved" as
            // its last two arguments, where the AreaMaster saves pass an id name such as ArId and
            // then "Saved".
            return MasterRow.Save(dbName, "Mst_Branch", "BrnchId", model.BrnchId,
                "BrnchName, BrnchCode, BrnchDescription, BrnchAddress1, BrnchAddress2, BrnchAddress3, BrnchContactNo, BrnchMobileNo, BrnchEmail",
                model, null, "Saved");
        }

    }
}
