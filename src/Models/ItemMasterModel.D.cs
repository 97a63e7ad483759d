using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>
        /// Live items with unit, tax rate, groups, prices and their stock at location LocId (all locations when 0),
        /// narrowed by ItemId, ItemCode and Description (contained), GrpId, SbgrpId, CategoryId, SubCategoryId.
        /// Serial, lot, IMEI and BOQ fields have no source among the items and come back empty.
        /// </summary>
        static DataSet ItemSearch(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT i.ItemId, IFNULL(i.UnitId, 0) AS UnitId, IFNULL(u.UnitName, '') AS UnitName,
                IFNULL(i.VatId, 0) AS VatId, IFNULL(t.TaxPercent, 0) AS TaxRate, i.ItemCode, i.[Description],
                IFNULL(i.ItemCode, '') || ' - ' || IFNULL(i.[Description], '') AS AutomobileItems,
                IFNULL(i.SellingPrice, 0) AS SellingPrice, IFNULL(i.SellingPrice_1, 0) AS SellingPrice_1, IFNULL(i.SellingPrice_2, 0) AS SellingPrice_2,
                IFNULL(i.AvgCost, 0) AS AvgCost, IFNULL(i.MrpRate, 0) AS MrpRate,
                IFNULL(i.GroupId, 0) AS GroupId, g.GrpName, IFNULL(i.SubGroupId, 0) AS SubGroupId, sg.SbgrpName,
                IFNULL(i.CategoryId, 0) AS CategoryId, c.CategoryName, IFNULL(i.SubCategoryId, 0) AS SubCategoryId, sc.SubCategoryName,
                i.Otherdescription, i.Model1, i.BinA, i.BinB, i.BinC, i.BinD, i.BinE, i.BinF, i.BinG, i.BinH, IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag,
                IFNULL(s.OpeningQty, 0) AS Stock_OpeningQty, IFNULL(s.Qty, 0) AS Stock_Qty, IFNULL(s.Qty, 0) AS Stock_TotLoseQty,
                CAST(IFNULL(s.Qty, 0) AS INTEGER) AS Quantity,
                '' AS SerialNo, '' AS LOTNo, '' AS IMEI_Number, '' AS BOQSlNo, '' AS BOQSubId, 0 AS BOQQty, 0 AS BOQAmt
                FROM Mst_Item i
                LEFT JOIN Mst_UnitMain u ON u.UnitId = i.UnitId
                LEFT JOIN Mst_Tax t ON t.TaxId = i.VatId
                LEFT JOIN Mst_GroupMain g ON g.GrpId = i.GroupId
                LEFT JOIN Mst_SubGroupMain sg ON sg.SbgrpId = i.SubGroupId
                LEFT JOIN Mst_Category c ON c.CategoryId = i.CategoryId
                LEFT JOIN Mst_SubCategory sc ON sc.SubCategoryId = i.SubCategoryId
                LEFT JOIN (SELECT Stock_Item_Id, SUM(Stock_OpeningQty) AS OpeningQty, SUM(Stock_OpeningQty + Stock_InQty - Stock_OutQty) AS Qty
                    FROM Inv_Stock WHERE @LocId = 0 OR Stock_deptId = @LocId GROUP BY Stock_Item_Id) s ON s.Stock_Item_Id = i.ItemId
                WHERE i.DelFlag = 1 AND (@ItemId = 0 OR i.ItemId = @ItemId)
                    AND (IFNULL(@ItemCode, '') = '' OR i.ItemCode LIKE '%' || @ItemCode || '%')
                    AND (IFNULL(@Description, '') = '' OR i.[Description] LIKE '%' || @Description || '%')
                    AND (@GrpId = 0 OR i.GroupId = @GrpId) AND (@SbgrpId = 0 OR i.SubGroupId = @SbgrpId)
                    AND (@CategoryId = 0 OR i.CategoryId = @CategoryId) AND (@SubCategoryId = 0 OR i.SubCategoryId = @SubCategoryId)
                ORDER BY i.ItemCode", model);
        }

        /// <summary>Items for the automobile invoice, with their stock at the location.</summary>
        public DataSet AutoMobileProductDetailsSearch(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Items for the automobile invoice's picker: ItemId and "code - description" as AutomobileItems.</summary>
        public DataSet AutomobileProductSearchSales(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Items found by code (ItemId, ItemCode, Description).</summary>
        public DataSet ItemCodeSearchSales(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Quantity of an item at each live location (LocId 0: all), as locationid, locationname and Qty.</summary>
        public DataSet LocationWiseProductQty(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT l.LocationId AS locationid, l.LocationName AS locationname,
                IFNULL(s.Stock_OpeningQty + s.Stock_InQty - s.Stock_OutQty, 0) AS Qty
                FROM Mst_Location l LEFT JOIN Inv_Stock s ON s.Stock_deptId = l.LocationId AND s.Stock_Item_Id = @ItemId
                WHERE l.DelFlag = 1 AND (@LocId = 0 OR l.LocationId = @LocId) ORDER BY l.LocationId", model);
        }

        /// <summary>Items for a project's material issue, with their stock at the location and empty BOQ fields.</summary>
        public DataSet MIProductSearch(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>An item's invoice details (unit, tax, price, bins) with its stock at the location.</summary>
        public DataSet ProductDetailsSearchSalesInvoice(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Live prices of items per price level, narrowed by ItemId and MultiPriceId.</summary>
        public DataSet ProductMultiPriceGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT ProductMultiPriceId, IFNULL(ItemId, 0) AS ItemId, IFNULL(MultiPriceId, 0) AS MultiPriceId,
                IFNULL(Price, 0) AS Price, IFNULL(NoQty, 0) AS NoQty FROM Mst_ProductMultiPrice
                WHERE DelFlag = 1 AND (@ItemId = 0 OR ItemId = @ItemId) AND (@MultiPriceId = 0 OR MultiPriceId = @MultiPriceId)
                ORDER BY ItemId, MultiPriceId, ProductMultiPriceId", model);
        }

        /// <summary>
        /// Saves the lines of item prices in one transaction: a line with ProductMultiPriceId 0 is added, another
        /// updated (DelFlag 0 removes it; empty keeps it live). One Status row per line.
        /// </summary>
        public DataSet ProductMultiPriceInsertandUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                var ds = new DataSet();
                DataTable result = ds.Tables.Add();
                result.Columns.Add("Status", typeof(object));
                result.Columns.Add("ProductMultiPriceId", typeof(object));
                foreach (DataRow row in model.Rows)
                {
                    var id = new { Id = Convert.ToInt32(row["ProductMultiPriceId"].ToString() == "" ? "0" : row["ProductMultiPriceId"].ToString()) };
                    result.Rows.Add(db.Run(@"INSERT INTO Mst_ProductMultiPrice (ItemId, MultiPriceId, Price, NoQty, DelFlag)
                            SELECT @ItemId, @MultiPriceId, @Price, @NoQty, IFNULL(NULLIF(@DelFlag, ''), 1) WHERE @Id = 0;
                        UPDATE Mst_ProductMultiPrice SET ItemId = @ItemId, MultiPriceId = @MultiPriceId, Price = @Price, NoQty = @NoQty,
                            DelFlag = IFNULL(NULLIF(@DelFlag, ''), 1) WHERE ProductMultiPriceId = @Id;
                        SELECT CASE WHEN @Id = 0 THEN 'Inserted' ELSE 'Updated' END AS Status,
                            CASE WHEN @Id = 0 THEN last_insert_rowid() ELSE @Id END AS ProductMultiPriceId", row, id).Tables[0].Rows[0].ItemArray);
                }
                return ds;
            });
        }

        /// <summary>The rate of each item (ItemId 0: all): its price at level MultiPriceId, or its selling price when it has none.</summary>
        public DataSet ProductRateGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT i.ItemId, IFNULL((SELECT p.Price FROM Mst_ProductMultiPrice p
                    WHERE p.ItemId = i.ItemId AND p.MultiPriceId = @MultiPriceId AND p.DelFlag = 1 ORDER BY p.ProductMultiPriceId DESC LIMIT 1),
                    IFNULL(i.SellingPrice, 0)) AS Rate
                FROM Mst_Item i WHERE i.DelFlag = 1 AND (@ItemId = 0 OR i.ItemId = @ItemId) ORDER BY i.ItemId", model);
        }

        /// <summary>Items for the rent-a-car invoice, with all three selling prices and stock at the location.</summary>
        public DataSet ProductSearchRentCarSales(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Items for the sales invoice, with price and stock at the location.</summary>
        public DataSet ProductSearchSales(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Items for the mobile-shop invoice (ItemId, ItemCode, Description, IMEI_Number).</summary>
        public DataSet ProductSearchSalesMobile(ItemMasterModel model, string dbName)
        {
            return ItemSearch(model, dbName);
        }

        /// <summary>Live sub-categories of a category; CategoryId 0 gives all.</summary>
        public DataSet SubCategoryGetforCategory(SubCategoryModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT SubCategoryId, SubCategoryName FROM Mst_SubCategory
                WHERE DelFlag = 1 AND (@CategoryId = 0 OR CategoryId = @CategoryId) ORDER BY SubCategoryName", model);
        }

        /// <summary>Live sub-groups of a group; GroupId 0 gives all.</summary>
        public DataSet SubGroupGetforGroup(SubGroupMaster model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT SbgrpId, SbgrpName FROM Mst_SubGroupMain
                WHERE DelFlag = 1 AND (@GroupId = 0 OR GrpId = @GroupId) ORDER BY SbgrpName", model);
        }

        /// <summary>The name for a new product's image: the ItemId the next saved item will get.</summary>
        public string UploadMultipleProductImage(string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT IFNULL((SELECT seq FROM sqlite_sequence WHERE name = 'Mst_Item'), 0) + 1").Tables[0].Rows[0][0].ToString();
        }
    }
}
