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
        static List<T> L<T>(object o) { return ((IEnumerable<T>)o).ToList(); }

        void Masters()
        {
            Sql(@"INSERT INTO Mst_UnitMain (UnitId, UnitName) VALUES (1, 'PCS');
                  INSERT INTO Mst_Item (ItemId, ItemCode, Description, UnitId, SellingPrice, AvgCost, LPCost) VALUES (1, 'HAM', 'Hammer', 1, 10, 6, 7), (2, 'SAW', 'Saw', 1, 20, 12, 13);
                  INSERT INTO Mst_Customer (CustId, CustName, TRNNumber, CustContactNo1) VALUES (1, 'Acme', 'TRN1', '555'), (2, 'Bolt', '', '');
                  INSERT INTO Mst_Salesman (Id, FirstName) VALUES (1, 'Sam');
                  INSERT INTO Mst_Area (AreaId, Name) VALUES (1, 'North');
                  INSERT INTO Mst_Currency (Id, CurrencyName, CurrencyRate) VALUES (1, 'AED', 1);");
        }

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
            Assert.Equal(2, L<CustomerEnquiryModel>(c.EnquiryNoSearch(new CustomerEnquiryModel()).GetType().GetProperty("Data").GetValue(c.EnquiryNoSearch(new CustomerEnquiryModel()))).Count);
            Assert.Single(L<CustomerEnquiryModel>(Json(c.QuotationEnquiryGets(new CustomerEnquiryModel { CustId = 2 }), "data")));
        }
    }
}
