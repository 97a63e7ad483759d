/*
 * Checks how SalesInvoiceController recalls enquiries, quotations, sales orders, invoices and
 * delivery orders, and how delivery order saves, updates and cancels move stock. Most tests call
 * Seed, then call controller actions and unwrap their JSON. One, All and Data do the unwrapping,
 * with the inherited Json helper picking the member each action answers under. Stock reads
 * quantities back through GetQuantitybyLocation, so every stock assertion goes through that action
 * too. The last test saves each document type with distinct local and foreign-currency values and
 * runs every read through Straight, which catches any field read from the wrong column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    /// <summary>Recalls between enquiries, quotations, orders, invoices and delivery orders; delivery order saves.</summary>
    public class SalesDeliveryTests : TestBase
    {
        /// <summary>
        /// Masters, and for each earlier document (saved by other issues' actions) a live one for customer 1 and a
        /// cancelled (or superseded) one for customer 2. Hammer (item 1) has 10 in stock at Main Store (1).
        /// </summary>
        void Seed()
        {
            // DelFlag 1 marks the live row and 0 the cancelled one, as the recall tests expect.
            // The cancelled enquiry, order and invoice belong to customer 2. Quotation number 1
            // has two rows: revision 0, marked Revised with DelFlag 0, and revision 1 with DelFlag
            // 1. The item's Model2 value is what later reads return as LOTNo, and BinA comes back
            // as Bin_A. Location 2 gets a name but no stock row.
            Sql(@"INSERT INTO Mst_Item (ItemId, ItemCode, Description, AvgCost, BinA, Model2, Weight, BelowCostFlag) VALUES (1, 'HAM', 'Hammer', 4, 'A1', 'LOT7', 2, 1);
                INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty) VALUES (1, 1, 10);
                INSERT INTO Mst_Location (LocationId, LocationCode, LocationName) VALUES (2, 'YRD', 'Yard');
                INSERT INTO Mst_Salesman (Id, FirstName) VALUES (1, 'Sam');
                INSERT INTO Mst_Area (AreaId, Name) VALUES (1, 'North');
                INSERT INTO Mst_Currency (Id, CurrencyName) VALUES (1, 'AED');
                INSERT INTO Mst_Customer (CustId, CustName, PhoneNumber, TRNNumber) VALUES (1, 'Acme', '555', 'TRN1'), (2, 'Bolt', '', '');
                INSERT INTO Mst_ProjectJob (ProjectJobId, JobCode) VALUES (1, 'PJ1');
                INSERT INTO Inv_EnquiryMain (CustEnquiryMainId, EnquiryNo, CustId, CustName, SalesManId, AreaId, CurrencyId, GrandTotal, Location, DelFlag)
                    VALUES (1, 1, 1, 'Acme', 1, 1, 1, 20, 1, 1), (2, 2, 2, 'Bolt', 1, 1, 1, 5, 1, 0);
                INSERT INTO Inv_EnquirySub (CustEnquiryMainId, EnquiryNo, ProductId, ProductCode, ProdQty, ProdRate, FcProdRate, Amount, FCAmount)
                    VALUES (1, 1, 1, 'HAM', 2, 10, 11, 20, 22), (2, 2, 1, 'HAM', 1, 5, 5, 5, 5);
                INSERT INTO Inv_QuotationMain (QuotationEntryMainId, QuotationNo, QuotationCount, EnquiryNo, CustId, CustName, SalesManId, AreaId,
                    CurrencyId, Location, QDays, Revised, DelFlag) VALUES (1, 1, 0, '1', 1, 'Acme', 1, 1, 1, 1, '7', 1, 0), (2, 1, 1, '1', 1, 'Acme', 1, 1, 1, 1, '7', 0, 1);
                INSERT INTO Inv_QuotationSub (QuotationEntryMainId, QuotationNo, ProductId, ProductCode, ProdQty, ProdRate, FcProdRate)
                    VALUES (1, 1, 1, 'HAM', 1, 9, 9), (2, 1, 1, 'HAM', 2, 10, 10);
                INSERT INTO Inv_SalesOrderMain (SalesOrderMainId, OrderNo, CustId, CustName, LocId, SalesManId, AreaId, CurrencyId, JobNumber, DelFlag)
                    VALUES (1, 1, 1, 'Acme', 1, 1, 1, 1, 1, 1), (2, 2, 2, 'Bolt', 1, 1, 1, 1, 0, 0);
                INSERT INTO Inv_SalesOrderSub (SalesOrderSubId, SalesOrderMainId, OrderNo, ProductId, ProductCode, ProdQty, ProdRate, FcProdRate, LocnId)
                    VALUES (1, 1, 1, 1, 'HAM', 3, 10, 10, 1), (2, 2, 2, 1, 'HAM', 1, 10, 10, 1);
                INSERT INTO Inv_SalesMain (SalesMainId, BillSeriesId, BillSlNo, CustId, CustName, LocId, SalesManId, AreaId, CurrencyId, DueDate, DelFlag)
                    VALUES (1, 1, 1, 1, 'Acme', 1, 1, 1, 1, '2024-02-01', 1), (2, 1, 2, 2, 'Bolt', 1, 1, 1, 1, '', 0);
                INSERT INTO Inv_SalesSub (SalesSubId, SalesMainId, BillSeriesId, BillSlNo, ProductId, ProductCode, ProdQty, ProdRate, FcProdRate, LocnId)
                    VALUES (1, 1, 1, 1, 1, 'HAM', 4, 10, 10, 1), (2, 2, 1, 2, 1, 'HAM', 1, 10, 10, 1);");
        }

        /// <summary>
        /// Single throws on zero or several elements, so every call through One also asserts that
        /// exactly one row came back.
        /// </summary>
        static T One<T>(object list) { return ((IEnumerable<T>)list).Single(); }
        static List<T> All<T>(object list) { return ((IEnumerable<T>)list).ToList(); }
        /// <summary>
        /// Some actions, such as DeliveryOrderNoSearch, answer with the list itself as the
        /// JsonResult's Data rather than under a named member; this reads that Data directly.
        /// </summary>
        static object Data(System.Web.Mvc.ActionResult result) { return ((System.Web.Mvc.JsonResult)result).Data; }

        /// <summary>
        /// Indexes the per-location list by loc − 1, so it assumes one row per location in location
        /// order starting at location 1. For example, Stock(2) reads the second row.
        /// </summary>
        decimal Stock(int loc)
        {
            var q = All<SalesInvoiceModel>(Json(new SalesInvoiceController().GetQuantitybyLocation(new SalesInvoiceModel { ProductId = 1 }), "data"));
            return q[loc - 1].stocktotloseqty;
        }

        static DeliveryOrderModel Line(int no, decimal qty, int locn = 0)
        {
            return new DeliveryOrderModel { DeliveryOrderNo = no, ProductId = 1, ProductCode = "HAM", ProductDescr = "Hammer", ProdQty = qty,
                ProdRate = 10, FcProdRate = 10, Amount = 10 * qty, FCAmount = 10 * qty, LocnId = locn, CustId = 1, CustName = "Acme",
                InvDate = "2024-03-01", LPONumber = "LPO9", LocId = 1, SalesManId = 1, AreaId = 1, CurrencyId = 1, CurrencyRate = 1,
                GrandTotal = 10 * qty, OrderNo = 1, SordSubId = "1", SalesNo = "1", BillSeriesId = 1, SaleSubId = "" };
        }

        /// <summary>
        /// Posts all lines as one document and expects exactly one answer record, carrying Status
        /// and DeliveryOrderNo.
        /// </summary>
        DeliveryOrderModel Save(params DeliveryOrderModel[] lines)
        {
            return One<DeliveryOrderModel>(Json(new SalesInvoiceController().DeliveryOrderInsertandUpdate(lines.ToList()), "records"));
        }

        [Fact]
        public void EnquiriesRecallIntoSalesLiveOnesWithNamesAndLines()
        {
            Seed();
            var c = new SalesInvoiceController();
            // Only the live enquiry 1 comes back. Salesman, area and currency names are resolved
            // from the master ids on the header.
            var head = One<CustomerEnquiryModel>(Json(c.SalesEnquiryGets(new CustomerEnquiryModel()), "CustomerEnquiryDetails"));
            Assert.Equal(new object[] { 1, "Acme", "Sam", "North", "AED", 20m, 1 },
                new object[] { head.EnquiryNo, head.CustName, head.Salesman, head.AreaName, head.CurrencyName, head.GrandTotal, head.Location });
            // The name filter matches part of a name, so "cm" finds customer 1. Customer 2's
            // enquiry is cancelled and would not match anyway.
            Assert.Single(All<CustomerEnquiryModel>(Json(c.CustomerSearchPopuPEnqSales(new CustomerEnquiryModel { CustName = "cm" }), "data")));
            Assert.Empty(All<CustomerEnquiryModel>(Json(c.CustomerSearchPopuPEnqSales(new CustomerEnquiryModel { CustName = "Zed" }), "data")));

            var line = One<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetProductsSales(new CustomerEnquiryModel { EnquiryNo = 1 }), "CustomerEnquiryGetProductsSales"));
            // AvgCost 4 and Bin_A come from the item master, and AreaId from the header, rather
            // than from the enquiry line itself.
            Assert.Equal(new object[] { 2, 10m, 11m, 4m, "A1", 1 }, new object[] { line.ProdQty, line.ProdRate, line.FcProdRate, line.AvgCost, line.Bin_A, line.AreaId });
            var both = One<CustomerEnquiryModel>(Json(c.CustomerEnquiryGetandGetsSales(new CustomerEnquiryModel { CustId = 1 }), "CustomerEnquiryGetandGetsSales"));
            Assert.Equal(new object[] { "Acme", "HAM", 20m }, new object[] { both.CustName, both.ProductCode, both.Amount });
            Assert.Equal(20m, One<CustomerEnquiryModel>(Json(c.SearchCustomerEnquiryProductsInSales(new CustomerEnquiryModel { EnquiryNo = 1 }), "data")).Amount);
            // Enquiry 2 is cancelled, so no lines come back for it.
            Assert.Empty(All<CustomerEnquiryModel>(Json(c.SearchCustomerEnquiryProductsInSales(new CustomerEnquiryModel { EnquiryNo = 2 }), "data")));
        }

        [Fact]
        public void QuotationsRecallIntoOrderOnlyTheLiveRevision()
        {
            Seed();
            var c = new SalesInvoiceController();
            // Two rows share quotation number 1. Only revision 1 (main id 2, DelFlag 1) is
            // recalled; revision 0, marked Revised and not live, is left out.
            var head = One<QuotationEntryModel>(Json(c.QuotationEntryRecallSalesOrder(new QuotationEntryModel()), "data"));
            Assert.Equal(new object[] { 1, 1, 2, "Sam", "7" }, new object[] { head.QuotationNo, head.QuotationCount, head.QuotationEntryMainId, head.Salesman, head.QDays });
            var both = One<QuotationEntryModel>(Json(c.QuotationEntryGetandGetsSalesOrder(new QuotationEntryModel { QuotationNo = 1 }), "data"));
            // Sub id 2 and qty 2 are the second inserted sub row, the one belonging to main id 2.
            Assert.Equal(new object[] { "1", 2m, 2 }, new object[] { both.EnquiryNo, both.ProdQty, both.QuotationEntrySubId });
            Assert.Equal("A1", One<QuotationEntryModel>(Json(c.QuotationEntryGetProductsSalesOrder(new QuotationEntryModel { QuotationNo = 1 }), "data")).Bin_A);
            Assert.Equal(10m, One<QuotationEntryModel>(Json(c.QuotationEntryGetProducts(new QuotationEntryModel { QuotationNo = 1 }), "QuotationEntryDetails")).ProdRate);
            // Customer 2 has no quotation at all, so the filtered read is empty.
            Assert.Empty(All<QuotationEntryModel>(Json(c.QuotationEntryGetProducts(new QuotationEntryModel { CustId = 2 }), "QuotationEntryDetails")));
        }

        [Fact]
        public void SalesOrdersRecallIntoInvoiceAndDeliveryOrderUnlessCancelled()
        {
            Seed();
            var c = new SalesInvoiceController();
            var recall = One<SalesOrderModel>(Json(c.SalesOrderRecall(new SalesOrderModel()), "SalesOrderDetails"));
            // "Main Store" is location 1's name. JobCode comes from Mst_ProjectJob through the
            // order's JobNumber 1.
            Assert.Equal(new object[] { 1, "Main Store", "Sam", "North", "AED", "PJ1" }, new object[] { recall.OrderNo, recall.Location, recall.SalesMan, recall.Area, recall.Currency, recall.JobCode });
            Assert.Equal(3m, One<SalesOrderModel>(Json(c.SalesOrderGetProducts(new SalesOrderModel { OrderNo = 1 }), "SalesOrderProducts")).ProdQty);
            Assert.Equal(1, One<SalesOrderModel>(Json(c.SalesOrderRecallSalesInv(new SalesOrderModel()), "data")).OrderNo);
            var inv = One<SalesOrderModel>(Json(c.SalesOrderGetandGetsSalesInv(new SalesOrderModel { OrderNo = 1 }), "data"));
            // Phone and TRN come from the customer master, and BelowCostFlag and Bin_A from the
            // item master.
            Assert.Equal(new object[] { 1, "555", "TRN1", 1, "A1" }, new object[] { inv.SalesOrderSubId, inv.PhoneNumber, inv.TRNNumber, inv.BelowCostFlag, inv.Bin_A });
            Assert.Equal(4m, One<SalesOrderModel>(Json(c.SalesOrderGetProductsSalesInv(new SalesOrderModel { OrderNo = 1 }), "data")).AvgCost);
            Assert.Equal(1, One<SalesOrderModel>(Json(c.SalesOrderRecallDeliveryOrder(new SalesOrderModel()), "records")).SalesOrderMainId);
            Assert.Equal(1, One<SalesOrderModel>(Json(c.SalesOrderGetandGetsDeliveryOrder(new SalesOrderModel { CustId = 1 }), "records")).SalesOrderSubId);
            // Order 2 is cancelled, so the delivery order product read gives nothing for it.
            Assert.Empty(All<SalesOrderModel>(Json(c.SalesOrderGetProductsDeliveryOrder(new SalesOrderModel { OrderNo = 2 }), "records")));
        }

        [Fact]
        public void SalesInvoicesRecallIntoDeliveryOrderUnlessCancelled()
        {
            Seed();
            var c = new SalesInvoiceController();
            var head = One<SalesInvoiceModel>(Json(c.SalesInvoiceRecall(new SalesInvoiceModel()), "SalesInvoiceDetails"));
            // The bill description is resolved from series 1, and the location and salesman names
            // from the invoice's ids.
            Assert.Equal(new object[] { 1, "Sales Invoice", "2024-02-01", "Main Store", "Sam" }, new object[] { head.BillSlNo, head.BillDescription, head.DueDate, head.Location, head.SalesMan });
            var line = One<SalesInvoiceModel>(Json(c.SalesInvoiceGetProducts(new SalesInvoiceModel { BillSeriesId = 1, BillSlNo = 1 }), "SalesInvoiceProducts"));
            Assert.Equal(new object[] { 1, 4m, 2m }, new object[] { line.SalesSubId, line.ProdQty, line.Sumtotqty });
            Assert.Equal(1, One<SalesInvoiceModel>(Json(c.SalesInvoiceRecallDeliveryOrder(new SalesInvoiceModel()), "records")).BillSlNo);
            Assert.Equal(1, One<SalesInvoiceModel>(Json(c.SalesGetandGetsDeliveryOrder(new SalesInvoiceModel { CustId = 1 }), "data")).SalesMainId);
            // LOTNo is filled from the item's Model2 column.
            Assert.Equal("LOT7", One<SalesInvoiceModel>(Json(c.SalesInvoiceGetProductsDeliveryOrder(new SalesInvoiceModel { BillSlNo = 1 }), "data")).LOTNo);
            // Invoice 2 is cancelled, so its lines are not offered to a delivery order.
            Assert.Empty(All<SalesInvoiceModel>(Json(c.SalesInvoiceGetProductsDeliveryOrder(new SalesInvoiceModel { BillSlNo = 2 }), "data")));
        }

        [Fact]
        public void DeliveryOrderSavesTakesStockAndIsReadBackAndRecalledIntoInvoice()
        {
            Seed();
            var c = new SalesInvoiceController();
            // The first delivery order takes number 1. Its 3 units leave 10 − 3 = 7 at location 1.
            var saved = Save(Line(0, 3));
            Assert.Equal(new object[] { "Saved", 1 }, new object[] { saved.Status, saved.DeliveryOrderNo });
            Assert.Equal(7m, Stock(1));
            // Saving marks the sales order line named by SordSubId "1" with DOStatus 1. The data
            // provider returns integers as long, hence 1L.
            Assert.Equal(1L, Sql("SELECT DOStatus FROM Inv_SalesOrderSub WHERE SalesOrderSubId = 1").Tables[0].Rows[0][0]);

            var got = One<DeliveryOrderModel>(Json(c.DeliveryOrderGetandGets(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "records"));
            // The empty SaleSubId is read back as "0". LocnId 0 was stored as location 1. BillSlNo
            // 1 follows the line's SalesNo "1".
            Assert.Equal(new object[] { "Acme", 3m, 1, 1, 1, "0", 1, 1 },
                new object[] { got.CustName, got.ProdQty, got.LocnId, got.OrderNo, got.SalesOrderSubId, got.SaleSubId, got.BillSeriesId, got.BillSlNo });
            // The search answers with a bare list, so Data is used instead of Json.
            var found = One<DeliveryOrderModel>(Data(c.DeliveryOrderNoSearch(new DeliveryOrderModel { CustId = 1 })));
            Assert.Equal(new object[] { 1, "2024-03-01" }, new object[] { found.DeliveryOrderNo, found.InvDate });

            var recall = One<DeliveryOrderModel>(Json(c.DeliveryOrderRecallSalesInv(new DeliveryOrderModel()), "data"));
            // This recall returns the delivery date in JobCode and the LPO number in Attention,
            // and the assertion pins that mapping.
            Assert.Equal(new object[] { "Sam", "North", "AED", "2024-03-01", "LPO9" }, new object[] { recall.SalesMan, recall.Area, recall.Currency, recall.JobCode, recall.Attention });
            var both = One<DeliveryOrderModel>(Json(c.DeliveryOrderGetandGetsSalesInv(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "data"));
            Assert.Equal(new object[] { "555", "A1", 4m, "0" }, new object[] { both.PhoneNumber, both.Bin_A, both.AvgCost, both.Status });
            var lines = One<DeliveryOrderModel>(Json(c.DeliveryOrderGetProductsSalesInv(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "data"));
            Assert.Equal(new object[] { "2024-03-01", "LPO9", 1 }, new object[] { lines.InvDate, lines.LPONumber, lines.DeliveryOrderSubId });
            // Only customer 1 has a delivery order, so customer 2's read is empty.
            Assert.Empty(All<DeliveryOrderModel>(Json(c.DeliveryOrderGetProductsSalesInv(new DeliveryOrderModel { CustId = 2 }), "data")));
        }

        [Fact]
        public void DeliveryOrderUpdateReplacesLinesAndTheirStock()
        {
            Seed();
            var c = new SalesInvoiceController();
            Save(Line(0, 3));
            // Both lines replace the earlier line of order 1. Location 1 gets 3 back and loses 2:
            // 7 + 3 − 2 = 8. Location 2 has no opening stock, so taking 5 leaves −5, which shows
            // stock is allowed to go negative.
            var updated = Save(Line(1, 2), Line(1, 5, 2));
            Assert.Equal(new object[] { "Updated", 1 }, new object[] { updated.Status, updated.DeliveryOrderNo });
            Assert.Equal(8m, Stock(1));
            Assert.Equal(-5m, Stock(2));
            // With no number given, the read returns every delivery order line, here the two
            // replacement lines in the order they were saved.
            Assert.Equal(new[] { 2m, 5m }, All<DeliveryOrderModel>(Json(c.DeliveryOrderGetandGets(new DeliveryOrderModel()), "records")).Select(l => l.ProdQty));

            // The next new delivery order takes number 2.
            Assert.Equal(2, Save(Line(0, 1)).DeliveryOrderNo);
            Assert.Equal(2, All<DeliveryOrderModel>(Data(c.DeliveryOrderNoSearch(new DeliveryOrderModel()))).Count);
            Assert.Single(All<DeliveryOrderModel>(Data(c.DeliveryOrderNoSearch(new DeliveryOrderModel { DeliveryOrderNo = 2 }))));

            Sql("INSERT INTO Inv_SalesSub (SalesMainId, ProductId, ProdQty, DOrdSubId) VALUES (1, 1, 2, 2)");
            Assert.Equal(2, All<DeliveryOrderModel>(Json(c.DeliveryOrderGetandGets(new DeliveryOrderModel { DeliveryOrderNo = 1 }), "records"))[0].BelowCostFlag);
        }

        [Fact]
        public void DeliveryOrderLinesTakenFromAnInvoiceLineMoveNoStock()
        {
            Seed();
            var fromInvoice = Line(0, 3); fromInvoice.SaleSubId = "1";
            Save(fromInvoice, Line(0, 2));
            Assert.Equal(8m, Stock(1));
            // Saving order 1 with only the invoice-derived line replaces both lines. The plain
            // line's 2 units come back, giving 10, and the new quantity 5 moves nothing.
            fromInvoice.DeliveryOrderNo = 1; fromInvoice.ProdQty = 5;
            Save(fromInvoice);
            Assert.Equal(10m, Stock(1));
            // Cancelling leaves stock at 10, because the only remaining line never took any.
            new SalesInvoiceController().DeliveryOrderCancel(new DeliveryOrderModel { DeliveryOrderNo = 1 });
            Assert.Equal(10m, Stock(1));
        }

        [Fact]
        public void DeliveryOrderUpdateOfAnUnknownNumberSavesNothing()
        {
            Seed();
            // Number 9 was never saved. The update answers with no records and success false,
            // leaves stock at 10 and writes no sub rows.
            var answer = new SalesInvoiceController().DeliveryOrderInsertandUpdate(new List<DeliveryOrderModel> { Line(9, 3) });
            Assert.Empty(All<DeliveryOrderModel>(Json(answer, "records")));
            Assert.Equal(false, Json(answer, "success"));
            Assert.Equal(10m, Stock(1));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM Inv_DeliveryOrderSub").Tables[0].Rows[0][0]);
        }

        /// <summary>Local and FC amounts of a document at currency rate 2, each pair distinct so that a crossed read shows.</summary>
        static readonly Dictionary<string, decimal> Money = new Dictionary<string, decimal> { { "CurrencyRate", 2 }, { "ProdRate", 10 },
            { "FcProdRate", 5 }, { "ProdDisc", 2 }, { "FcProdDisc", 1 }, { "TaxableAmount", 16 }, { "FCTaxableAmount", 8 }, { "TaxAmount", 4 },
            { "FCTaxAmount", 2 }, { "Amount", 20 }, { "FCAmount", 10 }, { "TotalDiscount", 6 }, { "FCTotalDiscount", 3 }, { "TotalTaxable", 32 },
            { "FCTotTaxable", 16 }, { "TotalTax", 8 }, { "FCTotTax", 4 } };

        /// <summary>
        /// Sets every Money entry on the model by reflection. Each model passed in must therefore
        /// have all 17 names as decimal properties; a missing name leaves GetProperty null and
        /// throws.
        /// </summary>
        static T InFc<T>(T line)
        {
            foreach (var m in Money) typeof(T).GetProperty(m.Key).SetValue(line, m.Value);
            return line;
        }

        /// <summary>Each local and FC field a reader fills comes back as it was saved (a reader may leave some at 0).</summary>
        static void Straight(string reader, object list)
        {
            // An empty read would pass the loop vacuously, so at least one row is required.
            Assert.NotEmpty((IEnumerable<object>)list);
            foreach (var row in (IEnumerable<object>)list)
                foreach (var m in Money)
                {
                    decimal got = Convert.ToDecimal(row.GetType().GetProperty(m.Key).GetValue(row));
                    // 0 is accepted because a reader may not fill a field; any other mismatch
                    // means a crossed read. For example, FCAmount coming back as 20, the local
                    // Amount, fails, and the message names the reader and the field.
                    Assert.True(got == 0 || got == m.Value, reader + " " + m.Key + " = " + got);
                }
        }

        [Fact]
        public void DocumentsInAForeignCurrencyAreRecalledWithLocalAndFcAmountsAsSavedAndFractionalQuantities()
        {
            // Only the item master is seeded: no stock, customers or other masters. This test
            // therefore does not call Seed.
            Sql("INSERT INTO Mst_Item (ItemId, ItemCode, Description) VALUES (1, 'HAM', 'Hammer')");
            var c = new SalesInvoiceController();
            // Each document type is saved once with the same Money values. The quotation and order
            // use fractional quantities 1.5 and 2.5.
            c.CustomerEnquiryInsertandUpdate(new List<CustomerEnquiryModel> { InFc(new CustomerEnquiryModel { ProductId = 1, ProdQty = 2, CustId = 1 }) });
            c.QuotationEntryInsertandUpdate(new List<QuotationEntryModel> { InFc(new QuotationEntryModel { ProductId = 1, ProdQty = 1.5m, CustId = 1 }) });
            c.SalesOrderInsertandUpdate(new List<SalesOrderModel> { InFc(new SalesOrderModel { ProductId = 1, ProdQty = 2.5m, CustId = 1, LocId = 1 }) });
            c.SalesInsertandUpdate(new List<SalesInvoiceModel> { InFc(new SalesInvoiceModel { ProductId = 1, ProdQty = 1, CustId = 1, BillSeriesId = 1, LocId = 1 }) });
            Save(InFc(Line(0, 1)));

            // Empty filter models make every read return all rows of its kind, each here being the
            // only document saved.
            var e = new CustomerEnquiryModel();
            var q = new QuotationEntryModel();
            var o = new SalesOrderModel();
            var i = new SalesInvoiceModel();
            var d = new DeliveryOrderModel();
            var reads = new Dictionary<string, object> {
                { "SalesEnquiryGets", Json(c.SalesEnquiryGets(e), "CustomerEnquiryDetails") },
                { "CustomerEnquiryGetProductsSales", Json(c.CustomerEnquiryGetProductsSales(e), "CustomerEnquiryGetProductsSales") },
                { "CustomerEnquiryGetandGetsSales", Json(c.CustomerEnquiryGetandGetsSales(e), "CustomerEnquiryGetandGetsSales") },
                { "CustomerSearchPopuPEnqSales", Json(c.CustomerSearchPopuPEnqSales(e), "data") },
                { "SearchCustomerEnquiryProductsInSales", Json(c.SearchCustomerEnquiryProductsInSales(e), "data") },
                { "QuotationEntryGetProducts", Json(c.QuotationEntryGetProducts(q), "QuotationEntryDetails") },
                { "QuotationEntryRecallSalesOrder", Json(c.QuotationEntryRecallSalesOrder(q), "data") },
                { "QuotationEntryGetandGetsSalesOrder", Json(c.QuotationEntryGetandGetsSalesOrder(q), "data") },
                { "QuotationEntryGetProductsSalesOrder", Json(c.QuotationEntryGetProductsSalesOrder(q), "data") },
                { "SalesOrderRecall", Json(c.SalesOrderRecall(o), "SalesOrderDetails") },
                { "SalesOrderGetProducts", Json(c.SalesOrderGetProducts(o), "SalesOrderProducts") },
                { "SalesOrderRecallSalesInv", Json(c.SalesOrderRecallSalesInv(o), "data") },
                { "SalesOrderGetandGetsSalesInv", Json(c.SalesOrderGetandGetsSalesInv(o), "data") },
                { "SalesOrderGetProductsSalesInv", Json(c.SalesOrderGetProductsSalesInv(o), "data") },
                { "SalesOrderRecallDeliveryOrder", Json(c.SalesOrderRecallDeliveryOrder(o), "records") },
                { "SalesOrderGetandGetsDeliveryOrder", Json(c.SalesOrderGetandGetsDeliveryOrder(o), "records") },
                { "SalesOrderGetProductsDeliveryOrder", Json(c.SalesOrderGetProductsDeliveryOrder(o), "records") },
                { "SalesInvoiceRecall", Json(c.SalesInvoiceRecall(i), "SalesInvoiceDetails") },
                { "SalesInvoiceGetProducts", Json(c.SalesInvoiceGetProducts(i), "SalesInvoiceProducts") },
                { "SalesInvoiceRecallDeliveryOrder", Json(c.SalesInvoiceRecallDeliveryOrder(i), "records") },
                { "SalesGetandGetsDeliveryOrder", Json(c.SalesGetandGetsDeliveryOrder(i), "data") },
                { "SalesInvoiceGetProductsDeliveryOrder", Json(c.SalesInvoiceGetProductsDeliveryOrder(i), "data") },
                { "DeliveryOrderGetandGets", Json(c.DeliveryOrderGetandGets(d), "records") },
                { "DeliveryOrderRecallSalesInv", Json(c.DeliveryOrderRecallSalesInv(d), "data") },
                { "DeliveryOrderGetandGetsSalesInv", Json(c.DeliveryOrderGetandGetsSalesInv(d), "data") },
                { "DeliveryOrderGetProductsSalesInv", Json(c.DeliveryOrderGetProductsSalesInv(d), "data") } };
            // Every read in the dictionary must return its local and FC values as saved, or zero.
            foreach (var read in reads) Straight(read.Key, read.Value);

            Assert.Equal(1.5m, One<QuotationEntryModel>(reads["QuotationEntryGetProducts"]).ProdQty);
            // The three order reads must all keep the fractional quantity 2.5 rather than rounding
            // it.
            Assert.Equal(new[] { 2.5m, 2.5m, 2.5m }, new[] { "SalesOrderGetProducts", "SalesOrderGetandGetsDeliveryOrder", "SalesOrderGetProductsDeliveryOrder" }
                .Select(r => One<SalesOrderModel>(reads[r]).ProdQty));
        }
    }
}
