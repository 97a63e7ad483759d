-- Helper A: areas and area groups, drivers, users and chat groups, login history, business types, reminders,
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
