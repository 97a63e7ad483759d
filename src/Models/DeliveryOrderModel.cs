using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class DeliveryOrderModel
    {
        public decimal Amount { get; set; }
        public string Area { get; set; }
        public int AreaId { get; set; }
        public string Attention { get; set; }
        public decimal AvgCost { get; set; }
        public int BelowCostFlag { get; set; }
        public int BillSeriesId { get; set; }
        public int BillSlNo { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string Currency { get; set; }
        public int CurrencyId { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CurrentReading { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public int DeliveryOrderMainId { get; set; }
        public int DeliveryOrderNo { get; set; }
        public int DeliveryOrderSubId { get; set; }
        public int DeptId { get; set; }
        public int DriverId { get; set; }
        public string ExpectedDate { get; set; }
        public decimal FCAmount { get; set; }
        public decimal FCGrandTotal { get; set; }
        public decimal FcProdDisc { get; set; }
        public decimal FcProdRate { get; set; }
        public decimal FCTaxableAmount { get; set; }
        public decimal FCTaxAmount { get; set; }
        public decimal FCTotalDiscount { get; set; }
        public decimal FCTotTax { get; set; }
        public decimal FCTotTaxable { get; set; }
        public decimal GrandTotal { get; set; }
        public string InvDate { get; set; }
        public string JobCode { get; set; }
        public string Location { get; set; }
        public int LocId { get; set; }
        public int LocnId { get; set; }
        public string LOTNo { get; set; }
        public string LPONumber { get; set; }
        public int OrderNo { get; set; }
        public string PayType { get; set; }
        public string PhoneNumber { get; set; }
        public string PrevReading { get; set; }
        public decimal ProdDisc { get; set; }
        public decimal ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string QtnNo { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string SalesMan { get; set; }
        public int SalesManId { get; set; }
        public string SalesNo { get; set; }
        public int SalesOrderSubId { get; set; }
        public string SaleSubId { get; set; }
        public string SordSubId { get; set; }
        public string Status { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }
        public int VehicleId { get; set; }


        /// <summary>Header columns of a delivery order m, under the names the controllers read.</summary>
        const string HeaderColumns = @"m.DeliveryOrderNo, m.DeliveryOrderMainId, m.OrderNo, m.PayType, m.LPONumber, m.VehicleId,
            m.ExpectedDate, m.LocId, m.DriverId, " + SalesOrderModel.TotalColumns;

        /// <summary>Line columns of a delivery order line s (with its item i).</summary>
        const string LineColumns = "s.DeliveryOrderSubId, s.LocnId, " + SalesOrderModel.AmountColumns + ", " + SalesOrderModel.ItemColumns;

        /// <summary>Live delivery orders narrowed by the model's DeliveryOrderNo, CustId and LocId (0 = all).</summary>
        const string Filter = @" WHERE m.DelFlag = 1 AND (@DeliveryOrderNo = 0 OR m.DeliveryOrderNo = @DeliveryOrderNo)
            AND (@CustId = 0 OR m.CustId = @CustId) AND (@LocId = 0 OR m.LocId = @LocId)";

        const string Lines = " JOIN Inv_DeliveryOrderSub s ON s.DeliveryOrderMainId = m.DeliveryOrderMainId" + SalesOrderModel.ItemJoin;

        /// <summary>
        /// Saves a delivery order (header repeated on each line): DeliveryOrderNo 0 numbers a new one from the
        /// DeliveryOrder series, otherwise the live order of that number is updated and its old lines' stock given
        /// back. Each line not taken from an invoice line (SaleSubId 0; the invoice moved its stock) takes its quantity
        /// out of stock at its location (LocnId, else the header's LocId); each marks the sales order line it came from
        /// as delivered. Answers Status and DeliveryOrderNo.
        /// </summary>
        public DataSet DeliveryOrderInsertandUpdate(DataTable model, string dbName)
        {
            return Save(model, dbName, "SELECT @status AS Status, @no AS DeliveryOrderNo", false);
        }

        /// <summary>
        /// The delivery order save above, answering with answerSql (@status, @no, @mainId); with mustExist a
        /// DeliveryOrderNo of 0 throws instead of numbering a new order.
        /// </summary>
        static DataSet Save(DataTable model, string dbName, string answerSql, bool mustExist)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = model.Rows[0];
                foreach (DataRow r in model.Rows)
                    foreach (string c in new[] { "SalesNo", "SaleSubId", "SordSubId", "RoundGrandTotal", "RoundFCGrandTotal" })
                        if (r[c].ToString() == "") r[c] = "0";
                int no = Convert.ToInt32(head["DeliveryOrderNo"]);
                string status = "Updated";
                object mainId;
                if (no == 0 && mustExist) throw new InvalidOperationException("No delivery order number to update");
                if (no == 0)
                {
                    int seriesId;
                    no = StockLedger.NextNumber(db, 0, "DeliveryOrder", out seriesId);
                    mainId = db.Scalar(@"INSERT INTO Inv_DeliveryOrderMain (DeliveryOrderNo, DoSeriesId, PayType, LPONumber, CustId, CustName,
                        CustAddress, InvDate, VehicleId, ExpectedDate, LocId, SalesManId, AreaId, CurrencyId, CurrencyRate, DriverId, GrandTotal,
                        RoundGrandTotal, FCGrandTotal, RoundFCGrandTotal, TotalDiscount, FCTotalDiscount, TotalTaxable, FCTotTaxable, TotalTax,
                        FCTotTax, Remarks, DeptId, UserId, QtnNo, OrderNo, SalesNo, SalesSeriesId)
                        VALUES (@No, @SeriesId, @PayType, @LPONumber, @CustId, @CustName, @CustAddress, @InvDate, @VehicleId, @ExpectedDate, @LocId,
                        @SalesManId, @AreaId, @CurrencyId, @CurrencyRate, @DriverId, @GrandTotal, @RoundGrandTotal, @FCGrandTotal,
                        @RoundFCGrandTotal, @TotalDiscount, @FCTotalDiscount, @TotalTaxable, @FCTotTaxable, @TotalTax, @FCTotTax, @Remarks,
                        @DeptId, @UserId, @QtnNo, @OrderNo, @SalesNo, @BillSeriesId);
                        SELECT last_insert_rowid()", head, new { No = no, SeriesId = seriesId });
                    status = "Saved";
                }
                else
                {
                    mainId = db.Scalar("SELECT DeliveryOrderMainId FROM Inv_DeliveryOrderMain WHERE DeliveryOrderNo = @no AND DelFlag = 1", new { no });
                    if (mainId == null) throw new InvalidOperationException("No live delivery order " + no);
                    Undo(db, mainId);
                    db.Run(@"DELETE FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId;
                        UPDATE Inv_DeliveryOrderMain SET PayType = @PayType, LPONumber = @LPONumber, CustId = @CustId, CustName = @CustName,
                        CustAddress = @CustAddress, InvDate = @InvDate, VehicleId = @VehicleId, ExpectedDate = @ExpectedDate, LocId = @LocId,
                        SalesManId = @SalesManId, AreaId = @AreaId, CurrencyId = @CurrencyId, CurrencyRate = @CurrencyRate, DriverId = @DriverId,
                        GrandTotal = @GrandTotal, RoundGrandTotal = @RoundGrandTotal, FCGrandTotal = @FCGrandTotal, RoundFCGrandTotal = @RoundFCGrandTotal,
                        TotalDiscount = @TotalDiscount, FCTotalDiscount = @FCTotalDiscount, TotalTaxable = @TotalTaxable, FCTotTaxable = @FCTotTaxable,
                        TotalTax = @TotalTax, FCTotTax = @FCTotTax, Remarks = @Remarks, DeptId = @DeptId, UserId = @UserId, QtnNo = @QtnNo,
                        OrderNo = @OrderNo, SalesNo = @SalesNo, SalesSeriesId = @BillSeriesId
                        WHERE DeliveryOrderMainId = @mainId", head, new { mainId });
                }
                foreach (DataRow line in model.Rows)
                {
                    int loc = Convert.ToInt32(line["LocnId"]) > 0 ? Convert.ToInt32(line["LocnId"]) : Convert.ToInt32(head["LocId"]);
                    db.Run(@"INSERT INTO Inv_DeliveryOrderSub (DeliveryOrderMainId, DeliveryOrderNo, ProductId, ProductCode, ProductDescr, UnitId,
                        UnitName, ProdQty, ProdRate, FcProdRate, ProdDisc, FcProdDisc, TaxableAmount, FCTaxableAmount, TaxId, TaxPercent, TaxAmount,
                        FCTaxAmount, Amount, FCAmount, LocnId, SaleSubId, SordSubId)
                        VALUES (@mainId, @no, @ProductId, @ProductCode, @ProductDescr, @UnitId, @UnitName, @ProdQty, @ProdRate, @FcProdRate,
                        @ProdDisc, @FcProdDisc, @TaxableAmount, @FCTaxableAmount, @TaxId, @TaxPercent, @TaxAmount, @FCTaxAmount, @Amount,
                        @FCAmount, @loc, @SaleSubId, @SordSubId)", line, new { mainId, no, loc });
                    if (Convert.ToInt32(line["SaleSubId"]) == 0) StockLedger.Move(db, line["ProductId"], loc, 0, Convert.ToDecimal(line["ProdQty"]));
                }
                return db.Run(@"UPDATE Inv_SalesOrderSub SET DOStatus = 1 WHERE SalesOrderSubId IN
                        (SELECT SordSubId FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId);
                    UPDATE Inv_SalesOrderMain SET DOStatus = EXISTS (SELECT 1 FROM Inv_SalesOrderSub o
                        WHERE o.SalesOrderMainId = Inv_SalesOrderMain.SalesOrderMainId AND o.DOStatus = 1);
                    " + answerSql, new { mainId, status, no });
            });
        }

        /// <summary>
        /// Live delivery orders with their lines, one row per line (filters DeliveryOrderNo, CustId, LocId), with
        /// the invoice and sales order they came from, the quantity of each line already invoiced and the
        /// location's meter readings.
        /// </summary>
        public DataSet DeliveryOrderGetandGets(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT " + HeaderColumns + ", " + LineColumns + @", s.SordSubId AS sordsubid, s.SaleSubId,
                m.SalesSeriesId AS SalesSereiesNo, m.SalesNo, " + InvoicedQty + @" AS Deliveryqtysinv, l.CurrentReading, l.PrevReading
                FROM Inv_DeliveryOrderMain m" + Lines + " LEFT JOIN Mst_Location l ON l.LocationId = m.LocId" + Filter +
                " ORDER BY m.DeliveryOrderNo, s.DeliveryOrderSubId", model);
        }

        /// <summary>Quantity of the line s already taken into live sales invoices.</summary>
        const string InvoicedQty = @"CAST(IFNULL((SELECT SUM(ss.ProdQty) FROM Inv_SalesSub ss JOIN Inv_SalesMain sm ON sm.SalesMainId = ss.SalesMainId
            WHERE ss.DOrdSubId = s.DeliveryOrderSubId AND sm.DelFlag = 1), 0) AS INTEGER)";

        /// <summary>Number, date and customer of the live delivery orders (filters DeliveryOrderNo, CustId, LocId), newest first.</summary>
        public DataSet DeliveryOrderNoSearch(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT m.DeliveryOrderNo, m.InvDate, m.CustId, m.CustName AS CustoName FROM Inv_DeliveryOrderMain m" +
                Filter + " ORDER BY m.DeliveryOrderNo DESC", model);
        }

        /// <summary>
        /// Headers of the live delivery orders that can be recalled into a sales invoice (filters DeliveryOrderNo,
        /// CustId, LocId), with salesman, area and currency names, the order's date as Deldate and its LPO as DoLPONumber.
        /// </summary>
        public DataSet DeliveryOrderRecallSalesInv(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT " + HeaderColumns + ", " + SalesOrderModel.NameColumns +
                @", m.InvDate AS Deldate, m.LPONumber AS DoLPONumber FROM Inv_DeliveryOrderMain m" + SalesOrderModel.NameJoins + Filter +
                " ORDER BY m.DeliveryOrderNo", model);
        }

        /// <summary>Live delivery orders with their lines, one row per line, for pulling into a sales invoice.</summary>
        public DataSet DeliveryOrderGetandGetsSalesInv(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT " + HeaderColumns + ", " + LineColumns + ", " + SalesOrderModel.PhoneColumn +
                " FROM Inv_DeliveryOrderMain m" + Lines + SalesOrderModel.PhoneJoin + Filter + " ORDER BY m.DeliveryOrderNo, s.DeliveryOrderSubId", model);
        }

        /// <summary>Lines of the live delivery orders (filters as above), each with its order's date (Deldate) and LPO (DoLPONumber).</summary>
        public DataSet DeliveryOrderGetProductsSalesInv(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT m.DeliveryOrderNo, " + LineColumns +
                @", m.InvDate AS Deldate, m.LPONumber AS DoLPONumber FROM Inv_DeliveryOrderMain m" + Lines + Filter +
                " ORDER BY m.DeliveryOrderNo, s.DeliveryOrderSubId", model);
        }


        /// <summary>
        /// Cancels the live delivery order numbered DeliveryOrderNo: marks it and its lines DelFlag 0, gives back the stock
        /// of the lines not taken from an invoice line, and frees the sales order lines it delivered. Answers Status 'Cancelled' and DeliveryOrderNo.
        /// </summary>
        public DataSet DeliveryOrderCancel(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                object id = db.Scalar("SELECT DeliveryOrderMainId FROM Inv_DeliveryOrderMain WHERE DelFlag = 1 AND DeliveryOrderNo = @DeliveryOrderNo", model);
                if (id == null) return db.Run("SELECT 'Not Found' AS Status, @DeliveryOrderNo AS DeliveryOrderNo", model);
                Undo(db, id);
                return db.Run(@"UPDATE Inv_DeliveryOrderSub SET DelFlag = 0 WHERE DeliveryOrderMainId = @id;
                    UPDATE Inv_DeliveryOrderMain SET DelFlag = 0 WHERE DeliveryOrderMainId = @id;
                    SELECT 'Cancelled' AS Status, @DeliveryOrderNo AS DeliveryOrderNo", model, new { id });
            });
        }

        /// <summary>
        /// Undoes what the lines of delivery order mainId did: gives back the stock of those not taken from an invoice line,
        /// and frees the sales order lines they delivered.
        /// </summary>
        static void Undo(SqlHelper db, object mainId)
        {
            foreach (DataRow line in db.Run("SELECT ProductId, LocnId, ProdQty FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId AND SaleSubId = 0",
                new { mainId }).Tables[0].Rows)
                StockLedger.Move(db, line["ProductId"], line["LocnId"], Convert.ToDecimal(line["ProdQty"]), 0);
            db.Run(@"UPDATE Inv_SalesOrderSub SET DOStatus = 0 WHERE SalesOrderSubId IN
                (SELECT SordSubId FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId)", new { mainId });
        }

        /// <summary>The answer of a gas-trading delivery order save: per line the Status, the number, and the stock left at its location.</summary>
        const string GasTradingAnswer = @"SELECT @status AS Status, @no AS DeliveryOrderNo, s.ProductCode, s.ProductDescr,
            IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS TotalQty, IFNULL(l.LocationName, '') AS LocationName
            FROM Inv_DeliveryOrderSub s LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = s.ProductId AND k.Stock_deptId = s.LocnId
            LEFT JOIN Mst_Location l ON l.LocationId = s.LocnId WHERE s.DeliveryOrderMainId = @mainId ORDER BY s.DeliveryOrderSubId";

        /// <summary>Saves a gas-trading delivery order (DeliveryOrderNo 0) or updates the one of that number; its lines take stock out.</summary>
        public DataSet DeliveryOrderGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            return Save(model, dbName, GasTradingAnswer, false);
        }

        /// <summary>Updates the gas-trading delivery order numbered DeliveryOrderNo, moving its stock again.</summary>
        public DataSet DeliveryOrderGasTradingUpdate(DataTable model, string dbName)
        {
            return Save(model, dbName, GasTradingAnswer, true);
        }

        /// <summary>
        /// Live packing lists with their lines, one row per line; DeliveryOrderNo (the packing list number),
        /// DeliveryOrderMainId, CustId and DeptId narrow them. NetWt, GrossWt, MeasureQty and CartNo come back as
        /// saved; Deliveryqtysinv is the quantity of the invoice line packed.
        /// </summary>
        public DataSet PackingListGetandGets(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.PackingListNo, m.PackingListMainId, m.PayType, m.LPONumber, m.CustId, m.CustAddress,
                    m.CustName AS CustoName, m.InvDate, m.VehicleId, m.ExpectedDate, m.LocId, m.SalesManId, m.AreaId, m.CurrencyId, m.CurrencyRate,
                    m.DriverId, m.GrandTotal, m.FCGrandTotal, m.Remarks, m.DeptId, m.UserId, s.ProductId, s.ProductCode, s.ProductDescr, s.UnitId, s.ProdQty,
                    s.NetWt, s.GrossWt, s.MeasureQty, s.LocnId, s.SaleSubId, s.SalesSereiesNo, s.SalesNo, s.CartNo,
                    CAST(IFNULL((SELECT ss.ProdQty FROM Inv_SalesSub ss WHERE ss.SalesSubId = s.SaleSubId), 0) AS INTEGER) AS Deliveryqtysinv
                FROM Inv_PackingListMain m JOIN Inv_PackingListSub s ON s.PackingListMainId = m.PackingListMainId" + PackingFilter + @"
                ORDER BY m.PackingListNo, s.PackingListSubId", model);
        }

        const string PackingFilter = @" WHERE m.DelFlag = 1 AND (@DeliveryOrderNo = 0 OR m.PackingListNo = @DeliveryOrderNo)
            AND (@DeliveryOrderMainId = 0 OR m.PackingListMainId = @DeliveryOrderMainId) AND (@CustId = 0 OR m.CustId = @CustId)
            AND (@DeptId = 0 OR m.DeptId = @DeptId)";

        /// <summary>
        /// Saves a packing list (header repeated on each line; the lines' ProdRate, ProdDisc, TaxableAmount and UnitName carry
        /// net weight, gross weight, measure and carton number; BillSeriesId/SalesNo/SaleSubId the invoice line packed):
        /// DeliveryOrderNo 0 numbers a new one from the PackingList series, otherwise that list's lines are replaced.
        /// Moves no stock. Answers Status and DeliveryOrderNo (the packing list number).
        /// </summary>
        public DataSet PackingListInsertandUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = model.Rows[0];
                int no = Convert.ToInt32(Convert.ToDecimal(head["DeliveryOrderNo"]));
                object id;
                if (no == 0)
                {
                    int seriesId;
                    no = StockLedger.NextNumber(db, 0, "PackingList", out seriesId);
                    id = db.Scalar(@"INSERT INTO Inv_PackingListMain (PackingListNo, PackingSeriesId, PayType, LPONumber, CustId, CustName, CustAddress,
                            InvDate, VehicleId, ExpectedDate, LocId, SalesManId, AreaId, CurrencyId, CurrencyRate, DriverId, GrandTotal, FCGrandTotal,
                            Remarks, DeptId, UserId)
                        VALUES (@no, @seriesId, @PayType, @LPONumber, @CustId, @CustName, @CustAddress, @InvDate, @VehicleId, @ExpectedDate, @LocId,
                            @SalesManId, @AreaId, @CurrencyId, @CurrencyRate, @DriverId, @GrandTotal, @FCGrandTotal, @Remarks, @DeptId, @UserId);
                        SELECT last_insert_rowid()", head, new { no, seriesId });
                }
                else
                {
                    id = db.Scalar("SELECT PackingListMainId FROM Inv_PackingListMain WHERE DelFlag = 1 AND PackingListNo = @no", new { no });
                    if (id == null) throw new InvalidOperationException("No live packing list " + no);
                    db.Run(@"UPDATE Inv_PackingListMain SET PayType = @PayType, LPONumber = @LPONumber, CustId = @CustId, CustName = @CustName,
                            CustAddress = @CustAddress, InvDate = @InvDate, VehicleId = @VehicleId, ExpectedDate = @ExpectedDate, LocId = @LocId,
                            SalesManId = @SalesManId, AreaId = @AreaId, CurrencyId = @CurrencyId, CurrencyRate = @CurrencyRate, DriverId = @DriverId,
                            GrandTotal = @GrandTotal, FCGrandTotal = @FCGrandTotal, Remarks = @Remarks, DeptId = @DeptId, UserId = @UserId
                        WHERE PackingListMainId = @id;
                        DELETE FROM Inv_PackingListSub WHERE PackingListMainId = @id", head, new { id });
                }
                foreach (DataRow line in model.Rows)
                    db.Run(@"INSERT INTO Inv_PackingListSub (PackingListMainId, ProductId, ProductCode, ProductDescr, UnitId, CartNo, ProdQty, NetWt,
                            GrossWt, MeasureQty, LocnId, SaleSubId, SalesSereiesNo, SalesNo)
                        VALUES (@id, @ProductId, @ProductCode, @ProductDescr, @UnitId, @UnitName, @ProdQty, @ProdRate, @ProdDisc, @TaxableAmount,
                            @LocnId, @SaleSubId, @BillSeriesId, IFNULL(NULLIF(@SalesNo, ''), 0))", line, new { id });
                return db.Run("SELECT @Status AS Status, @no AS DeliveryOrderNo",
                    new { Status = Convert.ToDecimal(head["DeliveryOrderNo"]) == 0 ? "Saved" : "Updated", no });
            });
        }

        /// <summary>Live packing lists (number, date, customer, department); DeliveryOrderNo, DeliveryOrderMainId, CustId and DeptId narrow them.</summary>
        public DataSet PackingListNoSearch(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, "SELECT m.PackingListNo, m.InvDate, m.CustId, m.CustName AS CustoName, m.DeptId FROM Inv_PackingListMain m"
                + PackingFilter + " ORDER BY m.PackingListNo DESC", model);
        }

        /// <summary>
        /// Live packing lists with location, department, salesman (FirstName) and user names; DeliveryOrderNo,
        /// DeliveryOrderMainId, CustId and DeptId narrow them. BillSlNo is the packing list number.
        /// </summary>
        public DataSet PackingListView(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT m.PackingListNo AS BillSlNo, m.InvDate, m.CustName AS CustoName, m.CustAddress, m.LocId,
                    IFNULL(l.LocationName, '') AS LocationName, m.DeptId, IFNULL(d.DepartmentName, '') AS DepartmentName, m.UserId, m.GrandTotal,
                    m.SalesManId AS SalesmanId, IFNULL(sm.FirstName, '') AS FirstName, IFNULL(u.UserName, '') AS UserName
                FROM Inv_PackingListMain m
                LEFT JOIN Mst_Location l ON l.LocationId = m.LocId
                LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId
                LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId
                LEFT JOIN Mst_Users u ON u.UserId = m.UserId" + PackingFilter + " ORDER BY m.PackingListNo", model);
        }

    }
}
