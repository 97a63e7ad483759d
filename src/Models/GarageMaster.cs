/*
 * Reads and saves garage rows of Mst_Garage: the list query returns only live rows (DelFlag = 1),
 * sorted by name, while the save hands the field list to MasterRow.Save keyed on GarageId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class GarageMaster
    {
        public int GarageId { get; set; }
        public string GarageName { get; set; }
        public string PhoneNumber { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Holds the address; the save writes it to the Address column.
        /// </summary>
        public string txt_address { get; set; }


        /// <summary>Live garages; GarageId narrows to one (0 = all).</summary>
        public DataSet GarageGetandGets(GarageMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT GarageId, GarageName, Address, PhoneNumber FROM Mst_Garage
                WHERE DelFlag = 1 AND (@GarageId = 0 OR GarageId = @GarageId) ORDER BY GarageName", model);
        }

        /// <summary>Saves a garage (new when GarageId is 0); answers Status and GarageId.</summary>
        public DataSet GarageInsertandUpdate(GarageMaster model, string dbName)
        {
            // Each entry names a column; "Address=txt_address" pairs the Address column with this
            // model's txt_address property.
            return MasterRow.Save(dbName, "Mst_Garage", "GarageId", model.GarageId, "GarageName, Address=txt_address, PhoneNumber", model);
        }

    }
}
