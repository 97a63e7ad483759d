using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SalesInvoiceModel
    {
        public string AgreementNo { get; set; }
        public decimal Amount { get; set; }
        public string APrice { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public decimal AvgCost { get; set; }
        public decimal Balance { get; set; }
        public string Batch { get; set; }
        public string BatchSNo { get; set; }
        public int BelowCostFlag { get; set; }
        public string BillDescription { get; set; }
        public decimal BillDiscount { get; set; }
        public int BillSeriesId { get; set; }
        public int BillSlNo { get; set; }
        public string BillSlNoString { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string BlSlNo { get; set; }
        public decimal CalcQty { get; set; }
        public decimal CashAdvance { get; set; }
        public decimal CashAmount { get; set; }
        public string ChassisNo { get; set; }
        public string checkflag { get; set; }
        public string Condition { get; set; }
        public decimal CreditCard { get; set; }
        public decimal CreditLimit { get; set; }
        public string CsDONumber { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CurrentDate { get; set; }
        public string CustAccount { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public decimal CustLastSellingPrice { get; set; }
        public string CustName { get; set; }
        public string CustPhnNew { get; set; }
        public string custstats { get; set; }
        public string Deldate { get; set; }
        public int DelFlag { get; set; }
        public int DeliveryOrderNo { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }
        public int DeptId { get; set; }
        public decimal DesignRate { get; set; }
        public string DoLPONumber { get; set; }
        public int DOrdSubId { get; set; }
        public string DPrice { get; set; }
        public string DriverName { get; set; }
        public string DueDate { get; set; }
        public string Email { get; set; }
        public string EnquiryNo { get; set; }
        public string EnteredBy { get; set; }
        public decimal ExcessAmt { get; set; }
        public string Extension { get; set; }
        public decimal FCAmount { get; set; }
        public decimal FcBillDiscount { get; set; }
        public decimal FCGrandTotal { get; set; }
        public decimal FcProdDisc { get; set; }
        public decimal FcProdRate { get; set; }
        public decimal FCTaxableAmount { get; set; }
        public decimal FCTaxAmount { get; set; }
        public decimal FCTotalDiscount { get; set; }
        public decimal FCTotTax { get; set; }
        public decimal FCTotTaxable { get; set; }
        public string FileName { get; set; }
        public decimal FractionQty { get; set; }
        public string GarageName { get; set; }
        public string GaragePhone { get; set; }
        public decimal GrandTotal { get; set; }
        public string HSNCode { get; set; }
        public int IEMICount { get; set; }
        public string ImeiNo { get; set; }
        public string InvDate { get; set; }
        public string InvTerms { get; set; }
        public string IssuedQty { get; set; }
        public string JobCode { get; set; }
        public int JobNumber { get; set; }
        public decimal LastSellingPrice { get; set; }
        public decimal Length { get; set; }
        public string Location { get; set; }
        public string Locationstock { get; set; }
        public int LocId { get; set; }
        public int LocnId { get; set; }
        public string LocnName { get; set; }
        public string LOTNo { get; set; }
        public decimal LPCost { get; set; }
        public string LPONumber { get; set; }
        public string Model1 { get; set; }
        public string Model2 { get; set; }
        public string Model3 { get; set; }
        public string Model4 { get; set; }
        public string Model5 { get; set; }
        public string Model6 { get; set; }
        public string Model7 { get; set; }
        public string Model8 { get; set; }
        public string MPrice { get; set; }
        public string NewValues { get; set; }
        public int OrderNo { get; set; }
        public string Otherdescription { get; set; }
        public string PayType { get; set; }
        public decimal PdtCashAdvance { get; set; }
        public int PFileId { get; set; }
        public int PHDeptId { get; set; }
        public string PhoneNumber { get; set; }
        public decimal ProdDisc { get; set; }
        public decimal ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string QuotationNo { get; set; }
        public string Remarks { get; set; }
        public decimal RoundFCGrandTotal { get; set; }
        public decimal RoundGrandTotal { get; set; }
        public string SalesFolder { get; set; }
        public int SalesMainId { get; set; }
        public string SalesMan { get; set; }
        public int SalesManId { get; set; }
        public int SalesSubId { get; set; }
        public string ScannedQty { get; set; }
        public decimal SellingPrice { get; set; }
        public int SOSubId { get; set; }
        public string Status { get; set; }
        public decimal stocktotloseqty { get; set; }
        public decimal Sumtotqty { get; set; }
        public string Tax0 { get; set; }
        public string Tax12 { get; set; }
        public string Tax18 { get; set; }
        public string Tax28 { get; set; }
        public string Tax5 { get; set; }
        public string Taxable0 { get; set; }
        public string Taxable12 { get; set; }
        public string Taxable18 { get; set; }
        public string Taxable28 { get; set; }
        public string Taxable5 { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public string TaxId1 { get; set; }
        public string TaxId2 { get; set; }
        public string TaxId3 { get; set; }
        public string TaxId4 { get; set; }
        public string TaxId5 { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalCost { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public string TrnNumber { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Variable1 { get; set; }
        public string Variable2 { get; set; }
        public decimal Width { get; set; }
        public string WPrice { get; set; }


        static readonly SalesDocument Invoice = new SalesDocument("Inv_SalesMain", "Inv_SalesSub", "SalesMainId", "BillSeriesId", "BillSlNo", "Sales", "SalesType", -1, IListSql.Returned);

        /// <summary>The answer of an invoice save: per line the Status, the number, and the stock left at its location.</summary>
        const string SavedLines = @"SELECT @Status AS Status, s.BillSlNo AS BillSrlNo, s.ProductCode, s.ProductDescr,
            IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS TotalQty, IFNULL(l.LocationName, '') AS LocationName,
            @Now AS CurrentTime
            FROM Inv_SalesSub s LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = s.ProductId AND k.Stock_deptId = s.LocnId
            LEFT JOIN Mst_Location l ON l.LocationId = s.LocnId WHERE s.SalesMainId = @MainId ORDER BY s.SalesSubId";

        /// <summary>Saves a sales invoice (new when BillSlNo is 0, else replaces it) and takes its stock out.</summary>
        public DataSet SalesInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "Sales", SavedLines);
        }

        /// <summary>Saves a press sales invoice (lines carry DesignRate).</summary>
        public DataSet PressSalesInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "Press", SavedLines);
        }

        /// <summary>Saves a mobile sales invoice (lines carry ImeiNo).</summary>
        public DataSet MobileSalesInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "Mobile", SavedLines);
        }

        /// <summary>Saves a used-car sales invoice (garage, chassis and variables on the header).</summary>
        public DataSet UsedCarSalesInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "UsedCar", SavedLines);
        }

        /// <summary>Updates a saved invoice: replaces its lines, giving back their stock and taking the new lines' out.</summary>
        public DataSet SalesInvoiceUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "Sales", SavedLines);
        }

        /// <summary>Updates a saved press invoice.</summary>
        public DataSet PressSalesInvoiceUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "Press", SavedLines);
        }

        /// <summary>Updates a saved used-car invoice.</summary>
        public DataSet UsedCarSalesInvoiceUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "UsedCar", SavedLines);
        }

        /// <summary>Updates a saved rent-car invoice (Email, AgreementNo, FractionQty, CalcQty).</summary>
        public DataSet SalesInvoiceRentCarUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "RentCar", SavedLines);
        }

        /// <summary>Cancels the live invoice BillSeriesId/BillSlNo and gives its stock back.</summary>
        public DataSet SalesInvoiceCancel(SalesInvoiceModel model, string dbName)
        {
            return Invoice.Drop(model.BillSeriesId, model.BillSlNo, dbName, "Cancelled");
        }

        /// <summary>Deletes the live rent-car invoice BillSeriesId/BillSlNo and gives its stock back.</summary>
        public DataSet SalesInvoiceRentCarDelete(SalesInvoiceModel model, string dbName)
        {
            return Invoice.Drop(model.BillSeriesId, model.BillSlNo, dbName, "Deleted");
        }

        /// <summary>Holds an unsaved sale: replaces the held lines of the customer (CustId, DeptId) with these; no stock moves.</summary>
        public DataSet TemporarySalesInsertandUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = model.Rows[0];
                db.Run("DELETE FROM Inv_TempSales WHERE CustId = @CustId AND DeptId = @DeptId",
                    new { CustId = SalesDocument.Int(head["CustId"]), DeptId = SalesDocument.Int(head["DeptId"]) });
                foreach (DataRow line in model.Rows)
                    SalesDocument.Insert(db, "Inv_TempSales", line, new { AvgCost = line["AverageCost"], CreatedAt = SalesDocument.Now(), DelFlag = 1 });
                return db.Run("SELECT 'Saved' AS Status");
            });
        }


        /// <summary>Live invoice lines s of headers m with customer c, series b, department d, location l, salesman sm, currency cu.</summary>
        const string InvoiceLines = @" FROM Inv_SalesMain m JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId AND s.DelFlag = 1
            LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId
            LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId LEFT JOIN Mst_Location l ON l.LocationId = m.LocId
            LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId
            WHERE m.DelFlag = 1 ";
        const string CustoName = " IFNULL(NULLIF(m.CustName, ''), IFNULL(c.CustName, '')) AS CustoName ";
        const string Bins = @" IFNULL(i.BinA, '') AS BinA, IFNULL(i.BinB, '') AS BinB, IFNULL(i.BinC, '') AS BinC, IFNULL(i.BinD, '') AS BinD,
            IFNULL(i.BinE, '') AS BinE, IFNULL(i.BinF, '') AS BinF, IFNULL(i.BinG, '') AS BinG, IFNULL(i.BinH, '') AS BinH ";
        const string Trans = @"SELECT s.ProductDescr, m.BillSeriesId, IFNULL(b.BillDescription, '') AS BillDescription, m.BillSlNo, m.InvDate,
            s.FcProdRate, " + CustoName + @", IFNULL(m.GarageName, '') AS GarageName, s.ProdQty, s.UnitName, IFNULL(cu.CurrencyName, '') AS CurrencyName,
            m.CustAddress, IFNULL(l.LocationName, '') AS LocationName, IFNULL(sm.FirstName, '') AS FirstName, s.Amount, m.LPONumber,
            m.DeptId AS DepartmentId, IFNULL(d.DepartmentName, '') AS DepartmentName";
        const string Packing = @"SELECT p.*, p.CustName AS CustoName, IFNULL(l.LocationName, '') AS LocationName, IFNULL(d.DepartmentCode, '') AS DepartmentCode
            FROM Inv_PackingHistory p LEFT JOIN Mst_Location l ON l.LocationId = p.LocId LEFT JOIN Mst_Department d ON d.DepartmentId = p.DeptId
            WHERE p.DelFlag = 1 AND (@DeliveryOrderNo = 0 OR p.DeliveryNo = @DeliveryOrderNo) AND (@BillSeriesId = 0 OR p.BillSeriesId = @BillSeriesId)
            AND (@BillSlNo = 0 OR p.BillSlNo = CAST(@BillSlNo AS TEXT)) ";

        /// <summary>A customer's live invoices whose due date has passed (by InvDate, or today), oldest first.</summary>
        public DataSet CustomerDueDateChecking(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.BillSlNo AS invono, m.InvDate AS vdate, m.BillSeriesId AS BillSerId, m.DueDate AS duedate,
                    m.FCGrandTotal AS FCtotal, IFNULL(b.BillDescription, '') AS BillDescription
                FROM Inv_SalesMain m LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId
                WHERE m.DelFlag = 1 AND m.CustId = @CustId AND IFNULL(m.DueDate, '') <> ''
                  AND date(m.DueDate) < date(IFNULL(NULLIF(@InvDate, ''), 'now')) ORDER BY date(m.DueDate)", model);
        }

        /// <summary>An item's stock per location and in all, its costs and prices, its last sale rate overall and to the customer, and bins.</summary>
        public DataSet CustomerProductDetailsSearch(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT i.ItemCode, i.LPCost, i.AvgCost, i.SellingPrice, " + Bins + @",
                    IFNULL((SELECT group_concat(l.LocationName || ': ' || (k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty), ', ')
                        FROM Inv_Stock k JOIN Mst_Location l ON l.LocationId = k.Stock_deptId WHERE k.Stock_Item_Id = i.ItemId), '') AS Locationstock,
                    IFNULL((SELECT SUM(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty) FROM Inv_Stock k WHERE k.Stock_Item_Id = i.ItemId), 0) AS totqty,
                    IFNULL((SELECT s.ProdRate FROM Inv_SalesSub s WHERE s.ProductId = i.ItemId AND s.DelFlag = 1 ORDER BY s.SalesSubId DESC LIMIT 1), 0) AS LastSellingPrice,
                    IFNULL((SELECT s.ProdRate FROM Inv_SalesSub s JOIN Inv_SalesMain m ON m.SalesMainId = s.SalesMainId
                        WHERE s.ProductId = i.ItemId AND s.DelFlag = 1 AND m.CustId = @CustId ORDER BY s.SalesSubId DESC LIMIT 1), 0) AS CustLastSellingPrice,
                    IFNULL((SELECT st.Name FROM Mst_Customer c JOIN Mst_CustStatus st ON st.CustStatusId = c.CustStatusId WHERE c.CustId = @CustId), '') AS custstats,
                    (SELECT COUNT(*) FROM Inv_SalesSub s WHERE s.ProductId = i.ItemId AND s.DelFlag = 1 AND IFNULL(s.ImeiNo, '') <> '') AS iemistatus,
                    IFNULL((SELECT m.SalesType FROM Inv_SalesSub s JOIN Inv_SalesMain m ON m.SalesMainId = s.SalesMainId
                        WHERE s.ProductId = i.ItemId AND s.DelFlag = 1 AND m.CustId = @CustId ORDER BY s.SalesSubId DESC LIMIT 1), '') AS TransType
                FROM Mst_Item i WHERE i.ItemId = @ProductId", model);
        }

        /// <summary>Live delivery orders, one row each, with the invoice they came from and their packing (department, kind) if packed.</summary>
        public DataSet DeliveryNoSearch(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT o.DeliveryOrderNo AS DeliveryNo, o.SalesNo AS BillNo, o.SalesSeriesId AS BillSeriesId,
                    CAST(o.SalesNo AS TEXT) AS BillSlNo, o.InvDate AS CurDate, IFNULL(NULLIF(o.CustName, ''), IFNULL(c.CustName, '')) AS CustName,
                    o.DeptId, IFNULL(p.PHDeptId, 0) AS PHDeptId, IFNULL(d.DepartmentCode, '') AS DepartmentCode,
                    IFNULL(pd.DepartmentCode, '') AS PHDepCode, IFNULL(p.FlagType, '') AS FlagType
                FROM Inv_DeliveryOrderMain o LEFT JOIN Mst_Customer c ON c.CustId = o.CustId LEFT JOIN Mst_Department d ON d.DepartmentId = o.DeptId
                LEFT JOIN (SELECT DeliveryNo, MAX(PHDeptId) AS PHDeptId, MAX(FlagType) AS FlagType FROM Inv_PackingHistory WHERE DelFlag = 1
                    GROUP BY DeliveryNo) p ON p.DeliveryNo = o.DeliveryOrderNo
                LEFT JOIN Mst_Department pd ON pd.DepartmentId = p.PHDeptId
                WHERE o.DelFlag = 1 AND (@DeliveryOrderNo = 0 OR o.DeliveryOrderNo = @DeliveryOrderNo) AND (@CustId = 0 OR o.CustId = @CustId)
                ORDER BY o.DeliveryOrderNo DESC", model);
        }

        /// <summary>Lines of the live delivery orders, narrowed by item and customer, in the shape of the sales transactions.</summary>
        public DataSet DeliveryOrderTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Trans.Replace("m.BillSeriesId", "m.DoSeriesId AS BillSeriesId").Replace("m.BillSlNo", "m.DeliveryOrderNo AS BillSlNo")
                .Replace("IFNULL(m.GarageName, '')", "''") + @" FROM Inv_DeliveryOrderMain m
                JOIN Inv_DeliveryOrderSub s ON s.DeliveryOrderMainId = m.DeliveryOrderMainId AND s.DelFlag = 1
                LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_BillSeries b ON b.id = m.DoSeriesId
                LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId LEFT JOIN Mst_Location l ON l.LocationId = m.LocId
                LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId
                WHERE m.DelFlag = 1 AND (@ProductId = 0 OR s.ProductId = @ProductId) AND (@CustId = 0 OR m.CustId = @CustId)
                ORDER BY m.DeliveryOrderNo DESC", model);
        }

        /// <summary>Garages by name, each with the LPO and chassis number of the last live invoice (of the customer, if given) through it.</summary>
        public DataSet GarageNameSearch(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT g.GarageName, IFNULL(g.Address, '') AS Address, IFNULL(g.PhoneNumber, '') AS PhoneNumber,
                    IFNULL(m.LPONumber, '') AS LPONumber, IFNULL(m.ChassisNo, '') AS ChassisNo
                FROM Mst_Garage g LEFT JOIN Inv_SalesMain m ON m.SalesMainId = (SELECT MAX(x.SalesMainId) FROM Inv_SalesMain x
                    WHERE x.DelFlag = 1 AND x.GarageName = g.GarageName AND (@CustId = 0 OR x.CustId = @CustId))
                WHERE g.DelFlag = 1 AND g.GarageName LIKE '%' || IFNULL(@GarageName, '') || '%' ORDER BY g.GarageName", model);
        }

        /// <summary>Live invoice lines carrying an IMEI number, narrowed by IMEI (part), item and customer.</summary>
        public DataSet IMEISalesTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.BillSlNo AS BillNo, m.BillSlNo, IFNULL(b.BillDescription, '') AS BillDescription, m.InvDate,
                    s.ProdRate AS Price, s.ProdRate, " + CustoName + @", s.ProdQty AS Quantity, s.UnitName, IFNULL(cu.CurrencyName, '') AS CurrencyName,
                    s.ImeiNo AS IMEI_Number, s.ImeiNo" + InvoiceLines + @"AND IFNULL(s.ImeiNo, '') <> '' AND s.ImeiNo LIKE '%' || IFNULL(@ImeiNo, '') || '%'
                    AND (@ProductId = 0 OR s.ProductId = @ProductId) AND (@CustId = 0 OR m.CustId = @CustId) ORDER BY m.SalesMainId DESC", model);
        }

        /// <summary>The IMEI sales popup: the same lines as IMEISalesTransGetandGets.</summary>
        public DataSet IMEISalesTransPopup(SalesInvoiceModel model, string dbName)
        {
            return IMEISalesTransGetandGets(model, dbName);
        }

        /// <summary>Packing history lines (not location transfers) of a delivery or bill, for the copy print.</summary>
        public DataSet PackingHistoryCopyGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Packing + "AND IFNULL(p.FlagType, '') <> 'LT' ORDER BY p.PackingHistoryId", model);
        }

        /// <summary>Packing history lines (not location transfers) of a delivery or bill, with the item model columns.</summary>
        public DataSet PackingHistoryGetandGets(SalesInvoiceModel model, string dbName)
        {
            return PackingHistoryCopyGets(model, dbName);
        }

        /// <summary>Packing history lines of location transfers, with the source and destination location names.</summary>
        public DataSet PackingHistoryLTCopyGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Packing.Replace("SELECT p.*,", @"SELECT p.*, IFNULL(fl.LocationName, '') AS FLoc, IFNULL(tl.LocationName, '') AS TLoc,")
                .Replace("FROM Inv_PackingHistory p", @"FROM Inv_PackingHistory p LEFT JOIN Mst_Location fl ON fl.LocationId = p.FromLocation
                    LEFT JOIN Mst_Location tl ON tl.LocationId = p.ToLocation") + "AND p.FlagType = 'LT' ORDER BY p.PackingHistoryId", model);
        }

        /// <summary>Packings, one row per delivery number, with bill, date, customer, departments, kind and who entered it.</summary>
        public DataSet PackingHistoryView(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT p.DeliveryNo, CAST(p.BillSlNo AS INTEGER) AS BillNo, p.BillSeriesId, p.BillSlNo, p.CurDate, p.CustName, p.DeptId, p.PHDeptId,
                    p.DepartmentCode, IFNULL(pd.DepartmentCode, '') AS PHDepCode, IFNULL(p.FlagType, '') AS FlagType, IFNULL(p.EnteredBy, '') AS EnteredBy
                FROM (" + Packing + @") p LEFT JOIN Mst_Department pd ON pd.DepartmentId = p.PHDeptId
                GROUP BY p.DeliveryNo ORDER BY p.DeliveryNo DESC", model);
        }

        /// <summary>Lines of the live invoices, each repeating its header, narrowed by invoice id, series, number and customer.</summary>
        public DataSet SalesGetandGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT m.*, s.*, " + CustoName + ", " + Bins + @", IFNULL(d.DepartmentName, '') AS DepartmentName,
                    IFNULL(l.LocationName, '') AS LocationName, IFNULL(sm.FirstName, '') AS SalesMan, IFNULL(u.UserName, '') AS UserName,
                    IFNULL(j.JobCode, '') AS JobCode, s.SOSubId AS SoSubId, s.DOrdSubId AS DoSubId, IFNULL(i.HsnCode, '') AS hsncode,
                    IFNULL(i.Width, 0) AS width, IFNULL(i.Length, 0) AS length, IFNULL(i.Otherdescription, '') AS Otherdescription,
                    IFNULL(c.TRNNumber, '') AS TRNNumber, IFNULL(m.CashAdvance, 0) AS PdtCashAdvance, IFNULL(s.Batch, '') AS LOTNo, IFNULL(c.PhoneNumber, '') AS PhoneNumber, 0 AS ExcessAmt,
                    IFNULL(c.CreditLimit, 0) AS CreditLimit, IFNULL(m.CreatedAt, '') AS CurrentTime, IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag,
                    IFNULL(o.InvDate, '') AS Deldate, IFNULL(c.CustAccount, '') AS CustAccount, IFNULL(o.LPONumber, '') AS DoLPONumber, '' AS DailyPrice,
                    '' AS WeeklyPrice, '' AS MonthlyPrice1, '' AS AnnualPrice, IFNULL(i.Weight, 0) AS IWeight, IFNULL(m.CustPhnNew, '') AS CustPhnNoNew,
                    IFNULL(m.ChassisNo, '') AS ChassisNumber, IFNULL(e.Status, '') AS ExportStatus" + InvoiceLines.Replace("WHERE", @"LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId
                LEFT JOIN Mst_Users u ON u.UserId = m.UserId LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber
                LEFT JOIN Inv_DeliveryOrderMain o ON o.DeliveryOrderNo = m.DeliveryOrderNo AND m.DeliveryOrderNo <> 0 AND o.DelFlag = 1
                LEFT JOIN Inv_ExportSalesDoc e ON e.BillSeriesId = m.BillSeriesId AND e.BillSlNo = m.BillSlNo WHERE") + @"
                AND (@SalesMainId = 0 OR m.SalesMainId = @SalesMainId) AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId)
                AND (@BillSlNo = 0 OR m.BillSlNo = @BillSlNo) AND (@CustId = 0 OR m.CustId = @CustId) ORDER BY m.SalesMainId, s.SalesSubId", model);
        }

        /// <summary>Live invoices, one row each, for cash collection, narrowed by pay type, customer, series and date.</summary>
        public DataSet SalesGetandGetsCashCollection(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.BillSlNo, m.BillSeriesId, m.InvDate, " + CustoName + @"
                FROM Inv_SalesMain m LEFT JOIN Mst_Customer c ON c.CustId = m.CustId
                WHERE m.DelFlag = 1 AND (IFNULL(@PayType, '') = '' OR m.PayType = @PayType) AND (@CustId = 0 OR m.CustId = @CustId)
                  AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId) AND (IFNULL(@InvDate, '') = '' OR date(m.InvDate) = date(@InvDate))
                ORDER BY m.BillSeriesId, m.BillSlNo", model);
        }

        /// <summary>Lines of the live invoices, narrowed by item and customer, newest first.</summary>
        public DataSet SalesTransGetandGets(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, Trans + InvoiceLines + @"AND (@ProductId = 0 OR s.ProductId = @ProductId) AND (@CustId = 0 OR m.CustId = @CustId)
                ORDER BY m.SalesMainId DESC", model);
        }

        /// <summary>Live invoices, one row each, whose bill number starts with BillSlNoString, narrowed by series, customer and chassis number.</summary>
        public DataSet SerialNoSearch(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.BillSlNo, m.BillSeriesId, m.InvDate, m.CustId, " + CustoName + @", IFNULL(d.DepartmentCode, '') AS DepartmentCode,
                    m.DeptId, IFNULL(b.BillDescription, '') AS BillDescription, IFNULL(m.CustPhnNew, '') AS CustPhnNoNew,
                    IFNULL(m.ChassisNo, '') AS ChassisNumber, IFNULL(m.GarageName, '') AS GarageName
                FROM Inv_SalesMain m LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId
                LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId
                WHERE m.DelFlag = 1 AND CAST(m.BillSlNo AS TEXT) LIKE IFNULL(@BillSlNoString, '') || '%' AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId)
                  AND (@CustId = 0 OR m.CustId = @CustId) AND IFNULL(m.ChassisNo, '') LIKE '%' || IFNULL(@ChassisNo, '') || '%'
                ORDER BY m.SalesMainId DESC", model);
        }


        /// <summary>
        /// Live (not cancelled) sales invoices narrowed by BillSeriesId, BillSlNo, CustId and LocId (0 = all): one row
        /// per invoice, or with lines one row per line carrying its header.
        /// </summary>
        DataSet Invoices(SalesInvoiceModel model, string dbName, bool lines)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.SalesMainId, m.BillSeriesId, m.BillSlNo, IFNULL(b.BillDescription, '') AS BillDescription,
                m.PayType, m.LPONumber, m.InvTerms, m.DueDate, m.LocId, IFNULL(l.LocationName, '') AS LocationName, m.JobNumber,
                IFNULL(pj.JobCode, '') AS JobCode, m.CashAdvance AS PdtCashAdvance, m.BillDiscount AS bildisc, " +
                SalesOrderModel.TotalColumns + ", " + SalesOrderModel.NameColumns +
                (lines ? ", s.SalesSubId, s.LocnId, IFNULL(i.Weight, 0) AS IWeight, " + SalesOrderModel.AmountColumns + ", " + SalesOrderModel.LotItemColumns : "") +
                " FROM Inv_SalesMain m LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId" + SalesOrderModel.NameJoins + SalesOrderModel.PlaceJoins +
                (lines ? " JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId" + SalesOrderModel.ItemJoin : "") +
                @" WHERE m.DelFlag = 1 AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId) AND (@BillSlNo = 0 OR m.BillSlNo = @BillSlNo)
                AND (@CustId = 0 OR m.CustId = @CustId) AND (@LocId = 0 OR m.LocId = @LocId)
                ORDER BY m.BillSeriesId, m.BillSlNo" + (lines ? ", s.SalesSubId" : ""), model);
        }

        /// <summary>Stock (opening + in - out) of ProductId at each live location, or only at LocId when given, in location order.</summary>
        public DataSet GetQuantitybyLocation(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT l.LocationId, IFNULL(st.Stock_OpeningQty + st.Stock_InQty - st.Stock_OutQty, 0) AS Stock_TotLoseQty
                FROM Mst_Location l LEFT JOIN Inv_Stock st ON st.Stock_deptId = l.LocationId AND st.Stock_Item_Id = @ProductId
                WHERE l.DelFlag = 1 AND (@LocId = 0 OR l.LocationId = @LocId) ORDER BY l.LocationId", model);
        }

        /// <summary>Live sales invoices with their lines, one row per line, for a delivery order.</summary>
        public DataSet SalesGetandGetsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Lines of the live sales invoices (filters BillSeriesId, BillSlNo, CustId, LocId) with item cost, bins and weight.</summary>
        public DataSet SalesInvoiceGetProducts(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Lines of the live sales invoices for a delivery order.</summary>
        public DataSet SalesInvoiceGetProductsDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, true);
        }

        /// <summary>Headers of the live sales invoices with series, location, salesman, area, currency and job names.</summary>
        public DataSet SalesInvoiceRecall(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, false);
        }

        /// <summary>Headers of the sales invoices that can still be taken into a delivery order (live ones).</summary>
        public DataSet SalesInvoiceRecallDeliveryOrder(SalesInvoiceModel model, string dbName)
        {
            return Invoices(model, dbName, false);
        }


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
            return Invoice.Save(model, dbName, "Mobile", SavedLines, mustExist: true);
        }

        /// <summary>Saves a non-inventory invoice (its lines move no stock).</summary>
        public DataSet NonInvSalesInsert(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "NonInventory", SavedLines, 0);
        }

        /// <summary>Updates a non-inventory invoice (its lines replaced; no stock moves).</summary>
        public DataSet NonInvSalesUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "NonInventory", SavedLines, 0, true);
        }

        /// <summary>Saves a gas-trading invoice (BillSlNo 0) or updates the one numbered BillSlNo.</summary>
        public DataSet SalesGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "GasTrading", SavedLines);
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
            return Invoice.Save(model, dbName, "GasTrading", SavedLines, mustExist: true);
        }

        /// <summary>Saves a rent-car invoice (BillSlNo 0) or updates the one numbered BillSlNo.</summary>
        public DataSet SalesRentCarInsertandUpdate(DataTable model, string dbName)
        {
            return Invoice.Save(model, dbName, "RentCar", SavedLines);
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



        /// <summary>
        /// Live invoice lines with their header (m.*), names of its series, customer, location, salesman, area, currency,
        /// department, user and job, and item details; ProdQty is what is still returnable (sold less live returns) and
        /// Status 'Open' while some is, else 'Returned'. Narrowed by SalesMainId, series, number, customer, department.
        /// </summary>
        const string ReturnableLines = @"SELECT x.*, CASE WHEN x.ProdQty > 0 THEN 'Open' ELSE 'Returned' END AS Status FROM (
            SELECT m.*, " + IListSql.Names + @", IFNULL(sm.FirstName, '') AS SalesMan, IFNULL(a.Name, '') AS Name,
                IFNULL(cu.CurrencyName, '') AS CurrencyName, IFNULL(j.JobCode, '') AS JobCode, s.SalesSubId, s.ProductId, s.ProductCode,
                s.ProductDescr, s.UnitId, s.UnitName, s.ProdQty - " + IListSql.Returned + @" AS ProdQty, s.ProdRate, s.FcProdRate,
                s.ProdDisc, s.FcProdDisc, s.TaxableAmount, s.FCTaxableAmount, s.TaxPercent, s.TaxId, s.TaxAmount, s.FCTaxAmount, s.Amount,
                s.FCAmount, s.LocnId, s.AvgCost, s.SOSubId AS SoSubId, s.DOrdSubId AS DoSubId, IFNULL(s.ImeiNo, '') AS ImeiNo, s.DesignRate,
                IFNULL(s.Batch, '') AS LOTNo, IFNULL(m.CashAdvance, 0) AS PdtCashAdvance, m.BillDiscount AS bildisc, 0 AS ExcessAmt, IFNULL(i.HsnCode, '') AS hsncode,
                IFNULL(i.Width, 0) AS width, IFNULL(i.Length, 0) AS length, IFNULL(i.Otherdescription, '') AS Otherdescription,
                IFNULL(c.TRNNumber, '') AS TRNNumber, IFNULL(c.PhoneNumber, '') AS PhoneNumber, IFNULL(c.CreditLimit, 0) AS CreditLimit, " + IListSql.Bins + @"
            FROM Inv_SalesMain m JOIN Inv_SalesSub s ON s.SalesMainId = m.SalesMainId AND s.DelFlag = 1
                " + IListSql.Joins + @" LEFT JOIN Mst_Area a ON a.AreaId = m.AreaId LEFT JOIN Mst_Currency cu ON cu.Id = m.CurrencyId
                LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId
            WHERE m.DelFlag = 1 AND (@SalesMainId = 0 OR m.SalesMainId = @SalesMainId) AND (@BillSeriesId = 0 OR m.BillSeriesId = @BillSeriesId)
                AND (@BillSlNo = 0 OR m.BillSlNo = @BillSlNo) AND (@CustId = 0 OR m.CustId = @CustId) AND (@DeptId = 0 OR m.DeptId = @DeptId)
            ORDER BY m.SalesMainId, s.SalesSubId) x";

        /// <summary>Live enquiries, one row each, narrowed by period (InvDate..DueDate), customer, department and location.</summary>
        public DataSet CustomerEnquiryGetList(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_EnquiryMain", "m.EnquiryNo AS BillSlNo", "BillSeriesId", "Location", "", "", model);
        }

        /// <summary>Live delivery orders, one row each, narrowed like the enquiry list.</summary>
        public DataSet DeliveryOrderListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_DeliveryOrderMain", "m.DeliveryOrderNo AS BillSlNo", "DoSeriesId", "LocId", "", "", model);
        }

        /// <summary>Records items a customer asked for that were not sold (order bouncing), one row per line; Status 'Saved'.</summary>
        public DataSet OrderBouncingInsert(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                foreach (DataRow line in model.Rows)
                    SalesDocument.Insert(db, "Inv_OrderBouncing", line, new { BounceDate = SalesDocument.Now(), DelFlag = 1 });
                return db.Run("SELECT 'Saved' AS Status");
            });
        }

        /// <summary>The held (unsaved) sale lines of a customer (CustId, and DeptId unless 0), with stock at the line's location.</summary>
        public DataSet PrevoiusUnsavedProductofCustomer(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT t.BillSeriesId, t.BillSlNo, t.CustId, IFNULL(t.CustName, '') AS CustName, t.CurrencyId AS CurncyId,
                    t.CurrencyRate AS CurncyRate, t.DeptId, t.UserId, t.ProductId, t.ProductCode, t.ProductDescr, t.UnitId, t.UnitName, t.ProdQty,
                    t.ProdRate, t.FcProdRate, t.ProdDisc, t.FcProdDisc, t.TaxableAmount, t.FCTaxableAmount, t.TaxPercent, t.TaxId, t.TaxAmount,
                    t.FCTaxAmount, t.Amount, t.FCAmount, t.LocnId, t.AvgCost, t.OrderNo, t.DeliveryOrderNo, t.SOSubId AS SoSubId,
                    t.DOrdSubId AS DoSubId, IFNULL(i.Otherdescription, '') AS Otherdescription, IFNULL(t.Batch, '') AS LOTNo,
                    IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS Stock_Qty, IFNULL(t.CashAdvance, 0) AS PdtCashAdvance, " + IListSql.Bins + @",
                    IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag
                FROM Inv_TempSales t LEFT JOIN Mst_Item i ON i.ItemId = t.ProductId
                LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = t.ProductId AND k.Stock_deptId = IFNULL(NULLIF(t.LocnId, 0), t.LocId)
                WHERE t.CustId = @CustId AND (@DeptId = 0 OR t.DeptId = @DeptId) ORDER BY t.TempSalesId", model);
        }

        /// <summary>Live quotations (the current revision), one row each, narrowed like the enquiry list.</summary>
        public DataSet QuotationEntryListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_QuotationMain", "m.QuotationNo AS BillSlNo", "BillSeriesId", "Location", "", "", model);
        }

        /// <summary>Lines of live invoices for a sales return, each with its header and what is still returnable.</summary>
        public DataSet SalesGetandGetsSalesretun(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, ReturnableLines, model);
        }

        /// <summary>Live invoices, one row each, narrowed like the enquiry list.</summary>
        public DataSet SalesInvoiceGetList(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesMain", "m.BillSlNo, IFNULL(m.LPONumber, '') AS LPONumber", "BillSeriesId", "LocId",
                ", IFNULL(m.ChassisNo, '') AS ChassisNumber, IFNULL(m.PayType, '') AS Payterms", "", model);
        }

        /// <summary>The still returnable lines of live invoices (ProdQty = sold less returned).</summary>
        public DataSet SalesInvoiceGetProductsSalesReturn(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT * FROM (" + ReturnableLines + ") WHERE ProdQty > 0", model);
        }

        /// <summary>Live invoices that still have something to return, one row each (header fields).</summary>
        public DataSet SalesInvoiceRecallSalesreturn(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT * FROM (" + ReturnableLines + ") WHERE ProdQty > 0 GROUP BY SalesMainId ORDER BY SalesMainId", model);
        }

        /// <summary>Live sales orders, one row each, narrowed like the enquiry list.</summary>
        public DataSet SalesOrderListView(SalesInvoiceModel model, string dbName)
        {
            return IListSql.Fill(dbName, "Inv_SalesOrderMain", "m.OrderNo AS BillSlNo", "BillSeriesId", "LocId", "", "", model);
        }

        /// <summary>Drops the held sale of a customer (CustId, and DeptId unless 0); Status 'Deleted'.</summary>
        public DataSet TemporarySalesDelete(SalesInvoiceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"DELETE FROM Inv_TempSales WHERE CustId = @CustId AND (@DeptId = 0 OR DeptId = @DeptId);
                SELECT 'Deleted' AS Status", model);
        }

    }
}
