/*
 * Tests the sales-return, held-sale, dashboard and document-list actions of SalesInvoiceController
 * against one seeded scenario, and checks how line saves answer when posted with null. Return
 * update and cancel are judged by the net stock that Stock reads, so the seeded quantities set
 * every expected figure. Rows reads actions whose JsonResult.Data is the list itself; Data reads
 * those that hold it under "data".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class SalesReturnListTests : TestBase
    {
        /// <summary>Customer, salesman, item with 10 in stock at Main Store; invoice 1 (Jan: 5 + 2 hammers, customer 1) and invoice 2
        /// (Feb: 1 hammer, customer 2); return 1 (series 2) took back the 2 of invoice 1's second line.</summary>
        void Seed()
        {
            // Net stock starts at 10 + 2 − 8 = 4. The return line's SalesSubId 2 ties it to
            // invoice 1's second line, the one of 2 hammers.
            Sql(@"INSERT INTO Mst_Customer (CustId, CustName) VALUES (1, 'Acme'), (2, 'Bolt');
                INSERT INTO Mst_Salesman (Id, FirstName) VALUES (1, 'Sam');
                INSERT INTO Mst_Item (ItemId, ItemCode, Description, BinA) VALUES (1, 'HAM', 'Hammer', 'A1');
                INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty, Stock_InQty, Stock_OutQty) VALUES (1, 1, 10, 2, 8);
                INSERT INTO Inv_SalesMain (SalesMainId, BillSeriesId, BillSlNo, CustId, InvDate, LocId, DeptId, UserId, SalesManId, FCGrandTotal, GarageName)
                    VALUES (1, 1, 1, 1, '2024-01-10', 1, 1, 1, 1, 70, 'G1'), (2, 1, 2, 2, '2024-02-10', 1, 1, 1, 0, 10, '');
                INSERT INTO Inv_SalesSub (SalesSubId, SalesMainId, BillSeriesId, BillSlNo, ProductId, ProductCode, ProductDescr, ProdQty, LocnId)
                    VALUES (1, 1, 1, 1, 1, 'HAM', 'Hammer', 5, 1), (2, 1, 1, 1, 1, 'HAM', 'Hammer', 2, 1), (3, 2, 1, 2, 1, 'HAM', 'Hammer', 1, 1);
                INSERT INTO Inv_SalesReturnMain (SalesReturnMainId, BillSeries, ReturnNo, BillSeriesId, BillSlNo, CustId, InvDate, LocId, DeptId, UserId, FCGrandTotal)
                    VALUES (1, 2, 1, 1, 1, 1, '2024-01-11', 1, 1, 1, 20);
                INSERT INTO Inv_SalesReturnSub (SalesReturnMainId, BillSeries, ReturnNo, ProductId, ProductCode, ProductDescr, ProdQty, LocnId, SalesSubId)
                    VALUES (1, 2, 1, 1, 'HAM', 'Hammer', 2, 1, 2);");
        }

        /// <summary>
        /// Throws InvalidCastException if Data is not exactly a List&lt;T&gt;.
        /// </summary>
        static List<T> Rows<T>(ActionResult result)
        {
            return (List<T>)((JsonResult)result).Data;
        }

        static List<T> Data<T>(ActionResult result)
        {
            return (List<T>)Json(result, "data");
        }

        /// <summary>
        /// Net quantity of item 1 in department 1. After Seed it is 10 + 2 − 8 = 4.
        /// </summary>
        decimal Stock()
        {
            return Convert.ToDecimal(Sql("SELECT Stock_OpeningQty + Stock_InQty - Stock_OutQty FROM Inv_Stock WHERE Stock_Item_Id = 1 AND Stock_deptId = 1").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void OrderBouncingRecordsEachItemAskedFor()
        {
            var result = new SalesInvoiceController().OrderBouncingInsert(new List<SalesInvoiceModel> {
                new SalesInvoiceModel { ProductId = 1, ProductCode = "HAM", ProdQty = 3, CustId = 1, CustName = "Acme", DeptId = 1 },
                new SalesInvoiceModel { ProductId = 2, ProductCode = "SAW", ProdQty = 1, CustId = 1, CustName = "Acme", DeptId = 1 } });
            Assert.Equal("Saved", Data<SalesInvoiceModel>(result).Single().Status);
            var rows = Sql("SELECT ProductCode, ProdQty, CustName FROM Inv_OrderBouncing ORDER BY OrderBouncingId").Tables[0].Rows;
            Assert.Equal(2, rows.Count);
            Assert.Equal("SAW", rows[1]["ProductCode"]);
            Assert.Equal(3m, Convert.ToDecimal(rows[0]["ProdQty"]));
        }

        [Fact]
        public void HeldSaleOfACustomerIsRecalledWithStockAndDeleted()
        {
            Seed();
            Sql(@"INSERT INTO Inv_TempSales (ProductId, ProductCode, ProductDescr, ProdQty, ProdRate, CustId, CustName, DeptId, LocId, LocnId)
                VALUES (1, 'HAM', 'Hammer', 2, 9.5, 1, 'Acme', 1, 1, 0), (1, 'HAM', 'Hammer', 1, 9.5, 2, 'Bolt', 1, 1, 1)");
            var controller = new SalesInvoiceController();
            var held = Rows<SalesInvoiceModel>(controller.PrevoiusUnsavedProductofCustomer(new SalesInvoiceModel { CustId = 1 })).Single();
            Assert.Equal("Acme", held.CustName);
            Assert.Equal(2m, held.ProdQty);
            Assert.Equal(4m, held.stocktotloseqty);
            Assert.Equal("A1", held.Bin_A);

            Assert.Equal("Deleted", Rows<SalesInvoiceModel>(controller.TemporarySalesDelete(new SalesInvoiceModel { CustId = 1, DeptId = 1 })).Single().Status);
            Assert.Empty(Rows<SalesInvoiceModel>(controller.PrevoiusUnsavedProductofCustomer(new SalesInvoiceModel { CustId = 1 })));
            Assert.Single(Rows<SalesInvoiceModel>(controller.PrevoiusUnsavedProductofCustomer(new SalesInvoiceModel { CustId = 2 })));
        }

        [Fact]
        public void InvoicesOfferedForAReturnShowWhatIsStillReturnable()
        {
            Seed();
            var controller = new SalesInvoiceController();
            var lines = Data<SalesInvoiceModel>(controller.SalesGetandGetsSalesretun(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 }));
            Assert.Equal(new[] { 5m, 0m }, lines.Select(l => l.ProdQty));
            Assert.Equal(new[] { "Open", "Returned" }, lines.Select(l => l.Status));
            Assert.Equal("Acme", lines[0].CustName);
            Assert.Equal("Sam", lines[0].SalesMan);

            // Only SalesSubId 1 is still offered for return.
            var products = Data<SalesInvoiceModel>(controller.SalesInvoiceGetProductsSalesReturn(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 }));
            Assert.Equal(1, products.Single().SalesSubId);
            Assert.Equal("Sales Invoice", products[0].BillDescription);

            // Both invoices are offered in ascending number order, and a customer filter narrows
            // them to one.
            var invoices = Data<SalesInvoiceModel>(controller.SalesInvoiceRecallSalesreturn(new SalesInvoiceModel()));
            Assert.Equal(new[] { 1, 2 }, invoices.Select(i => i.BillSlNo));
            Assert.Equal("Bolt", Data<SalesInvoiceModel>(controller.SalesInvoiceRecallSalesreturn(new SalesInvoiceModel { CustId = 2 })).Single().CustName);
        }

        [Fact]
        public void ReturnUpdateReplacesLinesAndRedoesStock()
        {
            Seed();
            var line = new SalesReturnModel { BillSeries = 2, ReturnNo = 1, BillSeriesId = 1, BillSlNo = 1, ProductId = 1, ProductCode = "HAM",
                ProductDescr = "Hammer", ProdQty = 1, CustId = 1, InvDate = "2024-01-12", LocId = 1, DeptId = 1, UserId = 1, FCGrandTotal = 10, Salesubid = "2" };
            var controller = new SalesInvoiceController();
            var answer = Data<SalesReturnModel>(controller.SalesReturnUpdate(new List<SalesReturnModel> { line })).Single();
            Assert.Equal("Updated", answer.Status);
            Assert.Equal(2, answer.ProdQty);
            Assert.Equal(3m, Stock());
            var saved = Sql(@"SELECT m.FCGrandTotal, m.InvDate, m.DelFlag, s.ProdQty, s.SalesSubId, s.LocnId FROM Inv_SalesReturnMain m
                JOIN Inv_SalesReturnSub s ON s.SalesReturnMainId = m.SalesReturnMainId").Tables[0].Rows;
            Assert.Equal(1, saved.Count);
            Assert.Equal("2024-01-12", saved[0]["InvDate"]);
            Assert.Equal(1m, Convert.ToDecimal(saved[0]["ProdQty"]));
            Assert.Equal(2L, saved[0]["SalesSubId"]);

            // Return 9 does not exist, so the update answers "Not Found".
            line.ReturnNo = 9;
            Assert.Equal("Not Found", Data<SalesReturnModel>(controller.SalesReturnUpdate(new List<SalesReturnModel> { line })).Single().Status);
        }

        [Fact]
        public void ReturnInAForeignCurrencyIsLoadedWithLocalAndFcAmountsAsSavedAndAFailedSaveSaysSo()
        {
            var line = new SalesReturnModel { ProductId = 1, ProductCode = "HAM", ProdQty = 1, CustId = 1, InvDate = "2024-01-12", LocId = 1, DeptId = 1,
                UserId = 1, CurrencyRate = 2, ProdRate = 10, FcProdRate = 5, ProdDisc = 2, FcProdDisc = 1, TaxableAmount = 16, FCTaxableAmount = 8,
                TaxAmount = 4, FCTaxAmount = 2, Amount = 20, FCAmount = 10, TotalDiscount = 6, FCTotalDiscount = 3, TotalTaxable = 32, FCTotTaxable = 16,
                TotalTax = 8, FCTotTax = 4 };
            var controller = new SalesInvoiceController();
            var saved = controller.SalesReturnInsertandUpdate(new List<SalesReturnModel> { line });
            Assert.Equal(true, Json(saved, "status"));
            var got = ((List<SalesReturnModel>)Json(controller.SalesReturnGetandGets(new SalesReturnModel {
                ReturnNo = ((List<SalesReturnModel>)Json(saved, "table")).Single().ReturnNo }), "table")).Single();
            Assert.Equal(new[] { 10m, 5m, 2m, 1m, 16m, 8m, 4m, 2m, 20m, 10m, 6m, 3m, 32m, 16m, 8m, 4m }, new[] { got.ProdRate, got.FcProdRate,
                got.ProdDisc, got.FcProdDisc, got.TaxableAmount, got.FCTaxableAmount, got.TaxAmount, got.FCTaxAmount, got.Amount, got.FCAmount,
                got.TotalDiscount, got.FCTotalDiscount, got.TotalTaxable, got.FCTotTaxable, got.TotalTax, got.FCTotTax });

            // An update of the nonexistent return 9 makes both the standard and the mobile save
            // answer status false.
            line.ReturnNo = 9;
            Assert.Equal(false, Json(controller.SalesReturnInsertandUpdate(new List<SalesReturnModel> { line }), "status"));
            Assert.Equal(false, Json(controller.SalesReturnMobileInsertandUpdate(new List<SalesReturnModel> { line }), "status"));
        }

        [Fact]
        public void ReturnCancelTakesBackItsStockAndLeavesTheLists()
        {
            Seed();
            var controller = new SalesInvoiceController();
            Assert.Single(Rows<SalesReturnModel>(controller.SalesReturnGetList(new SalesReturnModel())));
            var answer = Data<SalesReturnModel>(controller.SalesReturnCancel(new SalesReturnModel { BillSeries = 2, ReturnNo = 1 })).Single();
            Assert.Equal("Cancelled", answer.Status);
            Assert.Equal(2, answer.BillSeriesId);
            Assert.Equal(1, answer.BillSlNo);
            Assert.Equal(2m, Stock());
            Assert.Empty(Rows<SalesReturnModel>(controller.SalesReturnGetList(new SalesReturnModel())));
            Assert.Equal(2m, Data<SalesInvoiceModel>(controller.SalesGetandGetsSalesretun(new SalesInvoiceModel { BillSlNo = 1 }))[1].ProdQty);
            Assert.Equal("Not Found", Data<SalesReturnModel>(controller.SalesReturnCancel(new SalesReturnModel { BillSeries = 2, ReturnNo = 1 })).Single().Status);
        }

        [Fact]
        public void DashboardsSumTheInvoicesOfThePeriod()
        {
            Seed();
            Sql("INSERT INTO Inv_PrintCount (BillSeriesId, BillNo, DeptId, UserId, [Print]) VALUES (1, 1, 1, 1, 'Print'), (1, 1, 1, 1, 'Print')");
            var january = new SalesReturnModel { InvDate = "2024-01-01", DueDate = "2024-01-31" };
            var controller = new SalesInvoiceController();
            var ph = Rows<SalesReturnModel>(controller.PH_Dashboard(january)).Single();
            Assert.Equal(1, ph.BillSlNo);
            Assert.Equal("2", ph.Print);
            Assert.Equal("Main Store", ph.Location);
            Assert.Equal(2, Rows<SalesReturnModel>(controller.PH_Dashboard(new SalesReturnModel())).Count);

            // The item-wise quantity of 7 is the 5 + 2 on invoice 1's two lines. The bin comes
            // from the item and the garage from the invoice.
            var item = Rows<SalesReturnModel>(controller.ItemwiseDashboard(january)).Single();
            Assert.Equal(7, item.ProdQty);
            Assert.Equal("A1", item.Bin_A);
            Assert.Equal("G1", item.GarageName);

            // From 2024-02-01 only invoice 2 qualifies. It has no print rows, so Print reads "0".
            var summary = Rows<SalesReturnModel>(controller.SummaryDashboard(new SalesReturnModel { InvDate = "2024-02-01" })).Single();
            Assert.Equal(2, summary.BillSlNo);
            Assert.Equal("0", summary.Print);
            Assert.Equal("Bolt", summary.CustName);
        }

        [Fact]
        public void DocumentListsShowLiveDocumentsNarrowedByCustomer()
        {
            Seed();
            Sql(@"INSERT INTO Inv_EnquiryMain (EnquiryNo, BillSeriesId, CustId, CustName, InvDate, Location, DeptId, UserId, FCGrandTotal)
                    VALUES (4, 3, 1, 'Acme', '2024-01-05', 1, 1, 1, 30);
                INSERT INTO Inv_QuotationMain (QuotationNo, BillSeriesId, CustId, InvDate, Location, DeptId, UserId, SalesManId, FCGrandTotal, DelFlag)
                    VALUES (6, 4, 1, '2024-01-06', 1, 1, 1, 1, 25, 0), (6, 4, 1, '2024-01-07', 1, 1, 1, 1, 35, 1);
                INSERT INTO Inv_SalesOrderMain (OrderNo, BillSeriesId, CustId, InvDate, LocId, DeptId, UserId, FCGrandTotal, LPONumber)
                    VALUES (7, 5, 2, '2024-01-08', 1, 1, 1, 40, 'LPO-7');
                INSERT INTO Inv_DeliveryOrderMain (DeliveryOrderNo, DoSeriesId, CustId, InvDate, LocId, DeptId, UserId, FCGrandTotal, DelFlag)
                    VALUES (8, 6, 1, '2024-01-09', 1, 1, 1, 50, 1), (9, 6, 1, '2024-01-09', 1, 1, 1, 50, 0);");
            var c = new SalesInvoiceController();
            var invoices = Rows<SalesInvoiceModel>(c.SalesInvoiceGetList(new SalesInvoiceModel()));
            Assert.Equal(new[] { 2, 1 }, invoices.Select(i => i.BillSlNo));
            Assert.Equal("Sam", invoices[1].SalesMan);
            Assert.Equal("admin", invoices[1].UserName);
            Assert.Equal("Bolt", Rows<SalesInvoiceModel>(c.SalesInvoiceGetList(new SalesInvoiceModel { CustId = 2 })).Single().CustName);

            Assert.Equal("Acme", Rows<SalesInvoiceModel>(c.CustomerEnquiryGetList(new SalesInvoiceModel())).Single().CustName);
            // Of the two quotation 6 rows and the two delivery rows, only those with DelFlag 1 are
            // listed: the quotation with total 35 and delivery 8.
            var quotation = Rows<SalesInvoiceModel>(c.QuotationEntryListView(new SalesInvoiceModel())).Single();
            Assert.Equal(35m, quotation.FCGrandTotal);
            Assert.Equal("Main Store", quotation.Location);
            Assert.Equal(7, Rows<SalesInvoiceModel>(c.SalesOrderListView(new SalesInvoiceModel())).Single().BillSlNo);
            Assert.Equal(8, Rows<SalesInvoiceModel>(c.DeliveryOrderListView(new SalesInvoiceModel { CustId = 1 })).Single().BillSlNo);
            Assert.Empty(Rows<SalesInvoiceModel>(c.DeliveryOrderListView(new SalesInvoiceModel { CustId = 2 })));
            // The order list filtered to 2024-01-08 returns order 7 with its LPO and customer 2's
            // name. The return list gives the return number as the string "1".
            var order = Rows<SalesOrderModel>(c.SalesOrderGetList(new SalesOrderModel { InvDate = "2024-01-08" })).Single();
            Assert.Equal("LPO-7", order.LPONumber);
            Assert.Equal("Bolt", order.CustName);
            var ret = Rows<SalesReturnModel>(c.SalesReturnGetList(new SalesReturnModel())).Single();
            Assert.Equal("Sales Return", ret.BillDescription);
            Assert.Equal("1", ret.BlSlNo);
        }

        [Fact]
        public void LineSavesPostedWithNoLinesReportFailure()
        {
            var c = new SalesInvoiceController();
            Assert.Equal(false, Json(c.OrderBouncingInsert(null), "success"));
            Assert.Equal(false, Json(c.SalesReturnUpdate(null), "success"));
            Assert.Equal(false, Json(c.TemporarySalesInsertandUpdate(null), "Message"));
            Assert.Equal(false, Json(c.ExportSalesDocsSave(null), "success"));
            Assert.ThrowsAny<Exception>(() => c.DailyClosingInsertandUpdate(null));
            Assert.ThrowsAny<Exception>(() => c.DailyCashCheckInsertandUpdate(null));
        }
    }
}
