-- Helper D: price levels, product prices per level, vehicles.

-- Price levels (multi price); an item's price per level is in Mst_ProductMultiPrice.
CREATE TABLE Mst_MultiPrice (MultiPriceId INTEGER PRIMARY KEY AUTOINCREMENT, DelFlag INTEGER DEFAULT 1);
CREATE TABLE Mst_ProductMultiPrice (ProductMultiPriceId INTEGER PRIMARY KEY AUTOINCREMENT, ItemId INTEGER, MultiPriceId INTEGER,
    Price DECIMAL DEFAULT 0, NoQty INTEGER DEFAULT 0, DelFlag INTEGER DEFAULT 1);

-- DriverId is a Mst_Driver row.
CREATE TABLE Mst_Vehicle (VehicleId INTEGER PRIMARY KEY AUTOINCREMENT, RegistrationNumber TEXT, Name TEXT, VehicleStatus TEXT,
    FuelType TEXT, DriverId INTEGER DEFAULT 0, RegistrationDate TEXT, ExpiryDate TEXT, InsuranceType TEXT, Validity TEXT,
    VehicleDescription TEXT, DelFlag INTEGER DEFAULT 1);
