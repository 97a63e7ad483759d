using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class EmployeeModel
    {
        /// <summary>Lists the live employees whose designation is a driver, narrowed by EmpId and a part of Name.</summary>
        public DataSet DriverGetandGets(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT e.EmpId, IFNULL(e.EmpCode, '') AS EmpCode, IFNULL(e.Name, '') AS Name
                FROM Mst_Employee e JOIN Mst_Designation g ON g.DesignationId = e.DesignationId
                WHERE e.DelFlag = 1 AND (g.DesignationCode LIKE '%driver%' OR g.DesignationDescription LIKE '%driver%')
                AND (@EmpId = 0 OR e.EmpId = @EmpId) AND (IFNULL(@Name, '') = '' OR e.Name LIKE '%' || @Name || '%')
                ORDER BY e.Name", model);
        }
    }
}
