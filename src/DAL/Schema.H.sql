-- Helper H: daily closing and cash check, invoice attachments, packing lists, export documents,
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
