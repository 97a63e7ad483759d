using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class GroupMaster
    {
        public string Format { get; set; }
        public string GrpCode { get; set; }
        public string GrpDescription { get; set; }
        public int GrpId { get; set; }
        public string GrpName { get; set; }
        public string Prefix { get; set; }
        public string Status { get; set; }


        /// <summary>Id and name (as GroupId, GroupName) of the live groups, narrowed by GrpId.</summary>
        public DataSet AutomobileGroupGetandGets(GroupMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                "SELECT GrpId AS GroupId, GrpName AS GroupName FROM Mst_GroupMain WHERE DelFlag = 1 AND (@GrpId = 0 OR GrpId = @GrpId) ORDER BY GrpName",
                model);
        }

        /// <summary>Live groups, narrowed by GrpId.</summary>
        public DataSet GroupGetandGets(GroupMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                @"SELECT GrpId, GrpName, GrpCode, GrpDescription, Format, Prefix FROM Mst_GroupMain
                  WHERE DelFlag = 1 AND (@GrpId = 0 OR GrpId = @GrpId) ORDER BY GrpId", model);
        }

        /// <summary>Saves a group: inserts when GrpId is 0, updates otherwise; answers Status and GrpId.</summary>
        public DataSet GroupInsertandUpdate(GroupMaster model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_GroupMain", "GrpId", model.GrpId,
                "GrpName, GrpCode, GrpDescription, Format, Prefix", model, null, "Saved");
        }

    }
}
