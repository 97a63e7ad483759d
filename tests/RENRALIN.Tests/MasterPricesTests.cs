/*
 * Tests for the master-data and item-search actions of the two controllers. They run each action
 * against rows seeded by SQL and read the JSON the action returns. The shared helpers unwrap that
 * JSON, and SeedItems builds the item, unit, tax, group, category and stock rows that the price,
 * lookup and search tests depend on. Save actions are checked by their Inserted or Updated status
 * and then read back through the matching get action. Upload tests write files under Root and
 * check where they land and how many each folder counts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class MasterPricesTests : TestBase
    {
        /// <summary>
        /// Reads the list stored under the "data" key of a JSON result and copies it into a typed
        /// list.
        /// </summary>
        static List<T> Data<T>(ActionResult result) { return ((IEnumerable<T>)Json(result, "data")).ToList(); }
        /// <summary>
        /// Used for actions whose JsonResult.Data is the item list itself rather than an object
        /// with a "data" key.
        /// </summary>
        static List<ItemMasterModel> Items(ActionResult result) { return ((IEnumerable<ItemMasterModel>)((JsonResult)result).Data).ToList(); }

        /// <summary>Two items (HAM, SAW) with unit, tax, group and category; HAM has stock at two locations.</summary>
        void SeedItems()
        {
            // Net stock is opening plus in minus out. HAM has 10+5-3=12 at location 1 and 4+0-1=3
            // at location 2, so 15 in all. SAW has no stock rows, so it counts as zero everywhere.
            Sql(@"INSERT INTO Mst_UnitMain (UnitId, UnitName) VALUES (1, 'PCS');
                  INSERT INTO Mst_Tax (TaxId, TaxName, TaxPercent) VALUES (1, 'VAT 5', 5);
                  INSERT INTO Mst_GroupMain (GrpId, GrpName) VALUES (1, 'Tools'), (2, 'Parts');
                  INSERT INTO Mst_Category (CategoryId, CategoryName) VALUES (1, 'Hand');
                  INSERT INTO Mst_Location (LocationId, LocationCode, LocationName) VALUES (2, 'WH', 'Warehouse');
                  INSERT INTO Mst_Item (ItemId, ItemCode, Description, UnitId, VatId, GroupId, CategoryId, SellingPrice, SellingPrice_1, AvgCost, BinA, BelowCostFlag) VALUES
                    (1, 'HAM', 'Hammer', 1, 1, 1, 1, 10, 9, 6, 'A1', 1), (2, 'SAW', 'Saw', 1, 1, 2, 0, 20, 18, 12, NULL, 0);
                  INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty, Stock_InQty, Stock_OutQty) VALUES (1, 1, 10, 5, 3), (1, 2, 4, 0, 1);");
        }

        [Fact]
        public void TaxIsSavedUpdatedAndListed()
        {
            var c = new MasterController();
            var tax = new TaxModel { TaxName = "VAT 5", TaxRate = 5, TaxableAccountSales = "Sales", SaleTaxableId = 3, Acc_Desc = "Output VAT" };
            // A model with no TaxId is inserted, and its new id comes back in the returned row.
            var saved = Data<TaxModel>(c.TaxInsertandUpdate(tax)).Single();
            Assert.Equal("Inserted", saved.Status);
            c.TaxInsertandUpdate(new TaxModel { TaxName = "Zero", TaxRate = 0 });

            // Setting TaxId to the saved id makes the same action update the row instead of
            // inserting a new one.
            tax.TaxId = saved.TaxId; tax.TaxRate = 7.5m; tax.TaxableAccountSalesReturn = "Returns";
            Assert.Equal("Updated", Data<TaxModel>(c.TaxInsertandUpdate(tax)).Single().Status);

            // An empty model returns every tax row, which is the two inserted above. A model with
            // a TaxId narrows the result to that one row.
            Assert.Equal(2, Data<TaxModel>(c.TaxGetandGets(new TaxModel())).Count);
            var got = Data<TaxModel>(c.TaxGetandGets(new TaxModel { TaxId = saved.TaxId })).Single();
            Assert.Equal(7.5m, got.TaxRate);
            Assert.Equal("Sales", got.TaxableAccountSales);
            Assert.Equal("Returns", got.TaxableAccountSalesReturn);
            Assert.Equal(3, got.SaleTaxableId);
            Assert.Equal("Output VAT", got.Acc_Desc);
        }

        [Fact]
        public void MultiPricesAreSavedPerItemAndGiveTheRate()
        {
            SeedItems();
            var c = new MasterController();
            // An empty model creates a price level. Sending the returned level back keeps its
            // MultiPriceId, so the second call does not add another level.
            var level = Data<MultiPriceModel>(c.MultiPriceInsertandUpdate(new MultiPriceModel())).Single();
            Assert.Equal("Inserted", level.Status);
            Assert.Equal(level.MultiPriceId, Data<MultiPriceModel>(c.MultiPriceInsertandUpdate(level)).Single().MultiPriceId);

            var lines = new List<ItemMasterModel>
            {
                new ItemMasterModel { ItemId = 1, MultiPriceId = level.MultiPriceId, Price = 8.5m, NoQty = 1, DelFlag = "1" },
                new ItemMasterModel { ItemId = 2, MultiPriceId = level.MultiPriceId, Price = 15m, NoQty = 2 },
            };
            // Both lines are saved whether or not DelFlag is set, and the response lists one row
            // per line.
            Assert.Equal(2, ((System.Collections.IList)Json(c.ProductMultiPriceInsertandUpdate(lines), "data")).Count);

            var prices = Data<ItemMasterModel>(c.ProductMultiPriceGetandGets(new ItemMasterModel()));
            Assert.Equal(new[] { 8.5m, 15m }, prices.Select(p => p.Price));
            var saw = Data<ItemMasterModel>(c.ProductMultiPriceGetandGets(new ItemMasterModel { ItemId = 2 })).Single();
            Assert.Equal(2, saw.NoQty);

            // Update one line's price and remove the other (DelFlag 0).
            var ham = prices[0];
            // An existing ProductMultiPriceId updates that line, and DelFlag "0" removes it. Only
            // HAM's line at 7 then remains under the level.
            c.ProductMultiPriceInsertandUpdate(new List<ItemMasterModel>
            {
                new ItemMasterModel { ProductMultiPriceId = ham.ProductMultiPriceId, ItemId = 1, MultiPriceId = level.MultiPriceId, Price = 7m, NoQty = 1 },
                new ItemMasterModel { ProductMultiPriceId = saw.ProductMultiPriceId, ItemId = 2, MultiPriceId = level.MultiPriceId, Price = 15m, DelFlag = "0" },
            });
            Assert.Equal(7m, Data<ItemMasterModel>(c.ProductMultiPriceGetandGets(new ItemMasterModel { MultiPriceId = level.MultiPriceId })).Single().Price);

            // A rate takes the item's level price where one exists and otherwise falls back to
            // SellingPrice. HAM gives 7 from the level and SAW gives 20 from the item.
            var rates = Data<ItemMasterModel>(c.ProductRateGets(new ItemMasterModel { MultiPriceId = level.MultiPriceId }));
            Assert.Equal(new[] { 7m, 20m }, rates.Select(r => r.Price));
            // With no level given, HAM's rate is its SellingPrice of 10.
            Assert.Equal(10m, Data<ItemMasterModel>(c.ProductRateGets(new ItemMasterModel { ItemId = 1 })).Single().Price);
        }

        [Fact]
        public void MultiPriceSaveWithNoLinesReportsFailure()
        {
            // A null line list is answered with success false rather than an exception.
            Assert.Equal(false, Json(new MasterController().ProductMultiPriceInsertandUpdate(null), "success"));
        }

        [Fact]
        public void LookupsNarrowByTheirParent()
        {
            SeedItems();
            Sql(@"INSERT INTO Mst_SubGroupMain (SbgrpId, SbgrpName, GrpId) VALUES (1, 'Hammers', 1), (2, 'Saws', 1), (3, 'Bolts', 2);
                  INSERT INTO Mst_SubCategory (SubCategoryId, SubCategoryName, CategoryId, DelFlag) VALUES (1, 'Claw', 1, 1), (2, 'Old', 1, 0), (3, 'Power', 2, 1);
                  INSERT INTO Mst_AreaGroup (AreaGrpId, Code, Name) VALUES (1, 'N', 'North');
                  INSERT INTO Mst_Area (AreaId, Code, Name, AreaGrpId) VALUES (1, 'D', 'Deira', 1), (2, 'J', 'Jebel Ali', 2);");
            var c = new MasterController();

            // Sub-groups are narrowed to those whose GrpId matches. A model with no GroupId
            // returns all three.
            Assert.Equal(new[] { "Hammers", "Saws" }, Data<SubGroupMaster>(c.SubGroupGetforGroup(new SubGroupMaster { GroupId = 1 })).Select(s => s.SbgrpName));
            Assert.Equal(3, Data<SubGroupMaster>(c.SubGroupGetforGroup(new SubGroupMaster())).Count);
            // Only Claw comes back for category 1, because the Old sub-category has DelFlag 0 and
            // is left out.
            Assert.Equal("Claw", Data<SubCategoryModel>(c.SubCategoryGetforCategory(new SubCategoryModel { CategoryId = 1 })).Single().SubCategoryName);
            // Areas are narrowed by AreaGrpId. The area name is returned in AreaName.
            var area = Data<AreaMaster>(c.SubAreaGetforArea(new AreaMaster { AreaGrpId = 1 })).Single();
            Assert.Equal(1, area.AreaId);
            Assert.Equal("Deira", area.AreaName);

            // The quantity per location is the net figure returned in OpeningQty, giving 12 and 3.
            // The location name comes back in SbgrpName.
            var qty = Data<ItemMasterModel>(c.LocationWiseProductQty(new ItemMasterModel { ItemId = 1 }));
            Assert.Equal(new[] { 12m, 3m }, qty.Select(q => q.OpeningQty));
            Assert.Equal("Warehouse", qty[1].SbgrpName);
            // SAW has no stock row at location 2, and the net quantity comes back as 0.
            Assert.Equal(0m, Data<ItemMasterModel>(c.LocationWiseProductQty(new ItemMasterModel { ItemId = 2, LocId = 2 })).Single().OpeningQty);
        }

        [Fact]
        public void VehicleIsSavedWithItsDriverAndUpdated()
        {
            // The driver row is seeded so that the vehicle's DriverId can be resolved to a driver
            // name on read.
            Sql("INSERT INTO Mst_Driver (DriverId, DriverName) VALUES (4, 'Ravi')");
            var c = new MasterController();
            var vehicle = new VehicleModel { RegistrationNumber = "D 1234", Name = "Van", FuelType = "Diesel", DriverId = 4, ExpiryDate = "2025-12-31" };
            var saved = Data<VehicleModel>(c.VehicleInsertandUpdate(vehicle)).Single();
            Assert.Equal("Inserted", saved.Status);
            c.VehicleInsertandUpdate(new VehicleModel { RegistrationNumber = "D 999" });

            // Setting VehicleId turns the next save into an update of the same vehicle.
            vehicle.VehicleId = saved.VehicleId; vehicle.VehicleStatus = "Service";
            Assert.Equal("Updated", Data<VehicleModel>(c.VehicleInsertandUpdate(vehicle)).Single().Status);

            Assert.Equal(2, Data<VehicleModel>(c.VehicleGetandGets(new VehicleModel())).Count);
            // The Driver field is filled from Mst_Driver through DriverId, and ExpiryDate is
            // returned as the same string it was saved with.
            var got = Data<VehicleModel>(c.VehicleGetandGets(new VehicleModel { VehicleId = saved.VehicleId })).Single();
            Assert.Equal("Ravi", got.Driver);
            Assert.Equal("Service", got.VehicleStatus);
            Assert.Equal("2025-12-31", got.ExpiryDate);
        }

        [Fact]
        public void UploadsLandInTheirFoldersAndAreCounted()
        {
            SeedItems();
            var png = new Dictionary<string, byte[]> { { "a.png", new byte[] { 1, 2 } } };
            Func<string, string, NameValueCollection> form = (id, name) => new NameValueCollection { { "UniqueId", id }, { "ImageName", name } };
            string images = Path.Combine(Root, "ProjectImages");

            // Clearing item 7's image folder first makes the count below start from zero.
            WithContext(new MasterController()).RemoveExistingItemImageFolder(new ItemMasterModel { ItemId = 7 });
            WithContext(new MasterController(), form("7", "front"), png).UploadMultipleProductImage();
            WithContext(new MasterController(), form("7", "back"), png).UploadMultipleProductImage();
            // The count is taken for the UniqueId in the form. It is 2 after the two uploads for
            // item 7 and 0 for item 8, which has none.
            Assert.Equal(2, WithContext(new MasterController(), form("7", null)).CheckFolderLengthProduct(null));
            Assert.Equal(0, WithContext(new MasterController(), form("8", null)).CheckFolderLengthProduct(null));

            WithContext(new MasterController(), form("7", "w1"), png).UploadMultipleworkImage();
            // Work images are saved as WorkItem/{UniqueId}/{ImageName} plus the uploaded file's
            // extension.
            Assert.True(File.Exists(Path.Combine(images, "WorkItem", "7", "w1.png")));

            WithContext(new MasterController()).RemoveExistingDocumentImageFolder(new PassportModel { EmpId = 3 });
            WithContext(new MasterController(), form("3", "pass"), png).PassportUploadMultipleImage();
            WithContext(new MasterController(), form("3", "pass"), png).UploadMultipleDocumentPDF();
            // The passport image and the PDF land in the same folder for employee 3, so both are
            // counted.
            Assert.Equal(2, WithContext(new MasterController(), form("3", null)).CheckFolderLengthPassport(null));

            WithContext(new MasterController(), form(null, "HAM"), png).UploadProductImage();
            WithContext(new MasterController(), form(null, null), png).UploadMultipleProductImage1();
            // UploadProductImage names the file after ImageName, and the file goes straight into
            // the Products folder.
            Assert.True(File.Exists(Path.Combine(images, "Products", "HAM.png")));
            Assert.True(File.Exists(Path.Combine(images, "Products", "3.png")));

            // The Supplier folder is created here before the supplier upload writes into it.
            Directory.CreateDirectory(Path.Combine(images, "Supplier"));
            WithContext(new MasterController(), form(null, "S1"), png).UploadSupplierImage();
            Assert.True(File.Exists(Path.Combine(images, "Supplier", "S1.png")));
        }

        [Fact]
        public void SalesItemSearchesGivePriceAndStockAtTheLocation()
        {
            SeedItems();
            var s = new SalesInvoiceController();

            // Given LocId, TotQty is the net stock at that location, 12 for HAM. OpeningQty stays
            // the raw opening figure of 10.
            var all = Items(s.ProductSearchSales(new ItemMasterModel { LocId = 1 }));
            Assert.Equal(new[] { "HAM", "SAW" }, all.Select(i => i.ItemCode));
            var ham = all[0];
            Assert.Equal(12m, ham.TotQty);
            Assert.Equal(10m, ham.OpeningQty);
            Assert.Equal(5m, ham.VatPer);
            Assert.Equal("PCS", ham.UnitName);
            Assert.Equal("Tools", ham.GrpName);
            Assert.Equal("Hand", ham.CategoryName);
            Assert.Equal("A1", ham.Bin_A);
            Assert.Equal(1, ham.MultiPriceId);
            Assert.Equal(0m, all[1].TotQty);

            // The description is matched on the part "amm". With no LocId, TotQty sums both
            // locations, 12+3=15.
            Assert.Equal(15m, Items(s.ProductSearchSales(new ItemMasterModel { Description = "amm" })).Single().TotQty);
            // At location 2, HAM's net stock is 4-1=3.
            Assert.Equal(3m, Items(s.ProductDetailsSearchSalesInvoice(new ItemMasterModel { ItemId = 1, LocId = 2 })).Single().TotQty);
            // SellingPrice1 is filled from the item's SellingPrice_1 column.
            Assert.Equal(9m, Items(s.ProductSearchRentCarSales(new ItemMasterModel { ItemId = 1 })).Single().SellingPrice1);
            Assert.Equal("SAW", Items(s.ItemCodeSearchSales(new ItemMasterModel { ItemCode = "SA" })).Single().ItemCode);
            Assert.Equal("SAW", Items(s.MIProductSearch(new ItemMasterModel { GrpId = 2 })).Single().ItemCode);
            // This search returns ItemCode as the code and description joined by " - ".
            Assert.Equal("HAM - Hammer", Items(s.AutomobileProductSearchSales(new ItemMasterModel { ItemCode = "HAM" })).Single().ItemCode);
            Assert.Equal(12m, Items(s.AutoMobileProductDetailsSearch(new ItemMasterModel { ItemId = 1, LocId = 1 })).Single().OpeningQty);
            // The lower-case "saw" still finds the item whose description is "Saw".
            Assert.Equal("Saw", Items(s.ProductSearchSalesMobile(new ItemMasterModel { Description = "saw" })).Single().Description);
        }
    }
}
