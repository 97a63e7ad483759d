-- Helper D: the accounts of a tax (core Mst_Tax; TaxPercent holds the rate).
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
