-- Helper B: employees and their documents, divisions, cost centres, document uploads, tools, assets, garages, banks, passports.

CREATE TABLE Mst_Employee (EmpId INTEGER PRIMARY KEY AUTOINCREMENT, EmpCode TEXT, Name TEXT, CompanyId INTEGER, DepartmentId INTEGER,
    LocationId INTEGER, DesignationId INTEGER, Nationality TEXT, DateofJoin TEXT, BloodGroup TEXT, Email TEXT, Manager INTEGER,
    WorkingHoursId INTEGER DEFAULT 0, InsuranceCompanyId TEXT, Mobile TEXT, IsActive BIT DEFAULT 1, Gender TEXT, DOB TEXT,
    PCAddress1 TEXT, PCAddress2 TEXT, PCAddress3 TEXT, PCCountry TEXT, PCEmail TEXT, PCMobile TEXT,
    LCAddress1 TEXT, LCAddress2 TEXT, LCAddress3 TEXT, LCCountry TEXT, LCEmail TEXT, LCMobile TEXT,
    PassportId TEXT, NationalId TEXT, LabourNo TEXT, VISANo TEXT, DLNo TEXT, ContractTypeId TEXT, FileNo TEXT, PayRollType TEXT,
    SalaryAccount INTEGER DEFAULT 0, AdvanceAccount INTEGER DEFAULT 0, SalaryCostAccount INTEGER DEFAULT 0, AdvanceDeductionAcc TEXT,
    BankAccount TEXT, BasicSalary DECIMAL DEFAULT 0, DA DECIMAL DEFAULT 0, TA DECIMAL DEFAULT 0, NightAlowance DECIMAL DEFAULT 0,
    EarningOthers DECIMAL DEFAULT 0, TotalEarnings DECIMAL DEFAULT 0, PF DECIMAL DEFAULT 0, Tax DECIMAL DEFAULT 0, HRA DECIMAL DEFAULT 0,
    ESI DECIMAL DEFAULT 0, Otherdeductions DECIMAL DEFAULT 0, TotalDeductions DECIMAL DEFAULT 0, TotalNetSalary DECIMAL DEFAULT 0,
    VisaExpense DECIMAL DEFAULT 0, SalaryAdvance DECIMAL DEFAULT 0, OTRate DECIMAL DEFAULT 0, OTSRate DECIMAL DEFAULT 0,
    IncrementFrom TEXT, IncrementType TEXT, IncrementAmount DECIMAL DEFAULT 0, IncrementAmountallow DECIMAL DEFAULT 0, Emp_UserId INTEGER,
    NomineeName1 TEXT, NomineeName2 TEXT, NomineeName3 TEXT, NomineeName4 TEXT, NomineeName5 TEXT,
    NomineePhoneno1 TEXT, NomineePhoneno2 TEXT, NomineePhoneno3 TEXT, NomineePhoneno4 TEXT, NomineePhoneno5 TEXT,
    NomineeRelation1 TEXT, NomineeRelation2 TEXT, NomineeRelation3 TEXT, NomineeRelation4 TEXT, NomineeRelation5 TEXT,
    NomineeESO1 DECIMAL DEFAULT 0, NomineeESO2 DECIMAL DEFAULT 0, NomineeESO3 DECIMAL DEFAULT 0, NomineeESO4 DECIMAL DEFAULT 0,
    NomineeESO5 DECIMAL DEFAULT 0, overtimeeligibility TEXT, probationperiod INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Increment types an employee's increment is given as.
CREATE TABLE Mst_IncrementType (IncTypeId INTEGER PRIMARY KEY AUTOINCREMENT, IncrementType TEXT, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_IncrementType (IncTypeId, IncrementType) VALUES (1, 'Amount'), (2, 'Percentage');

-- Document (upload) types; they type both the uploaded documents and the employees' document files.
CREATE TABLE Mst_UploadType (TypeID INTEGER PRIMARY KEY AUTOINCREMENT, DocumentType TEXT, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_UploadType (TypeID, DocumentType) VALUES (1, 'Passport'), (2, 'Visa'), (3, 'National ID'), (4, 'Labour Card'),
    (5, 'Driving Licence'), (6, 'Insurance'), (7, 'Contract'), (8, 'Photo'), (9, 'Other');

-- Files kept under ProjectImages/<FolderName>/<EmployeeId>/.
CREATE TABLE Mst_EmployeeDocument (EmployeeDocumentId INTEGER PRIMARY KEY AUTOINCREMENT, EmployeeId INTEGER, DocumentType INTEGER DEFAULT 0,
    DocumentName TEXT, FolderName TEXT, DelFlag INTEGER DEFAULT 1);

-- Passports and other identity papers of employees.
CREATE TABLE Mst_Passport (PassportId INTEGER PRIMARY KEY AUTOINCREMENT, EmpId INTEGER DEFAULT 0, PassportNo TEXT, Country TEXT,
    IssuedOn TEXT, Expiry TEXT, Remarks TEXT, IDType TEXT, Type TEXT, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_EmployeeDivision (EmployeeDivisionId INTEGER PRIMARY KEY AUTOINCREMENT, EmployeeDivisionCode TEXT, EmployeeDivisionName TEXT,
    EmployeeDivisionDescription TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_CostCenter (CostCenterId INTEGER PRIMARY KEY AUTOINCREMENT, CostCenterCode TEXT, CostCenterName TEXT,
    CostCenterDescription TEXT, DelFlag INTEGER DEFAULT 1);

-- Uploaded documents; their files go under ProjectImages/DocumentUploads/<DocumentId>/.
CREATE TABLE Inv_DocumentUpload (DocumentId INTEGER PRIMARY KEY AUTOINCREMENT, Doc_RefNo TEXT, DocTypeId INTEGER DEFAULT 0, Remarks TEXT,
    FileName TEXT, NewFileName TEXT, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Tools (ToolId INTEGER PRIMARY KEY AUTOINCREMENT, ToolCode TEXT, ToolDescription TEXT, ToolCategoryId INTEGER DEFAULT 0,
    ToolGroupId INTEGER DEFAULT 0, Pcs INTEGER DEFAULT 0, ToolQty INTEGER DEFAULT 0, OtherDetails TEXT, DelFlag INTEGER DEFAULT 1);

-- Fixed assets. AccountDebitId/AccountCreditId and DebitAccId/CreditAccId are two separate pairs of account ids.
CREATE TABLE Mst_AssetRegister (AssetId INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, Description TEXT, SerialNo TEXT, GrupId INTEGER DEFAULT 0,
    CategoryId INTEGER DEFAULT 0, PurchaseValue DECIMAL DEFAULT 0, PurchaseDate TEXT, Manufacturer TEXT, DepreciatedValue DECIMAL DEFAULT 0,
    DepreciatedPerc DECIMAL DEFAULT 0, LocationId INTEGER DEFAULT 0, AccountDebitId INTEGER DEFAULT 0, AccountCreditId INTEGER DEFAULT 0,
    DebitAccId INTEGER DEFAULT 0, CreditAccId INTEGER DEFAULT 0, DebitAccount TEXT, CreditAccount TEXT, Year TEXT, Make TEXT, Comments TEXT,
    DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Garage (GarageId INTEGER PRIMARY KEY AUTOINCREMENT, GarageName TEXT, Address TEXT, PhoneNumber TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_Bank (BankId INTEGER PRIMARY KEY AUTOINCREMENT, BankName TEXT, BankCode TEXT, ZipCode TEXT, Branch TEXT, Address1 TEXT,
    Address2 TEXT, Address3 TEXT, PhoneNo TEXT, Email TEXT, DelFlag INTEGER DEFAULT 1);
