using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DeliveryOrderModel
    {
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
        /// back. Each line takes its quantity out of stock at its location (LocnId, else the header's LocId) and
        /// marks the sales order line it came from as delivered. Answers Status and DeliveryOrderNo.
        /// </summary>
        public DataSet DeliveryOrderInsertandUpdate(DataTable model, string dbName)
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
                    foreach (DataRow old in db.Run("SELECT ProductId, LocnId, ProdQty FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId",
                        new { mainId }).Tables[0].Rows)
                        StockLedger.Move(db, old["ProductId"], old["LocnId"], Convert.ToDecimal(old["ProdQty"]), 0);
                    db.Run(@"UPDATE Inv_SalesOrderSub SET DOStatus = 0 WHERE SalesOrderSubId IN
                            (SELECT SordSubId FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId);
                        DELETE FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId;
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
                    StockLedger.Move(db, line["ProductId"], loc, 0, Convert.ToDecimal(line["ProdQty"]));
                }
                return db.Run(@"UPDATE Inv_SalesOrderSub SET DOStatus = 1 WHERE SalesOrderSubId IN
                        (SELECT SordSubId FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @mainId);
                    UPDATE Inv_SalesOrderMain SET DOStatus = EXISTS (SELECT 1 FROM Inv_SalesOrderSub o
                        WHERE o.SalesOrderMainId = Inv_SalesOrderMain.SalesOrderMainId AND o.DOStatus = 1);
                    SELECT @status AS Status, @no AS DeliveryOrderNo", new { mainId, status, no });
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
    }
}
