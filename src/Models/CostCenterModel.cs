/*
 * Lists and saves cost centres in Mst_CostCenter. CostCenterGetandGets reads the live rows through
 * SqlHelper.Fill, and CostCenterInsertandUpdate hands the model to MasterRow.Save, keyed on
 * CostCenterId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class CostCenterModel
    {
        public string CostCenterCode { get; set; }
        public string CostCenterDescription { get; set; }
        public int CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public string Status { get; set; }


        /// <summary>Live cost centres; CostCenterId narrows to one (0 = all).</summary>
        public DataSet CostCenterGetandGets(CostCenterModel model, string dbName)
        {
            // With CostCenterId 0, the first test is true for every row, so all live centres come
            // back sorted by name. With 7, at most the one row with id 7 comes back.
            return SqlHelper.Fill(dbName, @"SELECT CostCenterId, CostCenterName, CostCenterCode, CostCenterDescription FROM Mst_CostCenter
                WHERE DelFlag = 1 AND (@CostCenterId = 0 OR CostCenterId = @CostCenterId) ORDER BY CostCenterName", model);
        }

        /// <summary>Saves a cost centre (new when CostCenterId is 0); answers Status and CostCenterId.</summary>
        public DataSet CostCenterInsertandUpdate(CostCenterModel model, string dbName)
        {
            // The comma list names the columns written from the model's properties. Status is not
            // among them; it only carries the answer.
            return MasterRow.Save(dbName, "Mst_CostCenter", "CostCenterId", model.CostCenterId,
                "CostCenterCode, CostCenterName, CostCenterDescription", model);
        }

    }
}
