using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class ItemMasterModel
    {
        public int Active { get; set; }
        public decimal Amount { get; set; }
        public decimal AvgCost { get; set; }
        public string Bank { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string BOQNo { get; set; }
        public int BOQQty { get; set; }
        public decimal BOQRate { get; set; }
        public string BOQSubId { get; set; }
        public string Brand { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Date { get; set; }
        public string DelFlag { get; set; }
        public decimal Density { get; set; }
        public string DeptId { get; set; }
        public string Description { get; set; }
        public string DivId { get; set; }
        public int DocTypeId { get; set; }
        public int DocumentId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentType { get; set; }
        public string EndDate { get; set; }
        public string Filename { get; set; }
        public decimal Fraction { get; set; }
        public int GrpId { get; set; }
        public string GrpName { get; set; }
        public string Hsncode { get; set; }
        public string IMEI_Number { get; set; }
        public bool isSelect { get; set; }
        public string ItemCode { get; set; }
        public int ItemId { get; set; }
        public decimal Length { get; set; }
        public string LocationId { get; set; }
        public int LocId { get; set; }
        public string LOTNo { get; set; }
        public decimal LPCost { get; set; }
        public decimal MaxQty { get; set; }
        public decimal MinQty { get; set; }
        public string Model { get; set; }
        public string Model1 { get; set; }
        public string Model2 { get; set; }
        public string Model3 { get; set; }
        public string modelm1 { get; set; }
        public string modelm2 { get; set; }
        public string modelm3 { get; set; }
        public string modelm4 { get; set; }
        public string modelm5 { get; set; }
        public decimal MRP { get; set; }
        public int MultiPriceId { get; set; }
        public int MultiUnitId { get; set; }
        public string Name { get; set; }
        public string NewFilename { get; set; }
        public int NoQty { get; set; }
        public string Number { get; set; }
        public decimal OpeningCost { get; set; }
        public decimal OpeningQty { get; set; }
        public string Otherdescription { get; set; }
        public string PendingName { get; set; }
        public int PendingQty { get; set; }
        public decimal Price { get; set; }
        public int ProductMultiPriceId { get; set; }
        public string ProjectName { get; set; }
        public string ReferenceNo { get; set; }
        public string Remarks { get; set; }
        public int SbgrpId { get; set; }
        public string SbgrpName { get; set; }
        public decimal SellingPrice { get; set; }
        public decimal SellingPrice1 { get; set; }
        public decimal SellingPrice2 { get; set; }
        public string SerialNo { get; set; }
        public decimal Size { get; set; }
        public int SlNumber { get; set; }
        public string Specification { get; set; }
        public string StartDate { get; set; }
        public string Status { get; set; }
        public decimal StockIn { get; set; }
        public decimal stocktotloseqty { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public decimal Thickness { get; set; }
        public decimal TotQty { get; set; }
        public string TypeName { get; set; }
        public string Unit { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public decimal UnitPrice { get; set; }
        public string UserId { get; set; }
        public string VatCode { get; set; }
        public int VatId { get; set; }
        public decimal VatPer { get; set; }
        public string Vehicle { get; set; }
        public decimal Weight { get; set; }
        public decimal Width { get; set; }


        const string ProjectStage = @"CASE WHEN JobStatus = 'Completed' THEN 'Completed'
            WHEN date(StartDate) > date('now') THEN 'Upcoming' ELSE 'Pending' END";

        const string Todo = @"Mst_Reminder WHERE DelFlag = 1 AND COALESCE(TaskStatus, '') <> 'Completed'
            AND (COALESCE(@UserId, '') IN ('', '0') OR UserId = @UserId)";

        /// <summary>Counts of the live project jobs: completed, pending (started, not completed) and upcoming (starting later).</summary>
        public DataSet GetourprojectsGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT COUNT(CASE WHEN Stage = 'Completed' THEN 1 END) AS Completed,
                    COUNT(CASE WHEN Stage = 'Pending' THEN 1 END) AS Pending, COUNT(CASE WHEN Stage = 'Upcoming' THEN 1 END) AS upcomming
                FROM (SELECT " + ProjectStage + " AS Stage FROM Mst_ProjectJob WHERE DelFlag = 1)", model);
        }

        /// <summary>The live project jobs with dates and stage (Completed, Pending, Upcoming); Status narrows to one stage (empty = all).</summary>
        public DataSet GetourprojectsList(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT * FROM (SELECT Description AS ProjectName, StartDate, EndDate, " + ProjectStage + @" AS ProjectStatus
                    FROM Mst_ProjectJob WHERE DelFlag = 1)
                WHERE COALESCE(@Status, '') = '' OR ProjectStatus = @Status ORDER BY StartDate", model);
        }

        /// <summary>
        /// The pending items one by one: uncleared post-dated cheques (TypeId 1 received, 2 issued) and open
        /// reminders (TypeId 3, of UserId when given); DocTypeId narrows to one type (0 = all).
        /// </summary>
        public DataSet PDCTODOReminderDetailed(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT ChequeNo AS Number, ChequeDate AS Date, Bank, COALESCE(Amount, 0) AS Amount, PartyName AS Name,
                    CASE TypeId WHEN 1 THEN 'PDC Received' ELSE 'PDC Issued' END AS TypeName, TypeId
                FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND (@DocTypeId = 0 OR TypeId = @DocTypeId)
                UNION ALL
                SELECT CAST(ReminderId AS TEXT), [Date], '', 0, Subject, 'To Do', 3 FROM " + Todo + @" AND @DocTypeId IN (0, 3)
                ORDER BY 7, 2", model);
        }

        /// <summary>How many items are pending of each type: PDCs received (TypeId 1), PDCs issued (2), open reminders (3, of UserId when given).</summary>
        public DataSet PDCandToDoReminder(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT 'PDC Received' AS PendingName,
                    (SELECT COUNT(*) FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND TypeId = 1) AS TotalPendingNo, 1 AS TypeId
                UNION ALL SELECT 'PDC Issued', (SELECT COUNT(*) FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND TypeId = 2), 2
                UNION ALL SELECT 'To Do', (SELECT COUNT(*) FROM " + Todo + "), 3", model);
        }


        /// <summary>Live uploaded documents with their type's name; DocumentId and DocTypeId narrow (0 = all).</summary>
        public DataSet DocumentUploadGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT d.DocumentId, d.Doc_RefNo, t.DocumentType, d.Remarks, d.FileName, d.NewFileName
                FROM Inv_DocumentUpload d LEFT JOIN Mst_UploadType t ON t.TypeID = d.DocTypeId
                WHERE d.DelFlag = 1 AND (@DocumentId = 0 OR d.DocumentId = @DocumentId) AND (@DocTypeId = 0 OR d.DocTypeId = @DocTypeId)
                ORDER BY d.DocumentId", model);
        }

        /// <summary>Saves an uploaded document's record (new when DocumentId is 0); answers Status and DocumentId.</summary>
        public DataSet DocumentUploadInsertandUpdate(ItemMasterModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Inv_DocumentUpload", "DocumentId", model.DocumentId,
                "Doc_RefNo=ReferenceNo, DocTypeId, Remarks, FileName=Filename, NewFileName=NewFilename", model);
        }

        /// <summary>The upload (document) types; DocTypeId narrows to one (0 = all).</summary>
        public DataSet UploadTypeGetandGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT TypeID, DocumentType FROM Mst_UploadType
                WHERE DelFlag = 1 AND (@DocTypeId = 0 OR TypeID = @DocTypeId) ORDER BY TypeID", model);
        }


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
                      ORDER BY x.RowNo", new { LocId = MasterRow.Id(locationId) });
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
            long location = model.LocId != 0 ? model.LocId : MasterRow.Id(model.LocationId);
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
            return SaveEachRow(dbName, model, (db, row) => db.Run(MasterRow.Id(row["MultiUnitId"]) == 0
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
