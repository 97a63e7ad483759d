using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class SalesInvoiceModel
    {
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
                    IFNULL(c.TRNNumber, '') AS TRNNumber, 0 AS PdtCashAdvance, '' AS LOTNo, IFNULL(c.PhoneNumber, '') AS PhoneNumber, 0 AS ExcessAmt,
                    IFNULL(c.CreditLimit, 0) AS CreditLimit, IFNULL(m.CreatedAt, '') AS CurrentTime, IFNULL(i.BelowCostFlag, 0) AS BelowCostFlag,
                    '' AS Deldate, IFNULL(c.CustAccount, '') AS CustAccount, IFNULL(o.LPONumber, '') AS DoLPONumber, '' AS DailyPrice,
                    '' AS WeeklyPrice, '' AS MonthlyPrice1, '' AS AnnualPrice, IFNULL(i.Weight, 0) AS IWeight, IFNULL(m.CustPhnNew, '') AS CustPhnNoNew,
                    IFNULL(m.ChassisNo, '') AS ChassisNumber, '' AS ExportStatus" + InvoiceLines.Replace("WHERE", @"LEFT JOIN Mst_Item i ON i.ItemId = s.ProductId
                LEFT JOIN Mst_Users u ON u.UserId = m.UserId LEFT JOIN Mst_ProjectJob j ON j.ProjectJobId = m.JobNumber
                LEFT JOIN Inv_DeliveryOrderMain o ON o.DeliveryOrderNo = m.DeliveryOrderNo AND m.DeliveryOrderNo <> 0 AND o.DelFlag = 1 WHERE") + @"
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
    }
}
