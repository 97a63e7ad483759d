using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class EmployeeModel
    {
        const string EmployeeColumns = "EmpCode, Name, CompanyId, DepartmentId, LocationId, DesignationId, Nationality, DateofJoin, BloodGroup, "
            + "Email, Manager, WorkingHoursId, InsuranceCompanyId, Mobile, IsActive, Gender, DOB, PCAddress1, PCAddress2, PCAddress3, PCCountry, "
            + "PCEmail, PCMobile, LCAddress1, LCAddress2, LCAddress3, LCCountry, LCEmail, LCMobile, PassportId, NationalId, LabourNo, VISANo, DLNo, "
            + "ContractTypeId, FileNo, PayRollType, SalaryAccount, AdvanceAccount, SalaryCostAccount, AdvanceDeductionAcc, BankAccount, "
            + "BasicSalary, DA, TA, NightAlowance, EarningOthers, TotalEarnings, PF, Tax, HRA, ESI, Otherdeductions, TotalDeductions, "
            + "TotalNetSalary, VisaExpense, SalaryAdvance, OTRate, OTSRate, IncrementFrom, IncrementType, IncrementAmount, IncrementAmountallow, "
            + "Emp_UserId=EmployeeUser, NomineeName1, NomineeName2, NomineeName3, NomineeName4, NomineeName5, NomineePhoneno1, NomineePhoneno2, "
            + "NomineePhoneno3, NomineePhoneno4, NomineePhoneno5, NomineeRelation1, NomineeRelation2, NomineeRelation3, NomineeRelation4, "
            + "NomineeRelation5, NomineeESO1, NomineeESO2, NomineeESO3, NomineeESO4, NomineeESO5, overtimeeligibility, probationperiod";

        /// <summary>The increment types; IncrementId narrows to one (0 = all).</summary>
        public DataSet IncrementGetandGets(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT IncTypeId, IncrementType FROM Mst_IncrementType
                WHERE DelFlag = 1 AND (@IncrementId = 0 OR IncTypeId = @IncrementId) ORDER BY IncTypeId", model);
        }

        /// <summary>Saves an employee (new when EmpId is 0); answers Status and EmpId.</summary>
        public DataSet EmployeeInsertandUpdate(EmployeeModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Employee", "EmpId", model.EmpId, EmployeeColumns, model);
        }

        /// <summary>
        /// Records a file of an employee (new when EmployeeDocumentId is 0, else updates it); answers Flag 1, Status,
        /// EmpId and StatusFlag (1 inserted, 2 updated).
        /// </summary>
        public DataSet EmployeeFileInsert(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, model.EmployeeDocumentId == 0
                ? @"INSERT INTO Mst_EmployeeDocument (EmployeeId, DocumentType, DocumentName, FolderName) VALUES (@EmpId, @DocumentType, @DocumentName, @FolderName);
                    SELECT 1 AS Flag, 'Inserted' AS Status, @EmpId AS EmpId, 1 AS StatusFlag"
                : @"UPDATE Mst_EmployeeDocument SET EmployeeId = @EmpId, DocumentType = @DocumentType, DocumentName = @DocumentName, FolderName = @FolderName
                    WHERE EmployeeDocumentId = @EmployeeDocumentId;
                    SELECT 1 AS Flag, 'Updated' AS Status, @EmpId AS EmpId, 2 AS StatusFlag", model);
        }

        /// <summary>Deletes (DelFlag 0) the record of an employee's file; answers Status and EmployeeDocumentId.</summary>
        public DataSet EmployeeDocumentDelete(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"UPDATE Mst_EmployeeDocument SET DelFlag = 0 WHERE EmployeeDocumentId = @EmployeeDocumentId;
                SELECT 'Deleted' AS Status, @EmployeeDocumentId AS EmployeeDocumentId", model);
        }

        /// <summary>
        /// Live employees with the names their ids point to; EmpId, EmpCode, DepartmentId and LocationId narrow (0 or empty = all).
        /// There are no masters of countries, contract types, working hours, insurance companies or ledger accounts: a
        /// country's name is the country as saved, the other names and account codes are empty.
        /// </summary>
        public DataSet EmployeeGetandGets(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT e.*, d.DepartmentName, g.DesignationCode, g.DesignationDescription,
                    e.Nationality AS CountryName, e.LCCountry AS CLCountryName, e.PCCountry AS CPCountryName, m.Name AS ManagerName,
                    '' AS InsuranceCompanyName, '' AS ContractType, '' AS WorkingHours, u.UserName AS Emp_UserName,
                    '' AS SalaryAccountCode, '' AS AdvanceAccountCode, '' AS SalaryCostAccountCode, '' AS AdvancedeductionAccountCode,
                    '' AS BankAccountName
                FROM Mst_Employee e LEFT JOIN Mst_Department d ON d.DepartmentId = e.DepartmentId LEFT JOIN Mst_Employee m ON m.EmpId = e.Manager
                    LEFT JOIN Mst_Designation g ON g.DesignationId = e.DesignationId LEFT JOIN Mst_Users u ON u.UserId = e.Emp_UserId
                WHERE e.DelFlag = 1 AND (@EmpId = 0 OR e.EmpId = @EmpId) AND (IFNULL(@EmpCode, '') = '' OR e.EmpCode = @EmpCode)
                    AND (IFNULL(@DepartmentId, '') IN ('', '0') OR e.DepartmentId = @DepartmentId)
                    AND (IFNULL(@LocationId, '') IN ('', '0') OR e.LocationId = @LocationId)
                ORDER BY e.EmpCode", model);
        }

        /// <summary>Live file records of the employee EmpId (0 = all) with their document type's name as IDType.</summary>
        public DataSet EmployeeDocumentsView(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT d.EmployeeDocumentId, d.EmployeeId, d.DocumentType, d.DocumentName, d.FolderName, t.DocumentType AS IDType
                FROM Mst_EmployeeDocument d LEFT JOIN Mst_UploadType t ON t.TypeID = d.DocumentType
                WHERE d.DelFlag = 1 AND (@EmpId = 0 OR d.EmployeeId = @EmpId) ORDER BY d.EmployeeDocumentId", model);
        }

        /// <summary>Live passports and ID papers of the employee EmpId (0 = all), with the employee's insurance company.</summary>
        public DataSet EmployeeDocumentGetandGets(EmployeeModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT p.PassportNo, e.InsuranceCompanyId, p.Expiry, p.IssuedOn, p.Remarks, p.Type, p.Country
                FROM Mst_Passport p LEFT JOIN Mst_Employee e ON e.EmpId = p.EmpId
                WHERE p.DelFlag = 1 AND (@EmpId = 0 OR p.EmpId = @EmpId) ORDER BY p.PassportId", model);
        }
    }
}
