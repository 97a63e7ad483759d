/*
 * Holds a designation's code and description and moves it to and from Mst_Designation: the read
 * returns live rows (DelFlag 1), and the save hands the model to MasterRow.Save keyed on
 * DesignationId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class DesignationModel
    {
        public string DesignationCode { get; set; }
        public string DesignationDescription { get; set; }
        public int DesignationId { get; set; }
        public string Status { get; set; }


        /// <summary>Live designations, narrowed by DesignationId.</summary>
        public DataSet DesignationGetandGets(DesignationModel model, string dbName)
        {
            // @DesignationId comes from the model's property of that name; 0 returns every live
            // designation, while 4 returns only row 4, or nothing if that row is deleted.
            return SqlHelper.Fill(dbName,
                @"SELECT DesignationId, DesignationCode, DesignationDescription FROM Mst_Designation
                  WHERE DelFlag = 1 AND (@DesignationId = 0 OR DesignationId = @DesignationId) ORDER BY DesignationId", model);
        }

        /// <summary>Saves a designation: inserts when DesignationId is 0, updates otherwise; answers Status and DesignationId.</summary>
        public DataSet DesignationInsertandUpdate(DesignationModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Designation", "DesignationId", model.DesignationId,
                "DesignationCode, DesignationDescription", model, null, "Saved");
        }

    }
}
