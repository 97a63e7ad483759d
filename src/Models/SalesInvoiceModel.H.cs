using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
        static readonly DocumentTables InvoiceTables = new DocumentTables
        {
            Main = "Inv_SalesMain", Sub = "Inv_SalesSub", MainId = "SalesMainId", No = "BillSlNo", Series = "BillSeriesId",
            InputNo = "BillSlNo", InputSeries = "BillSeriesId", BillType = "Sales", Result = "BillSrlNo", MovedWhen = "m.StockFlag = 1",
            Zero = new[] { "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28" },
            MainCols = new[] { "BillSeriesId", "BillSlNo", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms",
                "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal",
                "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax",
                "Remarks", "DeptId", "UserId", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "FcBillDiscount",
                "TotalCost", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28",
                "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "GarageName", "GaragePhone", "CashAmount", "CreditCard",
                "BalanceAmt", "NewValues", "Email", "AgreementNo", "CsDONumber", "SalesType", "StockFlag", "CreatedAt" },
            SubCols = new[] { "BillSeriesId", "BillSlNo", "ProductId", "ProductCode", "ProductDescr", "UnitId", "UnitName", "ProdQty", "ProdRate",
                "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount",
                "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "AvgCost=AverageCost", "SOSubId", "DOrdSubId", "ImeiNo", "FractionQty", "CalcQty" }
        };

        /// <summary>The bills of a customer: BillSeriesId, BillSlNo, CustId, DeptId; CustId, DeptId and BillSeriesId narrow them.</summary>
        public DataSet CustomerSalesGetandGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT BillSeriesId, BillSlNo, CustId, DeptId FROM Inv_SalesMain
                WHERE DelFlag = 1 AND (@CustId = 0 OR CustId = @CustId) AND (@DeptId = 0 OR DeptId = @DeptId)
                  AND (@BillSeriesId = 0 OR BillSeriesId = @BillSeriesId)
                ORDER BY SalesMainId", model);
        }

        /// <summary>
        /// Live invoices with their export document status (ExportStatus, as saved by ExportSalesDocsSave, else '')
        /// and their number of attached files (ExportDoc); BillSeriesId, BillSlNo, CustId and DeptId narrow them.
        /// </summary>
        public DataSet ExportSalesDocStatusGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT IFNULL(b.BillDescription, '') AS BillDescription, s.CustId, s.BillSlNo, s.BillSeriesId, s.InvDate,
                    s.CustName, s.CustAddress, s.FCGrandTotal, IFNULL(e.Status, '') AS ExportStatus, IFNULL(s.ChassisNo, '') AS ChassisNumber,
                    IFNULL(s.CustPhnNew, '') AS CustPhnNoNew, s.PayType,
                    (SELECT COUNT(*) FROM Inv_SalesFile f WHERE f.DelFlag = 1 AND f.SBillSeries = s.BillSeriesId AND f.SBillNo = s.BillSlNo) AS ExportDoc
                FROM Inv_SalesMain s
                LEFT JOIN Mst_BillSeries b ON b.id = s.BillSeriesId
                LEFT JOIN Inv_ExportSalesDoc e ON e.BillSeriesId = s.BillSeriesId AND e.BillSlNo = s.BillSlNo
                WHERE s.DelFlag = 1 AND (@BillSeriesId = 0 OR s.BillSeriesId = @BillSeriesId) AND (@BillSlNo = 0 OR s.BillSlNo = @BillSlNo)
                  AND (@CustId = 0 OR s.CustId = @CustId) AND (@DeptId = 0 OR s.DeptId = @DeptId)
                ORDER BY s.SalesMainId", model);
        }

        /// <summary>Sets the export document status of each invoice given (BillSeriesId, BillSlNo, Status); answers Status 'Saved'.</summary>
        public DataSet ExportSalesDocsSave(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                foreach (DataRow row in model.Rows)
                    db.Run(@"INSERT OR REPLACE INTO Inv_ExportSalesDoc (ExportSalesDocId, BillSeriesId, BillSlNo, Status)
                        VALUES ((SELECT ExportSalesDocId FROM Inv_ExportSalesDoc WHERE BillSeriesId = @BillSeriesId AND BillSlNo = @BillSlNo),
                                @BillSeriesId, @BillSlNo, @Status)", row);
                return db.Run("SELECT 'Saved' AS Status");
            });
        }

        /// <summary>Updates a saved invoice from the mobile screen (lines with IMEI numbers), moving its stock again.</summary>
        public DataSet MobileSalesInvoiceUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, true, new { });
        }

        /// <summary>Saves a non-inventory invoice (its lines move no stock).</summary>
        public DataSet NonInvSalesInsert(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, false, NewInvoice("NonInventory", 0));
        }

        /// <summary>Updates a non-inventory invoice (its lines replaced; no stock moves).</summary>
        public DataSet NonInvSalesUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, true, new { });
        }

        /// <summary>Saves a gas-trading invoice (BillSlNo 0) or updates the one numbered BillSlNo.</summary>
        public DataSet SalesGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, Number(model, "BillSlNo") != 0, NewInvoice("GasTrading", 1));
        }

        /// <summary>Marks an attached file deleted (PFileId); answers Status 'Deleted'.</summary>
        public DataSet SalesInvoceFileDelete(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "UPDATE Inv_SalesFile SET DelFlag = 0 WHERE SFileId = @PFileId; SELECT 'Deleted' AS Status", model);
        }

        /// <summary>
        /// Records a file attached to a bill (BillSeriesId, BillSlNo, DeptId, FileName, Extension); Flag is its number
        /// in the bill's folder (the name it is uploaded under), Status 'Saved'.
        /// </summary>
        public DataSet SalesInvoceFileInsert(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"INSERT INTO Inv_SalesFile (FileName, Extension, SBillSeries, SBillNo, SDeptId, FolderFileName)
                VALUES (@FileName, @Extension, @BillSeriesId, @BillSlNo, @DeptId,
                    (SELECT IFNULL(MAX(FolderFileName), 0) + 1 FROM Inv_SalesFile WHERE SBillSeries = @BillSeriesId AND SBillNo = @BillSlNo));
                SELECT FolderFileName AS Flag, 'Saved' AS Status FROM Inv_SalesFile WHERE SFileId = last_insert_rowid()", model);
        }

        /// <summary>The live files attached to bills; BillSeriesId, BillSlNo and DeptId narrow them.</summary>
        public DataSet SalesInvocieFileGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT SFileId, FileName, SBillNo, SBillSeries, SDeptId, Extension, FolderFileName FROM Inv_SalesFile
                WHERE DelFlag = 1 AND (@BillSeriesId = 0 OR SBillSeries = @BillSeriesId) AND (@BillSlNo = 0 OR SBillNo = @BillSlNo)
                  AND (@DeptId = 0 OR SDeptId = @DeptId)
                ORDER BY SFileId", model);
        }

        /// <summary>Updates a gas-trading invoice, moving its stock again.</summary>
        public DataSet SalesInvoiceGasTradingUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, true, new { });
        }

        /// <summary>Saves a rent-car invoice (BillSlNo 0) or updates the one numbered BillSlNo.</summary>
        public DataSet SalesRentCarInsertandUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, InvoiceTables, Number(model, "BillSlNo") != 0, NewInvoice("RentCar", 1));
        }

        /// <summary>
        /// The live invoices of a project (JobNumber: the project job id; 0 for all invoices booked on a project),
        /// with customer, salesman, department and the project's JobCode; DeptId narrows them.
        /// </summary>
        public DataSet Salesbyprojectidgetsandgets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT s.BillSeriesId, s.BillSlNo, s.InvDate, s.CustName AS CustoName, s.CustAddress,
                    IFNULL(sm.FirstName, '') AS FirstName, s.DeptId AS DepartmentId, IFNULL(d.DepartmentName, '') AS DepartmentName,
                    s.TotalTaxable, s.GrandTotal, p.JobCode
                FROM Inv_SalesMain s
                JOIN Mst_ProjectJob p ON p.ProjectJobId = s.JobNumber
                LEFT JOIN Mst_Salesman sm ON sm.Id = s.SalesManId
                LEFT JOIN Mst_Department d ON d.DepartmentId = s.DeptId
                WHERE s.DelFlag = 1 AND (@JobNumber = 0 OR s.JobNumber = @JobNumber) AND (@DeptId = 0 OR s.DeptId = @DeptId)
                ORDER BY s.SalesMainId", model);
        }

        /// <summary>The cost vouchers booked on a project (JobNumber, 0 for all projects); DeptId narrows them.</summary>
        public DataSet costtransactionbyprojectidgetsandgets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT c.VTypePrefix, c.VoucherNo, c.VDate, c.VDescription, c.DeptId AS DepartmentId,
                    IFNULL(d.DepartmentName, '') AS DepartmentName, c.BaseAmount, p.JobCode
                FROM Inv_CostTransaction c
                JOIN Mst_ProjectJob p ON p.ProjectJobId = c.JobNumber
                LEFT JOIN Mst_Department d ON d.DepartmentId = c.DeptId
                WHERE c.DelFlag = 1 AND (@JobNumber = 0 OR c.JobNumber = @JobNumber) AND (@DeptId = 0 OR c.DeptId = @DeptId)
                ORDER BY c.VDate, c.CostTransactionId", model);
        }

        /// <summary>Header values of a new invoice: the screen that saved it and whether its lines move stock.</summary>
        static object NewInvoice(string salesType, int stockFlag)
        {
            return new { SalesType = salesType, StockFlag = stockFlag, CreatedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
        }

        static decimal Number(DataTable lines, string column)
        {
            return Convert.ToDecimal(lines.Rows[0][column]);
        }
    }

    /// <summary>Where a document of lines is stored: its tables, key, number and series columns, and the line-table columns it keeps.</summary>
    internal class DocumentTables
    {
        public string Main, Sub, MainId, No, Series, InputNo, InputSeries, BillType, Result, MovedWhen = "1 = 1";
        /// <summary>Text fields of the lines' table stored as 0 when empty.</summary>
        public string[] Zero = new string[0];
        /// <summary>Columns written: "Column" takes @Column, "Column=Param" takes @Param.</summary>
        public string[] MainCols, SubCols;
    }

    /// <summary>
    /// Saves documents of lines (each line repeating the header): header and lines in one transaction, numbered from the
    /// series when new (insertValues: further header values of a new document); an update replaces the lines of the live
    /// document of that number (throws, rolled back, when there is none). Each line keeps its location (LocnId, else the
    /// header's LocId); the stock the old lines took is given back and the new lines' taken out (for invoices only when
    /// StockFlag is 1). Answers per line Status ('Saved' or 'Updated'), the number, the item and the stock left at its
    /// location (TotalQty, LocationName), and CurrentTime.
    /// </summary>
    internal static class DocumentStore
    {
        public static DataSet Save(string dbName, DataTable lines, DocumentTables t, bool update, object insertValues)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = lines.Rows[0];
                foreach (DataRow row in lines.Rows)
                {
                    foreach (string c in t.Zero)
                        if (lines.Columns.Contains(c) && row[c].ToString() == "") row[c] = "0";
                    if (Convert.ToDecimal(row["LocnId"]) == 0) row["LocnId"] = row["LocId"];
                }
                var values = new Dictionary<string, object>();
                long id;
                int no;
                if (update)
                {
                    object found = db.Scalar("SELECT " + t.MainId + " FROM " + t.Main + " WHERE DelFlag = 1 AND " + t.No + " = @" + t.InputNo
                        + (t.InputSeries == null ? "" : " AND " + t.Series + " = @" + t.InputSeries), head);
                    if (found == null) throw new InvalidOperationException("No live " + t.Main + " numbered " + head[t.InputNo]);
                    id = Convert.ToInt64(found);
                    no = Convert.ToInt32(Convert.ToDecimal(head[t.InputNo]));
                    MoveLines(db, t, id, true);
                    db.Run("DELETE FROM " + t.Sub + " WHERE " + t.MainId + " = @id; UPDATE " + t.Main + " SET "
                        + string.Join(", ", Present(t.MainCols, lines, values).Select(c => Column(c) + " = @" + Param(c))) + " WHERE " + t.MainId + " = @id",
                        head, new Dictionary<string, object> { { "id", id } });
                }
                else
                {
                    foreach (var p in insertValues.GetType().GetProperties()) values[p.Name] = p.GetValue(insertValues, null);
                    int seriesId;
                    no = StockLedger.NextNumber(db, t.InputSeries == null ? null : head[t.InputSeries], t.BillType, out seriesId);
                    values[t.InputNo] = no;
                    values[t.InputSeries ?? t.Series] = seriesId;
                    string[] mainCols = Present(t.MainCols, lines, values);
                    id = Convert.ToInt64(db.Scalar("INSERT INTO " + t.Main + " (" + string.Join(", ", mainCols.Select(Column)) + ") VALUES ("
                        + string.Join(", ", mainCols.Select(c => "@" + Param(c))) + "); SELECT last_insert_rowid()", head, values));
                }
                values[t.InputNo] = no;
                values[t.MainId] = id;
                string[] subCols = Present(t.SubCols, lines, values).Concat(new[] { t.MainId }).ToArray();
                string insertLine = "INSERT INTO " + t.Sub + " (" + string.Join(", ", subCols.Select(Column)) + ") VALUES ("
                    + string.Join(", ", subCols.Select(c => "@" + Param(c))) + ")";
                foreach (DataRow row in lines.Rows) db.Run(insertLine, row, values);
                MoveLines(db, t, id, false);
                return db.Run("SELECT @Status AS Status, @No AS " + t.Result + @", s.ProductCode, s.ProductDescr,
                        IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS TotalQty, IFNULL(l.LocationName, '') AS LocationName,
                        datetime('now', 'localtime') AS CurrentTime
                    FROM " + t.Sub + @" s LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = s.ProductId AND k.Stock_deptId = s.LocnId
                    LEFT JOIN Mst_Location l ON l.LocationId = s.LocnId
                    WHERE s." + t.MainId + " = @id ORDER BY s.rowid", new { Status = update ? "Updated" : "Saved", No = no, id });
            });
        }

        const string Location = "CASE WHEN IFNULL(s.LocnId, 0) <> 0 THEN s.LocnId ELSE m.LocId END";

        /// <summary>Takes the stock of a saved document's lines out, or gives it back.</summary>
        public static void MoveLines(SqlHelper db, DocumentTables t, long id, bool giveBack)
        {
            DataSet lines = db.Run("SELECT s.ProductId, " + Location + " AS Loc, s.ProdQty FROM " + t.Sub + " s JOIN " + t.Main + " m ON m."
                + t.MainId + " = s." + t.MainId + " WHERE m." + t.MainId + " = @id AND s.ProductId <> 0 AND " + t.MovedWhen, new { id });
            foreach (DataRow line in lines.Tables[0].Rows)
            {
                decimal qty = Convert.ToDecimal(line["ProdQty"]);
                StockLedger.Move(db, line["ProductId"], line["Loc"], giveBack ? qty : 0, giveBack ? 0 : qty);
            }
        }

        static string[] Present(string[] cols, DataTable lines, Dictionary<string, object> values)
        {
            return cols.Where(c => lines.Columns.Contains(Param(c)) || values.ContainsKey(Param(c))).ToArray();
        }

        static string Column(string spec) { return spec.Split('=')[0]; }
        static string Param(string spec) { return spec.Split('=').Last(); }
    }
}
