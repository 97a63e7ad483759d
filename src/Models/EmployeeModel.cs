/*
 * Carries one employee's master record, payroll figures, nominees and document details, and reads
 * and writes them through SqlHelper.Fill and MasterRow.Save, passing the given model, whose
 * property names match the @ parameters. EmployeeInsertandUpdate saves the EmployeeColumns list
 * into Mst_Employee, and EmployeeGetandGets reads employees back with joined names. The document
 * methods keep file records in Mst_EmployeeDocument, where deleting only sets DelFlag to 0 so the
 * live-row filters stop listing them. Passport rows, increment types and drivers are only read
 * here, and every reading method treats 0 or an empty key as all rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class EmployeeModel
    {
        /// <summary>
        /// SalaryAccount, AdvanceAccount and SalaryCostAccount are int ids saved with the employee;
        /// EmployeeGetandGets answers their matching Code fields as empty, since no account master
        /// is joined.
        /// </summary>
        public int AdvanceAccount { get; set; }
        public string AdvanceAccountCode { get; set; }
        public string AdvanceDeductionAcc { get; set; }
        public string AdvanceDeductionAcccode { get; set; }
        public string BankAccount { get; set; }
        public string BankAccountName { get; set; }
        public decimal BasicSalary { get; set; }
        public string BloodGroup { get; set; }
        /// <summary>
        /// EmployeeGetandGets answers CLCountryName from LCCountry, CPCountryName from PCCountry
        /// and CountryName from Nationality, as saved; nothing looks them up in a country table.
        /// </summary>
        public string CLCountryName { get; set; }
        public string CompanyId { get; set; }
        public string ContractType { get; set; }
        public string ContractTypeId { get; set; }
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string CPCountryName { get; set; }
        public decimal DA { get; set; }
        public string DateofJoin { get; set; }
        /// <summary>
        /// DepartmentId and LocationId are strings, and EmployeeGetandGets treats empty, "0" or
        /// null in either as no filter.
        /// </summary>
        public string DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string DesignationCode { get; set; }
        public string DesignationDescription { get; set; }
        public string DesignationId { get; set; }
        public string DLNo { get; set; }
        public string DOB { get; set; }
        public string DocumentName { get; set; }
        /// <summary>
        /// EmployeeDocumentsView joins DocumentType to TypeID in Mst_UploadType to get the type's
        /// name.
        /// </summary>
        public int DocumentType { get; set; }
        public string DocumentTypeName { get; set; }
        public decimal EarningOthers { get; set; }
        public string Email { get; set; }
        public string EmpCode { get; set; }
        public int EmpId { get; set; }
        /// <summary>
        /// In EmployeeFileInsert, 0 means insert and anything else means update; it also names the
        /// row that EmployeeDocumentDelete marks deleted.
        /// </summary>
        public int EmployeeDocumentId { get; set; }
        public string EmployeeFolder { get; set; }
        /// <summary>
        /// EmployeeColumns pairs EmployeeUser with the Emp_UserId column, and EmployeeGetandGets
        /// joins that column to Mst_Users for the user's name.
        /// </summary>
        public string EmployeeUser { get; set; }
        public string EmployeeUserName { get; set; }
        public decimal ESI { get; set; }
        public string Expiry { get; set; }
        public string FileNo { get; set; }
        /// <summary>
        /// Flag and StatusFlag come back in the row EmployeeFileInsert answers: Flag is always 1,
        /// and StatusFlag is 1 after an insert and 2 after an update.
        /// </summary>
        public int Flag { get; set; }
        public string FolderName { get; set; }
        public string Gender { get; set; }
        public decimal HRA { get; set; }
        public decimal IncrementAmount { get; set; }
        public decimal IncrementAmountallow { get; set; }
        public string IncrementFrom { get; set; }
        /// <summary>
        /// IncrementId filters Mst_IncrementType by IncTypeId in IncrementGetandGets and is not
        /// among the saved employee columns.
        /// </summary>
        public int IncrementId { get; set; }
        public string IncrementType { get; set; }
        public string InsuranceCompanyId { get; set; }
        public string InsuranceCompanyName { get; set; }
        /// <summary>
        /// IsActive is saved with the employee, but the reading methods filter on DelFlag, not on
        /// IsActive, so an inactive employee still appears in their lists.
        /// </summary>
        public bool IsActive { get; set; }
        public string IssuedOn { get; set; }
        public string LabourNo { get; set; }
        public string LCAddress1 { get; set; }
        public string LCAddress2 { get; set; }
        public string LCAddress3 { get; set; }
        public string LCCountry { get; set; }
        public string LCEmail { get; set; }
        public string LCMobile { get; set; }
        public string LocationId { get; set; }
        /// <summary>
        /// Manager holds another employee's EmpId, which EmployeeGetandGets joins back to
        /// Mst_Employee for that employee's name.
        /// </summary>
        public string Manager { get; set; }
        public string MangerName { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string NationalId { get; set; }
        public string Nationality { get; set; }
        public decimal NightAlowance { get; set; }
        /// <summary>
        /// The nominee fields come in five numbered sets of name, phone, relation and ESO, and all
        /// of them are saved as given.
        /// </summary>
        public decimal NomineeESO1 { get; set; }
        public decimal NomineeESO2 { get; set; }
        public decimal NomineeESO3 { get; set; }
        public decimal NomineeESO4 { get; set; }
        public decimal NomineeESO5 { get; set; }
        public string NomineeName1 { get; set; }
        public string NomineeName2 { get; set; }
        public string NomineeName3 { get; set; }
        public string NomineeName4 { get; set; }
        public string NomineeName5 { get; set; }
        public string NomineePhoneno1 { get; set; }
        public string NomineePhoneno2 { get; set; }
        public string NomineePhoneno3 { get; set; }
        public string NomineePhoneno4 { get; set; }
        public string NomineePhoneno5 { get; set; }
        public string NomineeRelation1 { get; set; }
        public string NomineeRelation2 { get; set; }
        public string NomineeRelation3 { get; set; }
        public string NomineeRelation4 { get; set; }
        public string NomineeRelation5 { get; set; }
        public decimal Otherdeductions { get; set; }
        public string Others { get; set; }
        public decimal OTRate { get; set; }
        public decimal OTSRate { get; set; }
        public string overtimeeligibility { get; set; }
        public string PassportId { get; set; }
        /// <summary>
        /// EmployeeDocumentGetandGets fills PassportNo, IssuedOn, Expiry, Remarks, Type and Country
        /// from Mst_Passport, and none of them is in EmployeeColumns.
        /// </summary>
        public string PassportNo { get; set; }
        public string PayRollType { get; set; }
        public string PCAddress1 { get; set; }
        public string PCAddress2 { get; set; }
        public string PCAddress3 { get; set; }
        public string PCCountry { get; set; }
        public string PCEmail { get; set; }
        public string PCMobile { get; set; }
        public decimal PF { get; set; }
        public int probationperiod { get; set; }
        public string Remarks { get; set; }
        public int SalaryAccount { get; set; }
        public string SalaryAccountCode { get; set; }
        public decimal SalaryAdvance { get; set; }
        public int SalaryCostAccount { get; set; }
        public string SalaryCostAccountCode { get; set; }
        public string Status { get; set; }
        public int StatusFlag { get; set; }
        public decimal TA { get; set; }
        public decimal Tax { get; set; }
        /// <summary>
        /// TotalEarnings, TotalDeductions and TotalNetSalary are saved as given; nothing in this
        /// class adds up the earnings or deductions.
        /// </summary>
        public decimal TotalDeductions { get; set; }
        public decimal TotalEarnings { get; set; }
        public decimal TotalNetSalary { get; set; }
        public string Type { get; set; }
        public decimal VisaExpense { get; set; }
        public string VISANo { get; set; }
        public string WorkingHours { get; set; }
        public int WorkingHoursId { get; set; }


        /// <summary>
        /// Lists the columns EmployeeInsertandUpdate saves. An entry such as
        /// Emp_UserId=EmployeeUser pairs a column with a differently named property, in the same
        /// form that ResourceCode=Code uses for Mst_Resource. Display fields such as
        /// DepartmentName, the account codes, and the document and passport fields are not listed.
        /// </summary>
        const string EmployeeColumns = "EmpCode, Name, CompanyId, DepartmentId, LocationId, DesignationId, Nationality, DateofJoin, BloodGroup, "
            + "Others, Email, Manager, WorkingHoursId, InsuranceCompanyId, Mobile, IsActive, Gender, DOB, PCAddress1, PCAddress2, PCAddress3, PCCountry, "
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
            // @IncrementId 0 lists every live increment type, and any other value matches only
            // that IncTypeId.
            return SqlHelper.Fill(dbName, @"SELECT IncTypeId, IncrementType FROM Mst_IncrementType
                WHERE DelFlag = 1 AND (@IncrementId = 0 OR IncTypeId = @IncrementId) ORDER BY IncTypeId", model);
        }

        /// <summary>Saves an employee (new when EmpId is 0); answers Status and EmpId.</summary>
        public DataSet EmployeeInsertandUpdate(EmployeeModel model, string dbName)
        {
            // EmpId goes to Save separately as the key column's value, which is why it is not in
            // EmployeeColumns.
            return MasterRow.Save(dbName, "Mst_Employee", "EmpId", model.EmpId, EmployeeColumns, model);
        }

        /// <summary>
        /// Records a file of an employee (new when EmployeeDocumentId is 0, else updates it); answers Flag 1, Status,
        /// EmpId and StatusFlag (1 inserted, 2 updated).
        /// </summary>
        public DataSet EmployeeFileInsert(EmployeeModel model, string dbName)
        {
            // The C# test on EmployeeDocumentId picks which of two SQL texts runs. Each one writes
            // the row and then a SELECT builds the answer from the parameters, so the returned
            // EmpId echoes the model and is not read back from the table.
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
            // The row stays in the table, but EmployeeDocumentsView keeps only DelFlag 1, so the
            // row drops out of that list. This SQL doesn't touch any stored file or folder.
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
            // e.* brings every employee column, and the LEFT JOINs keep employees with no
            // department, designation, manager or linked user, leaving those names null. The
            // employee table is joined to itself as m to get the manager's name. For example, a
            // DepartmentId of "" or "0" drops that test, while "3" keeps only department 3.
            // EmpCode must match exactly, not as a part.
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
            // The LEFT JOIN keeps a file record whose DocumentType has no Mst_UploadType row, and
            // IDType is then null. The type's DocumentType column is renamed IDType so it does not
            // clash with d.DocumentType.
            return SqlHelper.Fill(dbName, @"SELECT d.EmployeeDocumentId, d.EmployeeId, d.DocumentType, d.DocumentName, d.FolderName, t.DocumentType AS IDType
                FROM Mst_EmployeeDocument d LEFT JOIN Mst_UploadType t ON t.TypeID = d.DocumentType
                WHERE d.DelFlag = 1 AND (@EmpId = 0 OR d.EmployeeId = @EmpId) ORDER BY d.EmployeeDocumentId", model);
        }

        /// <summary>Live passports and ID papers of the employee EmpId (0 = all), with the employee's insurance company.</summary>
        public DataSet EmployeeDocumentGetandGets(EmployeeModel model, string dbName)
        {
            // Only passport rows are filtered on DelFlag. The LEFT JOIN to Mst_Employee serves
            // only InsuranceCompanyId, which is null when no employee matches.
            return SqlHelper.Fill(dbName, @"SELECT p.PassportNo, e.InsuranceCompanyId, p.Expiry, p.IssuedOn, p.Remarks, p.Type, p.Country
                FROM Mst_Passport p LEFT JOIN Mst_Employee e ON e.EmpId = p.EmpId
                WHERE p.DelFlag = 1 AND (@EmpId = 0 OR p.EmpId = @EmpId) ORDER BY p.PassportId", model);
        }


        /// <summary>Lists the live employees whose designation is a driver, narrowed by EmpId and a part of Name.</summary>
        public DataSet DriverGetandGets(EmployeeModel model, string dbName)
        {
            // The inner JOIN drops employees with no designation, and a designation counts as a
            // driver when its code or description contains "driver". IFNULL turns a missing code
            // or name into ''. A Name of "al" matches any name containing "al", while an empty or
            // null Name matches all.
            return SqlHelper.Fill(dbName, @"SELECT e.EmpId, IFNULL(e.EmpCode, '') AS EmpCode, IFNULL(e.Name, '') AS Name
                FROM Mst_Employee e JOIN Mst_Designation g ON g.DesignationId = e.DesignationId
                WHERE e.DelFlag = 1 AND (g.DesignationCode LIKE '%driver%' OR g.DesignationDescription LIKE '%driver%')
                AND (@EmpId = 0 OR e.EmpId = @EmpId) AND (IFNULL(@Name, '') = '' OR e.Name LIKE '%' || @Name || '%')
                ORDER BY e.Name", model);
        }

    }
}
