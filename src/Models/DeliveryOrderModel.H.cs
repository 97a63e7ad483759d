using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class DeliveryOrderModel
    {
        static readonly DocumentTables OrderTables = new DocumentTables
        {
            Main = "Inv_DeliveryOrderMain", Sub = "Inv_DeliveryOrderSub", MainId = "DeliveryOrderMainId", No = "DeliveryOrderNo",
            Series = "DoSeriesId", InputNo = "DeliveryOrderNo", BillType = "DeliveryOrder", Result = "DeliveryOrderNo",
            Zero = new[] { "SalesNo", "SaleSubId", "SordSubId", "RoundGrandTotal", "RoundFCGrandTotal" },
            MainCols = new[] { "DeliveryOrderNo", "DoSeriesId", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "VehicleId",
                "ExpectedDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "DriverId", "GrandTotal", "RoundGrandTotal",
                "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax",
                "Remarks", "DeptId", "UserId", "QtnNo", "OrderNo", "SalesNo", "SalesSeriesId=BillSeriesId" },
            SubCols = new[] { "DeliveryOrderNo", "ProductId", "ProductCode", "ProductDescr", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate",
                "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount",
                "FCAmount", "LocnId", "SaleSubId", "SordSubId" }
        };

        /// <summary>
        /// Cancels the live delivery order numbered DeliveryOrderNo: marks it and its lines DelFlag 0, gives their stock
        /// back and frees the sales order lines it delivered. Answers Status 'Cancelled' and DeliveryOrderNo.
        /// </summary>
        public DataSet DeliveryOrderCancel(DeliveryOrderModel model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                object id = db.Scalar("SELECT DeliveryOrderMainId FROM Inv_DeliveryOrderMain WHERE DelFlag = 1 AND DeliveryOrderNo = @DeliveryOrderNo", model);
                if (id == null) return db.Run("SELECT 'Not Found' AS Status, @DeliveryOrderNo AS DeliveryOrderNo", model);
                DocumentStore.MoveLines(db, OrderTables, Convert.ToInt64(id), true);
                return db.Run(@"UPDATE Inv_SalesOrderSub SET DOStatus = 0 WHERE SalesOrderSubId IN
                        (SELECT SordSubId FROM Inv_DeliveryOrderSub WHERE DeliveryOrderMainId = @id);
                    UPDATE Inv_DeliveryOrderSub SET DelFlag = 0 WHERE DeliveryOrderMainId = @id;
                    UPDATE Inv_DeliveryOrderMain SET DelFlag = 0 WHERE DeliveryOrderMainId = @id;
                    SELECT 'Cancelled' AS Status, @DeliveryOrderNo AS DeliveryOrderNo", model, new { id });
            });
        }

        /// <summary>Saves a gas-trading delivery order (DeliveryOrderNo 0) or updates the one of that number; its lines take stock out.</summary>
        public DataSet DeliveryOrderGasTradingInsertandUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, OrderTables, Convert.ToDecimal(model.Rows[0]["DeliveryOrderNo"]) != 0, new { });
        }

        /// <summary>Updates the gas-trading delivery order numbered DeliveryOrderNo, moving its stock again.</summary>
        public DataSet DeliveryOrderGasTradingUpdate(DataTable model, string dbName)
        {
            return DocumentStore.Save(dbName, model, OrderTables, true, new { });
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
                    m.DriverId, m.GrandTotal, m.Remarks, m.DeptId, m.UserId, s.ProductId, s.ProductCode, s.ProductDescr, s.UnitId, s.ProdQty,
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
