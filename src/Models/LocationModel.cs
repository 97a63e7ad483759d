using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class LocationModel
    {
        public string CurrentReading { get; set; }
        public string LocationCode { get; set; }
        public string LocationDescription { get; set; }
        public int LocationId { get; set; }
        public string LocationName { get; set; }
        public int NegativeBillingFlag { get; set; }
        public string PrevReading { get; set; }
        public string Status { get; set; }


        /// <summary>Saves a location (new when LocationId is 0); answers Status and the location's id as LoId.</summary>
        public DataSet LocationInsertandUpdate(LocationModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Location", "LocationId", model.LocationId,
                "LocationCode, LocationName, LocationDescription, NBFlag=NegativeBillingFlag, CurrentReading, PrevReading", model, "LoId");
        }

        /// <summary>Live locations; LocationId narrows to one (0 = all).</summary>
        public DataSet LocationGetandGets(LocationModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT LocationId, LocationName, LocationCode, LocationDescription, IFNULL(NBFlag, 0) AS NBFlag,
                    CurrentReading, PrevReading
                FROM Mst_Location WHERE DelFlag = 1 AND (@LocationId = 0 OR LocationId = @LocationId) ORDER BY LocationId", model);
        }

        /// <summary>The locations a user may pick; the model names no user, so these are the live locations.</summary>
        public DataSet UserLocationGetandGets(LocationModel model, string dbName)
        {
            return LocationGetandGets(model, dbName);
        }

    }
}
