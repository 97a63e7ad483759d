-- Helper C: customers (and suppliers, told apart by AccountType = the account schedule), their links,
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
