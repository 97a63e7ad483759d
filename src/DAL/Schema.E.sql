-- Sales invoices (helper E): header Inv_SalesMain, lines Inv_SalesSub.
-- DelFlag 1 marks a live invoice; a cancelled (or rent-car deleted) invoice has DelFlag 0 on header and lines.
-- BillSeriesId is the 'Sales' bill series that numbered it, BillSlNo its number; both repeat on the lines.
-- SalesType tells the screen that saved it ('Sales', 'Press', 'Mobile', 'UsedCar', 'RentCar', ...);
-- StockFlag 1 when its lines took stock out of Inv_Stock at the line's LocnId (saved as the line's location, else the
-- header's LocId), 0 when not (e.g. non-inventory sales).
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
