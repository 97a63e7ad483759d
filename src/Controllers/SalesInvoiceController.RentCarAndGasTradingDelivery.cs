/*
 * Exposes four POST actions that pass rent-car invoice and gas-trading delivery order data to
 * model methods and return rows of the resulting DataSet as JSON. The three batch actions turn a
 * posted list of models into a DataTable. Its column names are listed explicitly, and each row's
 * values are added in that same position order. That table and the controller's dbName are then
 * handed to a method on a model instance. The cancel action passes one posted model straight
 * through instead. Every action reads the first table of the returned DataSet into fresh models
 * and answers with data plus a Success flag; any exception turns Success false but keeps the rows
 * already read.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.SessionState;
using RENRALIN.Models;
using System.Data;
using System.Data.SqlClient;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Saves a batch of rent-car invoice lines. Each posted line becomes one row of a
        /// DataTable, and the whole table goes to SalesInvoiceModel.SalesRentCarInsertandUpdate in
        /// a single call. The returned rows (status, serial number, product, total quantity,
        /// location and time) are sent back as JSON.
        /// </summary>
        [HttpPost]
        public JsonResult SalesRentCarInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // One instance is reused for every line. After the loop it holds the last line's
            // values, and it is the object whose SalesRentCarInsertandUpdate is called below. If
            // the list is empty, it is still a blank new instance.
            SalesInvoiceModel salesInvoice = new SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Results are collected here, outside the try block, so the catch can still return
            // whatever rows were converted before a failure.
            List<SalesInvoiceModel> salesinvoiceList = new List<SalesInvoiceModel>();
            try
            {
                // The order of these names is a contract with the Rows.Add call below, because
                // values are matched to columns by position and not by name. Note that the column
                // named AverageCost receives the AvgCost property; the receiving method sees only
                // the column name.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "GarageName", "GaragePhone", "Email", "AgreementNo", "FractionQty", "CalcQty");
                // A null list throws NullReferenceException here, which the catch turns into
                // Success false with empty data. An empty list adds no rows, so a zero-row table
                // is still passed on.
                foreach (SalesInvoiceModel sales in SalesInvoiceModel)
                {
                    // Every property that goes into the row is overwritten on each pass, so no
                    // value from an earlier line can carry into a later row. The posted objects
                    // themselves are only read.
                    salesInvoice.ProductId = sales.ProductId;
                    salesInvoice.ProductCode = sales.ProductCode;
                    salesInvoice.ProductDescr = sales.ProductDescr;
                    salesInvoice.BillSeriesId = sales.BillSeriesId;
                    salesInvoice.BillSlNo = sales.BillSlNo;
                    salesInvoice.UnitId = sales.UnitId;
                    salesInvoice.UnitName = sales.UnitName;
                    salesInvoice.ProdQty = sales.ProdQty;
                    salesInvoice.ProdRate = sales.ProdRate;
                    salesInvoice.FcProdRate = sales.FcProdRate;
                    salesInvoice.ProdDisc = sales.ProdDisc;
                    salesInvoice.FcProdDisc = sales.FcProdDisc;
                    salesInvoice.TaxableAmount = sales.TaxableAmount;
                    salesInvoice.FCTaxableAmount = sales.FCTaxableAmount;
                    salesInvoice.TaxId = sales.TaxId;
                    salesInvoice.TaxPercent = sales.TaxPercent;
                    salesInvoice.TaxAmount = sales.TaxAmount;
                    salesInvoice.FCTaxAmount = sales.FCTaxAmount;
                    salesInvoice.Amount = sales.Amount;
                    salesInvoice.FCAmount = sales.FCAmount;
                    salesInvoice.LocnId = sales.LocnId;
                    salesInvoice.BatchSNo = sales.BatchSNo;
                    salesInvoice.Batch = sales.Batch;
                    salesInvoice.PayType = sales.PayType;
                    salesInvoice.LPONumber = sales.LPONumber;
                    salesInvoice.CustId = sales.CustId;
                    salesInvoice.CustName = sales.CustName;
                    salesInvoice.CustAddress = sales.CustAddress;
                    salesInvoice.InvDate = sales.InvDate;
                    salesInvoice.InvTerms = sales.InvTerms;
                    salesInvoice.DueDate = sales.DueDate;
                    salesInvoice.LocId = sales.LocId;
                    salesInvoice.SalesManId = sales.SalesManId;
                    salesInvoice.AreaId = sales.AreaId;
                    salesInvoice.CurrencyId = sales.CurrencyId;
                    salesInvoice.CurrencyRate = sales.CurrencyRate;
                    salesInvoice.JobNumber = sales.JobNumber;
                    salesInvoice.GrandTotal = sales.GrandTotal;
                    salesInvoice.RoundGrandTotal = sales.RoundGrandTotal;
                    salesInvoice.FCGrandTotal = sales.FCGrandTotal;
                    salesInvoice.RoundFCGrandTotal = sales.RoundFCGrandTotal;
                    salesInvoice.TotalDiscount = sales.TotalDiscount;
                    salesInvoice.FCTotalDiscount = sales.FCTotalDiscount;
                    salesInvoice.TotalTaxable = sales.TotalTaxable;
                    salesInvoice.FCTotTaxable = sales.FCTotTaxable;
                    salesInvoice.TotalTax = sales.TotalTax;
                    salesInvoice.FCTotTax = sales.FCTotTax;
                    salesInvoice.Remarks = sales.Remarks;
                    salesInvoice.DeptId = sales.DeptId;
                    salesInvoice.UserId = sales.UserId;
                    salesInvoice.DelFlag = sales.DelFlag;
                    salesInvoice.EnquiryNo = sales.EnquiryNo;
                    salesInvoice.QuotationNo = sales.QuotationNo;
                    salesInvoice.OrderNo = sales.OrderNo;
                    salesInvoice.DeliveryOrderNo = sales.DeliveryOrderNo;
                    salesInvoice.BillDiscount = sales.BillDiscount;
                    salesInvoice.AvgCost = sales.AvgCost;
                    salesInvoice.TotalCost = sales.TotalCost;
                    salesInvoice.SOSubId = sales.SOSubId;
                    salesInvoice.DOrdSubId = sales.DOrdSubId;
                    salesInvoice.FcBillDiscount = sales.FcBillDiscount;
                    salesInvoice.Taxable0 = sales.Taxable0;
                    salesInvoice.Tax0 = sales.Tax0;
                    salesInvoice.Taxable5 = sales.Taxable5;
                    salesInvoice.Tax5 = sales.Tax5;
                    salesInvoice.Taxable12 = sales.Taxable12;
                    salesInvoice.Tax12 = sales.Tax12;
                    salesInvoice.Taxable18 = sales.Taxable18;
                    salesInvoice.Tax18 = sales.Tax18;
                    salesInvoice.Taxable28 = sales.Taxable28;
                    salesInvoice.Tax28 = sales.Tax28;
                    salesInvoice.TaxId1 = sales.TaxId1;
                    salesInvoice.TaxId2 = sales.TaxId2;
                    salesInvoice.TaxId3 = sales.TaxId3;
                    salesInvoice.TaxId4 = sales.TaxId4;
                    salesInvoice.TaxId5 = sales.TaxId5;
                    salesInvoice.CashAdvance = sales.CashAdvance;
                    salesInvoice.GarageName = sales.GarageName;
                    salesInvoice.GaragePhone = sales.GaragePhone;
                    salesInvoice.Email = sales.Email;
                    salesInvoice.AgreementNo = sales.AgreementNo;
                    salesInvoice.FractionQty = sales.FractionQty;
                    salesInvoice.CalcQty = sales.CalcQty;

                    // Rows.Add maps these values to columns strictly by position, so adding,
                    // removing or reordering a column means changing both lists in step. Passing
                    // more values than there are columns makes Rows.Add throw ArgumentException.
                    dt.Rows.Add(salesInvoice.ProductId, salesInvoice.ProductCode, salesInvoice.ProductDescr, salesInvoice.BillSeriesId, salesInvoice.BillSlNo, salesInvoice.UnitId, salesInvoice.UnitName, salesInvoice.ProdQty,
                        salesInvoice.ProdRate, salesInvoice.FcProdRate, salesInvoice.ProdDisc, salesInvoice.FcProdDisc, salesInvoice.TaxableAmount, salesInvoice.FCTaxableAmount, salesInvoice.TaxId, salesInvoice.TaxPercent,
                         salesInvoice.TaxAmount, salesInvoice.FCTaxAmount, salesInvoice.Amount, salesInvoice.FCAmount, salesInvoice.LocnId, salesInvoice.BatchSNo, salesInvoice.Batch, salesInvoice.PayType, salesInvoice.LPONumber,
                          salesInvoice.CustId, salesInvoice.CustName, salesInvoice.CustAddress, salesInvoice.InvDate, salesInvoice.InvTerms, salesInvoice.DueDate, salesInvoice.LocId, salesInvoice.SalesManId,
                           salesInvoice.AreaId, salesInvoice.CurrencyId, salesInvoice.CurrencyRate, salesInvoice.JobNumber, salesInvoice.GrandTotal, salesInvoice.RoundGrandTotal, salesInvoice.FCGrandTotal,
                            salesInvoice.RoundFCGrandTotal, salesInvoice.TotalDiscount, salesInvoice.FCTotalDiscount, salesInvoice.TotalTaxable, salesInvoice.FCTotTaxable, salesInvoice.TotalTax,
                             salesInvoice.FCTotTax, salesInvoice.Remarks, salesInvoice.DeptId, salesInvoice.UserId, salesInvoice.DelFlag, salesInvoice.EnquiryNo,
                              salesInvoice.QuotationNo, salesInvoice.OrderNo, salesInvoice.DeliveryOrderNo, salesInvoice.BillDiscount, salesInvoice.AvgCost, salesInvoice.TotalCost, salesInvoice.SOSubId,
                               salesInvoice.DOrdSubId, salesInvoice.FcBillDiscount, salesInvoice.Taxable0, salesInvoice.Tax0, salesInvoice.Taxable5, salesInvoice.Tax5, salesInvoice.Taxable12,
                                salesInvoice.Tax12, salesInvoice.Taxable18, salesInvoice.Tax18, salesInvoice.Taxable28, salesInvoice.Tax28, salesInvoice.TaxId1, salesInvoice.TaxId2, salesInvoice.TaxId3,
                                 salesInvoice.TaxId4, salesInvoice.TaxId5, salesInvoice.CashAdvance, salesInvoice.GarageName, salesInvoice.GaragePhone, salesInvoice.Email, salesInvoice.AgreementNo,
                                  salesInvoice.FractionQty, salesInvoice.CalcQty);
                }

                // The call is made on the shared instance, with the table built above and dbName.
                // Only the first table of the returned DataSet is read.
                ds = salesInvoice.SalesRentCarInsertandUpdate(dt, dbName);
                // If the DataSet holds no tables, Tables[0] throws IndexOutOfRangeException. If
                // any named column is missing from a row, the indexer throws ArgumentException.
                // Both end in the catch with Success false.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel salesInvoicemodel = new SalesInvoiceModel();
                    salesInvoicemodel.Status = row["Status"].ToString();
                    // The result column is named BillSrlNo, not BillSlNo as in the input table. A
                    // value of 15 becomes "15" and then 15. A DBNull value becomes an empty
                    // string, which makes Convert.ToInt32 throw FormatException.
                    salesInvoicemodel.BillSlNo = Convert.ToInt32(row["BillSrlNo"].ToString());
                    salesInvoicemodel.ProductCode = row["ProductCode"].ToString();
                    salesInvoicemodel.ProductDescr = row["ProductDescr"].ToString();
                    // The string is parsed with the current culture. For example, "12.50" gives
                    // 12.50m where the decimal separator is a dot, but it parses differently where
                    // the separator is a comma.
                    salesInvoicemodel.ProdQty = Convert.ToDecimal(row["TotalQty"].ToString());
                    salesInvoicemodel.LocnName = row["LocationName"].ToString();
                    // The time is kept exactly as the text the DataSet yields and is not parsed
                    // into a date.
                    salesInvoicemodel.CurrentDate = row["CurrentTime"].ToString();

                    salesinvoiceList.Add(salesInvoicemodel);
                }
            }
            catch (Exception ex)
            {
                // Only the console receives the message and stack trace; the JSON response carries
                // no error detail.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Rows converted before the failure are still returned. If the third result row
                // fails, for example, the client gets two rows with Success false.
                return Json(new { data = salesinvoiceList, Success = false }, JsonRequestBehavior.AllowGet);
            }
            // This is reached only after every result row has been converted. An empty result
            // table still gives Success true with an empty list.
            return Json(new { data = salesinvoiceList, Success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Inserts or updates a batch of gas-trading delivery order lines. The posted lines are
        /// flattened into one DataTable, sent to
        /// DeliveryOrderModel.DeliveryOrderGasTradingInsertandUpdate, and the returned status rows
        /// are answered as JSON.
        /// </summary>
        [HttpPost]
        public JsonResult DeliveryOrderGasTradingInsertandUpdate(List<DeliveryOrderModel> DeliveryOrderModel)
        {
            // This fresh instance survives only when the posted list is empty. Otherwise it is
            // replaced on the first pass of the loop, and the final call below runs on the last
            // posted item.
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<DeliveryOrderModel> DeliveryOrderList = new List<DeliveryOrderModel>();
            try
            {


                // The column order must match the value order in the Rows.Add call below, position
                // for position. The update action uses the same list, so any change has to be made
                // in both places.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "DeliveryOrderNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "VehicleId", "ExpectedDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "DriverId", "GrandTotal", "RoundGrandTotal", "FCGrandTotal","RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax",
                    "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "QtnNo", "OrderNo", "SalesNo", "BillSeriesId", "SaleSubId", "SordSubId");
                // A null list throws here and ends in the catch with Success false. An empty list
                // passes a zero-row table to the model method.
                foreach (DeliveryOrderModel dm in DeliveryOrderModel)
                {
                    // After this assignment, DeliveryOrder refers to the posted item itself. The
                    // property assignments that follow therefore read and write the same object
                    // and leave the posted values as they were.
                    DeliveryOrder = dm;
                    DeliveryOrder.ProductId = dm.ProductId;
                    DeliveryOrder.ProductCode = dm.ProductCode;
                    DeliveryOrder.ProductDescr = dm.ProductDescr;
                    DeliveryOrder.DeliveryOrderNo = dm.DeliveryOrderNo;
                    DeliveryOrder.UnitId = dm.UnitId;
                    DeliveryOrder.UnitName = dm.UnitName;
                    DeliveryOrder.ProdQty = dm.ProdQty;
                    DeliveryOrder.ProdRate = dm.ProdRate;
                    DeliveryOrder.FcProdRate = dm.FcProdRate;
                    DeliveryOrder.ProdDisc = dm.ProdDisc;
                    DeliveryOrder.FcProdDisc = dm.FcProdDisc;
                    DeliveryOrder.TaxableAmount = dm.TaxableAmount;
                    DeliveryOrder.FCTaxableAmount = dm.FCTaxableAmount;
                    DeliveryOrder.TaxId = dm.TaxId;
                    DeliveryOrder.TaxPercent = dm.TaxPercent;
                    DeliveryOrder.TaxAmount = dm.TaxAmount;
                    DeliveryOrder.FCTaxAmount = dm.FCTaxAmount;
                    DeliveryOrder.Amount = dm.Amount;
                    DeliveryOrder.FCAmount = dm.FCAmount;
                    DeliveryOrder.LocnId = dm.LocnId;
                    DeliveryOrder.PayType = dm.PayType;
                    DeliveryOrder.LPONumber = dm.LPONumber;
                    DeliveryOrder.CustId = dm.CustId;
                    DeliveryOrder.CustName = dm.CustName;
                    DeliveryOrder.CustAddress = dm.CustAddress;
                    DeliveryOrder.InvDate = dm.InvDate;
                    DeliveryOrder.VehicleId = dm.VehicleId;
                    DeliveryOrder.ExpectedDate = dm.ExpectedDate;
                    DeliveryOrder.LocId = dm.LocId;
                    DeliveryOrder.SalesManId = dm.SalesManId;
                    DeliveryOrder.AreaId = dm.AreaId;
                    DeliveryOrder.CurrencyId = dm.CurrencyId;
                    DeliveryOrder.CurrencyRate = dm.CurrencyRate;
                    DeliveryOrder.DriverId = dm.DriverId;
                    DeliveryOrder.GrandTotal = dm.GrandTotal;
                    DeliveryOrder.RoundGrandTotal = dm.RoundGrandTotal;
                    DeliveryOrder.FCGrandTotal = dm.FCGrandTotal;
                    DeliveryOrder.RoundFCGrandTotal = dm.RoundFCGrandTotal;
                    DeliveryOrder.TotalDiscount = dm.TotalDiscount;
                    DeliveryOrder.FCTotalDiscount = dm.FCTotalDiscount;
                    DeliveryOrder.TotalTaxable = dm.TotalTaxable;
                    DeliveryOrder.FCTotTaxable = dm.FCTotTaxable;
                    DeliveryOrder.TotalTax = dm.TotalTax;
                    DeliveryOrder.FCTotTax = dm.FCTotTax;
                    DeliveryOrder.Remarks = dm.Remarks;
                    DeliveryOrder.DeptId = dm.DeptId;
                    DeliveryOrder.UserId = dm.UserId;
                    DeliveryOrder.DelFlag = dm.DelFlag;
                    DeliveryOrder.QtnNo = dm.QtnNo;
                    DeliveryOrder.OrderNo = dm.OrderNo;
                    DeliveryOrder.SalesNo = dm.SalesNo;
                    DeliveryOrder.BillSeriesId = dm.BillSeriesId;
                    DeliveryOrder.SaleSubId = dm.SaleSubId;
                    DeliveryOrder.SordSubId = dm.SordSubId;

                    // Values are matched to columns by position only, so this list has to follow
                    // the column list above exactly. Passing more values than there are columns
                    // throws ArgumentException.
                    dt.Rows.Add(DeliveryOrder.ProductId, DeliveryOrder.ProductCode, DeliveryOrder.ProductDescr, DeliveryOrder.DeliveryOrderNo, DeliveryOrder.UnitId, DeliveryOrder.UnitName, DeliveryOrder.ProdQty, DeliveryOrder.ProdRate, DeliveryOrder.FcProdRate,
                        DeliveryOrder.ProdDisc, DeliveryOrder.FcProdDisc, DeliveryOrder.TaxableAmount, DeliveryOrder.FCTaxableAmount, DeliveryOrder.TaxId, DeliveryOrder.TaxPercent, DeliveryOrder.TaxAmount, DeliveryOrder.FCTaxAmount, DeliveryOrder.Amount, DeliveryOrder.FCAmount,
                        DeliveryOrder.LocnId, DeliveryOrder.PayType, DeliveryOrder.LPONumber, DeliveryOrder.CustId, DeliveryOrder.CustName, DeliveryOrder.CustAddress, DeliveryOrder.InvDate, DeliveryOrder.VehicleId, DeliveryOrder.ExpectedDate, DeliveryOrder.LocId,
                        DeliveryOrder.SalesManId, DeliveryOrder.AreaId, DeliveryOrder.CurrencyId, DeliveryOrder.CurrencyRate, DeliveryOrder.DriverId, DeliveryOrder.GrandTotal, DeliveryOrder.RoundGrandTotal, DeliveryOrder.FCGrandTotal, DeliveryOrder.RoundFCGrandTotal,
                        DeliveryOrder.TotalDiscount, DeliveryOrder.FCTotalDiscount, DeliveryOrder.TotalTaxable, DeliveryOrder.FCTotTaxable, DeliveryOrder.TotalTax, DeliveryOrder.FCTotTax, DeliveryOrder.Remarks,
                        DeliveryOrder.DeptId, DeliveryOrder.UserId, DeliveryOrder.DelFlag, DeliveryOrder.QtnNo, DeliveryOrder.OrderNo, DeliveryOrder.SalesNo, DeliveryOrder.BillSeriesId, DeliveryOrder.SaleSubId, DeliveryOrder.SordSubId);
                }

                // Runs on the last posted item, because of the assignment inside the loop, and
                // passes the full table along with dbName.
                ds = DeliveryOrder.DeliveryOrderGasTradingInsertandUpdate(dt, dbName);
                // A missing first table or a missing named column throws, which is caught and
                // gives Success false with the rows converted so far.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel DeliveryOrderModels = new DeliveryOrderModel();
                    DeliveryOrderModels.Status = row["Status"].ToString();
                    // The returned DeliveryOrderNo goes through a string before conversion. "42"
                    // becomes 42, while a DBNull value becomes "" and throws FormatException.
                    DeliveryOrderModels.DeliveryOrderNo = Convert.ToInt32(row["DeliveryOrderNo"].ToString());
                    DeliveryOrderModels.ProductCode = row["ProductCode"].ToString();
                    DeliveryOrderModels.ProductDescr = row["ProductDescr"].ToString();
                    // TotalQty is parsed as a decimal under the current culture, just as in the
                    // invoice action.
                    DeliveryOrderModels.ProdQty = Convert.ToDecimal(row["TotalQty"].ToString());
                    // The location name goes into Location here, whereas the invoice action stores
                    // the same column in LocnName.
                    DeliveryOrderModels.Location = row["LocationName"].ToString();

                    DeliveryOrderList.Add(DeliveryOrderModels);
                }
            }
            catch (Exception ex)
            {
                // The error is written only to the console and is not included in the response.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Any rows already converted before the exception are returned along with Success
                // false.
                return Json(new { data = DeliveryOrderList, Success = false }, JsonRequestBehavior.AllowGet);
            }
            // Success true means the model call finished and every returned row converted; it does
            // not depend on what the Status column says.
            return Json(new { data = DeliveryOrderList, Success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Updates a batch of gas-trading delivery order lines. It builds the same table as the
        /// insert-and-update action but calls DeliveryOrderGasTradingUpdate, and it copies values
        /// onto one shared instance instead of taking over the posted items.
        /// </summary>
        [HttpPost]
        public JsonResult DeliveryOrderGasTradingUpdate(List<DeliveryOrderModel> DeliveryOrderModel)
        {
            // This single instance receives each line's values in turn and is the object whose
            // update method is called after the loop, holding the last line's values at that
            // point.
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<DeliveryOrderModel> DeliveryOrderList = new List<DeliveryOrderModel>();
            try
            {


                // This is the same column list, in the same order, as the insert-and-update
                // action, so changes to one must be mirrored in the other. The order must also
                // match Rows.Add below.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "DeliveryOrderNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "VehicleId", "ExpectedDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "DriverId", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax",
                    "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "QtnNo", "OrderNo", "SalesNo", "BillSeriesId", "SaleSubId", "SordSubId");
                // A null list throws NullReferenceException and is caught. An empty list sends a
                // zero-row table to the update method.
                foreach (DeliveryOrderModel dm in DeliveryOrderModel)
                {
                    // Every property written into the row is reassigned on each pass, so earlier
                    // lines cannot carry over, and the posted objects are left unchanged.
                    DeliveryOrder.ProductId = dm.ProductId;
                    DeliveryOrder.ProductCode = dm.ProductCode;
                    DeliveryOrder.ProductDescr = dm.ProductDescr;
                    DeliveryOrder.DeliveryOrderNo = dm.DeliveryOrderNo;
                    DeliveryOrder.UnitId = dm.UnitId;
                    DeliveryOrder.UnitName = dm.UnitName;
                    DeliveryOrder.ProdQty = dm.ProdQty;
                    DeliveryOrder.ProdRate = dm.ProdRate;
                    DeliveryOrder.FcProdRate = dm.FcProdRate;
                    DeliveryOrder.ProdDisc = dm.ProdDisc;
                    DeliveryOrder.FcProdDisc = dm.FcProdDisc;
                    DeliveryOrder.TaxableAmount = dm.TaxableAmount;
                    DeliveryOrder.FCTaxableAmount = dm.FCTaxableAmount;
                    DeliveryOrder.TaxId = dm.TaxId;
                    DeliveryOrder.TaxPercent = dm.TaxPercent;
                    DeliveryOrder.TaxAmount = dm.TaxAmount;
                    DeliveryOrder.FCTaxAmount = dm.FCTaxAmount;
                    DeliveryOrder.Amount = dm.Amount;
                    DeliveryOrder.FCAmount = dm.FCAmount;
                    DeliveryOrder.LocnId = dm.LocnId;
                    DeliveryOrder.PayType = dm.PayType;
                    DeliveryOrder.LPONumber = dm.LPONumber;
                    DeliveryOrder.CustId = dm.CustId;
                    DeliveryOrder.CustName = dm.CustName;
                    DeliveryOrder.CustAddress = dm.CustAddress;
                    DeliveryOrder.InvDate = dm.InvDate;
                    DeliveryOrder.VehicleId = dm.VehicleId;
                    DeliveryOrder.ExpectedDate = dm.ExpectedDate;
                    DeliveryOrder.LocId = dm.LocId;
                    DeliveryOrder.SalesManId = dm.SalesManId;
                    DeliveryOrder.AreaId = dm.AreaId;
                    DeliveryOrder.CurrencyId = dm.CurrencyId;
                    DeliveryOrder.CurrencyRate = dm.CurrencyRate;
                    DeliveryOrder.DriverId = dm.DriverId;
                    DeliveryOrder.GrandTotal = dm.GrandTotal;
                    DeliveryOrder.RoundGrandTotal = dm.RoundGrandTotal;
                    DeliveryOrder.FCGrandTotal = dm.FCGrandTotal;
                    DeliveryOrder.RoundFCGrandTotal = dm.RoundFCGrandTotal;
                    DeliveryOrder.TotalDiscount = dm.TotalDiscount;
                    DeliveryOrder.FCTotalDiscount = dm.FCTotalDiscount;
                    DeliveryOrder.TotalTaxable = dm.TotalTaxable;
                    DeliveryOrder.FCTotTaxable = dm.FCTotTaxable;
                    DeliveryOrder.TotalTax = dm.TotalTax;
                    DeliveryOrder.FCTotTax = dm.FCTotTax;
                    DeliveryOrder.Remarks = dm.Remarks;
                    DeliveryOrder.DeptId = dm.DeptId;
                    DeliveryOrder.UserId = dm.UserId;
                    DeliveryOrder.DelFlag = dm.DelFlag;
                    DeliveryOrder.QtnNo = dm.QtnNo;
                    DeliveryOrder.OrderNo = dm.OrderNo;
                    DeliveryOrder.SalesNo = dm.SalesNo;
                    DeliveryOrder.BillSeriesId = dm.BillSeriesId;
                    DeliveryOrder.SaleSubId = dm.SaleSubId;
                    DeliveryOrder.SordSubId = dm.SordSubId;

                    // Values are added by position to match the column list above, and any
                    // mismatch in order silently puts values in the wrong columns.
                    dt.Rows.Add(DeliveryOrder.ProductId, DeliveryOrder.ProductCode, DeliveryOrder.ProductDescr, DeliveryOrder.DeliveryOrderNo, DeliveryOrder.UnitId, DeliveryOrder.UnitName, DeliveryOrder.ProdQty, DeliveryOrder.ProdRate, DeliveryOrder.FcProdRate,
                        DeliveryOrder.ProdDisc, DeliveryOrder.FcProdDisc, DeliveryOrder.TaxableAmount, DeliveryOrder.FCTaxableAmount, DeliveryOrder.TaxId, DeliveryOrder.TaxPercent, DeliveryOrder.TaxAmount, DeliveryOrder.FCTaxAmount, DeliveryOrder.Amount, DeliveryOrder.FCAmount,
                        DeliveryOrder.LocnId, DeliveryOrder.PayType, DeliveryOrder.LPONumber, DeliveryOrder.CustId, DeliveryOrder.CustName, DeliveryOrder.CustAddress, DeliveryOrder.InvDate, DeliveryOrder.VehicleId, DeliveryOrder.ExpectedDate, DeliveryOrder.LocId,
                        DeliveryOrder.SalesManId, DeliveryOrder.AreaId, DeliveryOrder.CurrencyId, DeliveryOrder.CurrencyRate, DeliveryOrder.DriverId, DeliveryOrder.GrandTotal, DeliveryOrder.RoundGrandTotal, DeliveryOrder.FCGrandTotal, DeliveryOrder.RoundFCGrandTotal,
                        DeliveryOrder.TotalDiscount, DeliveryOrder.FCTotalDiscount, DeliveryOrder.TotalTaxable, DeliveryOrder.FCTotTaxable, DeliveryOrder.TotalTax, DeliveryOrder.FCTotTax, DeliveryOrder.Remarks,
                        DeliveryOrder.DeptId, DeliveryOrder.UserId, DeliveryOrder.DelFlag, DeliveryOrder.QtnNo, DeliveryOrder.OrderNo, DeliveryOrder.SalesNo, DeliveryOrder.BillSeriesId, DeliveryOrder.SaleSubId, DeliveryOrder.SordSubId);
                }

                // Runs on the shared instance, so its fields hold the last line's values, and
                // passes the table and dbName.
                ds = DeliveryOrder.DeliveryOrderGasTradingUpdate(dt, dbName);
                // Only the first returned table is read. A missing table or missing column throws
                // and is handled by the catch below.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel DeliveryOrderModels = new DeliveryOrderModel();
                    DeliveryOrderModels.Status = row["Status"].ToString();
                    // A DBNull DeliveryOrderNo becomes an empty string, which makes
                    // Convert.ToInt32 throw and sets Success false.
                    DeliveryOrderModels.DeliveryOrderNo = Convert.ToInt32(row["DeliveryOrderNo"].ToString());
                    DeliveryOrderModels.ProductCode = row["ProductCode"].ToString();
                    DeliveryOrderModels.ProductDescr = row["ProductDescr"].ToString();
                    DeliveryOrderModels.ProdQty = Convert.ToDecimal(row["TotalQty"].ToString());
                    DeliveryOrderModels.Location = row["LocationName"].ToString();

                    DeliveryOrderList.Add(DeliveryOrderModels);
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace go only to the console; the client sees just Success
                // false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Returns the rows converted before the failure, which may be none.
                return Json(new { data = DeliveryOrderList, Success = false }, JsonRequestBehavior.AllowGet);
            }


            // Reached only when every returned row converted; the per-row Status values are passed
            // through unchanged.
            return Json(new { data = DeliveryOrderList, Success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Cancels one delivery order. The posted model is handed as an argument to
        /// DeliveryOrderModel.DeliveryOrderCancel, and the rows that come back are returned as JSON
        /// with only the order number and status. The declared return type is ActionResult, but
        /// every path returns a JsonResult.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderCancel(DeliveryOrderModel DeliveryOrderModel)
        {
            // This instance is used only to reach DeliveryOrderCancel; the posted model travels as
            // its argument and is not copied.
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();

            List<DeliveryOrderModel> DeliveryOrderList = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();


                // Unlike the batch actions, no DataTable is built here; the model and dbName go to
                // the model method directly.
                ds = DeliveryOrder.DeliveryOrderCancel(DeliveryOrderModel, dbName);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel DeliveryOrderModels = new DeliveryOrderModel();
                    // A DBNull or non-numeric DeliveryOrderNo throws FormatException here, ending
                    // in the catch with Success false.
                    DeliveryOrderModels.DeliveryOrderNo = Convert.ToInt32(row["DeliveryOrderNo"].ToString());

                    DeliveryOrderModels.Status = row["Status"].ToString();

                    DeliveryOrderList.Add(DeliveryOrderModels);
                }


            }
            catch (Exception e)
            {
                // Only the console receives the error text; the response carries no detail.
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Any rows converted before the exception are still returned.
                return Json(new { data = DeliveryOrderList, Success = false }, JsonRequestBehavior.AllowGet);
            }
            // An empty first table gives Success true with an empty list.
            return Json(new { data = DeliveryOrderList, Success = true }, JsonRequestBehavior.AllowGet);
        }
    }
}
