/*
 * Holds one vehicle's registration, insurance and driver details and uses itself as the parameter
 * object. It lists vehicles with their driver's name or saves one in Mst_Vehicle through a single
 * SQL batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class VehicleModel
    {
        public string Driver { get; set; }
        public int DriverId { get; set; }
        public string ExpiryDate { get; set; }
        public string FuelType { get; set; }
        public string InsuranceType { get; set; }
        public string Name { get; set; }
        public string RegistrationDate { get; set; }
        public string RegistrationNumber { get; set; }
        public string Status { get; set; }
        public string Validity { get; set; }
        public string VehicleDescription { get; set; }
        public int VehicleId { get; set; }
        public string VehicleStatus { get; set; }


        /// <summary>Live vehicles with their driver's name; VehicleId 0 gives all.</summary>
        public DataSet VehicleGetandGets(VehicleModel model, string dbName)
        {
            // The LEFT JOIN keeps vehicles that have no driver or whose driver row is missing.
            // Those vehicles come back with Driver as an empty string and DriverId 0. The dates
            // and Validity are returned as stored strings.
            return SqlHelper.Fill(dbName, @"SELECT v.VehicleId, v.RegistrationNumber, v.Name, v.VehicleStatus, v.FuelType, IFNULL(d.DriverName, '') AS Driver,
                v.RegistrationDate, v.ExpiryDate, v.InsuranceType, v.Validity, v.VehicleDescription, IFNULL(v.DriverId, 0) AS DriverId
                FROM Mst_Vehicle v LEFT JOIN Mst_Driver d ON d.DriverId = v.DriverId
                WHERE v.DelFlag = 1 AND (@VehicleId = 0 OR v.VehicleId = @VehicleId) ORDER BY v.VehicleId", model);
        }

        /// <summary>Saves a vehicle (new when VehicleId is 0, else updates it); answers Status and VehicleId.</summary>
        public DataSet VehicleInsertandUpdate(VehicleModel model, string dbName)
        {
            // The INSERT's SELECT produces a row only when VehicleId is 0, and the UPDATE matches
            // only the row with the given id, so one batch serves both cases. The final SELECT
            // reads last_insert_rowid() in the same batch for a new vehicle. Otherwise it echoes
            // VehicleId, so VehicleId 4 answers Updated and 4.
            return SqlHelper.Fill(dbName, @"INSERT INTO Mst_Vehicle (RegistrationNumber, Name, VehicleStatus, FuelType, DriverId, RegistrationDate,
                    ExpiryDate, InsuranceType, Validity, VehicleDescription)
                SELECT @RegistrationNumber, @Name, @VehicleStatus, @FuelType, @DriverId, @RegistrationDate, @ExpiryDate, @InsuranceType,
                    @Validity, @VehicleDescription WHERE @VehicleId = 0;
                UPDATE Mst_Vehicle SET RegistrationNumber = @RegistrationNumber, Name = @Name, VehicleStatus = @VehicleStatus, FuelType = @FuelType,
                    DriverId = @DriverId, RegistrationDate = @RegistrationDate, ExpiryDate = @ExpiryDate, InsuranceType = @InsuranceType,
                    Validity = @Validity, VehicleDescription = @VehicleDescription
                WHERE VehicleId = @VehicleId;
                SELECT CASE WHEN @VehicleId = 0 THEN 'Inserted' ELSE 'Updated' END AS Status,
                    CASE WHEN @VehicleId = 0 THEN last_insert_rowid() ELSE @VehicleId END AS VehicleId", model);
        }

    }
}
