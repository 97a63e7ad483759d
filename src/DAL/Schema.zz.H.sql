-- Helper H: the gas-trading invoice's cash-sale delivery number.
ALTER TABLE Inv_SalesMain ADD COLUMN CsDONumber TEXT;
