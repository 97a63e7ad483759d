/*
 * Builds a paged item stock report by describing it to a QueryBuilder: for each column its SQL
 * expression, result alias, caption, width and type, plus the joined tables, a filter with
 * grouping, a default sort and a download name. Configure loads this description into the shared
 * builder field. Execute then runs it against the named database and returns one dictionary per
 * row, with total and filtered counts. The stock figure is the only aggregate column, so the
 * grouping text must list every other column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using RENRALIN.DataTablesServer;
using System.Data.Entity;
using RENRALIN.Models;


namespace RENRALIN.DReports
{
    public class StockQuery
    {

        /// <summary>
        /// Public and shared by Configure and Execute, so whatever Configure adds stays on this
        /// instance for later runs.
        /// </summary>
        public QueryBuilder<string> builder = new QueryBuilder<string>();

        /// <summary>
        /// Registers the model, every column, the sort, the FROM section and the filter in one
        /// fluent chain, each call returning the same builder.
        /// </summary>
        public void Configure(ABDataTableModel<string> model)
        {

            // Mst_Item.ItemId is registered twice, under the aliases ItemId and View. Stock adds
            // the opening and in quantities and subtracts the out quantities, summed over all
            // Inv_Stock rows of an item. For example, two rows with opening 10 and 0, in 5 and 2,
            // and out 3 and 4 give 10 + 7 - 7 = 10. An item with no Inv_Stock rows gets NULL sums,
            // so its Stock is NULL. The inner joins drop items without a matching unit, tax or
            // group row. The AddWhere text ends in a GROUP BY, so any new non-aggregate column
            // must also be added to that list.
            builder
                .AddModel(model)
                .AddSlnoCaption("Serial#", 10)

                .AddCol("Mst_Item.ItemId", "ItemId", "Item Id", -1, ABDataColType.String)
                .AddCol("Mst_Item.ItemCode", "ItemCode", "Item Code", 15, ABDataColType.String)
                .AddCol("Mst_Item.[Description]", "Description", "Description", 30, ABDataColType.String)

                .AddCol("Mst_UnitMain.UnitName", "UnitName", "Unit Name", 15, ABDataColType.String)
                .AddCol("Mst_GroupMain.GrpName", "GrpName", "Group", 20, ABDataColType.String)
                .AddCol("Mst_SubGroupMain.SbgrpName", "SbgrpName", "Sub Group", 20, ABDataColType.String)
                .AddCol("Mst_Category.CategoryName", "CategoryName", "Category", 20, ABDataColType.String)
                .AddCol("Mst_SubCategory.SubCategoryName", "SubCategoryName", "Sub Category", 20, ABDataColType.String)
                .AddCol("Mst_item.SellingPrice", "SellingPrice", "Selling Price", 15, ABDataColType.Numeric)
                .AddCol("Mst_item.AvgCost", "AvgCost", "Average Cost", 15, ABDataColType.Numeric)
                .AddCol("(sum(Inv_stock.Stock_OpeningQty) + sum(Inv_stock.Stock_InQty) - sum(Inv_stock.Stock_OutQty))", "Stock", "Stock", 15, ABDataColType.String)

                .AddCol("Mst_item.MrpRate", "MrpRate", "MRP", 15, ABDataColType.Numeric)
                .AddCol("Mst_item.LPCost", "LPCost", "LP Cost", 15, ABDataColType.Numeric)
                .AddCol("Mst_item.SellingPrice_1", "W_MRP", "W_MRP", 15, ABDataColType.Numeric)
                .AddCol("Mst_item.SellingPrice_2", "L_MRP", "L_MRP", 15, ABDataColType.Numeric)

                .AddCol("Mst_Item.Active", "Active", "Status", -1, ABDataColType.String)
                .AddCol("Mst_Item.ItemId", "View", "View", -1, ABDataColType.String)
                .AddCol("Mst_item.GroupId", "GroupId", "GroupId", -1, ABDataColType.String)
                .AddCol("Mst_item.CategoryId", "CategoryId", "CategoryId", -1, ABDataColType.String)
                .AddCol("Mst_item.OpenQty", "OpenQty", "Opening Qty", -1, ABDataColType.Numeric)
                .AddCol("Mst_item.OpeningCost", "OpeningCost", "Opening Cost", -1, ABDataColType.Numeric)
                .AddCol("CASE WHEN Active = 1 THEN 'Active' ELSE 'In Active' END", "Status", 
                        "Status", 15, ABDataColType.String)

                .AddDefaultSort("ItemId")

                .AddTableSection("Mst_Item \r\n" +
                                 "\t                            INNER JOIN Mst_UnitMain on Mst_Item.UnitId = Mst_UnitMain.UnitId\r\n" +
                                 "\t\t                        INNER JOIN Mst_Tax on Mst_Item.VatId = Mst_Tax.TaxId\r\n" +
                                 "\t\t                        INNER JOIN Mst_GroupMain on Mst_Item.GroupId = Mst_GroupMain.GrpId\r\n" +
                                 "                                LEFT OUTER JOIN Inv_Stock on Inv_Stock.Stock_Item_Id=Mst_Item.ItemId\r\n" +
                                 "                                LEFT OUTER JOIN Mst_Department on Inv_Stock.Stock_deptId=Mst_Department.DepartmentId\r\n" +
                                 "\t\t                        LEFT OUTER JOIN Mst_SubGroupMain on Mst_Item.SubGroupId = Mst_SubGroupMain.SbgrpId\r\n" +
                                 "\t\t                        LEFT OUTER JOIN Mst_Category on Mst_Item.CategoryId = Mst_Category.CategoryId\r\n" +
                                 "\t\t                        LEFT OUTER JOIN Mst_SubCategory on Mst_Item.SubCategoryId = Mst_SubCategory.SubCategoryId")

                .AddWhere("Mst_Item.DelFlag = 1 group by Mst_Item.ItemId,Mst_Item.ItemCode,Mst_Item.[Description],Mst_UnitMain.UnitName," +
"Mst_GroupMain.GrpName,Mst_SubGroupMain.SbgrpName,Mst_Category.CategoryName,Mst_SubCategory.SubCategoryName,Mst_item.SellingPrice,Mst_item.AvgCost," +
"Mst_item.MrpRate, Mst_item.LPCost,Mst_item.SellingPrice_1,Mst_item.SellingPrice_2,Mst_Item.Active,Mst_item.OpenQty,Mst_item.OpeningCost," +
"Mst_item.GroupId,Mst_item.CategoryId")

                .AddDownloadName("StockQueryDownload");

        }

        /// <summary>
        /// Relies on the builder state set by Configure on this instance. The total and filtered
        /// counts come back from the builder through the out parameters.
        /// </summary>
        public List<Dictionary<string, object>> Execute(string dbName, out int total, out int filtered)
        {
            return builder.ExecuteObjectDictionary(dbName, out total, out filtered);
        }

    }
}
