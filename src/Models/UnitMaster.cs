/*
 * Holds one unit of measure and uses itself as the parameter object to list live units or save one
 * through MasterRow.Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class UnitMaster
    {
        public string Status { get; set; }
        public string UnitDescription { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }


        /// <summary>Live units, narrowed by UnitId.</summary>
        public DataSet UnitGetandGets(UnitMaster model, string dbName)
        {
            // UnitId 0 skips the id filter and lists every live unit in id order. Any other value
            // returns at most that one row.
            return SqlHelper.Fill(dbName,
                @"SELECT UnitId, UnitName, UnitDescription FROM Mst_UnitMain
                  WHERE DelFlag = 1 AND (@UnitId = 0 OR UnitId = @UnitId) ORDER BY UnitId", model);
        }

        /// <summary>Saves a unit: inserts when UnitId is 0, updates otherwise; answers Status and UnitId.</summary>
        public DataSet UnitInsertandUpdate(UnitMaster model, string dbName)
        {
            // Only UnitName and UnitDescription are written. UnitId chooses between insert and
            // update.
            return MasterRow.Save(dbName, "Mst_UnitMain", "UnitId", model.UnitId, "UnitName, UnitDescription", model, null, "Saved");
        }

    }
}
