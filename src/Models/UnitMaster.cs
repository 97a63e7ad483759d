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
            return SqlHelper.Fill(dbName,
                @"SELECT UnitId, UnitName, UnitDescription FROM Mst_UnitMain
                  WHERE DelFlag = 1 AND (@UnitId = 0 OR UnitId = @UnitId) ORDER BY UnitId", model);
        }

        /// <summary>Saves a unit: inserts when UnitId is 0, updates otherwise; answers Status and UnitId.</summary>
        public DataSet UnitInsertandUpdate(UnitMaster model, string dbName)
        {
            return MasterRows.Save(dbName, model.UnitId, "UnitId",
                "INSERT INTO Mst_UnitMain (UnitName, UnitDescription) VALUES (@UnitName, @UnitDescription)",
                "UPDATE Mst_UnitMain SET UnitName = @UnitName, UnitDescription = @UnitDescription WHERE UnitId = @UnitId", model);
        }

    }
}
