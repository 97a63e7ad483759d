/*
 * Holds an employee division's code, name and description and keeps it in Mst_EmployeeDivision:
 * the save goes through MasterRow.Save keyed on EmployeeDivisionId, and the read returns live rows
 * (DelFlag 1) sorted by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class EmployeeDivisionModel
    {
        public string EmployeeDivisionCode { get; set; }
        public string EmployeeDivisionDescription { get; set; }
        public int EmployeeDivisionId { get; set; }
        public string EmployeeDivisionName { get; set; }
        public string Status { get; set; }


        /// <summary>Saves an employee division (new when EmployeeDivisionId is 0); answers Status and EmployeeDivisionId.</summary>
        public DataSet EmployeeDivisionInsertandUpdate(EmployeeDivisionModel model, string dbName)
        {
            // Only the three listed columns are named for saving, and Status is not among them.
            return MasterRow.Save(dbName, "Mst_EmployeeDivision", "EmployeeDivisionId", model.EmployeeDivisionId,
                "EmployeeDivisionCode, EmployeeDivisionName, EmployeeDivisionDescription", model);
        }

        /// <summary>Live employee divisions; EmployeeDivisionId narrows to one (0 = all).</summary>
        public DataSet EmployeeDivisionGetandGets(EmployeeDivisionModel model, string dbName)
        {
            // With EmployeeDivisionId 0 the first test is true for every row, so all live
            // divisions come back; with 5 only division 5 does.
            return SqlHelper.Fill(dbName, @"SELECT EmployeeDivisionId, EmployeeDivisionName, EmployeeDivisionCode, EmployeeDivisionDescription
                FROM Mst_EmployeeDivision WHERE DelFlag = 1 AND (@EmployeeDivisionId = 0 OR EmployeeDivisionId = @EmployeeDivisionId)
                ORDER BY EmployeeDivisionName", model);
        }

    }
}
