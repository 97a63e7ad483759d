/*
 * Checks sales invoice saves, updates, cancels and deletes, the press, mobile, used-car and
 * rent-car variants, sales returns, held sales and the driver lookup, all through
 * SalesInvoiceController. The constructor seeds two items with 10 units each at department 1, so
 * every test starts from 10 of each. Stock computes on-hand quantity straight from Inv_Stock as
 * opening plus in minus out, independent of any controller read. Rows unwraps either a
 * JsonResult's Data or a list already taken out by the inherited Json helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class SalesInvoiceTests : TestBase
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this seeding runs before every test.
        /// </summary>
        public SalesInvoiceTests()
        {
            Sql(@"INSERT INTO Mst_Item (ItemId, ItemCode, Description) VALUES (1, 'HAM', 'Hammer'), (2, 'SAW', 'Saw');
                  INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty) VALUES (1, 1, 10), (2, 1, 10);");
        }

        /// <summary>
        /// A billSlNo of 0 asks for a new number from series 1, and any other value names the
        /// invoice to update. Amount and GrandTotal are 10 × qty, and AvgCost 4 is stored with the
        /// line.
        /// </summary>
        static SalesInvoiceModel Line(int item, decimal qty, int billSlNo = 0, int custId = 5)
        {
            return new SalesInvoiceModel { ProductId = item, ProductCode = "I" + item, ProductDescr = "Item " + item, ProdQty = qty, ProdRate = 10,
                Amount = 10 * qty, BillSeriesId = 1, BillSlNo = billSlNo, LocId = 1, CustId = custId, CustName = "Acme", InvDate = "2024-05-01",
                DeptId = 1, UserId = 1, GrandTotal = 10 * qty, AvgCost = 4 };
        }

        /// <summary>
        /// Builds a return of item qty against invoice series 1 number 1, line Salesubid "1". A
        /// returnNo of 0 asks for a new number.
        /// </summary>
        static SalesReturnModel ReturnLine(int item, int qty, int returnNo = 0)
        {
            return new SalesReturnModel { ProductId = item, ProductCode = "I" + item, ProductDescr = "Item " + item, ProdQty = qty, ProdRate = 10,
                Amount = 10 * qty, BillSeries = 2, ReturnNo = returnNo, LocId = 1, CustId = 5, CustName = "Acme", InvDate = "2024-05-03",
                DeptId = 1, UserId = 1, FCGrandTotal = 10 * qty, BillSeriesId = 1, BillSlNo = 1, Salesubid = "1" };
        }

        /// <summary>
        /// Reads on-hand quantity at department 1 for one item. It throws if the item has no stock
        /// row.
        /// </summary>
        decimal Stock(int item)
        {
            return Convert.ToDecimal(Sql("SELECT Stock_OpeningQty + Stock_InQty - Stock_OutQty FROM Inv_Stock WHERE Stock_Item_Id = @item AND Stock_deptId = 1",
                new { item }).Tables[0].Rows[0][0]);
        }

        static List<SalesInvoiceModel> Rows(object json)
        {
            return Rows<SalesInvoiceModel>(json);
        }

        static List<T> Rows<T>(object json)
        {
            // If json is a JsonResult its Data is used; otherwise json itself must already be the
            // sequence, or the cast throws.
            return ((IEnumerable<T>)(json as System.Web.Mvc.JsonResult)?.Data ?? (IEnumerable<T>)json).ToList();
        }

        [Fact]
        public void SalesSaveNumbersFromTheSeriesTakesStockOutAndAnswersPerLine()
        {
            var c = new SalesInvoiceController();
            // Both lines form one invoice, and the answer has one row per line.
            var first = Rows(Json(c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 3), Line(2, 1) }), "states"));
            Assert.Equal(2, first.Count);
            Assert.All(first, r => Assert.Equal("Saved", r.Status));
            Assert.Equal(1, first[0].BillSlNo);
            Assert.Equal("I1", first[0].ProductCode);
            // The answer's ProdQty is 7, which equals 10 − 3, the stock left, not the 3 sold.
            Assert.Equal(7m, first[0].ProdQty);
            Assert.Equal("Main Store", first[0].LocnName);
            Assert.False(string.IsNullOrEmpty(first[0].CurrentDate));
            // The next invoice in series 1 takes number 2. Item 1 ends at 10 − 3 − 2 = 5 and item
            // 2 at 9.
            Assert.Equal(2, Rows(Json(c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 2) }), "states"))[0].BillSlNo);
            Assert.Equal(5m, Stock(1));
            Assert.Equal(9m, Stock(2));
            var main = Sql("SELECT BillSeriesId, CustName, GrandTotal, DelFlag, SalesType FROM Inv_SalesMain WHERE BillSlNo = 1").Tables[0].Rows[0];
            // The header holds 30, the first line's GrandTotal, not 40, the sum of both lines.
            // DelFlag 1 marks it live, and the plain save sets SalesType "Sales".
            Assert.Equal("1|Acme|30|1|Sales", string.Join("|", main.ItemArray));
            Assert.Equal(4m, Convert.ToDecimal(Sql("SELECT AvgCost FROM Inv_SalesSub WHERE BillSlNo = 1 AND ProductId = 1").Tables[0].Rows[0][0]));
        }

        [Fact]
        public void PressMobileAndUsedCarSalesKeepTheirOwnFieldsAndUpdate()
        {
            var c = new SalesInvoiceController();
            var press = Line(1, 1); press.DesignRate = 7;
            var mobile = Line(2, 1); mobile.ImeiNo = "IMEI-9";
            var car = Line(1, 1); car.ChassisNo = "CH-1"; car.GarageName = "Bob's";
            // All three variants draw numbers from series 1 in turn: 1, 2, 3.
            Assert.Equal(1, Rows(Json(c.PressSalesInsertandUpdate(new List<SalesInvoiceModel> { press }), "SaleInvoiceProducts"))[0].BillSlNo);
            Assert.Equal(2, Rows(Json(c.MobileSalesInsertandUpdate(new List<SalesInvoiceModel> { mobile }), "SaleInvoiceProducts"))[0].BillSlNo);
            Assert.Equal(3, Rows(Json(c.UsedCarSalesInsertandUpdate(new List<SalesInvoiceModel> { car }), "SaleInvoiceProducts"))[0].BillSlNo);
            // DesignRate and ImeiNo are stored on the lines; ChassisNo and GarageName on the
            // header.
            Assert.Equal("7|IMEI-9|CH-1|Bob's", string.Join("|", Sql(@"SELECT (SELECT DesignRate FROM Inv_SalesSub WHERE BillSlNo = 1),
                (SELECT ImeiNo FROM Inv_SalesSub WHERE BillSlNo = 2), ChassisNo, GarageName FROM Inv_SalesMain WHERE BillSlNo = 3").Tables[0].Rows[0].ItemArray));

            // Invoice 1 becomes 4 of item 1, and invoice 3 switches from 1 of item 1 to 2 of item
            // 2.
            press = Line(1, 4, 1); press.DesignRate = 8;
            car = Line(2, 2, 3); car.ChassisNo = "CH-2";
            Assert.Equal("Updated", Rows(Json(c.PressSalesInvoiceUpdate(new List<SalesInvoiceModel> { press }), "SalesInvoiceModel"))[0].Status);
            Assert.Equal("Updated", Rows(Json(c.UsedCarSalesInvoiceUpdate(new List<SalesInvoiceModel> { car }), "SalesInvoiceModel"))[0].Status);
            // Each update also sets the header's SalesType to its variant.
            Assert.Equal("8|Press|CH-2|UsedCar", string.Join("|", Sql(@"SELECT (SELECT DesignRate FROM Inv_SalesSub WHERE BillSlNo = 1),
                (SELECT SalesType FROM Inv_SalesMain WHERE BillSlNo = 1), ChassisNo, SalesType FROM Inv_SalesMain WHERE BillSlNo = 3").Tables[0].Rows[0].ItemArray));
            // Item 1: 10 − 1 − 1 after the saves, then +1 − 4 for the press update and +1 for the
            // car switch, leaving 6. Item 2: 10 − 1 − 2 = 7.
            Assert.Equal(6m, Stock(1));
            Assert.Equal(7m, Stock(2));
        }

        [Fact]
        public void UpdateReplacesTheLinesAndReappliesStockAndAnUnknownNumberSavesNothing()
        {
            var c = new SalesInvoiceController();
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 3) });
            var first = Line(2, 4, 1); first.NewValues = "nv";
            // Both lines replace invoice 1's single line. Item 1 gets its 3 back, giving 10, and
            // item 2 loses 4 + 1, giving 5.
            var updated = Rows(Json(c.SalesInvoiceUpdate(new List<SalesInvoiceModel> { first, Line(2, 1, 1) }), "ObjList"));
            Assert.Equal(2, updated.Count);
            Assert.All(updated, r => Assert.Equal("Updated", r.Status));
            Assert.Equal(1, updated[0].BillSlNo);
            Assert.Equal(10m, Stock(1));
            Assert.Equal(5m, Stock(2));
            Assert.Equal(2L, Sql("SELECT COUNT(*) FROM Inv_SalesSub").Tables[0].Rows[0][0]);
            // The update keeps one header and stores the first line's NewValues on it.
            Assert.Equal("1|nv", string.Join("|", Sql("SELECT COUNT(*), MAX(NewValues) FROM Inv_SalesMain").Tables[0].Rows[0].ItemArray));

            // Invoice 9 does not exist: no rows, success false and stock unchanged.
            var unknown = c.SalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) });
            Assert.Empty(Rows(Json(unknown, "ObjList")));
            Assert.Equal(false, Json(unknown, "success"));
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void UpdatesOfAnInvoiceThatIsNotLiveReportFailure()
        {
            var c = new SalesInvoiceController();
            // Rent car reports the failure under "success", while press and used car report it
            // under "Message", each as false.
            Assert.Equal(false, Json(c.SalesInvoiceRentCarUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "success"));
            Assert.Equal(false, Json(c.PressSalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "Message"));
            Assert.Equal(false, Json(c.UsedCarSalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(1, 1, 9) }), "Message"));
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void ForeignCurrencyInvoiceReadsForReturnsAndHeldSalesKeepLocalAndForeignValuesApart()
        {
            var c = new SalesInvoiceController();
            var line = Line(1, 2);
            // At rate 3.67 each local value is the FC value × 3.67, e.g. 10 × 3.67 = 36.7, and
            // Amount 2 × 36.7 = 73.4. Taxable 69.73 is 73.4 − 3.67 of discount.
            line.CurrencyRate = 3.67m; line.ProdRate = 36.7m; line.FcProdRate = 10; line.ProdDisc = 3.67m; line.FcProdDisc = 1;
            line.TaxableAmount = 69.73m; line.FCTaxableAmount = 19; line.TaxAmount = 3.67m; line.FCTaxAmount = 1; line.Amount = 73.4m; line.FCAmount = 20;
            line.TotalDiscount = 7.34m; line.FCTotalDiscount = 2; line.TotalTaxable = 69.73m; line.FCTotTaxable = 19; line.TotalTax = 3.67m; line.FCTotTax = 1;
            line.BillDiscount = 3.67m; line.FcBillDiscount = 1;
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { line });
            // The same line is also held, so the held-sale read can be checked alongside the saved
            // invoice.
            c.TemporarySalesInsertandUpdate(new List<SalesInvoiceModel> { line });
            var full = Rows(Json(c.SalesGetandGetsSalesretun(new SalesInvoiceModel { BillSlNo = 1 }), "data")).Single();
            // The return reads of the invoice and its products, and the customer's held sale, must
            // each give the local and FC values unswapped.
            foreach (var read in new[] { full, Rows(Json(c.SalesInvoiceGetProductsSalesReturn(new SalesInvoiceModel { BillSlNo = 1 }), "data")).Single(),
                Rows(c.PrevoiusUnsavedProductofCustomer(new SalesInvoiceModel { CustId = 5 })).Single() })
                Assert.Equal("36.7|10|3.67|1|69.73|19|3.67|1|73.4|20", string.Join("|", read.ProdRate, read.FcProdRate, read.ProdDisc, read.FcProdDisc,
                    read.TaxableAmount, read.FCTaxableAmount, read.TaxAmount, read.FCTaxAmount, read.Amount, read.FCAmount));
            Assert.Equal("7.34|2|69.73|19|3.67|1|3.67|1", string.Join("|", full.TotalDiscount, full.FCTotalDiscount, full.TotalTaxable, full.FCTotTaxable,
                full.TotalTax, full.FCTotTax, full.BillDiscount, full.FcBillDiscount));
            var recall = Rows(Json(c.SalesInvoiceRecallSalesreturn(new SalesInvoiceModel { BillSlNo = 1 }), "data")).Single();
            // The return recall header carries the local totals.
            Assert.Equal("7.34|69.73|3.67", string.Join("|", recall.TotalDiscount, recall.TotalTaxable, recall.TotalTax));
        }

        [Fact]
        public void CancelAndRentCarDeleteMarkTheInvoiceAndGiveStockBack()
        {
            var c = new SalesInvoiceController();
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 3) });
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(2, 2) });
            // Cancel answers with the series and number and Status "Cancelled", and all 3 units of
            // item 1 come back.
            var cancelled = Rows(Json(c.SalesInvoiceCancel(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 }), "table")).Single();
            Assert.Equal("Cancelled|1|1", cancelled.Status + "|" + cancelled.BillSeriesId + "|" + cancelled.BillSlNo);
            Assert.Equal(10m, Stock(1));
            // A second cancel finds nothing live, answers "Not Found" and gives no stock back
            // twice.
            Assert.Equal("Not Found", Rows(Json(c.SalesInvoiceCancel(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 }), "table")).Single().Status);
            Assert.Equal(10m, Stock(1));
            // A cancelled invoice can no longer be updated.
            Assert.Empty(Rows(Json(c.SalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(1, 1, 1) }), "ObjList")));

            var rent = Line(2, 1, 2); rent.AgreementNo = "AG-7"; rent.Email = "a@b.c";
            // The rent-car update replaces invoice 2's line: 10 − 2 + 2 − 1 = 9 for item 2, and
            // AgreementNo and Email are stored on the header.
            Assert.Equal("Updated", Rows(Json(c.SalesInvoiceRentCarUpdate(new List<SalesInvoiceModel> { rent }), "ObjList")).Single().Status);
            Assert.Equal("AG-7|a@b.c", string.Join("|", Sql("SELECT AgreementNo, Email FROM Inv_SalesMain WHERE BillSlNo = 2").Tables[0].Rows[0].ItemArray));
            Assert.Equal(9m, Stock(2));
            Assert.Equal("Deleted", Rows(Json(c.SalesInvoiceRentCarDelete(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 2 }), "SalesInvoiceDetails")).Single().Status);
            // Deleting returns the remaining unit, and no live header or line is left for either
            // invoice.
            Assert.Equal(10m, Stock(2));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM Inv_SalesMain m JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId WHERE m.DelFlag = 1 OR s.DelFlag = 1").Tables[0].Rows[0][0]);
        }

        [Fact]
        public void InvoiceLinesTakenFromADeliveryOrderLineMoveNoStock()
        {
            var c = new SalesInvoiceController();
            // DeliveryOrderNo with DOrdSubId marks the line as taken from a delivery order line,
            // so it moves no stock; only item 2 drops to 9.
            var fromOrder = Line(1, 3); fromOrder.DeliveryOrderNo = 1; fromOrder.DOrdSubId = 4;
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { fromOrder, Line(2, 1) });
            Assert.Equal("10|9", Stock(1) + "|" + Stock(2));
            fromOrder.BillSlNo = 1; fromOrder.ProdQty = 5;
            // The update drops the item 2 line, which gives its 1 back. The item 1 line still
            // moves nothing, even at quantity 5.
            c.SalesInvoiceUpdate(new List<SalesInvoiceModel> { fromOrder });
            Assert.Equal("10|10", Stock(1) + "|" + Stock(2));
            // Cancel has nothing of item 1 to give back.
            c.SalesInvoiceCancel(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 });
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void InvoiceUpdateKeepsTheLinesThatReturnsPointAt()
        {
            var c = new SalesInvoiceController();
            // Item 1 is the invoice's second line, sub id 2, which the return below points at.
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(2, 1), Line(1, 2) });
            var back = ReturnLine(1, 1); back.Salesubid = "2";
            c.SalesReturnInsertandUpdate(new List<SalesReturnModel> { back });
            // The update lists the lines in the opposite order, yet the item 1 line must keep sub
            // id 2 so the return still points at it.
            c.UsedCarSalesInvoiceUpdate(new List<SalesInvoiceModel> { Line(1, 2, 1), Line(2, 1, 1) });
            var open = Rows(Json(c.SalesGetandGetsSalesretun(new SalesInvoiceModel()), "data")).Single(l => l.ProductId == 1);
            // The open quantity for returns is 2 sold − 1 returned = 1.
            Assert.Equal("2|1", open.SalesSubId + "|" + open.ProdQty);
        }

        [Fact]
        public void CancelGivesBackOnlyWhatReturnsDidNot()
        {
            var c = new SalesInvoiceController();
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 2) });
            c.SalesReturnInsertandUpdate(new List<SalesReturnModel> { ReturnLine(1, 1) });
            c.SalesInvoiceCancel(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 });
            // Sale leaves 8, return brings it to 9, and cancel gives back only the unreturned 1,
            // ending at 10 rather than 11.
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void SalesReturnsSaveGetSearchAndUpdateWithStockBackIn()
        {
            var c = new SalesInvoiceController();
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 5) });
            // Return number 1 brings back 2 of the 5 sold: 5 + 2 = 7.
            var saved = Rows<SalesReturnModel>(Json(c.SalesReturnInsertandUpdate(new List<SalesReturnModel> { ReturnLine(1, 2) }), "table")).Single();
            Assert.Equal("Saved|1", saved.Status + "|" + saved.ReturnNo);
            Assert.Equal(7m, Stock(1));
            var mobile = ReturnLine(2, 1); mobile.CustId = 6; mobile.IMEINO = "IM-1";
            // The mobile return shares the return numbering and takes 2. Item 2 rises to 11
            // although no sale of it exists.
            Assert.Equal(2, Rows<SalesReturnModel>(Json(c.SalesReturnMobileInsertandUpdate(new List<SalesReturnModel> { mobile }), "table")).Single().ReturnNo);
            Assert.Equal(11m, Stock(2));

            var line = Rows<SalesReturnModel>(Json(c.SalesReturnGetandGets(new SalesReturnModel { ReturnNo = 1 }), "table")).Single();
            // The read resolves department and user names and returns the invoice link and the
            // return line's fields as saved.
            Assert.Equal("Acme|MAIN|admin|2|1|1|2|2024-05-03", string.Join("|", line.CustName, line.DepartmentName, line.User, line.BillSeries, line.BillSlNo, line.SalesSubId, line.ProdQty, line.InvDate));
            Assert.Equal("IM-1", Rows<SalesReturnModel>(Json(c.SalesReturnGetandGets(new SalesReturnModel { ReturnNo = 2 }), "table")).Single().IMEINO);

            Assert.Equal(2, Rows<SalesReturnModel>(c.ReturnNoSearch(new SalesReturnModel { CustId = 6 })).Single().ReturnNo);
            // With no filter the search returns both returns.
            Assert.Equal(2, Rows<SalesReturnModel>(c.ReturnNoSearch(new SalesReturnModel())).Count());

            // Changing return 1 from 2 units to 1 takes the 2 back out and adds 1: 7 − 2 + 1 = 6.
            var again = Rows<SalesReturnModel>(Json(c.SalesReturnInsertandUpdate(new List<SalesReturnModel> { ReturnLine(1, 1, 1) }), "table")).Single();
            Assert.Equal("Updated|1", again.Status + "|" + again.ReturnNo);
            Assert.Equal(6m, Stock(1));
        }

        [Fact]
        public void HeldSaleReplacesTheCustomersEarlierHoldAndMovesNoStock()
        {
            var c = new SalesInvoiceController();
            c.TemporarySalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 1), Line(2, 1) });
            // A hold for customer 8 stands apart from customer 5's hold.
            c.TemporarySalesInsertandUpdate(new List<SalesInvoiceModel> { Line(1, 2, 0, 8) });
            // Customer 5's new hold replaces both of its earlier lines.
            var result = Rows(Json(c.TemporarySalesInsertandUpdate(new List<SalesInvoiceModel> { Line(2, 3) }), "SalesInvoiceModel"));
            Assert.Equal("Saved", result.Single().Status);
            // The || concatenation builds one string per held row, ordered by customer.
            Assert.Equal("5:2:3|8:1:2", string.Join("|", Sql("SELECT CustId || ':' || ProductId || ':' || ProdQty FROM Inv_TempSales ORDER BY CustId")
                .Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            // Holding a sale moves no stock.
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void InvoiceReadsGiveBackTheSavedLotCashAdvanceExportStatusAndDeliveryDate()
        {
            var c = new SalesInvoiceController();
            // Delivery order 1 carries the date that the invoice read later returns as Deldate.
            c.DeliveryOrderInsertandUpdate(new List<DeliveryOrderModel> { new DeliveryOrderModel { ProductId = 2, ProdQty = 1, LocId = 1, CustId = 5, InvDate = "2024-04-20" } });
            var line = Line(1, 3); line.Batch = "LOT-77"; line.CashAdvance = 7; line.DeliveryOrderNo = 1;
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { line });
            c.ExportSalesDocsSave(new List<SalesInvoiceModel> { new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1, Status = "Shipped" } });
            var read = Rows(Json(c.SalesGetandGets(new SalesInvoiceModel { BillSlNo = 1 }), "SalesGetandGets")).Single();
            // LOTNo returns the saved Batch, Variable1 the export status, and Deldate the linked
            // delivery order's date.
            Assert.Equal("LOT-77|Shipped|2024-04-20", read.LOTNo + "|" + read.Variable1 + "|" + read.Deldate);
            Assert.Equal(7m, read.PdtCashAdvance);
            Assert.Equal(7m, Rows(Json(c.SalesGetandGetsSalesretun(new SalesInvoiceModel { BillSlNo = 1 }), "data")).Single().PdtCashAdvance);
            // This return read gives the cash advance back in TotalDiscount.
            Assert.Equal(7m, Rows(Json(c.SalesInvoiceGetProductsSalesReturn(new SalesInvoiceModel { BillSlNo = 1 }), "data")).Single().TotalDiscount);
            Assert.Equal("LOT-77", Rows(Json(c.SalesInvoiceGetProducts(new SalesInvoiceModel { BillSlNo = 1 }), "SalesInvoiceProducts")).Single().LOTNo);
            c.TemporarySalesInsertandUpdate(new List<SalesInvoiceModel> { line });
            Assert.Equal(7m, Rows(c.PrevoiusUnsavedProductofCustomer(new SalesInvoiceModel { CustId = 5 })).Single().PdtCashAdvance);
            c.SalesOrderInsertandUpdate(new List<SalesOrderModel> { new SalesOrderModel { ProductId = 1, ProdQty = 1, Batch = "LOT-8", CustId = 5, LocId = 1 } });
            // A sales order's Batch is read back as LOTNo when the order is recalled into an
            // invoice.
            Assert.Equal("LOT-8", Rows<SalesOrderModel>(Json(c.SalesOrderGetProductsSalesInv(new SalesOrderModel { OrderNo = 1 }), "data")).Single().LOTNo);
        }

        [Fact]
        public void DriversAreTheEmployeesWithADriverDesignation()
        {
            Sql(@"INSERT INTO Mst_Designation (DesignationId, DesignationCode, DesignationDescription) VALUES (1, 'DRV', 'Driver'), (2, 'ACC', 'Accountant');
                  INSERT INTO Mst_Employee (EmpId, EmpCode, Name, DesignationId) VALUES (1, 'E1', 'Ali', 1), (2, 'E2', 'Bea', 2), (3, 'E3', 'Carl', 1);");
            var c = new SalesInvoiceController();
            // Only employees whose designation is the driver one come back, here the two with
            // designation 1, in id order.
            var all = Rows<EmployeeModel>(Json(c.DriverGetandGets(new EmployeeModel()), "table"));
            Assert.Equal("Ali,Carl", string.Join(",", all.Select(e => e.Name)));
            // The name filter matches part of a name regardless of case, so "car" finds employee
            // E3.
            Assert.Equal("E3", Rows<EmployeeModel>(Json(c.DriverGetandGets(new EmployeeModel { Name = "car" }), "table")).Single().EmpCode);
        }
    }
}
