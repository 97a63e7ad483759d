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
