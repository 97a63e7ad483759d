/*
 * Exercises the enquiry → quotation → sales order chain of SalesInvoiceController, plus invoice,
 * delivery, packing-history and job lookups, against seeded master rows. Each test builds its own
 * controller, seeds tables through Sql where it needs data, and calls actions in the order the
 * chain needs, since a quotation reads enquiry lines and an order reads quotation lines. Results
 * are read back through Json under a named key, or through Bare when JsonResult.Data is the list
 * itself. The Enq, Qtn and Ord builders fill every header and line field a save needs, so tests
 * vary only numbers, items and quantities. The foreign-currency test sets distinct local and FC
 * values by reflection and checks that each loader returns them as saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class SalesQuotationTests : TestBase
    {
        /// <summary>
        /// Casts to IEnumerable&lt;T&gt; and copies into a list; data of another shape throws
        /// InvalidCastException, which fails the test.
        /// </summary>
        static List<T> L<T>(object o) { return ((IEnumerable<T>)o).ToList(); }
        /// <summary>
        /// For actions whose JsonResult.Data is the sequence itself rather than an object holding
        /// it under a key.
        /// </summary>
        static List<T> Bare<T>(System.Web.Mvc.ActionResult r) { return L<T>(((System.Web.Mvc.JsonResult)r).Data); }

        /// <summary>
        /// Item 1 has AvgCost 6, which QuotationEntryGetandGets later reports. Customer 1 carries
        /// TRN and contact values that the loaders return; customer 2 has them empty.
        /// </summary>
        void Masters()
        {
            Sql(@"INSERT INTO Mst_UnitMain (UnitId, UnitName) VALUES (1, 'PCS');
                  INSERT INTO Mst_Item (ItemId, ItemCode, Description, UnitId, SellingPrice, AvgCost, LPCost) VALUES (1, 'HAM', 'Hammer', 1, 10, 6, 7), (2, 'SAW', 'Saw', 1, 20, 12, 13);
                  INSERT INTO Mst_Customer (CustId, CustName, TRNNumber, CustContactNo1) VALUES (1, 'Acme', 'TRN1', '555'), (2, 'Bolt', '', '');
                  INSERT INTO Mst_Salesman (Id, FirstName) VALUES (1, 'Sam');
                  INSERT INTO Mst_Area (AreaId, Name) VALUES (1, 'North');
                  INSERT INTO Mst_Currency (Id, CurrencyName, CurrencyRate) VALUES (1, 'AED', 1);");
        }

        /// <summary>
        /// EnquiryNo 0 asks the save to assign the next number, and a nonzero number updates that
        /// enquiry. Amount and FCAmount are 10 × qty, so qty 3 gives 30. GrandTotal is fixed at 50
        /// whatever the lines add to.
        /// </summary>
        static CustomerEnquiryModel Enq(int no, int item, int qty, int cust = 1)
        {
            return new CustomerEnquiryModel { EnquiryNo = no, ProductId = item, ProductCode = "P" + item, ProductDescr = "Item " + item, UnitId = 1, UnitName = "PCS",
                ProdQty = qty, ProdRate = 10, FcProdRate = 10, Amount = 10 * qty, FCAmount = 10 * qty, CustId = cust, InvDate = "2024-03-01",
                SalesManId = 1, AreaId = 1, CurrencyId = 1, CurrencyRate = 1, GrandTotal = 50, FCGrandTotal = 50, Subject = "Tools", Location = 1, DeptId = 1, UserId = 1 };
        }

        [Fact]
        public void EnquiryIsNumberedSavedUpdatedAndListed()
        {
            Masters();
            var c = new SalesInvoiceController();
            var saved = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { Enq(0, 1, 2), Enq(0, 2, 3) }), "data"));
            Assert.Equal("Saved", saved.Single().Status);
            Assert.Equal(1, saved.Single().EnquiryNo);
            Assert.Equal(2, L<CustomerEnquiryModel>(Json(c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { Enq(0, 1, 1, 2) }), "data")).Single().EnquiryNo);

            var upd = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { Enq(1, 2, 5) }), "data")).Single();
            Assert.Equal("Updated", upd.Status);
            var lines = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetandGets(new CustomerEnquiryModel { EnquiryNo = 1 }), "data"));
            Assert.Equal(5, lines.Single().ProdQty);
            Assert.Equal("Acme", lines[0].CustName);
            Assert.Equal("Sam", lines[0].Salesman);
            Assert.Equal("North", lines[0].AreaName);
            // An empty filter lists both enquiries. Narrowed to customer 2, QuotationEnquiryGets
            // finds only enquiry 2.
            Assert.Equal(2, Bare<CustomerEnquiryModel>(c.EnquiryNoSearch(new CustomerEnquiryModel())).Count);
            Assert.Single(L<CustomerEnquiryModel>(Json(c.QuotationEnquiryGets(new CustomerEnquiryModel { CustId = 2 }), "data")));
        }

        [Fact]
        public void BillSeriesListsAllOrOneTypeAndSalesReturnOnly()
        {
            // No seeding here: the seven bill series exist without it. BillType "Sales" narrows
            // them to the SI series, and the sales-return action returns only SR.
            var c = new SalesInvoiceController();
            Assert.Equal(7, L<BillSeriesModel>(Json(c.BillSeriesGetandGets(new BillSeriesModel()), "BillSeriesGetandGet")).Count);
            Assert.Equal("SI", L<BillSeriesModel>(Json(c.BillSeriesGetandGets(new BillSeriesModel { BillType = "Sales" }), "BillSeriesGetandGet")).Single().Prefix);
            Assert.Equal("SR", L<BillSeriesModel>(Json(c.BillSeriesSalesReturnGetandGets(new BillSeriesModel()), "BillSeriesSalesReturnGetandGet")).Single().Prefix);
        }

        /// <summary>
        /// Builds a quotation line at rate 9 against enquiry "1". QuotationNo 0 saves a new
        /// quotation and a nonzero number revises one. enqSubId ties the line to an enquiry line's
        /// CustEnquirySubId.
        /// </summary>
        static QuotationEntryModel Qtn(int no, int item, decimal qty, int enqSubId = 0)
        {
            return new QuotationEntryModel { QuotationNo = no, EnquiryNo = "1", EnqSubId = enqSubId, ProductId = item, ProductCode = "P" + item, ProductDescr = "Item " + item,
                UnitId = 1, ProdQty = qty, ProdRate = 9, FcProdRate = 9, Amount = 9 * qty, FCAmount = 9 * qty, CustId = 1, InvDate = "2024-03-02", EntryDate = "2024-03-02",
                SalesManId = 1, AreaId = 1, CurrencyId = 1, CurrencyRate = 1, Subjects = "Offer", Attention = "Mr A", QDays = "30", Location = 1, DeptId = 1, UserId = 1 };
        }

        [Fact]
        public void QuotationTakesEnquiryLinesIsRevisedAndDeleted()
        {
            Masters();
            var c = new SalesInvoiceController();
            c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { Enq(0, 1, 2), Enq(0, 2, 3) });
            var enq = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetandGetsQtn(new CustomerEnquiryModel { EnquiryNo = 1 }), "ReceiptList"));
            Assert.Equal("TRN1", enq[0].TRNNumber);

            var saved = L<QuotationEntryModel>(Json(c.QuotationEntryInsertandUpdate(new List<QuotationEntryModel> { Qtn(0, 1, 2, enq[0].CustEnquirySubId) }), "QuotationEntry")).Single();
            Assert.Equal("Saved", saved.Status);
            Assert.Equal(1, saved.QuotationNo);
            var left = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetProducts(new CustomerEnquiryModel { EnquiryNo = 1 }), "QuotationEntry"));
            Assert.Equal(2, left.Single().ProductId);

            var revised = L<QuotationEntryModel>(Json(c.QuotationEntryUpdate(new List<QuotationEntryModel> { Qtn(1, 1, 4, enq[0].CustEnquirySubId), Qtn(1, 2, 1, enq[1].CustEnquirySubId) }), "QuotationEntry")).Single();
            Assert.Equal("Updated", revised.Status);
            Assert.Empty(L<CustomerEnquiryModel>(Json(c.QuotationEnquiryGets(new CustomerEnquiryModel()), "data")));
            // The revision adds QuotationCount 2 and keeps count 1. Without a count the loader
            // returns the latest lines (qty 4 and 1); with count 1 it returns the original qty 2.
            // Recall shows only the latest count.
            var revisions = L<QuotationEntryModel>(Json(c.QuotationGetRevision(new QuotationEntryModel { QuotationNo = 1 }), "ReceiptList"));
            Assert.Equal(new[] { 1, 2 }, revisions.Select(r => r.QuotationCount));
            var live = L<QuotationEntryModel>(Json(c.QuotationEntryGetandGets(new QuotationEntryModel { QuotationNo = 1 }), "QuotationEntry"));
            Assert.Equal(new[] { 4m, 1m }, live.Select(l => l.ProdQty));
            Assert.Equal(6m, live[0].AvgCost);
            Assert.Equal("555", live[0].ContactNo);
            Assert.Equal(2m, L<QuotationEntryModel>(Json(c.QuotationEntryGetandGets(new QuotationEntryModel { QuotationNo = 1, QuotationCount = 1 }), "QuotationEntry")).Single().ProdQty);
            Assert.Single(Bare<QuotationEntryModel>(c.QuotationNoSearch(new QuotationEntryModel())));
            Assert.Equal(2, L<QuotationEntryModel>(Json(c.QuotationEntryRecall(new QuotationEntryModel { CustId = 1 }), "QuotationEntry")).Single().QuotationCount);

            // The first delete answers "1". After it the search is empty and both enquiry lines
            // are offered again. A second delete of the same number answers "0".
            Assert.Equal("1", L<QuotationEntryModel>(Json(c.QuotationEntryDelete(new QuotationEntryModel { QuotationNo = 1 }), "data")).Single().Status);
            Assert.Empty(Bare<QuotationEntryModel>(c.QuotationNoSearch(new QuotationEntryModel())));
            Assert.Equal(2, L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetProducts(new CustomerEnquiryModel { EnquiryNo = 1 }), "QuotationEntry")).Count);
            Assert.Equal("0", L<QuotationEntryModel>(Json(c.QuotationEntryDelete(new QuotationEntryModel { QuotationNo = 1 }), "data")).Single().Status);
        }

        /// <summary>
        /// Builds a sales-order line at rate 9. qtnSubId links it to a quotation line's
        /// QuotationEntrySubId. JobNumber 1 and DesignRate 15 are checked when the order loads
        /// back.
        /// </summary>
        static SalesOrderModel Ord(int no, int item, decimal qty, string qtnSubId = "0")
        {
            return new SalesOrderModel { OrderNo = no, ProductId = item, ProductCode = "P" + item, ProductDescr = "Item " + item, UnitId = 1, ProdQty = qty, ProdRate = 9,
                FcProdRate = 9, Amount = 9 * qty, FCAmount = 9 * qty, LocnId = 1, PayType = "Credit", CustId = 1, InvDate = "2024-03-03", ExpectedDate = "2024-03-10",
                LocId = 1, SalesManId = 1, AreaId = 1, CurrencyId = 1, CurrencyRate = 1, JobNumber = 1, QtnNo = "1", QtnSubId = qtnSubId, DeptId = 1, UserId = 1,
                StartTime = "09:00", EndTime = "11:00", DesignRate = 15 };
        }

        [Fact]
        public void SalesOrderTakesQuotationLinesMovesNoStockAndUpdates()
        {
            Masters();
            Sql("INSERT INTO Mst_ProjectJob (ProjectJobId, JobCode, Description) VALUES (1, 'J-1', 'Tower')");
            var c = new SalesInvoiceController();
            c.QuotationEntryInsertandUpdate(new List<QuotationEntryModel> { Qtn(0, 1, 2) });
            // Reads the id of the new quotation line so the order line can point at it.
            var qsub = Sql("SELECT QuotationEntrySubId FROM Inv_QuotationSub").Tables[0].Rows[0][0].ToString();

            var saved = L<SalesOrderModel>(Json(c.SalesOrderInsertandUpdate(new List<SalesOrderModel> { Ord(0, 1, 2, qsub) }), "SalesOrderList")).Single();
            Assert.Equal(1, saved.OrderNo);
            Assert.Equal(1L, Sql("SELECT OrderStatus FROM Inv_QuotationMain").Tables[0].Rows[0][0]);
            Assert.Equal(0, Sql("SELECT * FROM Inv_Stock").Tables[0].Rows.Count);

            // The press save draws from the same order numbering, so it gets 2.
            var press = L<SalesOrderModel>(Json(c.SalesOrderPressInsertandUpdate(new List<SalesOrderModel> { Ord(0, 2, 1) }), "SalesOrderList")).Single();
            Assert.Equal(2, press.OrderNo);
            // Updating order 1 with a line carrying qtnSubId "0" drops the link, and the
            // quotation's OrderStatus returns to 0.
            Assert.Equal("Updated", L<SalesOrderModel>(Json(c.SalesOrderInsertandUpdate(new List<SalesOrderModel> { Ord(1, 2, 7) }), "SalesOrderList")).Single().Status);
            Assert.Equal(0L, Sql("SELECT OrderStatus FROM Inv_QuotationMain").Tables[0].Rows[0][0]);

            var one = L<SalesOrderModel>(Json(c.SalesOrderGetandGets(new SalesOrderModel { OrderNo = 1 }), "toDoListModel")).Single();
            Assert.Equal(7m, one.ProdQty);
            Assert.Equal("J-1", one.JobCode);
            Assert.Equal(15m, L<SalesOrderModel>(Json(c.SalesOrderGetandGets(new SalesOrderModel { OrderNo = 2 }), "toDoListModel")).Single().DesignRate);
            // OrderNoSearch for customer 1 finds both orders, the press order included.
            Assert.Equal(2, Bare<SalesOrderModel>(c.OrderNoSearch(new SalesOrderModel { CustId = 1 })).Count);
        }

        // A foreign-currency document: local amounts are 4 times the FC ones, and each pair differs.
        static readonly Dictionary<string, decimal> Fc = new Dictionary<string, decimal> {
            { "TotalDiscount", 40 }, { "FCTotalDiscount", 10 }, { "TotalTaxable", 360 }, { "FCTotTaxable", 90 }, { "TotalTax", 20 }, { "FCTotTax", 5 },
            { "ProdRate", 80 }, { "FcProdRate", 20 }, { "ProdDisc", 8 }, { "FcProdDisc", 2 }, { "TaxableAmount", 72 }, { "FCTaxableAmount", 18 },
            { "TaxAmount", 4 }, { "FCTaxAmount", 1 }, { "Amount", 76 }, { "FCAmount", 19 }, { "BillDiscount", 12 }, { "FcBillDiscount", 3 } };
        /// <summary>
        /// Totals are header fields and Amounts are line fields. The loaders differ in which of
        /// them they return, so each check passes only the set its loader carries.
        /// </summary>
        static readonly string[] Totals = { "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax" };
        static readonly string[] Amounts = { "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount" };

        /// <summary>
        /// Sets CurrencyRate to 4, then each Fc entry for which the model type has a property;
        /// names the type lacks are skipped, so one table serves enquiry, quotation, order and
        /// invoice models. For example, ProdRate becomes 80 and FcProdRate 20. A type without
        /// CurrencyRate would throw NullReferenceException.
        /// </summary>
        static T InFc<T>(T model)
        {
            typeof(T).GetProperty("CurrencyRate").SetValue(model, 4m);
            foreach (var f in Fc) if (typeof(T).GetProperty(f.Key) != null) typeof(T).GetProperty(f.Key).SetValue(model, f.Value);
            return model;
        }

        /// <summary>
        /// Compares "name=value" strings so a failure shows which field differs. Every local value
        /// differs from its FC partner, for example TotalTax 20 against FCTotTax 5, so a loader
        /// that returns one in place of the other fails.
        /// </summary>
        static void Straight(object loaded, params string[] names)
        {
            Assert.Equal(names.Select(n => n + "=" + Fc[n]), names.Select(n => n + "=" + loaded.GetType().GetProperty(n).GetValue(loaded)));
        }

        [Fact]
        public void ForeignCurrencyDocumentsLoadLocalAndFcAmountsAsSaved()
        {
            Masters();
            var c = new SalesInvoiceController();
            c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { InFc(Enq(0, 1, 2)) });
            var enq = L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetandGets(new CustomerEnquiryModel { EnquiryNo = 1 }), "data")).Single();
            Straight(enq, Totals.Concat(Amounts).ToArray());
            Straight(L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetandGetsQtn(new CustomerEnquiryModel { EnquiryNo = 1 }), "ReceiptList")).Single(), Totals.Concat(Amounts).ToArray());
            Straight(L<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetProducts(new CustomerEnquiryModel { EnquiryNo = 1 }), "QuotationEntry")).Single(), Amounts);
            Straight(L<CustomerEnquiryModel>(Json(c.QuotationEnquiryGets(new CustomerEnquiryModel()), "data")).Single(), "TotalDiscount", "TotalTaxable", "TotalTax");

            c.QuotationEntryInsertandUpdate(new List<QuotationEntryModel> { InFc(Qtn(0, 1, 2)) });
            Straight(L<QuotationEntryModel>(Json(c.QuotationEntryGetandGets(new QuotationEntryModel { QuotationNo = 1 }), "QuotationEntry")).Single(), Totals.Concat(Amounts).ToArray());
            Straight(L<QuotationEntryModel>(Json(c.QuotationEntryRecall(new QuotationEntryModel()), "QuotationEntry")).Single(), Totals);
            Straight(L<QuotationEntryModel>(Json(c.QuotationGetRevision(new QuotationEntryModel { QuotationNo = 1 }), "ReceiptList")).Single(), Totals);

            c.SalesOrderInsertandUpdate(new List<SalesOrderModel> { InFc(Ord(0, 1, 2)) });
            Straight(L<SalesOrderModel>(Json(c.SalesOrderGetandGets(new SalesOrderModel { OrderNo = 1 }), "toDoListModel")).Single(), Totals.Concat(Amounts).ToArray());

            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { InFc(new SalesInvoiceModel { ProductId = 1, ProductCode = "HAM", ProdQty = 1, BillSeriesId = 1,
                LocId = 1, CustId = 1, InvDate = "2024-03-04", CurrencyId = 1, DeptId = 1, UserId = 1 }) });
            Straight(L<SalesInvoiceModel>(Json(c.SalesGetandGets(new SalesInvoiceModel { BillSlNo = 1 }), "SalesGetandGets")).Single(),
                Totals.Concat(Amounts).Concat(new[] { "BillDiscount", "FcBillDiscount" }).ToArray());
        }

        [Fact]
        public void SavesThatFailAnswerFailure()
        {
            Masters();
            var c = new SalesInvoiceController();
            // An update of an invoice that is no longer live (cancelled) is refused by the save.
            Func<SalesInvoiceModel> gone = () => new SalesInvoiceModel { ProductId = 1, ProdQty = 1, BillSeriesId = 1, BillSlNo = 1, LocId = 1, CustId = 1, DeptId = 1, UserId = 1 };
            // This first save takes BillSlNo 1, the number that gone then targets after the
            // cancel.
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { new SalesInvoiceModel { ProductId = 1, ProdQty = 1, BillSeriesId = 1, LocId = 1, CustId = 1, DeptId = 1, UserId = 1 } });
            c.SalesInvoiceCancel(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 });
            Assert.Equal(false, Json(c.SalesInsertandUpdate(new List<SalesInvoiceModel> { gone() }), "Status"));
            Assert.Equal(false, Json(c.PressSalesInsertandUpdate(new List<SalesInvoiceModel> { gone() }), "Status"));
            Assert.Equal(false, Json(c.MobileSalesInsertandUpdate(new List<SalesInvoiceModel> { gone() }), "Status"));
            Assert.Equal(false, Json(c.UsedCarSalesInsertandUpdate(new List<SalesInvoiceModel> { gone() }), "Status"));
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM Inv_SalesMain").Tables[0].Rows[0][0]);

            // A document posted without lines saves nothing.
            Assert.Equal(false, Json(c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel>()), "success"));
            // Enquiry, quotation and order saves report failure under "success", while the invoice
            // saves above use "Status".
            Assert.Equal(false, Json(c.QuotationEntryInsertandUpdate(new List<QuotationEntryModel>()), "success"));
            Assert.Equal(false, Json(c.QuotationEntryUpdate(new List<QuotationEntryModel>()), "success"));
            Assert.Equal(false, Json(c.SalesOrderInsertandUpdate(new List<SalesOrderModel>()), "success"));
            Assert.Equal(false, Json(c.SalesOrderPressInsertandUpdate(new List<SalesOrderModel>()), "success"));
        }

        /// <summary>
        /// Seeds three invoices: 11 is cash for customer 1 and carries garage, chassis, LPO and
        /// IMEI 3566; 12 is credit, due 2024-03-20, at rate 11; 13 is for customer 2. Item 1's
        /// stock is opening 10 less 5 out.
        /// </summary>
        void Invoices()
        {
            Masters();
            Sql(@"INSERT INTO Mst_Garage (GarageName, Address, PhoneNumber) VALUES ('Fix It', 'Main Rd', '777');
                  INSERT INTO Inv_SalesMain (SalesMainId, BillSeriesId, BillSlNo, PayType, CustId, InvDate, DueDate, LocId, SalesManId, CurrencyId, DeptId, UserId,
                      FCGrandTotal, GarageName, ChassisNo, LPONumber) VALUES
                    (1, 1, 11, 'Cash', 1, '2024-03-01', '', 1, 1, 1, 1, 1, 20, 'Fix It', 'CH-9', 'LPO-1'),
                    (2, 1, 12, 'Credit', 1, '2024-03-02', '2024-03-20', 1, 1, 1, 1, 1, 30, '', '', ''),
                    (3, 1, 13, 'Credit', 2, '2024-03-03', '2024-03-05', 1, 1, 1, 1, 1, 40, '', '', '');
                  INSERT INTO Inv_SalesSub (SalesMainId, BillSeriesId, BillSlNo, ProductId, ProductDescr, UnitName, ProdQty, ProdRate, FcProdRate, Amount, ImeiNo) VALUES
                    (1, 1, 11, 1, 'Hammer', 'PCS', 2, 10, 10, 20, '3566'), (2, 1, 12, 1, 'Hammer', 'PCS', 3, 11, 11, 33, ''), (3, 1, 13, 2, 'Saw', 'PCS', 1, 40, 40, 40, '');
                  INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty, Stock_OutQty) VALUES (1, 1, 10, 5);");
        }

        [Fact]
        public void SavedInvoicesAreListedSearchedAndCheckedForDueDates()
        {
            Invoices();
            var c = new SalesInvoiceController();
            var lines = L<SalesInvoiceModel>(Json(c.SalesGetandGets(new SalesInvoiceModel { BillSlNo = 11 }), "SalesGetandGets"));
            Assert.Equal("Acme", lines.Single().CustName);
            Assert.Equal("Main Store", lines[0].LocnName);
            Assert.Equal("Sam", lines[0].SalesMan);
            Assert.Equal(3, L<SalesInvoiceModel>(Json(c.SalesGetandGets(new SalesInvoiceModel()), "SalesGetandGets")).Count);
            Assert.Equal(11, Bare<SalesInvoiceModel>(c.SalesGetandGetsCashCollection(new SalesInvoiceModel { PayType = "Cash" })).Single().BillSlNo);
            // Customer 1 has invoices 11 and 12. A bill number given as the string "11" finds the
            // invoice that carries the chassis.
            Assert.Equal(2, Bare<SalesInvoiceModel>(c.SerialNoSearch(new SalesInvoiceModel { CustId = 1 })).Count);
            Assert.Equal("CH-9", Bare<SalesInvoiceModel>(c.SerialNoSearch(new SalesInvoiceModel { BillSlNoString = "11" })).Single().ChassisNo);

            // On 2024-03-25 only invoice 12 is overdue (due 2024-03-20), with GrandTotal 30 taken
            // from its FCGrandTotal. Invoice 11 has no due date and 13 belongs to customer 2. On
            // 2024-03-10 nothing is overdue yet.
            var due = L<SalesInvoiceModel>(Json(c.CustomerDueDateChecking(new SalesInvoiceModel { CustId = 1, InvDate = "2024-03-25" }), "data"));
            Assert.Equal(12, due.Single().BillSlNo);
            Assert.Equal(30m, due[0].GrandTotal);
            Assert.Empty(L<SalesInvoiceModel>(Json(c.CustomerDueDateChecking(new SalesInvoiceModel { CustId = 1, InvDate = "2024-03-10" }), "data")));

            // Sumtotqty 5 is 10 − 5 from the stock row. The last selling price of 11 comes from
            // invoice 12, which is dated later than invoice 11 at rate 10. IEMICount 1 counts the
            // one line that has an IMEI.
            var product = L<SalesInvoiceModel>(Json(c.CustomerProductDetailsSearch(new SalesInvoiceModel { ProductId = 1, CustId = 1 }), "data")).Single();
            Assert.Equal(5m, product.Sumtotqty);
            Assert.Equal("Main Store: 5", product.Locationstock);
            Assert.Equal(11m, product.CustLastSellingPrice);
            Assert.Equal(1, product.IEMICount);

            // "fix" matches "Fix It" despite the case difference. The garage phone comes from
            // Mst_Garage and the LPO from the invoice.
            var garage = Bare<SalesInvoiceModel>(c.GarageNameSearch(new SalesInvoiceModel { GarageName = "fix" })).Single();
            Assert.Equal("777", garage.GaragePhone);
            Assert.Equal("LPO-1", garage.LPONumber);
        }

        [Fact]
        public void TransactionsOfSalesDeliveriesAndImeisAreNarrowedByItem()
        {
            Invoices();
            Sql(@"INSERT INTO Inv_DeliveryOrderMain (DeliveryOrderMainId, DeliveryOrderNo, DoSeriesId, CustId, InvDate, DeptId, SalesNo, SalesSeriesId) VALUES (1, 5, 6, 1, '2024-03-04', 1, 12, 1);
                  INSERT INTO Inv_DeliveryOrderSub (DeliveryOrderMainId, DeliveryOrderNo, ProductId, ProductDescr, ProdQty, FcProdRate, Amount) VALUES (1, 5, 1, 'Hammer', 3, 11, 33);");
            var c = new SalesInvoiceController();
            // Data is cast straight to the list because these actions put the list itself in Data.
            var sales = (List<SalesInvoiceModel>)((System.Web.Mvc.JsonResult)c.SalesTransGetandGets(new SalesInvoiceModel { ProductId = 1 })).Data;
            Assert.Equal(new[] { 12, 11 }, sales.Select(s => s.BillSlNo));
            Assert.Equal("Sales Invoice", sales[0].BillDescription);
            var dos = (List<SalesInvoiceModel>)((System.Web.Mvc.JsonResult)c.DeliveryOrderTransGetandGets(new SalesInvoiceModel { ProductId = 1 })).Data;
            Assert.Equal(5, dos.Single().BillSlNo);
            Assert.Empty((List<SalesInvoiceModel>)((System.Web.Mvc.JsonResult)c.DeliveryOrderTransGetandGets(new SalesInvoiceModel { ProductId = 2 })).Data);
            Assert.Equal("3566", L<SalesInvoiceModel>(Json(c.IMEISalesTransGetandGets(new SalesInvoiceModel { ProductId = 1 }), "data")).Single().ImeiNo);
            Assert.Equal(11, L<SalesInvoiceModel>(Json(c.IMEISalesTransPopup(new SalesInvoiceModel { ImeiNo = "356" }), "data")).Single().BillSlNo);
        }

        [Fact]
        public void PackingHistoryDeliveriesAndJobsAreFound()
        {
            Masters();
            Sql(@"INSERT INTO Mst_Location (LocationId, LocationName) VALUES (2, 'Yard');
                  INSERT INTO Inv_DeliveryOrderMain (DeliveryOrderNo, CustId, InvDate, DeptId, SalesNo, SalesSeriesId) VALUES (5, 1, '2024-03-04', 1, 12, 1), (6, 2, '2024-03-05', 1, 0, 0);
                  INSERT INTO Inv_PackingHistory (DeliveryNo, BillSeriesId, BillSlNo, CustName, LocId, FromLocation, ToLocation, ProductId, ProdQty, IssuedQty, ScannedQty,
                      EnteredBy, DeptId, PHDeptId, FlagType, CurDate, Driver) VALUES
                    (5, 1, '12', 'Acme', 1, 0, 0, 1, 3, 3, 2, 'admin', 1, 1, 'Sales', '2024-03-04', 'Dan'),
                    (7, 0, '0', '', 1, 1, 2, 2, 1, 1, 1, 'admin', 1, 1, 'LT', '2024-03-05', 'Dan');
                  INSERT INTO Mst_ProjectJob (JobCode, Description, CustId, EstAmount) VALUES ('J-1', 'Tower', 1, NULL), ('J-2', 'Bridge', 2, 5);");
            var c = new SalesInvoiceController();
            var packed = L<SalesInvoiceModel>(Json(c.PackingHistoryGetandGets(new SalesInvoiceModel { DeliveryOrderNo = 5 }), "PackingHistoryGetandGets")).Single();
            Assert.Equal("2", packed.ScannedQty);
            Assert.Equal("Dan", packed.DriverName);
            Assert.Single(L<SalesInvoiceModel>(Json(c.PackingHistoryCopyGets(new SalesInvoiceModel()), "PackingHistoryCopyGets")));
            var lt = L<SalesInvoiceModel>(Json(c.PackingHistoryLTCopyGets(new SalesInvoiceModel()), "PackingHistoryLTCopyGets")).Single();
            Assert.Equal("Main Store", lt.Location);
            Assert.Equal("Yard", lt.LocnName);
            // The view lists delivery 7 (2024-03-05) ahead of 5 (2024-03-04).
            Assert.Equal(new[] { 7, 5 }, L<SalesInvoiceModel>(Json(c.PackingHistoryView(new SalesInvoiceModel()), "PackingHistoryView")).Select(p => p.DeliveryOrderNo));

            // Deliveries 6 and 5 come back in that order. Delivery 5, which points at sales
            // invoice 12, reports status "Sales", and department 1 is named "MAIN".
            var dos = Bare<SalesInvoiceModel>(c.DeliveryNoSearch(new SalesInvoiceModel()));
            Assert.Equal(new[] { 6, 5 }, dos.Select(d => d.DeliveryOrderNo));
            Assert.Equal("Sales", dos[1].Status);
            Assert.Equal("MAIN", dos[1].DepartmentName);

            // "tow" matches the description Tower, and J-1's NULL EstAmount comes back as 0. A
            // customer filter of 2 finds only J-2.
            Assert.Equal(0m, Bare<ProjectJobModel>(c.JobSearch(new ProjectJobModel { JobCode = "tow" })).Single().EstAmount);
            Assert.Equal("J-2", Bare<ProjectJobModel>(c.JobSearch(new ProjectJobModel { CustId = 2 })).Single().JobCode);
        }
    }
}
