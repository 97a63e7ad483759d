-- The one schema of the program, applied by RENRALIN.DAL.SqlHelper when the database file does not exist yet.
-- DelFlag 1 marks a live row.

CREATE TABLE Mst_Department (DepartmentId INTEGER PRIMARY KEY AUTOINCREMENT, DepartmentCode TEXT, DepartmentName TEXT, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_Department (DepartmentId, DepartmentCode, DepartmentName) VALUES (1, 'MAIN', 'Main Store');

CREATE TABLE Mst_JobSeries (id INTEGER PRIMARY KEY AUTOINCREMENT, JobDescription TEXT, JobType TEXT, Prefix TEXT, Terms TEXT,
    StartingNo TEXT, CurrentNo TEXT, DeptId INTEGER, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_JobSeries (JobDescription, JobType, Prefix, Terms, StartingNo, CurrentNo, DeptId) VALUES
    ('Workshop Job', 'Workshop', 'WJ', 'Payment on delivery', '1', '0', 1),
    ('Project Job', 'Project', 'PJ', '30 days', '1', '0', 1);

CREATE TABLE Mst_UnitMain (UnitId INTEGER PRIMARY KEY AUTOINCREMENT, UnitName TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_Tax (TaxId INTEGER PRIMARY KEY AUTOINCREMENT, TaxName TEXT, TaxPercent DECIMAL DEFAULT 0, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_GroupMain (GrpId INTEGER PRIMARY KEY AUTOINCREMENT, GrpName TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_SubGroupMain (SbgrpId INTEGER PRIMARY KEY AUTOINCREMENT, SbgrpName TEXT, GrpId INTEGER, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_Category (CategoryId INTEGER PRIMARY KEY AUTOINCREMENT, CategoryName TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_SubCategory (SubCategoryId INTEGER PRIMARY KEY AUTOINCREMENT, SubCategoryName TEXT, CategoryId INTEGER, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Item (ItemId INTEGER PRIMARY KEY AUTOINCREMENT, ItemCode TEXT, [Description] TEXT, UnitId INTEGER, VatId INTEGER,
    GroupId INTEGER, SubGroupId INTEGER, CategoryId INTEGER, SubCategoryId INTEGER,
    SellingPrice DECIMAL DEFAULT 0, AvgCost DECIMAL DEFAULT 0, MrpRate DECIMAL DEFAULT 0, LPCost DECIMAL DEFAULT 0,
    SellingPrice_1 DECIMAL DEFAULT 0, SellingPrice_2 DECIMAL DEFAULT 0, OpenQty DECIMAL DEFAULT 0, OpeningCost DECIMAL DEFAULT 0,
    Active INTEGER DEFAULT 1, DelFlag INTEGER DEFAULT 1);

-- Stock of an item at a location (department): opening + in - out.
CREATE TABLE Inv_Stock (StockId INTEGER PRIMARY KEY AUTOINCREMENT, Stock_Item_Id INTEGER NOT NULL, Stock_deptId INTEGER NOT NULL,
    Stock_OpeningQty DECIMAL DEFAULT 0, Stock_InQty DECIMAL DEFAULT 0, Stock_OutQty DECIMAL DEFAULT 0,
    UNIQUE (Stock_Item_Id, Stock_deptId));

-- Number series of the documents; BillType tells which document a series numbers.
CREATE TABLE Mst_BillSeries (id INTEGER PRIMARY KEY AUTOINCREMENT, BillDescription TEXT, BillType TEXT, Prefix TEXT, Terms TEXT,
    StartingNo TEXT, CurrentNo TEXT, DeptId INTEGER, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_BillSeries (BillDescription, BillType, Prefix, Terms, StartingNo, CurrentNo, DeptId) VALUES
    ('Sales Invoice', 'Sales', 'SI', 'Cash', '1', '0', 1),
    ('Sales Return', 'SalesReturn', 'SR', '', '1', '0', 1),
    ('Customer Enquiry', 'Enquiry', 'EN', '', '1', '0', 1),
    ('Quotation', 'Quotation', 'QT', '', '1', '0', 1),
    ('Sales Order', 'SalesOrder', 'SO', '', '1', '0', 1),
    ('Delivery Order', 'DeliveryOrder', 'DO', '', '1', '0', 1),
    ('Packing List', 'PackingList', 'PL', '', '1', '0', 1);

-- Locations (stores); Inv_Stock.Stock_deptId and the documents' LocId hold a LocationId.
CREATE TABLE Mst_Location (LocationId INTEGER PRIMARY KEY AUTOINCREMENT, LocationCode TEXT, LocationName TEXT, LocationDescription TEXT,
    NBFlag INTEGER DEFAULT 0, CurrentReading TEXT, PrevReading TEXT, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_Location (LocationId, LocationCode, LocationName, LocationDescription) VALUES (1, 'MAIN', 'Main Store', 'Main store');

-- Areas and area groups, drivers, users and chat groups, login history, business types, reminders,
-- project jobs (also the dashboard's "our projects"), post-dated cheques. DelFlag 1 marks a live row.

CREATE TABLE Mst_AreaGroup (AreaGrpId INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, Name TEXT, Description TEXT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_Area (AreaId INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, Name TEXT, Description TEXT, AreaGrpId INTEGER DEFAULT 0,
    DeafultArea INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Driver (DriverId INTEGER PRIMARY KEY AUTOINCREMENT, DriverName TEXT, Address TEXT, PhoneNumber TEXT, LicenceNumber TEXT,
    DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Users (UserId INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, Password TEXT, Name TEXT, EmpCode TEXT, UserRole TEXT,
    DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_Users (UserId, UserName, Password, Name, EmpCode, UserRole) VALUES (1, 'admin', 'admin', 'Administrator', 'ADMIN', 'Admin');

-- One row per member of a chat group.
CREATE TABLE Mst_ChatGroup (ChatGroupId INTEGER PRIMARY KEY AUTOINCREMENT, GroupName TEXT, UserId INTEGER, DelFlag INTEGER DEFAULT 1);

-- One row per login session; times 'HH:mm[:ss]', OutTime NULL while logged in.
CREATE TABLE Inv_UserLoginHistory (LoginId INTEGER PRIMARY KEY AUTOINCREMENT, UserId INTEGER, AtendanceDate TEXT, InTime TEXT, OutTime TEXT);

CREATE TABLE Mst_BusinessType (BusinessTypeId INTEGER PRIMARY KEY AUTOINCREMENT, BusinessType TEXT, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_BusinessType (BusinessType) VALUES ('Trading'), ('Service'), ('Manufacturing'), ('Contracting'), ('Rent a Car'), ('Automobile');

CREATE TABLE Mst_Reminder (ReminderId INTEGER PRIMARY KEY AUTOINCREMENT, UserId INTEGER, TaskId TEXT, [Date] TEXT, [Time] TEXT, Subject TEXT,
    TaskStatus TEXT, ReminderMessage TEXT, DelFlag INTEGER DEFAULT 1);

-- Id is the salesman in charge; CustId and SubContractorId_n are Mst_Customer rows.
CREATE TABLE Mst_ProjectJob (ProjectJobId INTEGER PRIMARY KEY AUTOINCREMENT, JobCode TEXT, Description TEXT, CustId INTEGER DEFAULT 0,
    EstAmount DECIMAL DEFAULT 0, ProjectValue DECIMAL DEFAULT 0, Id INTEGER DEFAULT 0, JobNature TEXT, LPO TEXT, StartDate TEXT, EndDate TEXT,
    JobGroup TEXT, Address1 TEXT, Address2 TEXT, Address3 TEXT, BOQ TEXT, JobStatus TEXT, JobDetails TEXT, RetensionAccount TEXT, Status TEXT,
    Stage TEXT, SubContractorId_1 TEXT, SubContractorId_2 TEXT, SubContractorId_3 TEXT, SubContractorAmt_1 DECIMAL DEFAULT 0,
    SubContractorAmt_2 DECIMAL DEFAULT 0, SubContractorAmt_3 DECIMAL DEFAULT 0, QuotNo TEXT, DelFlag INTEGER DEFAULT 1);

-- Post-dated cheques: TypeId 1 received, 2 issued; pending until Cleared.
CREATE TABLE Inv_PDC (PDCId INTEGER PRIMARY KEY AUTOINCREMENT, TypeId INTEGER, ChequeNo TEXT, ChequeDate TEXT, Bank TEXT, Amount DECIMAL DEFAULT 0,
    PartyName TEXT, Cleared BIT DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Employees and their documents, divisions, cost centres, document uploads, tools, assets, garages, banks, passports.

CREATE TABLE Mst_Employee (EmpId INTEGER PRIMARY KEY AUTOINCREMENT, EmpCode TEXT, Name TEXT, CompanyId INTEGER, DepartmentId INTEGER,
    LocationId INTEGER, DesignationId INTEGER, Nationality TEXT, DateofJoin TEXT, BloodGroup TEXT, Others TEXT, Email TEXT, Manager INTEGER,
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

-- Customers (and suppliers, told apart by AccountType = the account schedule), their links,
-- currencies, salesmen, branches, designations, resources, user departments, multi units, time sheets.

-- Account schedules (heads under which customers and suppliers are kept); read only by the program.
CREATE TABLE Mst_AccountSchedule (AcntId INTEGER PRIMARY KEY AUTOINCREMENT, AcntCode INTEGER DEFAULT 0, AcntDescription TEXT,
    AcntSlNo INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);
INSERT INTO Mst_AccountSchedule (AcntId, AcntCode, AcntDescription, AcntSlNo) VALUES
    (1, 1001, 'Sundry Debtors', 1), (2, 2001, 'Sundry Creditors', 2);

-- Customer statuses; Mst_Customer.CustStatusId.
CREATE TABLE Mst_CustStatus (CustStatusId INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT);
INSERT INTO Mst_CustStatus (CustStatusId, Name) VALUES (1, 'Active'), (2, 'Inactive'), (3, 'Blocked');

CREATE TABLE Mst_Currency (Id INTEGER PRIMARY KEY AUTOINCREMENT, CurrencyCode TEXT, CurrencyName TEXT, CurrencyRate DECIMAL DEFAULT 0,
    Remarks TEXT, BaseCurrency INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Salesman (Id INTEGER PRIMARY KEY AUTOINCREMENT, Code TEXT, FirstName TEXT, LastName TEXT, TargetAmount DECIMAL DEFAULT 0,
    Image TEXT, ContactNumber TEXT, Address1 TEXT, Address2 TEXT, Address3 TEXT, UserId INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Customers and suppliers.
CREATE TABLE Mst_Customer (CustId INTEGER PRIMARY KEY AUTOINCREMENT, AccountType INTEGER DEFAULT 0, CustAccount TEXT, CustName TEXT,
    OpenBalance DECIMAL DEFAULT 0, DueDays INTEGER DEFAULT 0, CreditLimit DECIMAL DEFAULT 0, CustTermsId INTEGER DEFAULT 0,
    TRNNumber TEXT, SalesmanId INTEGER DEFAULT 0, PriceGroupId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0,
    CustStatusId INTEGER DEFAULT 0, CustStreet1 TEXT, CustStreet2 TEXT, CustCity1 TEXT, CustCity2 TEXT, CustState1 TEXT,
    CustState2 TEXT, CustPin1 TEXT, CustPin2 TEXT, CustCountry1 TEXT, CustCountry2 TEXT, CustNotes TEXT,
    CustContactName1 TEXT, CustContactNo1 TEXT, CustContactName2 TEXT, CustContactNo2 TEXT, CustContactName3 TEXT,
    CustContactNo3 TEXT, AreaId INTEGER DEFAULT 0, ContactEmailId TEXT, EmailId TEXT, MapId TEXT, PhoneNumber TEXT,
    DelFlag INTEGER DEFAULT 1);

-- A customer linked to a supplier (both rows of Mst_Customer).
CREATE TABLE Mst_CustSupLink (CustSupLink_Id INTEGER PRIMARY KEY AUTOINCREMENT, CustId INTEGER, SuppId INTEGER, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Branch (BrnchId INTEGER PRIMARY KEY AUTOINCREMENT, BrnchName TEXT, BrnchCode TEXT, BrnchDescription TEXT,
    BrnchAddress1 TEXT, BrnchAddress2 TEXT, BrnchAddress3 TEXT, BrnchContactNo TEXT, BrnchMobileNo TEXT, BrnchEmail TEXT,
    DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Designation (DesignationId INTEGER PRIMARY KEY AUTOINCREMENT, DesignationCode TEXT, DesignationDescription TEXT,
    DelFlag INTEGER DEFAULT 1);

CREATE TABLE Mst_Resource (ResourceId INTEGER PRIMARY KEY AUTOINCREMENT, ResourceCode TEXT, Account TEXT, AccountDescription TEXT,
    Notes TEXT, DelFlag INTEGER DEFAULT 1);

-- Departments (with division and location) a user may work in.
CREATE TABLE Mst_UserDept (UserDeptId INTEGER PRIMARY KEY AUTOINCREMENT, UserId INTEGER, DeptId INTEGER, DivId INTEGER DEFAULT 0,
    LocId INTEGER DEFAULT 0);

-- Further units of an item: Fraction of the item's unit, at its own price.
CREATE TABLE Mst_MultiUnit (MultiUnitId INTEGER PRIMARY KEY AUTOINCREMENT, ProductId INTEGER, UnitId INTEGER, Fraction DECIMAL DEFAULT 0,
    UnitPrice DECIMAL DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Time sheet (aspects) of an employee for a period.
CREATE TABLE Emp_TimeSheet (TimeSheetId INTEGER PRIMARY KEY AUTOINCREMENT, EmpID INTEGER, FromDate TEXT, Todate TEXT, Intime TEXT,
    outtime TEXT, Break1In TEXT, Break1Out TEXT, Break2In TEXT, Break2out TEXT, Lunchbreakin TEXT, LunchbreakOut TEXT, overtime TEXT);

-- Price levels, product prices per level, vehicles.

-- Price levels (multi price); an item's price per level is in Mst_ProductMultiPrice.
CREATE TABLE Mst_MultiPrice (MultiPriceId INTEGER PRIMARY KEY AUTOINCREMENT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_ProductMultiPrice (ProductMultiPriceId INTEGER PRIMARY KEY AUTOINCREMENT, ItemId INTEGER, MultiPriceId INTEGER,
    Price DECIMAL DEFAULT 0, NoQty INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- DriverId is a Mst_Driver row.
CREATE TABLE Mst_Vehicle (VehicleId INTEGER PRIMARY KEY AUTOINCREMENT, RegistrationNumber TEXT, Name TEXT, VehicleStatus TEXT,
    FuelType TEXT, DriverId INTEGER DEFAULT 0, RegistrationDate TEXT, ExpiryDate TEXT, InsuranceType TEXT, Validity TEXT,
    VehicleDescription TEXT, DelFlag INTEGER DEFAULT 1);

-- Sales invoices: header Inv_SalesMain, lines Inv_SalesSub.
-- DelFlag 1 marks a live invoice; a cancelled (or rent-car deleted) invoice has DelFlag 0 on header and lines.
-- BillSeriesId is the 'Sales' bill series that numbered it, BillSlNo its number; both repeat on the lines.
-- SalesType tells the screen that saved it ('Sales', 'Press', 'Mobile', 'UsedCar', 'RentCar', ...);
-- StockFlag 1 when its lines took stock out of Inv_Stock at the line's LocnId (saved as the line's location, else the
-- header's LocId), 0 when not (e.g. non-inventory sales). A line taken from a delivery order line (DOrdSubId) moves none:
-- the delivery order did.
CREATE TABLE Inv_SalesMain (SalesMainId INTEGER PRIMARY KEY AUTOINCREMENT, BillSeriesId INTEGER DEFAULT 0, BillSlNo INTEGER DEFAULT 0,
    SalesType TEXT DEFAULT 'Sales', StockFlag INTEGER DEFAULT 1, PayType TEXT, LPONumber TEXT, CustId INTEGER DEFAULT 0, CustName TEXT,
    CustAddress TEXT, CustPhnNew TEXT, InvDate TEXT, InvTerms TEXT, DueDate TEXT, LocId INTEGER DEFAULT 0, SalesManId INTEGER DEFAULT 0,
    AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1, JobNumber INTEGER DEFAULT 0,
    GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0, RoundFCGrandTotal DECIMAL DEFAULT 0,
    TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0, FCTotTaxable DECIMAL DEFAULT 0,
    TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0,
    EnquiryNo TEXT, QuotationNo TEXT, OrderNo INTEGER DEFAULT 0, DeliveryOrderNo INTEGER DEFAULT 0,
    BillDiscount DECIMAL DEFAULT 0, FcBillDiscount DECIMAL DEFAULT 0, TotalCost DECIMAL DEFAULT 0,
    Taxable0 DECIMAL DEFAULT 0, Tax0 DECIMAL DEFAULT 0, Taxable5 DECIMAL DEFAULT 0, Tax5 DECIMAL DEFAULT 0, Taxable12 DECIMAL DEFAULT 0,
    Tax12 DECIMAL DEFAULT 0, Taxable18 DECIMAL DEFAULT 0, Tax18 DECIMAL DEFAULT 0, Taxable28 DECIMAL DEFAULT 0, Tax28 DECIMAL DEFAULT 0,
    TaxId1 TEXT, TaxId2 TEXT, TaxId3 TEXT, TaxId4 TEXT, TaxId5 TEXT, CashAdvance DECIMAL DEFAULT 0, GarageName TEXT, GaragePhone TEXT,
    ChassisNo TEXT, Variable1 TEXT, Variable2 TEXT, CashAmount DECIMAL DEFAULT 0, CreditCard DECIMAL DEFAULT 0, BalanceAmt DECIMAL DEFAULT 0,
    NewValues TEXT, Email TEXT, AgreementNo TEXT, CreatedAt TEXT, DelFlag INTEGER DEFAULT 1);

-- AvgCost holds the controllers' "AverageCost"; SOSubId / DOrdSubId point at the sales-order / delivery-order line it came from.
CREATE TABLE Inv_SalesSub (SalesSubId INTEGER PRIMARY KEY AUTOINCREMENT, SalesMainId INTEGER NOT NULL, BillSeriesId INTEGER DEFAULT 0,
    BillSlNo INTEGER DEFAULT 0, ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT,
    ProdQty DECIMAL DEFAULT 0, ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    LocnId INTEGER DEFAULT 0, BatchSNo TEXT, Batch TEXT, AvgCost DECIMAL DEFAULT 0, SOSubId INTEGER DEFAULT 0, DOrdSubId INTEGER DEFAULT 0,
    DesignRate DECIMAL DEFAULT 0, ImeiNo TEXT, FractionQty DECIMAL DEFAULT 0, CalcQty DECIMAL DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Sales returns: BillSeries is the 'SalesReturn' series that numbered it, ReturnNo its number; BillSeriesId/BillSlNo name the
-- invoice returned and the lines' SalesSubId its line. ReturnType 'Return' or 'Mobile'. Lines put stock back in at LocnId
-- (the saved LocnId is the line's location, else the header's LocId) when StockFlag is 1. DelFlag 1 = live.
CREATE TABLE Inv_SalesReturnMain (SalesReturnMainId INTEGER PRIMARY KEY AUTOINCREMENT, BillSeries INTEGER DEFAULT 0, ReturnNo INTEGER DEFAULT 0,
    BillSeriesId INTEGER DEFAULT 0, BillSlNo INTEGER DEFAULT 0, ReturnType TEXT DEFAULT 'Return', StockFlag INTEGER DEFAULT 1, PayType TEXT, LPONumber TEXT,
    CustId INTEGER DEFAULT 0, CustName TEXT, CustAddress TEXT, InvDate TEXT, InvTerms TEXT, DueDate TEXT, LocId INTEGER DEFAULT 0,
    SalesManId INTEGER DEFAULT 0, AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1,
    JobNumber INTEGER DEFAULT 0, GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0,
    RoundFCGrandTotal DECIMAL DEFAULT 0, TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0,
    FCTotTaxable DECIMAL DEFAULT 0, TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0,
    UserId INTEGER DEFAULT 0, BillDiscount DECIMAL DEFAULT 0, TotalCost DECIMAL DEFAULT 0,
    Taxable0 DECIMAL DEFAULT 0, Tax0 DECIMAL DEFAULT 0, Taxable5 DECIMAL DEFAULT 0, Tax5 DECIMAL DEFAULT 0, Taxable12 DECIMAL DEFAULT 0,
    Tax12 DECIMAL DEFAULT 0, Taxable18 DECIMAL DEFAULT 0, Tax18 DECIMAL DEFAULT 0, Taxable28 DECIMAL DEFAULT 0, Tax28 DECIMAL DEFAULT 0,
    TaxId1 TEXT, TaxId2 TEXT, TaxId3 TEXT, TaxId4 TEXT, TaxId5 TEXT, CreatedAt TEXT, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Inv_SalesReturnSub (SalesReturnSubId INTEGER PRIMARY KEY AUTOINCREMENT, SalesReturnMainId INTEGER NOT NULL,
    BillSeries INTEGER DEFAULT 0, ReturnNo INTEGER DEFAULT 0, ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT,
    UnitId INTEGER DEFAULT 0, UnitName TEXT, ProdQty DECIMAL DEFAULT 0, ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0,
    ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0, TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0,
    TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0, TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0,
    Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0, LocnId INTEGER DEFAULT 0, BatchSNo TEXT, Batch TEXT, AvgCost DECIMAL DEFAULT 0,
    SalesSubId INTEGER DEFAULT 0, ImeiNo TEXT, DelFlag INTEGER DEFAULT 1);

-- Held (temporary, unsaved) sales: one row per line repeating the header fields, as TemporarySalesInsertandUpdate gets them.
-- A customer's held sale (CustId, DeptId) is replaced by the next hold; nothing moves stock.
CREATE TABLE Inv_TempSales (TempSalesId INTEGER PRIMARY KEY AUTOINCREMENT, ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT,
    BillSeriesId INTEGER DEFAULT 0, BillSlNo INTEGER DEFAULT 0, UnitId INTEGER DEFAULT 0, UnitName TEXT, ProdQty DECIMAL DEFAULT 0,
    ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    LocnId INTEGER DEFAULT 0, BatchSNo TEXT, Batch TEXT, PayType TEXT, LPONumber TEXT, CustId INTEGER DEFAULT 0, CustName TEXT,
    CustAddress TEXT, InvDate TEXT, InvTerms TEXT, DueDate TEXT, LocId INTEGER DEFAULT 0, SalesManId INTEGER DEFAULT 0,
    AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1, JobNumber INTEGER DEFAULT 0,
    GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0, RoundFCGrandTotal DECIMAL DEFAULT 0,
    TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0, FCTotTaxable DECIMAL DEFAULT 0,
    TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0,
    EnquiryNo TEXT, QuotationNo TEXT, OrderNo INTEGER DEFAULT 0, DeliveryOrderNo INTEGER DEFAULT 0, BillDiscount DECIMAL DEFAULT 0,
    AvgCost DECIMAL DEFAULT 0, TotalCost DECIMAL DEFAULT 0, SOSubId INTEGER DEFAULT 0, DOrdSubId INTEGER DEFAULT 0,
    FcBillDiscount DECIMAL DEFAULT 0, Taxable0 DECIMAL DEFAULT 0, Tax0 DECIMAL DEFAULT 0, Taxable5 DECIMAL DEFAULT 0, Tax5 DECIMAL DEFAULT 0,
    Taxable12 DECIMAL DEFAULT 0, Tax12 DECIMAL DEFAULT 0, Taxable18 DECIMAL DEFAULT 0, Tax18 DECIMAL DEFAULT 0, Taxable28 DECIMAL DEFAULT 0,
    Tax28 DECIMAL DEFAULT 0, TaxId1 TEXT, TaxId2 TEXT, TaxId3 TEXT, TaxId4 TEXT, TaxId5 TEXT, CashAdvance DECIMAL DEFAULT 0,
    GarageName TEXT, GaragePhone TEXT, CustPhnNew TEXT, ChassisNo TEXT, Variable1 TEXT, Variable2 TEXT, CreatedAt TEXT, DelFlag INTEGER DEFAULT 1);

-- Customer enquiries, quotations, sales orders (no stock moves), packing history.
-- Header rows repeat nothing of the lines; lines carry their header id and number. DelFlag 1 = live, 0 = cancelled.
-- Taken-on status: an enquiry line quoted sets Inv_EnquirySub.QtnStatus = 1 (and the header's when any line is);
-- a quotation line ordered sets Inv_QuotationSub.OrderStatus = 1 (header likewise); an order line invoiced or
-- delivered sets Inv_SalesOrderSub.SalesStatus / DOStatus = 1 (header likewise; set by whoever takes it on).
-- Quotation revisions: each revision is its own Inv_QuotationMain row with the same QuotationNo and
-- QuotationCount 0, 1, 2, ...; an older revision has Revised = 1 and DelFlag = 0, so DelFlag = 1 is the live one.

CREATE TABLE Inv_EnquiryMain (CustEnquiryMainId INTEGER PRIMARY KEY AUTOINCREMENT, EnquiryNo INTEGER, BillSeriesId INTEGER,
    CustId INTEGER DEFAULT 0, CustName TEXT, CustAddress TEXT, InvDate TEXT, SalesManId INTEGER DEFAULT 0, AreaId INTEGER DEFAULT 0,
    CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1, GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0,
    FCGrandTotal DECIMAL DEFAULT 0, RoundFCGrandTotal DECIMAL DEFAULT 0, TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0,
    TotalTaxable DECIMAL DEFAULT 0, FCTotTaxable DECIMAL DEFAULT 0, TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0,
    Remarks TEXT, DeptId INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0, PhoneNumber TEXT, DocNumber TEXT, Subject TEXT,
    Location INTEGER DEFAULT 0, QtnStatus INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Inv_EnquirySub (CustEnquirySubId INTEGER PRIMARY KEY AUTOINCREMENT, CustEnquiryMainId INTEGER, EnquiryNo INTEGER,
    ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT, ProdQty DECIMAL DEFAULT 0,
    ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    QtnStatus INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Inv_QuotationMain (QuotationEntryMainId INTEGER PRIMARY KEY AUTOINCREMENT, QuotationNo INTEGER, QuotationCount INTEGER DEFAULT 0,
    BillSeriesId INTEGER, EnquiryNo TEXT, CustId INTEGER DEFAULT 0, CustName TEXT, CustAddress TEXT, InvDate TEXT, EntryDate TEXT,
    SalesManId INTEGER DEFAULT 0, AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1,
    GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0, RoundFCGrandTotal DECIMAL DEFAULT 0,
    TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0, FCTotTaxable DECIMAL DEFAULT 0,
    TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0,
    PhoneNumber TEXT, DocNumber TEXT, Subjects TEXT, Attention TEXT, Location INTEGER DEFAULT 0, QDays TEXT,
    OrderStatus INTEGER DEFAULT 0, Revised INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Inv_QuotationSub (QuotationEntrySubId INTEGER PRIMARY KEY AUTOINCREMENT, QuotationEntryMainId INTEGER, QuotationNo INTEGER,
    EnqSubId INTEGER DEFAULT 0, ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT,
    ProdQty DECIMAL DEFAULT 0, ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    OrderStatus INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Inv_SalesOrderMain (SalesOrderMainId INTEGER PRIMARY KEY AUTOINCREMENT, OrderNo INTEGER, BillSeriesId INTEGER,
    PayType TEXT, LPONumber TEXT, CustId INTEGER DEFAULT 0, CustName TEXT, CustAddress TEXT, InvDate TEXT, InvTerms TEXT, ExpectedDate TEXT,
    LocId INTEGER DEFAULT 0, SalesManId INTEGER DEFAULT 0, AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1,
    JobNumber INTEGER DEFAULT 0, GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0,
    RoundFCGrandTotal DECIMAL DEFAULT 0, TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0,
    FCTotTaxable DECIMAL DEFAULT 0, TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0,
    UserId INTEGER DEFAULT 0, Attention TEXT, Subject TEXT, Comments TEXT, Delivery TEXT, QtnNo TEXT, EnqNo TEXT, SalesNo TEXT,
    SalesStatus INTEGER DEFAULT 0, DOStatus INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Inv_SalesOrderSub (SalesOrderSubId INTEGER PRIMARY KEY AUTOINCREMENT, SalesOrderMainId INTEGER, OrderNo INTEGER,
    QtnSubId INTEGER DEFAULT 0, ProductId INTEGER DEFAULT 0, ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT,
    ProdQty DECIMAL DEFAULT 0, ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    LocnId INTEGER DEFAULT 0, BatchSNo TEXT, Batch TEXT, StartTime TEXT, EndTime TEXT, DesignRate DECIMAL DEFAULT 0,
    SalesStatus INTEGER DEFAULT 0, DOStatus INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Packing history: one scanned product line each, with its delivery (packing) number, bill reference, issued and
-- scanned quantities. FlagType tells the kind ('Sales', 'LT' = location transfer from FromLocation to ToLocation).
-- No action writes it (the scanner does).
CREATE TABLE Inv_PackingHistory (PackingHistoryId INTEGER PRIMARY KEY AUTOINCREMENT, DeliveryNo INTEGER DEFAULT 0,
    BillSeriesId INTEGER DEFAULT 0, BillSlNo TEXT, CustId INTEGER DEFAULT 0, CustName TEXT, LocId INTEGER DEFAULT 0,
    FromLocation INTEGER DEFAULT 0, ToLocation INTEGER DEFAULT 0, Driver TEXT, ProductId INTEGER DEFAULT 0, ProductCode TEXT,
    ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT, ProdQty DECIMAL DEFAULT 0, IssuedQty DECIMAL DEFAULT 0,
    ScannedQty DECIMAL DEFAULT 0, SalesMan TEXT, UserName TEXT, EnteredBy TEXT, DeptId INTEGER DEFAULT 0, PHDeptId INTEGER DEFAULT 0,
    FlagType TEXT, CurDate TEXT, Model1 TEXT, Model2 TEXT, Model3 TEXT, ModelM1 TEXT, ModelM2 TEXT, ModelM3 TEXT, ModelM4 TEXT,
    ModelM5 TEXT, DelFlag INTEGER DEFAULT 1);

-- Delivery orders: header and lines. DelFlag 1 marks a live (not cancelled) order.
-- DoSeriesId is the DeliveryOrder bill series that numbered the order; SalesSeriesId/SalesNo and the
-- lines' SaleSubId point at the sales invoice it was recalled from, OrderNo/SordSubId at the sales order.
-- A line's LocnId is the location whose stock it took out (the line's own, else the header's LocId; none is taken for
-- a line from an invoice line, whose invoice did); a saved line
-- sets its sales order line's DOStatus = 1.
CREATE TABLE Inv_DeliveryOrderMain (DeliveryOrderMainId INTEGER PRIMARY KEY AUTOINCREMENT, DeliveryOrderNo INTEGER NOT NULL,
    DoSeriesId INTEGER DEFAULT 0, PayType TEXT, LPONumber TEXT, CustId INTEGER DEFAULT 0, CustName TEXT, CustAddress TEXT,
    InvDate TEXT, VehicleId INTEGER DEFAULT 0, ExpectedDate TEXT, LocId INTEGER DEFAULT 0, SalesManId INTEGER DEFAULT 0,
    AreaId INTEGER DEFAULT 0, CurrencyId INTEGER DEFAULT 0, CurrencyRate DECIMAL DEFAULT 1, DriverId INTEGER DEFAULT 0,
    GrandTotal DECIMAL DEFAULT 0, RoundGrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0, RoundFCGrandTotal DECIMAL DEFAULT 0,
    TotalDiscount DECIMAL DEFAULT 0, FCTotalDiscount DECIMAL DEFAULT 0, TotalTaxable DECIMAL DEFAULT 0, FCTotTaxable DECIMAL DEFAULT 0,
    TotalTax DECIMAL DEFAULT 0, FCTotTax DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER DEFAULT 0, UserId INTEGER DEFAULT 0,
    QtnNo TEXT, OrderNo INTEGER DEFAULT 0, SalesNo INTEGER DEFAULT 0, SalesSeriesId INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

CREATE TABLE Inv_DeliveryOrderSub (DeliveryOrderSubId INTEGER PRIMARY KEY AUTOINCREMENT, DeliveryOrderMainId INTEGER NOT NULL,
    DeliveryOrderNo INTEGER, ProductId INTEGER, ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER DEFAULT 0, UnitName TEXT,
    ProdQty DECIMAL DEFAULT 0, ProdRate DECIMAL DEFAULT 0, FcProdRate DECIMAL DEFAULT 0, ProdDisc DECIMAL DEFAULT 0, FcProdDisc DECIMAL DEFAULT 0,
    TaxableAmount DECIMAL DEFAULT 0, FCTaxableAmount DECIMAL DEFAULT 0, TaxId INTEGER DEFAULT 0, TaxPercent DECIMAL DEFAULT 0,
    TaxAmount DECIMAL DEFAULT 0, FCTaxAmount DECIMAL DEFAULT 0, Amount DECIMAL DEFAULT 0, FCAmount DECIMAL DEFAULT 0,
    LocnId INTEGER DEFAULT 0, SaleSubId INTEGER DEFAULT 0, SordSubId INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Daily closing and cash check, invoice attachments, packing lists, export documents,
-- print counts and project cost transactions.

-- Daily closing: the cash counted at the end of a day, one row per currency denomination.
CREATE TABLE Inv_DailyClosingMain (TRNO INTEGER PRIMARY KEY AUTOINCREMENT, Date TEXT, UserId INTEGER, CollectedBy TEXT, Pdc TEXT,
    DeptId INTEGER, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Inv_DailyClosingSub (DailyClosingSubId INTEGER PRIMARY KEY AUTOINCREMENT, TRNO INTEGER, CurId INTEGER,
    Denom DECIMAL DEFAULT 0, Qty INTEGER DEFAULT 0, Total DECIMAL DEFAULT 0, TotalAed DECIMAL DEFAULT 0);

-- Check of the cash collected over a period, one row per currency denomination.
CREATE TABLE Inv_DailyCashCheck (DailyCashCheckId INTEGER PRIMARY KEY AUTOINCREMENT, DateFrom TEXT, DateTo TEXT, UserId INTEGER,
    Remarks TEXT, Status TEXT, DeptId INTEGER, CurId INTEGER, Denom DECIMAL DEFAULT 0, Qty INTEGER DEFAULT 0,
    Total DECIMAL DEFAULT 0, TotalAed DECIMAL DEFAULT 0, Pdc TEXT);

-- Files attached to a sales invoice; FolderFileName is the file's number in the invoice's folder.
CREATE TABLE Inv_SalesFile (SFileId INTEGER PRIMARY KEY AUTOINCREMENT, FileName TEXT, Extension TEXT, SBillSeries INTEGER,
    SBillNo INTEGER, SDeptId INTEGER, FolderFileName INTEGER, DelFlag INTEGER DEFAULT 1);

-- Packing lists of invoiced goods (no stock moves: the invoice moved it).
CREATE TABLE Inv_PackingListMain (PackingListMainId INTEGER PRIMARY KEY AUTOINCREMENT, PackingListNo INTEGER, PackingSeriesId INTEGER,
    PayType TEXT, LPONumber TEXT, CustId INTEGER, CustName TEXT, CustAddress TEXT, InvDate TEXT, VehicleId INTEGER, ExpectedDate TEXT,
    LocId INTEGER, SalesManId INTEGER, AreaId INTEGER, CurrencyId INTEGER, CurrencyRate DECIMAL DEFAULT 1, DriverId INTEGER,
    GrandTotal DECIMAL DEFAULT 0, FCGrandTotal DECIMAL DEFAULT 0, Remarks TEXT, DeptId INTEGER, UserId INTEGER, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Inv_PackingListSub (PackingListSubId INTEGER PRIMARY KEY AUTOINCREMENT, PackingListMainId INTEGER, ProductId INTEGER,
    ProductCode TEXT, ProductDescr TEXT, UnitId INTEGER, CartNo TEXT, ProdQty DECIMAL DEFAULT 0, NetWt DECIMAL DEFAULT 0,
    GrossWt DECIMAL DEFAULT 0, MeasureQty DECIMAL DEFAULT 0, LocnId INTEGER, SaleSubId TEXT, SalesSereiesNo INTEGER, SalesNo INTEGER);

-- Export document status of a sales invoice.
CREATE TABLE Inv_ExportSalesDoc (ExportSalesDocId INTEGER PRIMARY KEY AUTOINCREMENT, BillSeriesId INTEGER, BillSlNo INTEGER, Status TEXT,
    UNIQUE (BillSeriesId, BillSlNo));

-- Each print of a bill.
CREATE TABLE Inv_PrintCount (Id INTEGER PRIMARY KEY AUTOINCREMENT, BillSeriesId INTEGER, BillNo INTEGER, DeptId INTEGER, UserId INTEGER,
    [Print] TEXT, PrintDate TEXT);

-- Cost vouchers booked against a project (JobNumber: the project job id).
CREATE TABLE Inv_CostTransaction (CostTransactionId INTEGER PRIMARY KEY AUTOINCREMENT, VTypePrefix TEXT, VoucherNo INTEGER, VDate TEXT,
    VDescription TEXT, DeptId INTEGER, JobNumber INTEGER, BaseAmount DECIMAL DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- Order bouncing (items a customer asked for that were not sold), one row per item asked.
CREATE TABLE Inv_OrderBouncing (OrderBouncingId INTEGER PRIMARY KEY AUTOINCREMENT, ProductId INTEGER DEFAULT 0, ProductCode TEXT,
    ProductDescr TEXT, Remarks TEXT, ProdQty DECIMAL DEFAULT 0, UserId INTEGER DEFAULT 0, DeptId INTEGER DEFAULT 0, Location TEXT,
    CustId INTEGER DEFAULT 0, CustName TEXT, BounceDate TEXT, DelFlag INTEGER DEFAULT 1);

-- Columns the masters of categories, sub-categories and departments save.
ALTER TABLE Mst_Category ADD COLUMN CategoryCode TEXT;
ALTER TABLE Mst_Category ADD COLUMN CategoryDescription TEXT;
ALTER TABLE Mst_SubCategory ADD COLUMN SubCategoryDescription TEXT;
ALTER TABLE Mst_Department ADD COLUMN DepartmentDescription TEXT;

-- Columns of core tables that the item, group, sub-group and unit masters save.
ALTER TABLE Mst_Item ADD COLUMN Model1 TEXT;
ALTER TABLE Mst_Item ADD COLUMN Model2 TEXT;
ALTER TABLE Mst_Item ADD COLUMN Model3 TEXT;
ALTER TABLE Mst_Item ADD COLUMN MaxQty DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN MinQty DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN BinA TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinB TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinC TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinD TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinE TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinF TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinG TEXT;
ALTER TABLE Mst_Item ADD COLUMN BinH TEXT;
ALTER TABLE Mst_Item ADD COLUMN Size DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Weight DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Length DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Width DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Thickness DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Density DECIMAL DEFAULT 0;
ALTER TABLE Mst_Item ADD COLUMN Specification TEXT;
ALTER TABLE Mst_Item ADD COLUMN HsnCode TEXT;
ALTER TABLE Mst_Item ADD COLUMN Otherdescription TEXT;
ALTER TABLE Mst_Item ADD COLUMN modelm1 TEXT;
ALTER TABLE Mst_Item ADD COLUMN modelm2 TEXT;
ALTER TABLE Mst_Item ADD COLUMN modelm3 TEXT;
ALTER TABLE Mst_Item ADD COLUMN modelm4 TEXT;
ALTER TABLE Mst_Item ADD COLUMN modelm5 TEXT;
ALTER TABLE Mst_Item ADD COLUMN BelowCostFlag INTEGER DEFAULT 0;
ALTER TABLE Mst_GroupMain ADD COLUMN GrpCode TEXT;
ALTER TABLE Mst_GroupMain ADD COLUMN GrpDescription TEXT;
ALTER TABLE Mst_GroupMain ADD COLUMN Format TEXT;
ALTER TABLE Mst_GroupMain ADD COLUMN Prefix TEXT;
ALTER TABLE Mst_SubGroupMain ADD COLUMN SbgrpDescription TEXT;
ALTER TABLE Mst_UnitMain ADD COLUMN UnitDescription TEXT;

-- The accounts of a tax (core Mst_Tax; TaxPercent holds the rate).
ALTER TABLE Mst_Tax ADD COLUMN TaxableAccountSales TEXT;
ALTER TABLE Mst_Tax ADD COLUMN TaxableAccountpurchase TEXT;
ALTER TABLE Mst_Tax ADD COLUMN TaxAccountSales TEXT;
ALTER TABLE Mst_Tax ADD COLUMN TaxAccountpurchase TEXT;
ALTER TABLE Mst_Tax ADD COLUMN TaxableAcntSalesReturn TEXT;
ALTER TABLE Mst_Tax ADD COLUMN TaxableAcntpurReturn TEXT;
ALTER TABLE Mst_Tax ADD COLUMN SaleTaxableId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN PurchaseTaxableId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN SaleTaxId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN PurchaseTaxId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN SaleReturnTaxableId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN PurchaseReturnTaxableId INTEGER DEFAULT 0;
ALTER TABLE Mst_Tax ADD COLUMN Acc_Description TEXT;

-- The gas-trading invoice's cash-sale delivery number.
ALTER TABLE Inv_SalesMain ADD COLUMN CsDONumber TEXT;
