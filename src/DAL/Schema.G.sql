-- Delivery orders (helper G): header and lines. DelFlag 1 marks a live (not cancelled) order.
-- DoSeriesId is the DeliveryOrder bill series that numbered the order; SalesSeriesId/SalesNo and the
-- lines' SaleSubId point at the sales invoice it was recalled from, OrderNo/SordSubId at the sales order.
-- A line's LocnId is the location whose stock it took out (the line's own, else the header's LocId); a saved line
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
