using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        /// <summary>Mst_Item columns an item save writes, each with the model property it takes (column:property).</summary>
        const string ItemFields = @"ItemCode:ItemCode [Description]:Description UnitId:UnitId VatId:VatId GroupId:GrpId SubGroupId:SbgrpId
            CategoryId:CategoryId SubCategoryId:SubCategoryId SellingPrice:SellingPrice AvgCost:AvgCost MrpRate:MRP LPCost:LPCost
            SellingPrice_1:SellingPrice1 SellingPrice_2:SellingPrice2 OpenQty:OpeningQty OpeningCost:OpeningCost Active:Active
            Model1:Model1 Model2:Model2 Model3:Model3 MaxQty:MaxQty MinQty:MinQty BinA:Bin_A BinB:Bin_B BinC:Bin_C BinD:Bin_D BinE:Bin_E
            BinF:Bin_F BinG:Bin_G BinH:Bin_H Size:Size Weight:Weight Length:Length Width:Width Thickness:Thickness Density:Density
            Specification:Specification HsnCode:Hsncode Otherdescription:Otherdescription modelm1:modelm1 modelm2:modelm2 modelm3:modelm3
            modelm4:modelm4 modelm5:modelm5 BelowCostFlag:MultiPriceId";

        /// <summary>Sets the opening quantity @Qty of the item @ItemId at the location @LocId.</summary>
        const string SetOpeningStock = @"INSERT INTO Inv_Stock (Stock_Item_Id, Stock_deptId, Stock_OpeningQty) VALUES (@ItemId, @LocId, @Qty)
            ON CONFLICT (Stock_Item_Id, Stock_deptId) DO UPDATE SET Stock_OpeningQty = excluded.Stock_OpeningQty";

        /// <summary>Stock of the item i at the location @LocId (all locations when 0).</summary>
        const string StockAtLocation = @"(SELECT IFNULL(SUM(Stock_OpeningQty + Stock_InQty - Stock_OutQty), 0) FROM Inv_Stock
            WHERE Stock_Item_Id = i.ItemId AND (@LocId = 0 OR Stock_deptId = @LocId))";

        /// <summary>Saves a time sheet row per line, replacing the employee's row of the same FromDate; answers Status.</summary>
        public DataSet Aspectsinsertandupdate(DataTable model, string dbName)
        {
            return SaveEachRow(dbName, model, (db, row) => db.Run(
                @"DELETE FROM Emp_TimeSheet WHERE EmpID = @EmpID AND FromDate = @FromDate;
                  INSERT INTO Emp_TimeSheet (EmpID, FromDate, Todate, Intime, outtime, Break1In, Break1Out, Break2In, Break2out, Lunchbreakin,
                    LunchbreakOut, overtime) VALUES (@EmpID, @FromDate, @Todate, @Intime, @outtime, @Break1In, @Break1Out, @Break2In,
                    @Break2out, @Lunchbreakin, @LunchbreakOut, @overtime)", row));
        }

        /// <summary>Matches imported lines (Model, quantity, unit price, serial) to items by code or model number and
        /// answers each with the item's details, its stock at the location, Status 'Exists' or 'New', and isSelect for a match.</summary>
        public DataSet ItemDetailsGetforExcelImport(DataTable model, string locationId, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                db.Run(@"CREATE TEMP TABLE Import (RowNo INTEGER PRIMARY KEY AUTOINCREMENT, Model TEXT, groupNm TEXT, subGroupNm TEXT,
                    Description TEXT, Qty TEXT, UnitPrice TEXT, SlNumber TEXT)");
                foreach (DataRow row in model.Rows)
                    db.Run(@"INSERT INTO Import (Model, groupNm, subGroupNm, Description, Qty, UnitPrice, SlNumber)
                             VALUES (@Model, @groupNm, @subGroupNm, @Description, @Qty, @UnitPrice, @SlNumber)", row);
                return db.Run(
                    @"SELECT IFNULL(i.ItemId, 0) AS ItemId, IFNULL(i.UnitId, 0) AS UnitId, IFNULL(i.VatId, 0) AS VatId, IFNULL(i.GroupId, 0) AS GrpId,
                        IFNULL(i.SubGroupId, 0) AS SbgrpId, i.ItemCode, x.Model, IFNULL(i.[Description], x.Description) AS Description,
                        COALESCE(NULLIF(CAST(x.UnitPrice AS REAL), 0), i.SellingPrice, 0) AS SellingPrice, i.BinA, i.BinB, i.BinC, i.BinD,
                        i.BinE, i.BinF, i.BinG, i.BinH, IFNULL(i.MrpRate, 0) AS MrpRate, i.Otherdescription, IFNULL(i.AvgCost, 0) AS AvgCost,
                        CAST(x.Qty AS REAL) AS MinQty, " + StockAtLocation + @" AS Curr_Stock_Qty,
                        CASE WHEN i.ItemId IS NULL THEN 'New' ELSE 'Exists' END AS Status, CAST(x.SlNumber AS INTEGER) AS SlNumber,
                        IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag, i.ItemId IS NOT NULL AS isSelect
                      FROM Import x LEFT JOIN Mst_Item i ON i.ItemId = (SELECT ItemId FROM Mst_Item WHERE DelFlag = 1
                        AND x.Model IN (ItemCode, Model1, Model2, Model3) ORDER BY ItemId LIMIT 1)
                      ORDER BY x.RowNo", new { LocId = MasterRows.Id(locationId) });
            });
        }

        /// <summary>Live items with group, sub-group, category, unit and tax names and the stock at LocId (all when 0),
        /// narrowed by ItemId, GrpId, SbgrpId, CategoryId, SubCategoryId and ItemCode.</summary>
        public DataSet ItemGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                @"SELECT i.ItemId, IFNULL(i.GroupId, 0) AS GroupId, g.GrpName, IFNULL(i.SubGroupId, 0) AS SubGroupId, sg.SbgrpName,
                    IFNULL(i.CategoryId, 0) AS CategoryId, c.CategoryName, IFNULL(i.SubCategoryId, 0) AS SubCategoryId, sc.SubCategoryName,
                    IFNULL(i.UnitId, 0) AS UnitId, u.UnitName, IFNULL(i.VatId, 0) AS VatId, t.TaxName, IFNULL(t.TaxPercent, 0) AS TaxRate,
                    i.ItemCode, i.[Description], IFNULL(i.Active, 0) AS Active, i.OpenQty, i.OpeningCost, i.LPCost, i.AvgCost, i.SellingPrice,
                    " + StockAtLocation + @" AS stock, i.Model1, i.Model2, i.Model3, i.MaxQty, i.MinQty, i.BinA, i.BinB, i.BinC, i.BinD,
                    i.BinE, i.BinF, i.BinG, i.BinH, i.Size, i.Weight, i.Length, i.Width, i.Thickness, i.Density, i.Specification, i.HsnCode,
                    i.MrpRate, i.SellingPrice_1, i.SellingPrice_2, i.Otherdescription, i.modelm1, i.modelm2, i.modelm3, i.modelm4, i.modelm5,
                    i.BelowCostFlag
                  FROM Mst_Item i LEFT JOIN Mst_GroupMain g ON g.GrpId = i.GroupId LEFT JOIN Mst_SubGroupMain sg ON sg.SbgrpId = i.SubGroupId
                    LEFT JOIN Mst_Category c ON c.CategoryId = i.CategoryId LEFT JOIN Mst_SubCategory sc ON sc.SubCategoryId = i.SubCategoryId
                    LEFT JOIN Mst_UnitMain u ON u.UnitId = i.UnitId LEFT JOIN Mst_Tax t ON t.TaxId = i.VatId
                  WHERE i.DelFlag = 1 AND (@ItemId = 0 OR i.ItemId = @ItemId) AND (@GrpId = 0 OR i.GroupId = @GrpId)
                    AND (@SbgrpId = 0 OR i.SubGroupId = @SbgrpId) AND (@CategoryId = 0 OR i.CategoryId = @CategoryId)
                    AND (@SubCategoryId = 0 OR i.SubCategoryId = @SubCategoryId) AND (IFNULL(@ItemCode, '') = '' OR i.ItemCode = @ItemCode)
                  ORDER BY i.ItemId", model);
        }

        /// <summary>Saves an item (inserts when ItemId is 0, updates otherwise) and sets its opening quantity at the
        /// location LocId (or LocationId; the main location when neither is given); answers Status and ItemId.</summary>
        public DataSet ItemInsertandUpdate(ItemMasterModel model, string dbName)
        {
            var fields = ItemFields.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split(':')).ToList();
            long location = model.LocId != 0 ? model.LocId : MasterRows.Id(model.LocationId);
            return SqlHelper.Batch(dbName, db =>
            {
                long id = model.ItemId;
                if (id == 0)
                    id = (long)db.Scalar("INSERT INTO Mst_Item (" + string.Join(", ", fields.Select(f => f[0])) + ") VALUES ("
                        + string.Join(", ", fields.Select(f => "@" + f[1])) + "); SELECT last_insert_rowid()", model);
                else
                    db.Run("UPDATE Mst_Item SET " + string.Join(", ", fields.Select(f => f[0] + " = @" + f[1])) + " WHERE ItemId = @ItemId", model);
                db.Run(SetOpeningStock, new { ItemId = id, LocId = location == 0 ? 1 : location, Qty = model.OpeningQty });
                return db.Run("SELECT @Status AS Status, @ItemId AS ItemId", new { Status = model.ItemId == 0 ? "Saved" : "Updated", ItemId = id });
            });
        }

        /// <summary>Sets each line's quantity (Qty) as the opening stock of the item at the location; answers Status.</summary>
        public DataSet LocationWiseQuantityUpdate(DataTable model, string dbName)
        {
            return SaveEachRow(dbName, model, (db, row) => db.Run(SetOpeningStock, row));
        }

        /// <summary>Live extra units of the item ItemId (all items when 0).</summary>
        public DataSet MultiUnitGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName,
                @"SELECT MultiUnitId, ProductId, UnitId, Fraction, UnitPrice FROM Mst_MultiUnit
                  WHERE DelFlag = 1 AND (@ItemId = 0 OR ProductId = @ItemId) ORDER BY MultiUnitId", model);
        }

        /// <summary>Saves each line as an extra unit of its item: inserts when MultiUnitId is 0, otherwise updates it
        /// (DelFlag 0 takes it out); answers Status.</summary>
        public DataSet MultiUnitInsertandUpdate(DataTable model, string dbName)
        {
            return SaveEachRow(dbName, model, (db, row) => db.Run(MasterRows.Id(row["MultiUnitId"]) == 0
                ? @"INSERT INTO Mst_MultiUnit (ProductId, UnitId, Fraction, UnitPrice, DelFlag)
                    VALUES (@ItemId, @Unit, @Fraction, @UnitPrice, IFNULL(NULLIF(@DelFlag, ''), 1))"
                : @"UPDATE Mst_MultiUnit SET ProductId = @ItemId, UnitId = @Unit, Fraction = @Fraction, UnitPrice = @UnitPrice,
                    DelFlag = IFNULL(NULLIF(@DelFlag, ''), 1) WHERE MultiUnitId = @MultiUnitId", row));
        }

        /// <summary>Replaces the departments (with division and location) of each user in the lines; answers Status.</summary>
        public DataSet UserMultiDeptInsert(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                foreach (DataRow row in model.Rows) db.Run("DELETE FROM Mst_UserDept WHERE UserId = @UserId", row);
                return SaveEachRow(db, model, (d, row) => d.Run(
                    @"INSERT INTO Mst_UserDept (UserId, DeptId, DivId, LocId)
                      VALUES (@UserId, @DeptId, IFNULL(NULLIF(@DivId, ''), 0), IFNULL(NULLIF(@LocId, ''), 0))", row));
            });
        }

        /// <summary>Runs work for each line in one transaction and answers Status 'Saved'.</summary>
        static DataSet SaveEachRow(string dbName, DataTable rows, Action<SqlHelper, DataRow> work)
        {
            return SqlHelper.Batch(dbName, db => SaveEachRow(db, rows, work));
        }

        static DataSet SaveEachRow(SqlHelper db, DataTable rows, Action<SqlHelper, DataRow> work)
        {
            foreach (DataRow row in rows.Rows) work(db, row);
            return db.Run("SELECT 'Saved' AS Status");
        }
    }
}
