-- Helper I: order bouncing (items a customer asked for that were not sold), one row per item asked.
CREATE TABLE Inv_OrderBouncing (OrderBouncingId INTEGER PRIMARY KEY AUTOINCREMENT, ProductId INTEGER DEFAULT 0, ProductCode TEXT,
    ProductDescr TEXT, Remarks TEXT, ProdQty DECIMAL DEFAULT 0, UserId INTEGER DEFAULT 0, DeptId INTEGER DEFAULT 0, Location TEXT,
    CustId INTEGER DEFAULT 0, CustName TEXT, BounceDate TEXT, DelFlag INTEGER DEFAULT 1);
