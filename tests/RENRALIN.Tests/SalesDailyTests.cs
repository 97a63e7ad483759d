/*
 * Tests for sales invoice actions. They cover daily cash closing, invoice file uploads,
 * gas-trading, rent-car and non-inventory invoices, delivery orders, packing lists, export status,
 * print counts and project sales. Most tests seed two items, build invoice lines with Line, post
 * them to SalesInvoiceController and then check the returned status together with the stock left
 * at location 1, read back through Stock. A BillSlNo of 0 starts a new document, while a nonzero
 * value names an existing one to update. A value that names no document is expected to fail
 * without moving stock.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class SalesDailyTests : TestBase
    {
        void Items()
        {
            // GAS starts with 10 and CAR with 3 at location 1. There are no in or out quantities,
            // so these are also the starting net stock.
            Sql(@"INSERT INTO Mst_Item (ItemId, ItemCode, Description) VALUES (1, 'GAS', 'Gas cylinder'), (2, 'CAR', 'Rental car');
                  INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty) VALUES (1, 1, 10), (2, 1, 3);");
        }

        decimal Stock(int item)
        {
            // Net stock at location 1 is opening plus in minus out. It is read straight from the
            // table so that a test sees the stock movement each action made.
            return Convert.ToDecimal(Sql("SELECT Stock_OpeningQty + Stock_InQty - Stock_OutQty FROM Inv_Stock WHERE Stock_Item_Id = @item AND Stock_deptId = 1",
                new { item }).Tables[0].Rows[0][0]);
        }

        static SalesInvoiceModel Line(int product, decimal qty, int billSlNo = 0, string payType = "Cash")
        {
            // Every line is priced at 10, so Amount and both grand totals equal qty*10. For
            // example, qty 4 gives 40. A billSlNo of 0 starts a new invoice.
            return new SalesInvoiceModel { ProductId = product, ProductCode = product == 1 ? "GAS" : "CAR", ProdQty = qty, ProdRate = 10, Amount = qty * 10,
                BillSeriesId = 1, BillSlNo = billSlNo, LocId = 1, CustId = 7, CustName = "Khalid", InvDate = "2024-03-05", PayType = payType, DeptId = 1, UserId = 1,
                CurrencyId = 1, GrandTotal = qty * 10, RoundFCGrandTotal = qty * 10 };
        }

        static object Data(System.Web.Mvc.ActionResult result)
        {
            // Unwraps the JsonResult.Data of actions that return a list directly instead of a
            // keyed object.
            return ((System.Web.Mvc.JsonResult)result).Data;
        }

        static List<SalesInvoiceModel> Saved(System.Web.Mvc.JsonResult result, string key)
        {
            return (List<SalesInvoiceModel>)Json(result, key);
        }

        [Fact]
        public void DailyClosingSavesUpdatesAndShowsTheDaysCashInvoices()
        {
            Sql("INSERT INTO Mst_Currency (Id, CurrencyCode, CurrencyName, CurrencyRate) VALUES (1, 'AED', 'Dirham', 1), (2, 'USD', 'Dollar', 3.67)");
            var c = new SalesInvoiceController();
            // A cash sale of 3 and a credit sale of 5 are made. Only the cash sale, 3*10=30,
            // counts toward the day's collection.
            c.NonInvSalesInsert(new List<SalesInvoiceModel> { Line(1, 3) });
            c.NonInvSalesInsert(new List<SalesInvoiceModel> { Line(1, 5, 0, "Credit") });
            var day = new DailyClosing { Date = "2024-03-05", DeptId = "1", UserId = "1", CollectedBy = "Sam", CurId = 1 };

            // Before any closing is saved, one row comes back with TRNO 0 that still carries the
            // day's cash invoice total of 30.
            var empty = (List<DailyClosing>)Json(c.DailyCashCollectionGetandGets(new DailyClosing { Date = "2024-03-05" }), "value");
            Assert.Equal(0, empty.Single().TRNO);
            Assert.Equal(30m, empty.Single().AEDTOTAL);

            day.Denom = 10; day.Qty = 2; day.Total = 20; day.TotalAed = 20;
            // Each list entry is one denomination row: 10x2=20 and 5x2=10.
            var saved = (List<DailyClosing>)Json(c.DailyClosingInsertandUpdate(new List<DailyClosing> { day,
                new DailyClosing { Date = "2024-03-05", DeptId = "1", UserId = "1", CurId = 1, Denom = 5, Qty = 2, Total = 10, TotalAed = 10 } }), "value");
            Assert.Equal("Saved", saved[0].Status);
            var rows = (List<DailyClosing>)Json(c.DailyCashCollectionGetandGets(new DailyClosing { Date = "2024-03-05", DeptId = "1" }), "value");
            Assert.Equal(new[] { 20m, 10m }, rows.Select(r => r.Total));
            // Every row repeats the day's cash invoice total. Another department has no invoices,
            // so it gets TRNO 0 and a total of 0.
            Assert.All(rows, r => Assert.Equal(30m, r.AEDTOTAL));
            var otherDept = ((List<DailyClosing>)Json(c.DailyCashCollectionGetandGets(new DailyClosing { Date = "2024-03-05", DeptId = "2" }), "value")).Single();
            Assert.Equal(0, otherDept.TRNO);
            Assert.Equal(0m, otherDept.AEDTOTAL);

            // Saving with the returned TRNO updates that closing. The list now holds a single row,
            // so afterwards only the 30 row remains for the day.
            day.TRNO = saved[0].TRNO; day.Qty = 3; day.Total = 30;
            Assert.Equal("Updated", ((List<DailyClosing>)Json(c.DailyClosingInsertandUpdate(new List<DailyClosing> { day }), "value"))[0].Status);
            Assert.Equal(30m, ((List<DailyClosing>)Json(c.DailyCashCollectionGetandGets(new DailyClosing { Date = "2024-03-05" }), "value")).Single().Total);

            var check = new DailyClosing { DateFrom = "2024-03-01", DateTo = "2024-03-05", DeptId = "1", UserId = "1", Status = "Checked", CurId = 1, Denom = 10, Qty = 3, Total = 30 };
            // The same check posted twice is saved once and then updated, which leaves exactly one
            // row in Inv_DailyCashCheck.
            Assert.Equal("Saved", ((List<DailyClosing>)Json(c.DailyCashCheckInsertandUpdate(new List<DailyClosing> { check }), "value"))[0].Status);
            Assert.Equal("Updated", ((List<DailyClosing>)Json(c.DailyCashCheckInsertandUpdate(new List<DailyClosing> { check }), "value"))[0].Status);
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM Inv_DailyCashCheck").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void InvoiceFilesAreUploadedListedAndDeleted()
        {
            // The form values give the file's stored name and the series and serial number that
            // choose its folder. The dictionary supplies the uploaded file.
            var c = WithContext(new SalesInvoiceController(), new NameValueCollection { { "FileName", "1" }, { "BillSeriesId", "1" }, { "BillSlNo", "4" }, { "Extension", "pdf" } },
                new Dictionary<string, byte[]> { { "scan.pdf", new byte[] { 1, 2, 3 } } });
            c.SalesInvoiceFolderCreate(new SalesInvoiceModel { SalesFolder = "SalesInvoiceDocs", BillSeriesId = 1, BillSlNo = 4 });
            var insert = (List<SalesInvoiceModel>)Json(c.SalesInvoceFileInsert(new SalesInvoiceModel { FileName = "scan", Extension = "pdf", BillSeriesId = 1, BillSlNo = 4, DeptId = 1 }), "value");
            // A newly inserted file record comes back with DelFlag 1.
            Assert.Equal(1, insert.Single().DelFlag);
            c.SalesFileUpload();
            // The upload is stored as
            // SalesInvoiceDocs/{BillSeriesId}/{BillSlNo}/{FileName}.{Extension}.
            Assert.True(File.Exists(Path.Combine(Root, "ProjectImages", "SalesInvoiceDocs", "1", "4", "1.pdf")));
            WithContext(new SalesInvoiceController(), new NameValueCollection { { "FileName", "2" }, { "BillSeriesId", "1" }, { "BillSlNo", "4" }, { "Extension", "aspx" } },
                new Dictionary<string, byte[]> { { "page.aspx", new byte[] { 1 } } }).SalesFileUpload();
            // An upload with the aspx extension is not written to disk.
            Assert.False(File.Exists(Path.Combine(Root, "ProjectImages", "SalesInvoiceDocs", "1", "4", "2.aspx")));
            c.SalesInvoceFileInsert(new SalesInvoiceModel { FileName = "other", Extension = "jpg", BillSeriesId = 1, BillSlNo = 5, DeptId = 1 });

            // Files are narrowed by series and serial number, so the record for serial 5 is not
            // returned here.
            var files = (List<SalesInvoiceModel>)Json(c.SalesInvocieFileGets(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 4 }), "value");
            Assert.Equal("scan", files.Single().FileName);
            Assert.Equal("Deleted", ((List<SalesInvoiceModel>)Json(c.SalesInvoceFileDelete(new SalesInvoiceModel { PFileId = files[0].PFileId }), "value")).Single().Status);
            // After the delete, an empty filter returns only the file record for serial 5.
            Assert.Single((List<SalesInvoiceModel>)Json(c.SalesInvocieFileGets(new SalesInvoiceModel()), "value"));
        }

        [Fact]
        public void GasTradingInvoiceMovesStockOnSaveAndUpdateAndAnswersTheStockLeft()
        {
            Items();
            var c = new SalesInvoiceController();
            // The first invoice gets serial 1, and saving it takes 4 from GAS, leaving 10-4=6.
            var saved = Saved(c.SalesGasTradingInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 4) }), "lstSalesInvoiceModel").Single();
            Assert.Equal("Saved", saved.Status);
            Assert.Equal(1, saved.BillSlNo);
            Assert.Equal(6m, Stock(1));

            // The update reverses the old 4 and applies 2, giving 10-2=8. The old sale line is
            // replaced, so only the new quantity 2 remains.
            Assert.Equal("Updated", Saved(c.SalesInvoiceGasTradingUpdate(new List<SalesInvoiceModel> { Line(1, 2, 1) }), "lstSalesInvoiceModel").Single().Status);
            Assert.Equal(8m, Stock(1));
            Assert.Equal(2m, Convert.ToDecimal(Sql("SELECT ProdQty FROM Inv_SalesSub").Tables[0].Rows.Cast<System.Data.DataRow>().Single()[0]));

            // Both lines share the new serial 2. Each returned ProdQty is the stock left after the
            // sale: GAS 8-3=5 and CAR 3-1=2.
            var second = Saved(c.SalesGasTradingInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 3), Line(2, 1) }), "lstSalesInvoiceModel");
            Assert.Equal(new[] { 2, 2 }, second.Select(l => l.BillSlNo));
            Assert.Equal(new[] { 5m, 2m }, second.Select(l => l.ProdQty));
            Assert.Equal("Main Store", second[0].LocnName);
            // The update action has to carry the HttpPost attribute.
            Assert.True(typeof(SalesInvoiceController).GetMethod("SalesInvoiceGasTradingUpdate").IsDefined(typeof(System.Web.Mvc.HttpPostAttribute), false));
        }

        [Fact]
        public void SavesOfDocumentsThatAreNotLiveReportFailure()
        {
            Items();
            var c = new SalesInvoiceController();
            // Serial 9 names no existing document, so each save or update reports false. Some
            // actions use the key "Success" and others "success".
            Assert.Equal(false, Json(c.SalesGasTradingInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "success"));
            Assert.Equal(false, Json(c.SalesInvoiceGasTradingUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "success"));
            Assert.Equal(false, Json(c.SalesRentCarInsertandUpdate(new List<SalesInvoiceModel> { Line(2, 1, 9) }), "Success"));
            Assert.Equal(false, Json(c.NonInvSalesInsert(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "success"));
            Assert.Equal(false, Json(c.NonInvSalesUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "success"));
            // The mobile update throws instead of returning a failure result.
            Assert.ThrowsAny<Exception>(() => c.MobileSalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(2, 1, 9) }));
            var order = new DeliveryOrderModel { ProductId = 1, ProdQty = 1, LocId = 1, CustId = 7, DeliveryOrderNo = 9 };
            Assert.Equal(false, Json(c.DeliveryOrderGasTradingInsertandUpdate(new List<DeliveryOrderModel> { order }), "Success"));
            Assert.Equal(false, Json(c.DeliveryOrderGasTradingUpdate(new List<DeliveryOrderModel> { order }), "Success"));
            Assert.Equal(false, Json(c.PackingListInsertandUpdate(new List<DeliveryOrderModel> { order }), "success"));
            // None of the failed calls moved stock, so GAS stays at 10 and CAR at 3.
            Assert.Equal("10|3", Stock(1) + "|" + Stock(2));
        }

        [Fact]
        public void RentCarInvoiceIsSavedAndTheMobileUpdateStoresImeiNumbers()
        {
            Items();
            var c = new SalesInvoiceController();
            var line = Line(2, 1);
            line.AgreementNo = "AG-9";
            // The rent-car save takes 1 from CAR, leaving 3-1=2.
            Assert.Equal("Saved", ((List<SalesInvoiceModel>)Json(c.SalesRentCarInsertandUpdate(new List<SalesInvoiceModel> { line }), "data")).Single().Status);
            Assert.Equal(2m, Stock(2));
            var mobile = Line(2, 2, 1);
            mobile.ImeiNo = "3566";
            // The mobile update of serial 1 reverses the earlier 1 and applies 2, leaving 3-2=1.
            Assert.Equal("Updated", ((List<SalesInvoiceModel>)Json(c.MobileSalesInvoiceUpdate(new List<SalesInvoiceModel> { mobile }), "value")).Single().Status);
            Assert.Equal(1m, Stock(2));
            // AgreementNo is stored on the invoice header and ImeiNo on its line.
            var row = Sql("SELECT m.AgreementNo, s.ImeiNo FROM Inv_SalesMain m JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId").Tables[0].Rows[0];
            Assert.Equal("AG-9", row["AgreementNo"]);
            Assert.Equal("3566", row["ImeiNo"]);
        }

        [Fact]
        public void NonInventorySalesMoveNoStock()
        {
            Items();
            var c = new SalesInvoiceController();
            // A non-inventory sale of 50, and its update to 60, leave GAS at its opening 10. The
            // stored line still holds the updated quantity.
            Assert.Equal("Saved", Saved(c.NonInvSalesInsert(new List<SalesInvoiceModel> { Line(1, 50) }), "returnList").Single().Status);
            Assert.Equal("Updated", Saved(c.NonInvSalesUpdate(new List<SalesInvoiceModel> { Line(1, 60, 1) }), "returnList").Single().Status);
            Assert.Equal(10m, Stock(1));
            Assert.Equal(60m, Convert.ToDecimal(Sql("SELECT ProdQty FROM Inv_SalesSub").Tables[0].Rows[0][0]));
        }

        [Fact]
        public void GasTradingDeliveryOrderTakesStockAndItsCancelGivesItBack()
        {
            Items();
            var c = new SalesInvoiceController();
            var line = new DeliveryOrderModel { ProductId = 1, ProductCode = "GAS", ProdQty = 3, LocId = 1, CustId = 7, CustName = "Khalid", InvDate = "2024-03-05" };
            // Saving the delivery order stores the customer on the header and the location on the
            // line, and it takes 3 from GAS, leaving 7.
            var saved = ((List<DeliveryOrderModel>)Json(c.DeliveryOrderGasTradingInsertandUpdate(new List<DeliveryOrderModel> { line }), "data")).Single();
            Assert.Equal("Saved", saved.Status);
            var saved0 = Sql("SELECT m.CustId, s.LocnId FROM Inv_DeliveryOrderMain m JOIN Inv_DeliveryOrderSub s USING (DeliveryOrderMainId)").Tables[0].Rows[0];
            Assert.Equal(7L, saved0["CustId"]);
            Assert.Equal(1L, saved0["LocnId"]);
            Assert.Equal(7m, Stock(1));

            // The update reverses the 3 and applies 5, leaving 10-5=5.
            line.DeliveryOrderNo = saved.DeliveryOrderNo; line.ProdQty = 5;
            Assert.Equal("Updated", ((List<DeliveryOrderModel>)Json(c.DeliveryOrderGasTradingUpdate(new List<DeliveryOrderModel> { line }), "data")).Single().Status);
            Assert.Equal(5m, Stock(1));

            // Cancelling returns the 5, bringing GAS back to 10, and marks the order header
            // DelFlag 0.
            var cancel = (List<DeliveryOrderModel>)Json(c.DeliveryOrderCancel(new DeliveryOrderModel { DeliveryOrderNo = saved.DeliveryOrderNo }), "data");
            Assert.Equal("Cancelled", cancel.Single().Status);
            Assert.Equal(10m, Stock(1));
            Assert.Equal(0L, Sql("SELECT DelFlag FROM Inv_DeliveryOrderMain").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void PackingListIsSavedSearchedReadViewedAndUpdated()
        {
            Sql("INSERT INTO Mst_Salesman (Id, FirstName) VALUES (3, 'Rafi')");
            var c = new SalesInvoiceController();
            var line = new DeliveryOrderModel { ProductId = 1, ProductCode = "GAS", ProdQty = 4, ProdRate = 12.5m, ProdDisc = 14, TaxableAmount = 2, UnitName = "CT-1",
                CustId = 7, CustName = "Khalid", InvDate = "2024-03-05", LocId = 1, DeptId = 1, UserId = 1, SalesManId = 3, BillSeriesId = 1, SalesNo = "9",
                CurrencyRate = 3.67m, GrandTotal = 50, FCGrandTotal = 13.6m };
            // Two lines posted in one call produce a single summary row, and the first packing
            // list gets number 1.
            var saved = ((List<DeliveryOrderModel>)Json(c.PackingListInsertandUpdate(new List<DeliveryOrderModel> { line, line }), "lpm")).Single();
            Assert.Equal("Saved", saved.Status);
            Assert.Equal(1, saved.DeliveryOrderNo);

            // The packing-list search is narrowed by customer, and a customer with no lists gets
            // an empty list.
            var found = (List<DeliveryOrderModel>)Data(c.PackingListNoSearch(new DeliveryOrderModel { CustId = 7 }));
            Assert.Equal("Khalid", found.Single().CustName);
            Assert.Empty((List<DeliveryOrderModel>)Data(c.PackingListNoSearch(new DeliveryOrderModel { CustId = 8 })));

            // Both lines are read back with their rate, unit and totals. BillSlNo is filled from
            // the SalesNo "9" given on save.
            var lines = (List<DeliveryOrderModel>)Json(c.PackingListGetandGets(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "lst");
            Assert.Equal(2, lines.Count);
            Assert.Equal(12.5m, lines[0].ProdRate);
            Assert.Equal("CT-1", lines[0].UnitName);
            Assert.Equal("50|13.6", lines[0].GrandTotal + "|" + lines[0].FCGrandTotal);
            Assert.Equal(9, lines[0].BillSlNo);

            var view = (List<DeliveryOrderModel>)Data(c.PackingListView(new DeliveryOrderModel()));
            // The salesman's name comes from Mst_Salesman through SalesManId.
            Assert.Equal("Rafi", view.Single().SalesMan);
            Assert.Equal("admin", view.Single().UnitName);

            line.DeliveryOrderNo = 1;
            // Saving with DeliveryOrderNo 1 updates the existing list. Its lines are replaced, so
            // only the one line posted remains.
            Assert.Equal("Updated", ((List<DeliveryOrderModel>)Json(c.PackingListInsertandUpdate(new List<DeliveryOrderModel> { line }), "lpm")).Single().Status);
            Assert.Single((List<DeliveryOrderModel>)Json(c.PackingListGetandGets(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "lst"));
        }

        [Fact]
        public void ExportStatusCustomerSalesAndPrintCountsFollowTheInvoices()
        {
            var c = new SalesInvoiceController();
            // These non-inventory invoices get serials 1 and 2, the second one for customer 8.
            c.NonInvSalesInsert(new List<SalesInvoiceModel> { Line(1, 1) });
            var other = Line(1, 1); other.CustId = 8;
            c.NonInvSalesInsert(new List<SalesInvoiceModel> { other });

            // An export status of "Sent" is recorded only for serial 2.
            Json(c.ExportSalesDocsSave(new List<SalesInvoiceModel> { new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 2, Status = "Sent" } }), "lpm");
            var status = (List<SalesInvoiceModel>)Data(c.ExportSalesDocStatusGets(new SalesInvoiceModel()));
            // Invoices with no export record come back with an empty Variable1. Each row also
            // carries the bill series description.
            Assert.Equal(new[] { "", "Sent" }, status.Select(s => s.Variable1));
            Assert.Equal("Sales Invoice", status[0].BillDescription);

            var mine = (List<SalesInvoiceModel>)Json(c.CustomerSalesGetandGets(new SalesInvoiceModel { CustId = 8 }), "lst");
            Assert.Equal(2, mine.Single().BillSlNo);

            var print = new SalesReturnModel { BillSeriesId = 1, BillSlNo = 2, DeptId = 1, UserId = 1, Print = "Original" };
            // Each print insert adds a row, so two inserts give a count of 2 for serial 2. Serial
            // 1 has none and returns an empty list.
            Assert.Equal("Saved", ((List<SalesReturnModel>)Data(c.Inv_PrintCountInsert(print))).Single().Status);
            c.Inv_PrintCountInsert(print);
            Assert.Equal(2, ((List<SalesReturnModel>)Data(c.Inv_PrintCountGets(new SalesReturnModel { BillSeriesId = 1, BillSlNo = 2 }))).Count);
            Assert.Empty((List<SalesReturnModel>)Data(c.Inv_PrintCountGets(new SalesReturnModel { BillSlNo = 1 })));
        }

        [Fact]
        public void ProjectSalesAndCostTransactionsAreNarrowedByProject()
        {
            // The cost transactions are tied to projects through JobNumber, which matches
            // ProjectJobId.
            Sql(@"INSERT INTO Mst_ProjectJob (ProjectJobId, JobCode) VALUES (1, 'PJ1'), (2, 'PJ2');
                  INSERT INTO Inv_CostTransaction (VTypePrefix, VoucherNo, VDate, VDescription, DeptId, JobNumber, BaseAmount) VALUES
                    ('JV', 11, '2024-03-01', 'Cement', 1, 1, 500), ('JV', 12, '2024-03-02', 'Steel', 1, 2, 700);");
            var c = new SalesInvoiceController();
            foreach (int job in new[] { 1, 2 })
            {
                // The job number also serves as the quantity, so the two invoices differ by both
                // project and amount.
                var line = Line(1, job); line.JobNumber = job;
                c.NonInvSalesInsert(new List<SalesInvoiceModel> { line });
            }
            // Project 2's sale is returned with the project's JobCode and the name of the sale's
            // location.
            var sales = (List<SalesInvoiceModel>)Data(c.Salesbyprojectidgetsandgets(new SalesInvoiceModel { JobNumber = 2 }));
            Assert.Equal("PJ2", sales.Single().JobCode);
            Assert.Equal("Main Store", sales.Single().DepartmentName);
            // For cost transactions, the description is returned in CustName and BaseAmount in
            // TotalTaxable.
            var costs = (List<SalesInvoiceModel>)Data(c.costtransactionbyprojectidgetsandgets(new SalesInvoiceModel { JobNumber = 1 }));
            Assert.Equal("Cement", costs.Single().CustName);
            Assert.Equal(500m, costs.Single().TotalTaxable);
        }
    }
}
