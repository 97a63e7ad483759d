using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DepartmentModel
    {
        /// <summary>Live departments; DepartmentId narrows to one (0 = all).</summary>
        public DataSet DepartmentGetandGets(DepartmentModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT DepartmentId, DepartmentName, DepartmentCode, DepartmentDescription FROM Mst_Department
                WHERE DelFlag = 1 AND (@DepartmentId = 0 OR DepartmentId = @DepartmentId) ORDER BY DepartmentName", model);
        }

        /// <summary>Saves a department (new when DepartmentId is 0); answers Status and DepartmentId.</summary>
        public DataSet DepartmentInsertandUpdate(DepartmentModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Department", "DepartmentId", model.DepartmentId,
                "DepartmentCode, DepartmentName, DepartmentDescription", model);
        }
    }
}
