using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class AreaMaster
    {
        public string Address { get; set; }
        public string AreaCode { get; set; }
        public int AreaGrpId { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public int DefaultArea { get; set; }
        public string DelFlag { get; set; }
        public string Description { get; set; }
        public int DriverId { get; set; }
        public string DriverName { get; set; }
        public string GroupName { get; set; }
        public string LicenceNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string Status { get; set; }
        public string UserId { get; set; }


        const string LiveFlag = "DelFlag=COALESCE(NULLIF(@DelFlag, ''), 1)";

        /// <summary>Live areas with their group's name; AreaId and AreaGrpId narrow (0 = all).</summary>
        public DataSet AreaGetandGets(AreaMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT a.AreaId, a.Name, a.Code, a.Description, COALESCE(g.Name, '') AS GroupName,
                    COALESCE(a.AreaGrpId, 0) AS AreaGrpId, COALESCE(a.DeafultArea, 0) AS DeafultArea
                FROM Mst_Area a LEFT JOIN Mst_AreaGroup g ON g.AreaGrpId = a.AreaGrpId
                WHERE a.DelFlag = 1 AND (@AreaId = 0 OR a.AreaId = @AreaId) AND (@AreaGrpId = 0 OR a.AreaGrpId = @AreaGrpId)
                ORDER BY a.Name", model);
        }

        /// <summary>Live area groups; AreaGrpId narrows (0 = all).</summary>
        public DataSet AreaGroupGetandGets(AreaMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT AreaGrpId, Name, Code, Description FROM Mst_AreaGroup
                WHERE DelFlag = 1 AND (@AreaGrpId = 0 OR AreaGrpId = @AreaGrpId) ORDER BY Name", model);
        }

        /// <summary>Saves an area group (new when AreaGrpId is 0; DelFlag 0 deletes); answers Status and ArgrpId.</summary>
        public DataSet AreaGroupInsertandUpdate(AreaMaster model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_AreaGroup", "AreaGrpId", model.AreaGrpId,
                "Code=AreaCode, Name=AreaName, Description, " + LiveFlag, model, "ArgrpId", "Saved");
        }

        /// <summary>Saves an area (new when AreaId is 0; DelFlag 0 deletes); answers Status and ArId.</summary>
        public DataSet AreaInsertandUpdate(AreaMaster model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Area", "AreaId", model.AreaId,
                "Code=AreaCode, Name=AreaName, Description, AreaGrpId, DeafultArea=DefaultArea, " + LiveFlag, model, "ArId", "Saved");
        }

        /// <summary>
        /// Adds each line's user (UserID) to its chat group (GroupName), or takes the user out of it when
        /// the line's Flag is 0; answers one Status row.
        /// </summary>
        public DataSet CharGroupCreation(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                foreach (DataRow row in model.Rows)
                    db.Run(@"UPDATE Mst_ChatGroup SET DelFlag = COALESCE(NULLIF(@Flag, ''), 1) WHERE GroupName = @GroupName AND UserId = @UserID;
                        INSERT INTO Mst_ChatGroup (GroupName, UserId, DelFlag) SELECT @GroupName, @UserID, COALESCE(NULLIF(@Flag, ''), 1)
                        WHERE changes() = 0", row);
                return db.Run("SELECT 'Saved' AS Status");
            });
        }

        /// <summary>Saves a driver (new when DriverId is 0; DelFlag 0 deletes); answers Status and DriverId.</summary>
        public DataSet DriverMasterInsertandUpdate(AreaMaster model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Driver", "DriverId", model.DriverId,
                "DriverName, Address, PhoneNumber, LicenceNumber, " + LiveFlag, model, "DriverId", "Saved");
        }

        /// <summary>Live drivers; DriverId narrows (0 = all).</summary>
        public DataSet DrivereGetsandGets(AreaMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT DriverId, DriverName, Address, PhoneNumber, LicenceNumber FROM Mst_Driver
                WHERE DelFlag = 1 AND (@DriverId = 0 OR DriverId = @DriverId) ORDER BY DriverName", model);
        }

    }
}
