/*
 * Tests MasterController's currency, salesman, branch, designation, unit, group, resource,
 * department, customer, item, multi-unit and time-sheet actions, plus a stock query through
 * StockReportController. List casts the JSON value found under an action-specific key to List<T>,
 * and Data casts JsonResult.Data for actions that return the list unwrapped. Customer and Item are
 * shared helpers: Customer saves one customer and returns its id, and Item reuses the first unit
 * and group, creating them if there are none, before saving or updating an item. Most tests save
 * rows, update one by its returned id, then check what the get actions return for different
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using RENRALIN.Controllers;
using RENRALIN.DataTablesServer;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class MasterItemsTests : TestBase
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own controller.
        /// </summary>
        readonly MasterController master = new MasterController();

        /// <summary>
        /// The cast is to List&lt;T&gt; itself, so a payload held as another collection type would
        /// throw.
        /// </summary>
        static List<T> List<T>(ActionResult result, string key) { return (List<T>)Json(result, key); }
        /// <summary>
        /// Used for actions that return the list directly as JsonResult.Data, with no wrapping key.
        /// </summary>
        static List<T> Data<T>(ActionResult result) { return (List<T>)((JsonResult)result).Data; }

        [Fact]
        public void CurrencySavesUpdatesAndNarrowsById()
        {
            var saved = List<CurrencyModels>(master.CurrencyInsertandUpdate(new CurrencyModels { CurrencyCode = "USD", CurrencyName = "Dollar", CurrencyRate = 3.67m }), "CurrencyModelsList").Single();
            master.CurrencyInsertandUpdate(new CurrencyModels { CurrencyCode = "EUR", CurrencyName = "Euro", CurrencyRate = 4m });
            // Currency saves report "Saved" and updates report "Updated", unlike the "Inserted"
            // seen from other master saves.
            var updated = List<CurrencyModels>(master.CurrencyInsertandUpdate(new CurrencyModels { Id = saved.Id, CurrencyCode = "USD", CurrencyName = "US Dollar", CurrencyRate = 3.5m, BaseCurrencyId = 1 }), "CurrencyModelsList").Single();
            Assert.Equal(new[] { "Saved", "Updated" }, new[] { saved.Status, updated.Status });
            Assert.Equal(2, List<CurrencyModels>(master.CurrencyGetandGets(new CurrencyModels()), "CurrencyModelsList").Count);
            var one = List<CurrencyModels>(master.CurrencyGetandGets(new CurrencyModels { Id = saved.Id }), "CurrencyModelsList").Single();
            Assert.Equal("US Dollar", one.CurrencyName);
            Assert.Equal(3.5m, one.CurrencyRate);
            Assert.Equal(1, one.BaseCurrencyId);
        }

        [Fact]
        public void SalesmenSaveAndUserSalesmenNarrowByUser()
        {
            int id = List<SalesModels>(master.SalesmanInsertandUpdate(new SalesModels { Code = "S1", FirstName = "Ann", TargetAmount = 500, Address3 = "Dubai", UserId = 1 }), "SalesModelsList").Single().Id;
            master.SalesmanInsertandUpdate(new SalesModels { Code = "S2", FirstName = "Bob", UserId = 2 });
            var ann = List<SalesModels>(master.SalesmanGetandGets(new SalesModels { Id = id }), "SalesModelsList").Single();
            // TargetAmount is set from the int 500 but read back as the decimal 500m, which is why
            // object arrays are compared.
            Assert.Equal(new object[] { "Ann", 500m, "Dubai", 1 }, new object[] { ann.FirstName, ann.TargetAmount, ann.Address3, ann.UserId });
            // With no UserId the user read returns both salesmen; with UserId 2 it returns only
            // Bob.
            Assert.Equal(2, List<SalesModels>(master.UserSalesmanGetandGets(new SalesModels()), "SalesModelsList").Count);
            var mine = List<SalesModels>(master.UserSalesmanGetandGets(new SalesModels { UserId = 2 }), "SalesModelsList").Single();
            Assert.Equal("Bob", mine.FirstName);
        }

        [Fact]
        public void BranchesDesignationsAndUnitsSaveUpdateAndGet()
        {
            Assert.Equal("Saved", List<BranchMaster>(master.BranchInsertandUpdate(new BranchMaster { BrnchName = "Dubai", BrnchCode = "DXB", BrnchEmail = "d@x" }), "BranchMasterList").Single().Status);
            // Single here means no branch exists before the save.
            var branch = List<BranchMaster>(master.BranchGetandGets(new BranchMaster()), "BranchMasterList").Single();
            master.BranchInsertandUpdate(new BranchMaster { BrnchId = branch.BrnchId, BrnchName = "Deira", BrnchCode = "DXB" });
            Assert.Equal("Deira", List<BranchMaster>(master.BranchGetandGets(new BranchMaster { BrnchId = branch.BrnchId }), "BranchMasterList").Single().BrnchName);

            int desig = List<DesignationModel>(master.DesignationInsertandUpdate(new DesignationModel { DesignationCode = "MGR", DesignationDescription = "Manager" }), "DesignationModelList").Single().DesignationId;
            master.DesignationInsertandUpdate(new DesignationModel { DesignationCode = "DRV", DesignationDescription = "Driver" });
            Assert.Equal("Manager", List<DesignationModel>(master.DesignationGetandGets(new DesignationModel { DesignationId = desig }), "DesignationModelList").Single().DesignationDescription);

            var unit = List<UnitMaster>(master.UnitInsertandUpdate(new UnitMaster { UnitName = "PCS", UnitDescription = "Pieces" }), "UnitMasterList").Single();
            master.UnitInsertandUpdate(new UnitMaster { UnitId = unit.UnitId, UnitName = "NOS", UnitDescription = "Numbers" });
            var units = List<UnitMaster>(master.UnitGetandGets(new UnitMaster()), "UnitMasterList");
            // The update keeps the same UnitId, so one unit with the new name and description
            // remains.
            Assert.Equal("NOS Numbers", units.Single().UnitName + " " + units.Single().UnitDescription);
        }

        [Fact]
        public void GroupsAndSubGroupsSaveAndNarrowByGroup()
        {
            var tools = List<GroupMaster>(master.GroupInsertandUpdate(new GroupMaster { GrpName = "Tools", GrpCode = "T", Prefix = "TL" }), "GroupMasterList").Single();
            int parts = List<GroupMaster>(master.GroupInsertandUpdate(new GroupMaster { GrpName = "Parts" }), "GroupMasterList").Single().GrpId;
            Assert.Equal("TL", List<GroupMaster>(master.GroupGetandGets(new GroupMaster { GrpId = tools.GrpId }), "GroupMasterList").Single().Prefix);
            // Tools was saved first, yet this read returns Parts then Tools.
            Assert.Equal(new[] { "Parts", "Tools" }, List<GroupMaster>(master.AutomobileGroupGetandGets(new GroupMaster()), "GroupMasterList").Select(g => g.GrpName));

            var sub = List<SubGroupMaster>(master.SubGroupInsertandUpdate(new SubGroupMaster { GroupId = tools.GrpId, SbgrpName = "Hand tools" }), "SubGroupMasterList").Single();
            Assert.Equal(tools.GrpId, sub.GroupId);
            master.SubGroupInsertandUpdate(new SubGroupMaster { GroupId = parts, SbgrpName = "Filters" });
            var ofTools = List<SubGroupMaster>(master.SubGroupGetandGets(new SubGroupMaster { GroupId = tools.GrpId }), "SubGroupMasterList").Single();
            // The sub-group read joins its group's name into GrpNames.
            Assert.Equal("Hand tools / Tools", ofTools.SbgrpName + " / " + ofTools.GrpNames);
        }

        [Fact]
        public void ResourcesSaveUpdateGetAndAutocomplete()
        {
            // ResourceId is a string, unlike the int ids of the other masters.
            string id = List<DepartmentModel>(master.ResourceInsertandUpdate(new DepartmentModel { Code = "CRANE", Account = "4001", Description = "Crane hire" }), "DepartmentModelList").Single().ResourceId;
            master.ResourceInsertandUpdate(new DepartmentModel { Code = "VAN", Account = "4002", Description = "Van" });
            Assert.Equal("Updated", List<DepartmentModel>(master.ResourceInsertandUpdate(new DepartmentModel { ResourceId = id, Code = "CRANE", Account = "4001", Description = "Mobile crane" }), "DepartmentModelList").Single().Status);
            Assert.Equal("Mobile crane", List<DepartmentModel>(master.ResourceGetandGets(new DepartmentModel { ResourceId = id }), "DepartmentModelList").Single().Description);
            Assert.Equal(2, List<DepartmentModel>(master.ResourceGetandGets(new DepartmentModel()), "DepartmentModelList").Count);
            // Lower-case "va" finds "VAN", so the autocomplete match ignores case.
            Assert.Equal("VAN", Data<DepartmentModel>(master.ResourceAutocomplete(new DepartmentModel { Code = "va" })).Single().Code);
        }

        [Fact]
        public void UserDepartmentsAreReplacedPerUserAndCustodiansNarrowByDepartment()
        {
            Sql("INSERT INTO Mst_Department (DepartmentId, DepartmentName) VALUES (2, 'Workshop')");
            // The first call assigns user 1 to departments 1 and 2; the second, with only
            // department 2, replaces that set, so one row remains.
            master.UserMultiDeptInsert(new List<ItemMasterModel> { new ItemMasterModel { UserId = "1", DeptId = "1" }, new ItemMasterModel { UserId = "1", DeptId = "2", LocId = 1 } });
            master.UserMultiDeptInsert(new List<ItemMasterModel> { new ItemMasterModel { UserId = "1", DeptId = "2" } });
            var rows = List<DepartmentModel>(master.UserDepartmentGetandGets(new DepartmentModel { UserId = "1" }), "DepartmentModelList");
            // User 1's name is expected to be "admin".
            Assert.Equal("Workshop admin", rows.Single().DepartmentName + " " + rows.Single().User);

            Sql("INSERT INTO Mst_Employee (EmpCode, Name, DepartmentId) VALUES ('E1', 'Ali', 1), ('E2', 'Sam', 2)");
            Assert.Equal(2, List<DepartmentModel>(master.CustodianGetandGets(new DepartmentModel()), "DepartmentModelList").Count);
            var sam = List<DepartmentModel>(master.CustodianGetandGets(new DepartmentModel { DepartmentId = 2 }), "DepartmentModelList").Single();
            // Custodian rows carry the employee's Name in DepartmentName and EmpCode in Code.
            Assert.Equal("Sam E2", sam.DepartmentName + " " + sam.Code);
        }

        /// <summary>
        /// CustAccount is the upper-cased name ("Parts Co" gives "PARTS CO"), which the link read
        /// later returns as the code. AccountType 1 is used for customers and 2 for suppliers. A
        /// salesman or currency id of 0 is passed when none is given.
        /// </summary>
        int Customer(string name, int accountType, int salesmanId = 0, int currencyId = 0)
        {
            return List<CustomerMaster>(master.CustomerInsertandUpdate(new CustomerMaster { CustName = name, CustAccount = name.ToUpper(), AccountType = accountType,
                SalesmanId = salesmanId, CurrencyId = currencyId, CustStatusId = 1, CreditLimit = 1000, CustEmailId = name + "@mail" }), "CustomerMasterList").Single().CustId;
        }

        [Fact]
        public void CustomersAndSuppliersSaveUpdateAndNarrow()
        {
            int sm = List<SalesModels>(master.SalesmanInsertandUpdate(new SalesModels { FirstName = "Ann" }), "SalesModelsList").Single().Id;
            int cur = List<CurrencyModels>(master.CurrencyInsertandUpdate(new CurrencyModels { CurrencyName = "Dirham", CurrencyRate = 1 }), "CurrencyModelsList").Single().Id;
            int acme = Customer("Acme", 1, sm, cur);
            Customer("Parts Co", 2);
            // The update passes no CustAccount, credit limit or email, yet reports "Updated".
            var upd = master.CustomerInsertandUpdate(new CustomerMaster { CustId = acme, CustName = "Acme LLC", AccountType = 1, SalesmanId = sm, CurrencyId = cur, CustCity1 = "Dubai" });
            Assert.Equal("Updated", List<CustomerMaster>(upd, "CustomerMasterList").Single().Status);

            // The read returns under "CustomerLstModel", not the "CustomerMasterList" key the save
            // uses.
            var customers = List<CustomerMaster>(master.CustomerGetandGets(new CustomerMaster { AccountType = 1 }), "CustomerLstModel");
            Assert.Equal(new object[] { "Acme LLC", "Dubai", "Ann", "Dirham" }, new object[] { customers.Single().CustName, customers.Single().CustCity1, customers.Single().SalesMan, customers.Single().CurrencyType });
            Assert.Equal(2, List<CustomerMaster>(master.CustomerGetandGets(new CustomerMaster()), "CustomerLstModel").Count);

            var card = Data<CustomerMaster>(master.DashBoardCustInfoGets(new CustomerMaster { AccountType = 2 })).Single();
            // CustStatusId 1 shows as "Active", and the account type comes back as the string "2".
            Assert.Equal(new[] { "Parts Co", "Active", "2", "Parts Co@mail" }, new[] { card.CustName, card.Status, card.CustType, card.CustEmailId });
            // Account schedule 2 already exists with the description "Sundry Creditors".
            Assert.Equal("Sundry Creditors", List<AccountSchedule>(master.AcntGetandGets(new AccountSchedule { AcntId = 2 }), "AcntLstModel").Single().AcntDescription);
        }

        [Fact]
        public void CustomerSupplierLinksSaveGetAndUpdate()
        {
            int acme = Customer("Acme", 1), beta = Customer("Beta", 1), supplier = Customer("Parts Co", 2);
            master.CustomerSupplierLinking(new CustomerMaster { CustId = acme, supplierid = supplier });
            var link = ((IEnumerable<CustomerMaster>)Json(master.CustomerSupplierLinkingGetandGets(new CustomerMaster()), "data")).Single();
            // The link row carries both names and codes, with the two ids as IDCUST and IDSUPP.
            Assert.Equal(new object[] { "Acme", "ACME", "Parts Co", "PARTS CO", acme, supplier }, new object[] { link.CustName, link.Custcode, link.SupplierName, link.SupplierCode, link.IDCUST, link.IDSUPP });

            // Updating by LinkCode moves the link from acme to beta, so filtering by acme
            // afterward finds nothing.
            var status = ((IEnumerable<CustomerMaster>)Json(master.CustomerSupplierLinkingUpdate(new CustomerMaster { LinkCode = link.LinkCode, CustId = beta, supplierid = supplier }), "data")).Single().Status;
            Assert.Equal("Updated", status);
            Assert.Empty((IEnumerable<CustomerMaster>)Json(master.CustomerSupplierLinkingGetandGets(new CustomerMaster { CustId = acme }), "data"));
            Assert.Equal("Beta", ((IEnumerable<CustomerMaster>)Json(master.CustomerSupplierLinkingGetandGets(new CustomerMaster { CustId = beta }), "data")).Single().CustName);
        }

        /// <summary>
        /// INSERT OR IGNORE lets each call ensure tax 1 at 5% without failing on the second call.
        /// FirstOrDefault gives 0 when no unit or group exists, and one is created only then. An
        /// itemId of 0 inserts; any other value updates that item. Opening stock is booked at
        /// location 1, and Model1 is the code with "-M".
        /// </summary>
        int Item(string code, decimal openingQty, int itemId = 0, string description = "Hammer")
        {
            Sql("INSERT OR IGNORE INTO Mst_Tax (TaxId, TaxName, TaxPercent) VALUES (1, 'VAT 5', 5)");
            int unit = List<UnitMaster>(master.UnitGetandGets(new UnitMaster()), "UnitMasterList").Select(u => u.UnitId).FirstOrDefault();
            if (unit == 0) unit = List<UnitMaster>(master.UnitInsertandUpdate(new UnitMaster { UnitName = "PCS" }), "UnitMasterList").Single().UnitId;
            int grp = List<GroupMaster>(master.GroupGetandGets(new GroupMaster()), "GroupMasterList").Select(g => g.GrpId).FirstOrDefault();
            if (grp == 0) grp = List<GroupMaster>(master.GroupInsertandUpdate(new GroupMaster { GrpName = "Tools" }), "GroupMasterList").Single().GrpId;
            return List<ItemMasterModel>(master.ItemInsertandUpdate(new ItemMasterModel { ItemId = itemId, ItemCode = code, Description = description, UnitId = unit,
                VatId = 1, GrpId = grp, SellingPrice = 12.5m, OpeningQty = openingQty, Active = 1, Model1 = code + "-M", Bin_A = "A1", Hsncode = "8205", LocId = 1 }),
                "ItemMasterModelLstModel").Single().ItemId;
        }

        [Fact]
        public void ItemSavesWithOpeningStockAtTheLocationAndUpdatesInPlace()
        {
            int id = Item("HAM", 10);
            Item("SAW", 4);
            // Updating HAM with 7 sets StockIn to 7, not 17, so the opening quantity replaces the
            // earlier 10 rather than adding to it.
            Item("HAM", 7, id, "Claw hammer");

            var item = Data<ItemMasterModel>(master.ItemGetandGets(new ItemMasterModel { ItemId = id })).Single();
            // VatPer 5 comes from tax 1, and the unit and group names are joined in.
            Assert.Equal(new object[] { "Claw hammer", "PCS", "Tools", 5m, 7m, 7m, "A1", "8205", 12.5m }, new object[] { item.Description, item.UnitName, item.GrpName, item.VatPer, item.OpeningQty, item.StockIn, item.Bin_A, item.Hsncode, item.SellingPrice });
            Assert.Equal(2, Data<ItemMasterModel>(master.ItemGetandGets(new ItemMasterModel())).Count);
            // ItemGetAll(0) reports the same 7 as Stock for the updated item.
            Assert.Equal(7m, Data<ABItemList>(master.ItemGetAll(0)).Single(i => i.ItemId == id).Stock);

            // The search "claw" finds "Claw hammer", so it ignores case. Convert.ToDecimal is used
            // because the row holds the stock as an object.
            var rows = (List<Dictionary<string, object>>)Json(new StockReportController().StockQuery(new ABDataTableModel<string> { start = 0, length = 10, search = new ABDataTableSearch { value = "claw" } }), "data");
            Assert.Equal(7m, Convert.ToDecimal(rows.Single()["Stock"]));
        }

        [Fact]
        public void LocationQuantitiesSetOpeningStockPerLocation()
        {
            int id = Item("HAM", 10);
            Sql("INSERT INTO Mst_Location (LocationId, LocationName) VALUES (2, 'Yard')");
            // Location 2 gets 3, and location 1's opening quantity is set to 8, replacing the 10
            // from Item.
            master.LocationWiseQuantityUpdate(new List<ItemMasterModel> { new ItemMasterModel { ItemId = id, LocId = 2, OpeningQty = 3 }, new ItemMasterModel { ItemId = id, LocId = 1, OpeningQty = 8 } });
            Assert.Equal(3m, Data<ItemMasterModel>(master.ItemGetandGets(new ItemMasterModel { ItemId = id, LocId = 2 })).Single().StockIn);
            // Without LocId the read sums across locations: 3 + 8 = 11.
            Assert.Equal(11m, Data<ItemMasterModel>(master.ItemGetandGets(new ItemMasterModel { ItemId = id })).Single().StockIn);
        }

        [Fact]
        public void ExcelImportMatchesItemsByCodeOrModelWithStockAtTheLocation()
        {
            int id = Item("HAM", 10);
            // "HAM-M" matches the Model1 that Item set; "NEW1" matches nothing.
            var lines = List<ItemMasterModel>(master.ItemDetailsGetforExcelImport(new List<ItemMasterModel> {
                new ItemMasterModel { Model = "HAM-M", MinQty = 2, UnitPrice = 15, SlNumber = 1, LocationId = "1" },
                new ItemMasterModel { Model = "NEW1", Description = "Unknown", MinQty = 1, SlNumber = 2, LocationId = "1" } }), "ItemMasterModelLstModel");
            Assert.Equal(2, lines.Count);
            // A matched line takes the item's id and code, is marked "Exists" and selected, shows
            // stock 10 at location 1, and takes SellingPrice from the line's UnitPrice 15, not the
            // item's 12.5.
            Assert.Equal(new object[] { id, "HAM", "Exists", true, 10m, 15m, 2m }, new object[] { lines[0].ItemId, lines[0].ItemCode, lines[0].Status, lines[0].isSelect, lines[0].StockIn, lines[0].SellingPrice, lines[0].MinQty });
            // An unmatched line stays unselected with ItemId 0 and Status "New", keeping its own
            // description and SlNumber.
            Assert.Equal(new object[] { 0, "New", false, "Unknown", 2 }, new object[] { lines[1].ItemId, lines[1].Status, lines[1].isSelect, lines[1].Description, lines[1].SlNumber });
        }

        [Fact]
        public void GroupSubGroupAndItemSavesTakeOnlyPost()
        {
            // The check passes false for inherit, so it looks only at attributes declared on each
            // method itself.
            foreach (string action in new[] { "GroupInsertandUpdate", "SubGroupInsertandUpdate", "ItemInsertandUpdate" })
                Assert.True(typeof(MasterController).GetMethod(action).IsDefined(typeof(HttpPostAttribute), false), action);
        }

        [Fact]
        public void LineSavesAndImportWithNoLinesReportFailure()
        {
            // Each list-taking action returns success false in its JSON when given null.
            Assert.Equal(false, Json(master.Aspectsinsertandupdate(null), "success"));
            Assert.Equal(false, Json(master.UserMultiDeptInsert(null), "success"));
            Assert.Equal(false, Json(master.LocationWiseQuantityUpdate(null), "success"));
            Assert.Equal(false, Json(master.MultiUnitInsertandUpdate(null), "success"));
            Assert.Equal(false, Json(master.ItemDetailsGetforExcelImport(null), "success"));
        }

        [Fact]
        public void MultiUnitsSaveUpdateAndDrop()
        {
            // Item 6's line shows that the ItemId filter below returns only item 5's two units, in
            // the order they were saved.
            master.MultiUnitInsertandUpdate(new List<ItemMasterModel> { new ItemMasterModel { ItemId = 5, Unit = "2", Fraction = 12, UnitPrice = 100 }, new ItemMasterModel { ItemId = 5, Unit = "3", Fraction = 6, UnitPrice = 55 }, new ItemMasterModel { ItemId = 6, Unit = "2", Fraction = 1 } });
            var units = List<ItemMasterModel>(master.MultiUnitGetandGets(new ItemMasterModel { ItemId = 5 }), "ItemMasterModelLstModel");
            Assert.Equal(new[] { 12m, 6m }, units.Select(u => u.Fraction));
            // Lines with a MultiUnitId update that unit; DelFlag "0" on the second line removes
            // it, so one unit is left.
            master.MultiUnitInsertandUpdate(new List<ItemMasterModel> { new ItemMasterModel { MultiUnitId = units[0].MultiUnitId, ItemId = 5, Unit = "2", Fraction = 24, UnitPrice = 190 }, new ItemMasterModel { MultiUnitId = units[1].MultiUnitId, ItemId = 5, Unit = "3", DelFlag = "0" } });
            var left = List<ItemMasterModel>(master.MultiUnitGetandGets(new ItemMasterModel { ItemId = 5 }), "ItemMasterModelLstModel").Single();
            // The unit was sent as the string "2" and is read back as UnitId 2.
            Assert.Equal(new object[] { 2, 24m, 190m }, new object[] { left.UnitId, left.Fraction, left.UnitPrice });
        }

        [Fact]
        public void TimeSheetsReplaceTheSamePeriodAndNarrowByEmployeeAndDates()
        {
            // Employees 1 and 2 are written directly because time-sheet lines refer to them by
            // EmpID.
            Sql("INSERT INTO Mst_Employee (EmpId, EmpCode, Name) VALUES (1, 'E1', 'Ali'), (2, 'E2', 'Sam')");
            master.Aspectsinsertandupdate(new List<Aspects> { new Aspects { EmpID = 1, FromDate = "2024-01-01", Todate = "2024-01-01", Intime = "08:00" }, new Aspects { EmpID = 2, FromDate = "2024-01-02", Todate = "2024-01-02", Intime = "09:00" } });
            // A second save for the same employee and dates replaces the earlier line, so a single
            // line for Ali remains, with 07:30 and overtime "1".
            master.Aspectsinsertandupdate(new List<Aspects> { new Aspects { EmpID = 1, FromDate = "2024-01-01", Todate = "2024-01-01", Intime = "07:30", overtime = "1" } });
            var ali = List<Aspects>(master.AspectsGetandGets(new Aspects { EmpID = 1 }), "AspectsInLstModel").Single();
            Assert.Equal(new[] { "E1", "Ali", "07:30", "1" }, new[] { ali.EmpCode, ali.EmpName, ali.Intime, ali.overtime });
            // The range from 2 to 31 January leaves out Ali's line dated 1 January, so only Sam's
            // is returned.
            Assert.Equal("Sam", List<Aspects>(master.AspectsGetandGets(new Aspects { FromDate = "2024-01-02", Todate = "2024-01-31" }), "AspectsInLstModel").Single().EmpName);
        }
    }
}
