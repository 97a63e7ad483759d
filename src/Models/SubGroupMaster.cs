/*
 * Holds one sub-group's fields and uses itself as the parameter object to read sub-groups with
 * their group's name, or to save one through MasterRow.Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SubGroupMaster
    {
        public int GroupId { get; set; }
        public string GrpNames { get; set; }
        public string SbgrpDescription { get; set; }
        public int SbgrpId { get; set; }
        public string SbgrpName { get; set; }
        public string Status { get; set; }


        /// <summary>Live sub-groups with their group's name, narrowed by SbgrpId and GroupId.</summary>
        public DataSet SubGroupGetandGets(SubGroupMaster model, string dbName)
        {
            // Rows are ordered by id, not by name. The LEFT JOIN gives sub-groups without a group
            // GroupId 0 and a null GrpName.
            return SqlHelper.Fill(dbName,
                @"SELECT s.SbgrpId, IFNULL(s.GrpId, 0) AS GroupId, g.GrpName, s.SbgrpName, s.SbgrpDescription
                  FROM Mst_SubGroupMain s LEFT JOIN Mst_GroupMain g ON g.GrpId = s.GrpId
                  WHERE s.DelFlag = 1 AND (@SbgrpId = 0 OR s.SbgrpId = @SbgrpId) AND (@GroupId = 0 OR s.GrpId = @GroupId)
                  ORDER BY s.SbgrpId", model);
        }

        /// <summary>Saves a sub-group: inserts when SbgrpId is 0, updates otherwise; answers Status, SbgrpId and GroupId.</summary>
        public DataSet SubGroupInsertandUpdate(SubGroupMaster model, string dbName)
        {
            // The table's column is GrpId while the model's property is GroupId, so the column
            // list pairs the two. The answer echoes the @GroupId parameter back under the name
            // GroupId.
            return MasterRow.Save(dbName, "Mst_SubGroupMain", "SbgrpId", model.SbgrpId,
                "SbgrpName, GrpId=GroupId, SbgrpDescription", model, "SbgrpId, @GroupId AS GroupId", "Saved");
        }

    }
}
