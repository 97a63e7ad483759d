using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class PassportModel
    {
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string EmpCode { get; set; }
        public int EmpId { get; set; }
        public string IDType { get; set; }
        public string Name { get; set; }
        public string PassportExpiry { get; set; }
        public int PassportId { get; set; }
        public string PassportIssued { get; set; }
        public string PassportNo { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }


        /// <summary>
        /// Live passports and ID papers with their employee's code and name; PassportId and EmpId narrow (0 = all).
        /// There is no country master, so CountryName is the country as saved.
        /// </summary>
        public DataSet PassportGetandGets(PassportModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT p.PassportId, p.EmpId, e.EmpCode, e.Name, p.PassportNo, p.Country, p.Country AS CountryName,
                    p.IssuedOn, p.Expiry, p.Remarks, p.IDType, p.Type
                FROM Mst_Passport p LEFT JOIN Mst_Employee e ON e.EmpId = p.EmpId
                WHERE p.DelFlag = 1 AND (@PassportId = 0 OR p.PassportId = @PassportId) AND (@EmpId = 0 OR p.EmpId = @EmpId)
                ORDER BY p.PassportId", model);
        }

        /// <summary>Saves a passport or ID paper (new when PassportId is 0); answers Status and PassportId.</summary>
        public DataSet PassportInsertandUpdate(PassportModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Passport", "PassportId", model.PassportId,
                "EmpId, PassportNo, Country, IssuedOn=PassportIssued, Expiry=PassportExpiry, Remarks, IDType, Type", model);
        }

    }
}
