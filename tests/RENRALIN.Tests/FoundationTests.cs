/*
 * Checks two read paths against the TestBase database. The first is the job series list with its
 * JobType filter. The second is the stock query behind the DataTables grid, with its search,
 * counts and paging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RENRALIN.Controllers;
using RENRALIN.DataTablesServer;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class FoundationTests : TestBase
    {
        [Fact]
        public void JobSeriesReturnsTheSeriesAndHonoursAFilter()
        {
            // The test expects two job series to exist already. Filtering by JobType "Project"
            // leaves the one with prefix PJ.
            var all = (IList)Json(new MasterController().JobSeriesGetandGets(new JobSeriesModel()), "lstJob");
            Assert.Equal(2, all.Count);
            var one = ((IEnumerable<JobSeriesModel>)Json(new MasterController().JobSeriesGetandGets(new JobSeriesModel { JobType = "Project" }), "lstJob")).ToList();
            Assert.Single(one);
            Assert.Equal("PJ", one[0].Prefix);
        }

        [Fact]
        public void StockQueryReturnsStockSearchedAndPaged()
        {
            // The stock figure is opening plus in minus out. The hammer row gives 10 + 5 - 3 = 12.
            Sql(@"INSERT INTO Mst_UnitMain (UnitId, UnitName) VALUES (1, 'PCS');
                  INSERT INTO Mst_Tax (TaxId, TaxName, TaxPercent) VALUES (1, 'VAT 5', 5);
                  INSERT INTO Mst_GroupMain (GrpId, GrpName) VALUES (1, 'Tools');
                  INSERT INTO Mst_Item (ItemId, ItemCode, Description, UnitId, VatId, GroupId, SellingPrice) VALUES
                    (1, 'HAM', 'Hammer', 1, 1, 1, 10), (2, 'SAW', 'Saw', 1, 1, 1, 20), (3, 'AXE', 'Axe', 1, 1, 1, 30);
                  INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty, Stock_InQty, Stock_OutQty) VALUES
                    (1, 1, 10, 5, 3), (2, 1, 4, 0, 0), (3, 1, 1, 0, 0);");
            var controller = new StockReportController();

            // The search "hamm" matches only the hammer. recordsTotal still counts all three stock
            // rows, and draw 3 is echoed back unchanged.
            var result = controller.StockQuery(new ABDataTableModel<string> { draw = 3, start = 0, length = 10, search = new ABDataTableSearch { value = "hamm" } });
            var rows = (List<Dictionary<string, object>>)Json(result, "data");
            Assert.Equal(3, Json(result, "draw"));
            Assert.Equal(3, Json(result, "recordsTotal"));
            Assert.Equal(1, Json(result, "recordsFiltered"));
            Assert.Equal(12m, Convert.ToDecimal(rows.Single()["Stock"]));

            // With start 1 and length 1, the page holds only the second row, SAW. Serial# counts
            // from the start of the whole list rather than the page, so it reads 2.
            var page = (List<Dictionary<string, object>>)Json(controller.StockQuery(new ABDataTableModel<string> { start = 1, length = 1 }), "data");
            Assert.Equal("SAW", page.Single()["ItemCode"]);
            Assert.Equal(2, page.Single()["Serial#"]);
        }
    }
}
