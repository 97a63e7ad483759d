-- Helper F: customer enquiries, quotations, sales orders (no stock moves), packing history.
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
