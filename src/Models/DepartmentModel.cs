using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class DepartmentModel
    {
        public string Account { get; set; }
        public string Code { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentDescription { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string ResourceId { get; set; }
        public string Status { get; set; }
        public string User { get; set; }
        public string UserId { get; set; }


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


        const string ResourceSelect = "SELECT ResourceId, ResourceCode, Account, AccountDescription, Notes FROM Mst_Resource WHERE DelFlag = 1 ";

        /// <summary>Employees who may hold assets (EmpId, Name, EmpCode), narrowed by their DepartmentId.</summary>
        public DataSet CustodianGetandGets(DepartmentModel model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                @"SELECT EmpId, Name, EmpCode FROM Mst_Employee
                  WHERE DelFlag = 1 AND (@DepartmentId = 0 OR DepartmentId = @DepartmentId) ORDER BY Name", model);
        }

        /// <summary>Live resources whose code contains Code and whose description contains Description (empty matches all).</summary>
        public DataSet ResourceAutocomplete(DepartmentModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, ResourceSelect +
                @"AND (IFNULL(@Code, '') = '' OR ResourceCode LIKE '%' || @Code || '%')
                  AND (IFNULL(@Description, '') = '' OR AccountDescription LIKE '%' || @Description || '%') ORDER BY ResourceCode", model);
        }

        /// <summary>Live resources, narrowed by ResourceId.</summary>
        public DataSet ResourceGetandGets(DepartmentModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, ResourceSelect + "AND (@Id = 0 OR ResourceId = @Id) ORDER BY ResourceId",
                model, new { Id = MasterRow.Id(model.ResourceId) });
        }

        /// <summary>Saves a resource (Code, Account, Description, Notes): inserts when ResourceId is empty or 0, updates otherwise; answers Status and ResourceId.</summary>
        public DataSet ResourceInsertandUpdate(DepartmentModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Resource", "ResourceId", MasterRow.Id(model.ResourceId),
                "ResourceCode=Code, Account, AccountDescription=Description, Notes", model, null, "Saved");
        }

        /// <summary>Departments each user works in, with the user's name, narrowed by UserId and DepartmentId.</summary>
        public DataSet UserDepartmentGetandGets(DepartmentModel model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                @"SELECT d.DepartmentId, d.DepartmentName, u.UserName, ud.UserId
                  FROM Mst_UserDept ud JOIN Mst_Department d ON d.DepartmentId = ud.DeptId LEFT JOIN Mst_Users u ON u.UserId = ud.UserId
                  WHERE (@ForUser = 0 OR ud.UserId = @ForUser) AND (@DepartmentId = 0 OR ud.DeptId = @DepartmentId)
                  ORDER BY ud.UserId, d.DepartmentName", model, new { ForUser = MasterRow.Id(model.UserId) });
        }

    }
}
