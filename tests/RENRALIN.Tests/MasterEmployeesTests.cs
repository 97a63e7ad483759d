/*
 * Tests MasterController's employee, location, passport, department, category, asset and document
 * actions by reading back what they return as JSON, and tests its file actions by checking the
 * disk. Rows unwraps the payload under a key into a list. Upload builds a controller whose request
 * carries form fields and one posted file. Image turns a relative path into one under Root. Most
 * tests save a row, save it again with the returned id to update it, then read it back and assert
 * the joined fields. Rows the actions need but never create are written directly with Sql.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class MasterEmployeesTests : TestBase
    {
        /// <summary>
        /// Casts whatever Json finds under key to IEnumerable&lt;T&gt; and copies it to a list, so
        /// a payload of another shape throws InvalidCastException. Actions differ in the key they
        /// use ("Data", "data" or "json"), so callers pass the key that each action returns.
        /// </summary>
        static List<T> Rows<T>(System.Web.Mvc.ActionResult result, string key = "Data")
        {
            return ((IEnumerable<T>)Json(result, key)).ToList();
        }

        /// <summary>
        /// Each call makes a new controller whose request holds the given form fields and a single
        /// three-byte file named file. The upload actions take the extension from this name or from
        /// a form field, so changing it (for example "me.aspx") chooses the accepted or refused
        /// path.
        /// </summary>
        MasterController Upload(NameValueCollection form, string file = "a.pdf")
        {
            return WithContext(new MasterController(), form, new Dictionary<string, byte[]> { { file, new byte[] { 1, 2, 3 } } });
        }

        /// <summary>
        /// The relative paths use forward slashes and Path.Combine keeps them as given, so
        /// assertions read like the folder layout the actions write.
        /// </summary>
        string Image(string relative)
        {
            return Path.Combine(Root, relative);
        }

        [Fact]
        public void LocationSavesUpdatesAndLists()
        {
            var c = new MasterController();
            // The save returns the stored row under "data" with Status "Inserted", while the read
            // actions below return under "json".
            var saved = Rows<LocationModel>(c.LocationInsertandUpdate(new LocationModel { LocationCode = "WH", LocationName = "Warehouse", NegativeBillingFlag = 1, CurrentReading = "7" }), "data").Single();
            Assert.Equal("Inserted", saved.Status);
            // A count of 2 after one save means one location already exists before the test.
            Assert.Equal(2, Rows<LocationModel>(c.LocationGetandGets(new LocationModel()), "json").Count);

            // Passing the returned LocationId makes the same action update the row instead of
            // adding one; the result is not read.
            c.LocationInsertandUpdate(new LocationModel { LocationId = saved.LocationId, LocationCode = "WH", LocationName = "Yard", NegativeBillingFlag = 1, CurrentReading = "9" });
            var one = Rows<LocationModel>(c.LocationGetandGets(new LocationModel { LocationId = saved.LocationId }), "json").Single();
            Assert.Equal(new[] { "Yard", "9" }, new[] { one.LocationName, one.CurrentReading });
            Assert.Equal(1, one.NegativeBillingFlag);
            // UserLocationGetandGets with an empty filter returns the same two locations.
            Assert.Equal(2, Rows<LocationModel>(c.UserLocationGetandGets(new LocationModel()), "json").Count);
        }

        [Fact]
        public void EmployeeSavesUpdatesAndListsByDepartment()
        {
            var c = new MasterController();
            // DesignationId 1 is written directly because the update below sets DesignationId "1"
            // and the read expects its code "ACC".
            Sql("INSERT INTO Mst_Designation (DesignationId, DesignationCode, DesignationDescription) VALUES (1, 'ACC', 'Accountant')");
            int dept = Rows<DepartmentModel>(c.DepartmentInsertandUpdate(new DepartmentModel { DepartmentCode = "HR", DepartmentName = "Human Resources" })).Single().DepartmentId;
            // The manager is put in department "1" and not in dept, so the department filter at
            // the read below returns only Ann, as its Single requires.
            int boss = Rows<EmployeeModel>(c.EmployeeInsertandUpdate(new EmployeeModel { EmpCode = "E1", Name = "Boss", DepartmentId = "1", IsActive = true }), "json").Single().EmpId;
            var saved = Rows<EmployeeModel>(c.EmployeeInsertandUpdate(new EmployeeModel { EmpCode = "E2", Name = "Ann", DepartmentId = dept.ToString(),
                Manager = boss.ToString(), Nationality = "India", BasicSalary = 1500.5m, IsActive = true, probationperiod = 3 }), "json").Single();
            Assert.Equal("Inserted", saved.Status);

            // DesignationId and EmployeeUser are strings holding ids; the read resolves them to
            // "ACC" and to "admin", the name expected for user 1.
            c.EmployeeInsertandUpdate(new EmployeeModel { EmpId = saved.EmpId, EmpCode = "E2", Name = "Anna", DepartmentId = dept.ToString(),
                Manager = boss.ToString(), Nationality = "India", BasicSalary = 1600m, IsActive = true, probationperiod = 3, DesignationId = "1", EmployeeUser = "1",
                BloodGroup = "O+", Others = "Vegetarian" });
            var emp = Rows<EmployeeModel>(c.EmployeeGetandGets(new EmployeeModel { DepartmentId = dept.ToString() }), "json").Single();
            // The read joins names for the stored ids: DepartmentId to "Human Resources", Manager
            // to "Boss" (in the field named MangerName) and Nationality to CountryName.
            Assert.Equal(new[] { "Anna", "Human Resources", "Boss", "India", "ACC", "admin" },
                new[] { emp.Name, emp.DepartmentName, emp.MangerName, emp.CountryName, emp.DesignationCode, emp.EmployeeUserName });
            Assert.Equal(1600m, emp.BasicSalary);
            Assert.Equal(new[] { "O+", "Vegetarian" }, new[] { emp.BloodGroup, emp.Others });
            Assert.True(emp.IsActive);
            Assert.Equal(2, Rows<EmployeeModel>(c.EmployeeGetandGets(new EmployeeModel()), "json").Count);
            // The two increment types come back in this fixed order, independent of any employee
            // saved above.
            Assert.Equal(new[] { "Amount", "Percentage" }, Rows<EmployeeModel>(c.IncrementGetandGets(new EmployeeModel()), "json").Select(i => i.IncrementType));
        }

        [Fact]
        public void EmployeeFilesAreSavedRecordedAndRemoved()
        {
            // This controller needs a request context because its actions work with paths on disk.
            var c = WithContext(new MasterController());
            // Creates ProjectImages/Employee/4, the folder that both uploads below write into.
            c.CreateEmployeeFolderNew(new EmployeeModel { EmployeeFolder = "Employee", EmpId = 4 });
            // The stored name is FileName plus Extension ("Visa" and "pdf" give Visa.pdf), placed
            // in the folder named by SlNo.
            Upload(new NameValueCollection { { "FileName", "Visa" }, { "SlNo", "4" }, { "Extension", "pdf" } }).EmployeeFileUpload();
            // Here the name comes from imageName and the extension from the posted file ("me.jpg"
            // gives EMPIMG.jpg), placed by UniqueId.
            Upload(new NameValueCollection { { "imageName", "EMPIMG" }, { "UniqueId", "4" } }, "me.jpg").UploadEmployeeImage();
            Assert.True(File.Exists(Image("ProjectImages/Employee/4/Visa.pdf")) && File.Exists(Image("ProjectImages/Employee/4/EMPIMG.jpg")));

            // DocumentType 2 is read back at the next step as DocumentTypeName "Visa".
            var saved = Rows<EmployeeModel>(c.EmployeeFileInsert(new EmployeeModel { EmpId = 4, DocumentType = 2, DocumentName = "Visa.pdf", FolderName = "Employee" }), "json").Single();
            Assert.Equal(new[] { 1, 4, 1 }, new[] { saved.Flag, saved.EmpId, saved.StatusFlag });
            var doc = Rows<EmployeeModel>(c.EmployeeDocumentsView(new EmployeeModel { EmpId = 4 }), "json").Single();
            Assert.Equal(new[] { "Visa.pdf", "Employee", "Visa" }, new[] { doc.DocumentName, doc.FolderName, doc.DocumentTypeName });

            // Deleting by EmployeeDocumentId removes only the record; the file is still on disk
            // until the next call.
            Assert.Equal("Deleted", Rows<EmployeeModel>(c.EmployeeDocumentDelete(new EmployeeModel { EmployeeDocumentId = doc.EmployeeDocumentId }), "json").Single().Status);
            // DocumentId carries the employee id 4 here, selecting the folder from which
            // DocumentName is deleted.
            c.RemoveExistingEmployeeDocument(new ItemMasterModel { DocumentId = 4, DocumentName = "Visa.pdf" });
            Assert.Empty(Rows<EmployeeModel>(c.EmployeeDocumentsView(new EmployeeModel { EmpId = 4 }), "json"));
            Assert.False(File.Exists(Image("ProjectImages/Employee/4/Visa.pdf")));
            // For employee 5, which has no folder yet, the call leaves ProjectImages/Employee/5 in
            // place, as the assertion checks.
            c.RemoveExistingEmployeeDocumentFolder(new ItemMasterModel { DocumentId = 5 });
            Assert.True(Directory.Exists(Image("ProjectImages/Employee/5")));
        }

        [Fact]
        public void UploadsOfAPageTypeAreRefused()
        {
            // Both target folders are prepared first, so each refusal below comes from the
            // extension and not from a missing folder.
            WithContext(new MasterController()).CreateEmployeeFolderNew(new EmployeeModel { EmployeeFolder = "Employee", EmpId = 4 });
            Directory.CreateDirectory(Image("ProjectImages/DocumentUploads/8"));
            // The extension in the Extension form field is refused with HttpException.
            Assert.Throws<System.Web.HttpException>(() => Upload(new NameValueCollection { { "FileName", "Visa" }, { "SlNo", "4" }, { "Extension", "aspx" } }).EmployeeFileUpload());
            // The extension in the posted file name is checked too.
            Assert.Throws<System.Web.HttpException>(() => Upload(new NameValueCollection { { "imageName", "EMPIMG" }, { "UniqueId", "4" } }, "me.aspx").UploadEmployeeImage());
            // Upper-case "ASPX" is refused as well, so the check ignores case.
            Assert.Throws<System.Web.HttpException>(() => Upload(new NameValueCollection { { "imageName", "deed" }, { "UniqueId", "8" } }, "d.ASPX").UploadDocuments());
            // No refused upload leaves any file anywhere under ProjectImages.
            Assert.Empty(Directory.GetFiles(Image("ProjectImages"), "*", SearchOption.AllDirectories));
            // An accepted upper-case extension is kept as given in the stored name.
            Upload(new NameValueCollection { { "imageName", "deed" }, { "UniqueId", "8" } }, "d.XLSX").UploadDocuments();
            Assert.True(File.Exists(Image("ProjectImages/DocumentUploads/8/deed.XLSX")));
        }

        [Fact]
        public void UploadsGoWhereTheCodeSaysAndRemovesEmptyTheFolder()
        {
            // These remove calls run before any upload and leave the product, upload and document
            // folders in place, as the uploads then write into them.
            var c = WithContext(new MasterController());
            c.RemoveExistingItemImageFolder(new ItemMasterModel { ItemId = 3 });
            c.RemoveExistingUploadDocumentFolder(new ItemMasterModel { DocumentId = 8 });
            c.RemoveExistingDocumentImageFolder(new PassportModel { EmpId = 2 });
            // The customer and logo folders are created by hand, as no action in this test
            // prepares them.
            Directory.CreateDirectory(Image("ProjectImages/Customer"));
            Directory.CreateDirectory(Image("app-assets/img"));
            // This action reads "ImageName" with a capital I, unlike the other uploads.
            Upload(new NameValueCollection { { "ImageName", "front" }, { "UniqueId", "3" } }).UploadProductMultiImage();
            Upload(new NameValueCollection { { "imageName", "deed" }, { "UniqueId", "8" } }).UploadDocuments();
            Upload(new NameValueCollection { { "imageName", "scan" } }).UploaddocumenttImage();
            Upload(new NameValueCollection { { "imageName", "cust1" } }).UploadCustomerImage();
            Upload(new NameValueCollection()).UploadCompanyLogo();
            // All posted files are named a.pdf, but only DocumentUploads keeps .pdf; the other
            // targets get a .png name, and the company logo is always stored as CompanyLogo.png.
            foreach (var f in new[] { "ProjectImages/Products/3/front.png", "ProjectImages/DocumentUploads/8/deed.pdf", "ProjectImages/Documents/scan.png",
                "ProjectImages/Customer/cust1.png", "app-assets/img/CompanyLogo.png" })
                Assert.True(File.Exists(Image(f)), f);

            // Run again, the same calls empty the folders of files and subfolders and keep the
            // folders themselves.
            c.RemoveExistingItemImageFolder(new ItemMasterModel { ItemId = 3 });
            c.RemoveExistingUploadDocumentFolder(new ItemMasterModel { DocumentId = 8 });
            Assert.Empty(Directory.GetFileSystemEntries(Image("ProjectImages/Products/3")));
            Assert.Empty(Directory.GetFileSystemEntries(Image("ProjectImages/DocumentUploads/8")));
        }

        [Fact]
        public void PassportsListWithTheirEmployeeAndAsEmployeeDocuments()
        {
            var c = new MasterController();
            // InsuranceCompanyId "3" is stored on the employee and comes back on the document row
            // below.
            int emp = Rows<EmployeeModel>(c.EmployeeInsertandUpdate(new EmployeeModel { EmpCode = "E7", Name = "Ravi", InsuranceCompanyId = "3" }), "json").Single().EmpId;
            int id = Rows<PassportModel>(c.PassportInsertandUpdate(new PassportModel { EmpId = emp, PassportNo = "P1", Country = "India", PassportIssued = "2020-01-01", PassportExpiry = "2030-01-01", IDType = "Passport", Type = "1" })).Single().PassportId;
            // A passport for EmpId 99, an employee not saved here, checks that the EmpId filter
            // leaves it out.
            c.PassportInsertandUpdate(new PassportModel { EmpId = 99, PassportNo = "P9" });
            // Updating by PassportId replaces the number and expiry, so a single row holds "P2".
            c.PassportInsertandUpdate(new PassportModel { PassportId = id, EmpId = emp, PassportNo = "P2", Country = "India", PassportIssued = "2020-01-01", PassportExpiry = "2031-01-01", IDType = "Passport", Type = "1" });

            var p = Rows<PassportModel>(c.PassportGetandGets(new PassportModel { EmpId = emp })).Single();
            // EmpCode and Name are joined from the employee onto the passport row.
            Assert.Equal(new[] { "P2", "E7", "Ravi", "2031-01-01", "Passport" }, new[] { p.PassportNo, p.EmpCode, p.Name, p.PassportExpiry, p.IDType });
            var d = Rows<EmployeeModel>(c.EmployeeDocumentGetandGets(new EmployeeModel { EmpId = emp }), "json").Single();
            // The document view returns the passport's issue date as IssuedOn and adds the
            // employee's InsuranceCompanyId.
            Assert.Equal(new[] { "P2", "3", "2020-01-01", "India" }, new[] { d.PassportNo, d.InsuranceCompanyId, d.IssuedOn, d.Country });
        }

        [Fact]
        public void DivisionsCostCentersBanksGaragesAndDepartmentsSaveAndList()
        {
            var c = new MasterController();
            int div = Rows<EmployeeDivisionModel>(c.EmployeeDivisionInsertandUpdate(new EmployeeDivisionModel { EmployeeDivisionCode = "D1", EmployeeDivisionName = "Field" }), "json").Single().EmployeeDivisionId;
            // Updating by the returned id renames the division in place, so the unfiltered read
            // below finds exactly one row.
            c.EmployeeDivisionInsertandUpdate(new EmployeeDivisionModel { EmployeeDivisionId = div, EmployeeDivisionCode = "D1", EmployeeDivisionName = "Site" });
            Assert.Equal("Site", Rows<EmployeeDivisionModel>(c.EmployeeDivisionGetandGets(new EmployeeDivisionModel()), "json").Single().EmployeeDivisionName);

            c.CostCenterInsertandUpdate(new CostCenterModel { CostCenterCode = "C1", CostCenterName = "Ops", CostCenterDescription = "Operations" });
            Assert.Equal("Operations", Rows<CostCenterModel>(c.CostCenterGetandGets(new CostCenterModel())).Single().CostCenterDescription);

            int bank = Rows<BankModel>(c.BankInsertandUpdate(new BankModel { BankName = "ADCB", BankCode = "B1", Branch = "Dubai", Email = "x@b" })).Single().BankId;
            // A second bank checks that the BankId filter narrows the read to the first bank.
            c.BankInsertandUpdate(new BankModel { BankName = "NBD", BankCode = "B2" });
            Assert.Equal("Dubai", Rows<BankModel>(c.BankGetandGets(new BankModel { BankId = bank })).Single().Branch);

            c.GarageInsertandUpdate(new GarageMaster { GarageName = "Fix It", txt_address = "Road 1", PhoneNumber = "555" });
            Assert.Equal("Road 1", Rows<GarageMaster>(c.GarageGetandGets(new GarageMaster())).Single().txt_address);

            // DepartmentId 1 is not saved in this test, yet the save reports "Updated", so
            // department 1 already exists; the read below shows it is the only department.
            var dept = Rows<DepartmentModel>(c.DepartmentInsertandUpdate(new DepartmentModel { DepartmentId = 1, DepartmentCode = "MAIN", DepartmentName = "Main", DepartmentDescription = "Head office" })).Single();
            Assert.Equal("Updated", dept.Status);
            Assert.Equal("Head office", Rows<DepartmentModel>(c.DepartmentGetandGets(new DepartmentModel())).Single().DepartmentDescription);
        }

        [Fact]
        public void CategoriesSubCategoriesAndToolsSaveAndList()
        {
            var c = new MasterController();
            // Group 1 is written directly so that group = 1 on the tool resolves to "Hand tools".
            Sql("INSERT INTO Mst_GroupMain (GrpId, GrpName) VALUES (1, 'Hand tools')");
            int cat = Rows<CategoryModel>(c.CategoryInsertandUpdate(new CategoryModel { CategoryCode = "PW", CategoryName = "Power" })).Single().CategoryId;
            int other = Rows<CategoryModel>(c.CategoryInsertandUpdate(new CategoryModel { CategoryCode = "MN", CategoryName = "Manual" })).Single().CategoryId;
            Assert.Equal(2, Rows<CategoryModel>(c.CategoryGetandGets(new CategoryModel())).Count);

            c.SubCategoryInsertandUpdate(new SubCategoryModel { CategoryId = cat, SubCategoryName = "Drills" });
            c.SubCategoryInsertandUpdate(new SubCategoryModel { CategoryId = other, SubCategoryName = "Saws" });
            // Filtering by CategoryId returns only "Drills" and joins its category name as
            // CatName.
            var sub = Rows<SubCategoryModel>(c.SubCategoryGetandGets(new SubCategoryModel { CategoryId = cat })).Single();
            Assert.Equal(new[] { "Drills", "Power" }, new[] { sub.SubCategoryName, sub.CatName });

            int tool = Rows<CategoryModel>(c.ToolsInsertandUpdate(new CategoryModel { Code = "T1", ToolDesc = "Drill", category = cat, group = 1, Pcs = 2, ToolQty = 5 })).Single().ToolId;
            // The second save passes ToolId, so the quantity becomes 6 on the same row, as the
            // Single read shows.
            c.ToolsInsertandUpdate(new CategoryModel { ToolId = tool, Code = "T1", ToolDesc = "Drill", category = cat, group = 1, Pcs = 2, ToolQty = 6 });
            var t = Rows<CategoryModel>(c.ToolsGetandGets(new CategoryModel())).Single();
            Assert.Equal(new[] { "T1", "Drill", "Power", "Hand tools" }, new[] { t.Code, t.ToolDesc, t.CategoryName, t.GroupName });
            Assert.Equal(6, t.ToolQty);
        }

        [Fact]
        public void AssetRegisterKeepsItsAccountPairsApart()
        {
            var c = new MasterController();
            // Group 1 and category 1 are written directly because the asset refers to them by id.
            Sql("INSERT INTO Mst_GroupMain (GrpId, GrpName) VALUES (1, 'Vehicles'); INSERT INTO Mst_Category (CategoryId, CategoryName) VALUES (1, 'Cars')");
            // The two account pairs get the distinct values 11 to 14, so the read shows that each
            // value stays in its own column.
            var saved = Rows<AssetRegisterModel>(c.AssetRegisterInsertandUpdate(new AssetRegisterModel { Code = "A1", Description = "Van", Group = 1, Category = 1,
                Purvalue = 20000m, Date = "2024-02-01", Location = 1, AccountDebit = 11, AccountCredit = 12, AccountDebitId = 13, AccountCreditId = 14, DebitDesc = "Assets", CreditDesc = "Cash" })).Single();
            Assert.Equal("Inserted", saved.Status);

            var a = Rows<AssetRegisterModel>(c.AssetRegisterGetandGets(new AssetRegisterModel { AssetId = saved.AssetId })).Single();
            Assert.Equal(new[] { 11, 12, 13, 14, 1 }, new[] { a.AccountDebit, a.AccountCredit, a.AccountDebitId, a.AccountCreditId, a.Location });
            Assert.Equal(new[] { "Vehicles", "Cars", "Assets", "2024-02-01" }, new[] { a.GroupName, a.CategoryName, a.DebitDesc, a.Date });
            Assert.Equal(20000m, a.Purvalue);
            // Filtering by location 2 returns nothing for an asset stored at location 1.
            Assert.Empty(Rows<AssetRegisterModel>(c.AssetRegisterGetandGets(new AssetRegisterModel { Location = 2 })));
        }

        [Fact]
        public void DocumentUploadsCarryTheirUploadType()
        {
            var c = new MasterController();
            // The upload types are already present; the "Visa" id is found by name and not
            // assumed.
            var types = Rows<ItemMasterModel>(c.UploadTypeGetandGets(new ItemMasterModel()));
            int visa = types.Single(t => t.DocumentType == "Visa").DocTypeId;
            int id = Rows<ItemMasterModel>(c.DocumentUploadInsertandUpdate(new ItemMasterModel { ReferenceNo = "R1", DocTypeId = visa, Filename = "v.pdf", NewFilename = "1_v.pdf" })).Single().DocumentId;
            // A second document of type 1 shows that the type filter narrows the read; the Single
            // below relies on the Visa id not being 1.
            c.DocumentUploadInsertandUpdate(new ItemMasterModel { ReferenceNo = "R2", DocTypeId = 1 });
            c.DocumentUploadInsertandUpdate(new ItemMasterModel { DocumentId = id, ReferenceNo = "R1", DocTypeId = visa, Remarks = "renewed", Filename = "v.pdf", NewFilename = "1_v.pdf" });

            var d = Rows<ItemMasterModel>(c.DocumentUploadGetandGets(new ItemMasterModel { DocTypeId = visa })).Single();
            Assert.Equal(new[] { "R1", "Visa", "renewed", "v.pdf", "1_v.pdf" }, new[] { d.ReferenceNo, d.DocumentType, d.Remarks, d.Filename, d.NewFilename });
        }
    }
}
