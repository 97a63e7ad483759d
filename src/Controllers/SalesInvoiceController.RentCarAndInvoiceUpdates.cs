/*
 * Exposes three POST actions that pass sales-invoice data from the browser to the model layer and
 * answer with JSON. The delete action hands one posted model straight to
 * SalesInvoiceRentCarDelete. The two update actions flatten a posted list of invoice lines into a
 * DataTable, one row per line, and send it to SalesInvoiceUpdate or SalesInvoiceRentCarUpdate.
 * Each action then reads the first table of the returned DataSet into new SalesInvoiceModel
 * objects and wraps that list with a success flag. No action rethrows: any exception is written to
 * the console and reported to the client only as success = false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        #region ----- Rent A Car -----
        /// <summary>
        /// Deletes through the model layer and reports the rows that come back. The posted model is
        /// passed as a whole, so the caller must fill in whichever of its fields the model method
        /// reads. The reply has the shape { SalesInvoiceDetails, success }, and the list holds
        /// BillSeriesId, BillSlNo and Status for each returned row.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceRentCarDelete(SalesInvoiceModel SalesInvoiceModel)
        {
            // Instance used only to reach the model's delete method; none of its own fields are
            // set here.
            SalesInvoiceModel mSalesInvoiceModel = new SalesInvoiceModel();
            // Created before the try so the catch block can still return it; after a failure it
            // holds whatever rows were converted before the exception, possibly none.
            List<SalesInvoiceModel> SalesInvoiceDetails = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                // The returned DataSet must carry at least one table; if Tables is empty,
                // Tables[0] throws and the action answers success = false.
                ds = mSalesInvoiceModel.SalesInvoiceRentCarDelete(SalesInvoiceModel, dbName);
                // Each returned row becomes a fresh object, so later rows cannot overwrite earlier
                // entries in the list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel sDet = new SalesInvoiceModel();
                    // Convert.ToInt32 on the string form throws for a DBNull (which becomes an
                    // empty string) or for non-integer text. That ends the loop and sends the
                    // partial list with success = false. For example, a cell holding 12 gives 12,
                    // while an empty cell fails the whole response.
                    sDet.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    sDet.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    // Status is copied as text, and a DBNull becomes an empty string instead of
                    // failing.
                    sDet.Status = dr["Status"].ToString();
                    SalesInvoiceDetails.Add(sDet);
                }
            }
            catch (Exception ex)
            {
                // Only the message and stack trace go to the console; the client receives no error
                // text, just the flag.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // AllowGet permits a JSON reply to a GET, but the HttpPost attribute already
                // limits this action to POST requests.
                return Json(new { SalesInvoiceDetails, success = false }, JsonRequestBehavior.AllowGet);
            }
            // Reached only when every row converted; an empty first table still gives success =
            // true with an empty list.
            return Json(new { SalesInvoiceDetails, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a set of sales-invoice lines in one call. The posted list is packed into a
        /// DataTable in which each row carries every copied field of its posted item, from product,
        /// rate and tax figures to customer, totals and payment amounts. The table then goes to the
        /// model's SalesInvoiceUpdate. For each returned row, the reply lists a status, serial
        /// number, product, total quantity, location name and time text.
        /// </summary>
        [HttpPost]
        public JsonResult SalesInvoiceUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // A single scratch instance reused for every line. Each pass overwrites its properties
            // and then copies them into a new row. After the loop it still holds the last line's
            // values when its SalesInvoiceUpdate method is called.
            RENRALIN.Models.SalesInvoiceModel mSalesInvoiceModel = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Declared outside the try so the catch can return whatever was collected before a
            // failure.
            List<RENRALIN.Models.SalesInvoiceModel> ObjList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // The column order here defines the row layout, because values in Rows.Add below
                // are matched by position, not by name. Two column names differ from the
                // properties that feed them: AverageCost takes AvgCost and BalanceAmt takes
                // Balance, which works only because of that positional match. Adding, removing or
                // reordering a column needs the same change in Rows.Add, or values land in the
                // wrong columns. Passing more values than there are columns makes Rows.Add throw
                // an ArgumentException.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName",
                    "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount",
                    "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch",
                    "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId",
                    "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal",
                    "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable",
                    "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo",
                    "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount",
                    "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12",
                    "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5",
                    "CashAdvance", "GarageName", "GaragePhone", "CustPhnNew", "ChassisNo", "Variable1", "Variable2", "CashAmount", "CreditCard", "BalanceAmt", "NewValues");

                // A null list makes this foreach throw, which is caught and answered with an empty
                // list and success = false. An empty list yields a table with no rows that is
                // still sent to the model.
                foreach (RENRALIN.Models.SalesInvoiceModel Sale_details in SalesInvoiceModel)
                {
                    // Every property is copied by name here. A posted field that is not listed
                    // both here and in Rows.Add never reaches the model, even if the client sent
                    // it.
                    mSalesInvoiceModel.ProductId = Sale_details.ProductId;
                    mSalesInvoiceModel.ProductCode = Sale_details.ProductCode;
                    mSalesInvoiceModel.ProductDescr = Sale_details.ProductDescr;
                    mSalesInvoiceModel.BillSeriesId = Sale_details.BillSeriesId;
                    mSalesInvoiceModel.BillSlNo = Sale_details.BillSlNo;
                    mSalesInvoiceModel.UnitId = Sale_details.UnitId;
                    mSalesInvoiceModel.UnitName = Sale_details.UnitName;
                    mSalesInvoiceModel.ProdQty = Sale_details.ProdQty;
                    mSalesInvoiceModel.ProdRate = Sale_details.ProdRate;
                    mSalesInvoiceModel.FcProdRate = Sale_details.FcProdRate;
                    mSalesInvoiceModel.ProdDisc = Sale_details.ProdDisc;
                    mSalesInvoiceModel.FcProdDisc = Sale_details.FcProdDisc;
                    mSalesInvoiceModel.TaxableAmount = Sale_details.TaxableAmount;
                    mSalesInvoiceModel.FCTaxableAmount = Sale_details.FCTaxableAmount;
                    mSalesInvoiceModel.TaxId = Sale_details.TaxId;
                    mSalesInvoiceModel.TaxPercent = Sale_details.TaxPercent;
                    mSalesInvoiceModel.TaxAmount = Sale_details.TaxAmount;
                    mSalesInvoiceModel.FCTaxAmount = Sale_details.FCTaxAmount;
                    mSalesInvoiceModel.Amount = Sale_details.Amount;
                    mSalesInvoiceModel.FCAmount = Sale_details.FCAmount;
                    mSalesInvoiceModel.LocnId = Sale_details.LocnId;
                    mSalesInvoiceModel.BatchSNo = Sale_details.BatchSNo;
                    mSalesInvoiceModel.Batch = Sale_details.Batch;

                    mSalesInvoiceModel.PayType = Sale_details.PayType;
                    mSalesInvoiceModel.LPONumber = Sale_details.LPONumber;
                    mSalesInvoiceModel.CustId = Sale_details.CustId;
                    mSalesInvoiceModel.CustName = Sale_details.CustName;
                    mSalesInvoiceModel.CustAddress = Sale_details.CustAddress;
                    mSalesInvoiceModel.InvDate = Sale_details.InvDate;
                    mSalesInvoiceModel.InvTerms = Sale_details.InvTerms;
                    mSalesInvoiceModel.DueDate = Sale_details.DueDate;

                    mSalesInvoiceModel.LocId = Sale_details.LocId;
                    mSalesInvoiceModel.SalesManId = Sale_details.SalesManId;
                    mSalesInvoiceModel.AreaId = Sale_details.AreaId;
                    mSalesInvoiceModel.CurrencyId = Sale_details.CurrencyId;
                    mSalesInvoiceModel.CurrencyRate = Sale_details.CurrencyRate;
                    mSalesInvoiceModel.JobNumber = Sale_details.JobNumber;
                    mSalesInvoiceModel.GrandTotal = Sale_details.GrandTotal;
                    mSalesInvoiceModel.RoundGrandTotal = Sale_details.RoundGrandTotal;
                    mSalesInvoiceModel.FCGrandTotal = Sale_details.FCGrandTotal;

                    mSalesInvoiceModel.RoundFCGrandTotal = Sale_details.RoundFCGrandTotal;
                    mSalesInvoiceModel.TotalDiscount = Sale_details.TotalDiscount;
                    mSalesInvoiceModel.FCTotalDiscount = Sale_details.FCTotalDiscount;
                    mSalesInvoiceModel.TotalTaxable = Sale_details.TotalTaxable;
                    mSalesInvoiceModel.FCTotTaxable = Sale_details.FCTotTaxable;
                    mSalesInvoiceModel.TotalTax = Sale_details.TotalTax;
                    mSalesInvoiceModel.FCTotTax = Sale_details.FCTotTax;
                    mSalesInvoiceModel.Remarks = Sale_details.Remarks;
                    mSalesInvoiceModel.DeptId = Sale_details.DeptId;
                    mSalesInvoiceModel.UserId = Sale_details.UserId;
                    mSalesInvoiceModel.DelFlag = Sale_details.DelFlag;

                    mSalesInvoiceModel.EnquiryNo = Sale_details.EnquiryNo;
                    mSalesInvoiceModel.QuotationNo = Sale_details.QuotationNo;
                    mSalesInvoiceModel.OrderNo = Sale_details.OrderNo;
                    mSalesInvoiceModel.DeliveryOrderNo = Sale_details.DeliveryOrderNo;
                    mSalesInvoiceModel.BillDiscount = Sale_details.BillDiscount;
                    // AvgCost fills the column named AverageCost.
                    mSalesInvoiceModel.AvgCost = Sale_details.AvgCost;
                    mSalesInvoiceModel.TotalCost = Sale_details.TotalCost;
                    mSalesInvoiceModel.SOSubId = Sale_details.SOSubId;
                    mSalesInvoiceModel.DOrdSubId = Sale_details.DOrdSubId;
                    mSalesInvoiceModel.FcBillDiscount = Sale_details.FcBillDiscount;
                    mSalesInvoiceModel.Taxable0 = Sale_details.Taxable0;
                    mSalesInvoiceModel.Tax0 = Sale_details.Tax0;
                    mSalesInvoiceModel.Taxable5 = Sale_details.Taxable5;
                    mSalesInvoiceModel.Tax5 = Sale_details.Tax5;
                    mSalesInvoiceModel.Taxable12 = Sale_details.Taxable12;
                    mSalesInvoiceModel.Tax12 = Sale_details.Tax12;
                    mSalesInvoiceModel.Taxable18 = Sale_details.Taxable18;
                    mSalesInvoiceModel.Tax18 = Sale_details.Tax18;
                    mSalesInvoiceModel.Taxable28 = Sale_details.Taxable28;
                    mSalesInvoiceModel.Tax28 = Sale_details.Tax28;
                    mSalesInvoiceModel.TaxId1 = Sale_details.TaxId1;
                    mSalesInvoiceModel.TaxId2 = Sale_details.TaxId2;
                    mSalesInvoiceModel.TaxId3 = Sale_details.TaxId3;
                    mSalesInvoiceModel.TaxId4 = Sale_details.TaxId4;
                    mSalesInvoiceModel.TaxId5 = Sale_details.TaxId5;
                    mSalesInvoiceModel.CashAdvance = Sale_details.CashAdvance;
                    mSalesInvoiceModel.GarageName = Sale_details.GarageName;
                    mSalesInvoiceModel.GaragePhone = Sale_details.GaragePhone;

                    mSalesInvoiceModel.CustPhnNew = Sale_details.CustPhnNew;
                    mSalesInvoiceModel.ChassisNo = Sale_details.ChassisNo;
                    mSalesInvoiceModel.Variable1 = Sale_details.Variable1;
                    mSalesInvoiceModel.Variable2 = Sale_details.Variable2;
                    mSalesInvoiceModel.CashAmount = Sale_details.CashAmount;
                    mSalesInvoiceModel.CreditCard = Sale_details.CreditCard;
                    // Balance fills the column named BalanceAmt.
                    mSalesInvoiceModel.Balance = Sale_details.Balance;
                    // NewValues fills the last column for this action; the rent-car update ends
                    // instead with Email, AgreementNo, FractionQty and CalcQty.
                    mSalesInvoiceModel.NewValues = Sale_details.NewValues;

                    // Each value goes to the column at the same position in the CreateTable call
                    // above. A value that cannot be stored in its column makes the add throw and
                    // fails the whole request, so no table reaches the model.
                    dt.Rows.Add(mSalesInvoiceModel.ProductId, mSalesInvoiceModel.ProductCode, mSalesInvoiceModel.ProductDescr,
                   mSalesInvoiceModel.BillSeriesId, mSalesInvoiceModel.BillSlNo, mSalesInvoiceModel.UnitId, mSalesInvoiceModel.UnitName,
                   mSalesInvoiceModel.ProdQty, mSalesInvoiceModel.ProdRate, mSalesInvoiceModel.FcProdRate, mSalesInvoiceModel.ProdDisc,
                   mSalesInvoiceModel.FcProdDisc, mSalesInvoiceModel.TaxableAmount, mSalesInvoiceModel.FCTaxableAmount, mSalesInvoiceModel.TaxId,
                   mSalesInvoiceModel.TaxPercent, mSalesInvoiceModel.TaxAmount, mSalesInvoiceModel.FCTaxAmount, mSalesInvoiceModel.Amount,
                   mSalesInvoiceModel.FCAmount, mSalesInvoiceModel.LocnId, mSalesInvoiceModel.BatchSNo, mSalesInvoiceModel.Batch, mSalesInvoiceModel.PayType,
                   mSalesInvoiceModel.LPONumber, mSalesInvoiceModel.CustId, mSalesInvoiceModel.CustName, mSalesInvoiceModel.CustAddress, mSalesInvoiceModel.InvDate,
                   mSalesInvoiceModel.InvTerms, mSalesInvoiceModel.DueDate, mSalesInvoiceModel.LocId, mSalesInvoiceModel.SalesManId, mSalesInvoiceModel.AreaId,
                   mSalesInvoiceModel.CurrencyId, mSalesInvoiceModel.CurrencyRate, mSalesInvoiceModel.JobNumber, mSalesInvoiceModel.GrandTotal, mSalesInvoiceModel.RoundGrandTotal,
                   mSalesInvoiceModel.FCGrandTotal, mSalesInvoiceModel.RoundFCGrandTotal, mSalesInvoiceModel.TotalDiscount, mSalesInvoiceModel.FCTotalDiscount, mSalesInvoiceModel.TotalTaxable,
                   mSalesInvoiceModel.FCTotTaxable, mSalesInvoiceModel.TotalTax, mSalesInvoiceModel.FCTotTax, mSalesInvoiceModel.Remarks, mSalesInvoiceModel.DeptId, mSalesInvoiceModel.UserId,
                   mSalesInvoiceModel.DelFlag, mSalesInvoiceModel.EnquiryNo, mSalesInvoiceModel.QuotationNo, mSalesInvoiceModel.OrderNo, mSalesInvoiceModel.DeliveryOrderNo, mSalesInvoiceModel.BillDiscount,
                   mSalesInvoiceModel.AvgCost, mSalesInvoiceModel.TotalCost, mSalesInvoiceModel.SOSubId, mSalesInvoiceModel.DOrdSubId, mSalesInvoiceModel.FcBillDiscount,
                   mSalesInvoiceModel.Taxable0, mSalesInvoiceModel.Tax0, mSalesInvoiceModel.Taxable5,
                   mSalesInvoiceModel.Tax5, mSalesInvoiceModel.Taxable12, mSalesInvoiceModel.Tax12, mSalesInvoiceModel.Taxable18, mSalesInvoiceModel.Tax18,
                   mSalesInvoiceModel.Taxable28, mSalesInvoiceModel.Tax28, mSalesInvoiceModel.TaxId1, mSalesInvoiceModel.TaxId2, mSalesInvoiceModel.TaxId3, mSalesInvoiceModel.TaxId4, mSalesInvoiceModel.TaxId5,
                   mSalesInvoiceModel.CashAdvance, mSalesInvoiceModel.GarageName, mSalesInvoiceModel.GaragePhone, mSalesInvoiceModel.CustPhnNew, mSalesInvoiceModel.ChassisNo, mSalesInvoiceModel.Variable1,
                   mSalesInvoiceModel.Variable2, mSalesInvoiceModel.CashAmount, mSalesInvoiceModel.CreditCard, mSalesInvoiceModel.Balance, mSalesInvoiceModel.NewValues
                   );
                }

                // The whole batch reaches the model in a single call, after every line has been
                // added; this controller saves nothing line by line.
                ds = mSalesInvoiceModel.SalesInvoiceUpdate(dt, dbName);

                // Result columns are read by name, so the model's reply must include Status,
                // BillSrlNo, ProductCode, ProductDescr, TotalQty, LocationName and CurrentTime. A
                // missing column makes the DataRow indexer throw an ArgumentException, and the
                // reply becomes success = false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel sDet = new RENRALIN.Models.SalesInvoiceModel();
                    sDet.Status = dr["Status"].ToString();
                    // The result column is spelled BillSrlNo, unlike the BillSlNo column sent in
                    // the table.
                    sDet.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    sDet.ProductCode = dr["ProductCode"].ToString();
                    sDet.ProductDescr = dr["ProductDescr"].ToString();
                    // TotalQty is parsed from its string form with the current culture. A cell
                    // holding 2.5 round-trips through ToString and back under the same culture,
                    // but an empty or DBNull cell throws.
                    sDet.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    sDet.LocnName = dr["LocationName"].ToString();
                    // CurrentTime is passed on as plain text, formatted by ToString with no
                    // explicit format.
                    sDet.CurrentDate = dr["CurrentTime"].ToString();
                    ObjList.Add(sDet);
                }

            }
            catch (Exception ex)
            {
                // The list returned here holds only the rows converted before the failure; an
                // exception inside the model call or the table build leaves it empty.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { ObjList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // success = true only means the model call returned and every result row converted. It
            // says nothing about the Status values inside the list.
            return Json(new { ObjList, success = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Rent-car variant of the update action, following the same path as SalesInvoiceUpdate: a
        /// scratch model, a positional DataTable, one model call and the same reply mapping. Its
        /// table ends with Email, AgreementNo, FractionQty and CalcQty in place of the phone,
        /// chassis, variable and payment columns, and it calls SalesInvoiceRentCarUpdate.
        /// </summary>
        [HttpPost]
        public JsonResult SalesInvoiceRentCarUpdate(List<RENRALIN.Models.SalesInvoiceModel> SalesInvoiceModel)
        {
            RENRALIN.Models.SalesInvoiceModel mSalesInvoiceModel = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<RENRALIN.Models.SalesInvoiceModel> ObjList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // The first 79 columns, through GaragePhone, match the list in SalesInvoiceUpdate,
                // and only the last four differ, for 83 in all. The same positional rule applies:
                // Rows.Add below must keep this exact order.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName",
                    "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount",
                    "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch",
                    "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId",
                    "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal",
                    "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable",
                    "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo",
                    "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount",
                    "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12",
                    "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5",
                    "CashAdvance", "GarageName", "GaragePhone", "Email", "AgreementNo", "FractionQty", "CalcQty");

                // Same overwrite-then-add loop as the general update; null and empty input lead to
                // the same outcomes.
                foreach (RENRALIN.Models.SalesInvoiceModel Sale_details in SalesInvoiceModel)
                {
                    mSalesInvoiceModel.ProductId = Sale_details.ProductId;
                    mSalesInvoiceModel.ProductCode = Sale_details.ProductCode;
                    mSalesInvoiceModel.ProductDescr = Sale_details.ProductDescr;
                    mSalesInvoiceModel.BillSeriesId = Sale_details.BillSeriesId;
                    mSalesInvoiceModel.BillSlNo = Sale_details.BillSlNo;
                    mSalesInvoiceModel.UnitId = Sale_details.UnitId;
                    mSalesInvoiceModel.UnitName = Sale_details.UnitName;
                    mSalesInvoiceModel.ProdQty = Sale_details.ProdQty;
                    mSalesInvoiceModel.ProdRate = Sale_details.ProdRate;
                    mSalesInvoiceModel.FcProdRate = Sale_details.FcProdRate;
                    mSalesInvoiceModel.ProdDisc = Sale_details.ProdDisc;
                    mSalesInvoiceModel.FcProdDisc = Sale_details.FcProdDisc;
                    mSalesInvoiceModel.TaxableAmount = Sale_details.TaxableAmount;
                    mSalesInvoiceModel.FCTaxableAmount = Sale_details.FCTaxableAmount;
                    mSalesInvoiceModel.TaxId = Sale_details.TaxId;
                    mSalesInvoiceModel.TaxPercent = Sale_details.TaxPercent;
                    mSalesInvoiceModel.TaxAmount = Sale_details.TaxAmount;
                    mSalesInvoiceModel.FCTaxAmount = Sale_details.FCTaxAmount;
                    mSalesInvoiceModel.Amount = Sale_details.Amount;
                    mSalesInvoiceModel.FCAmount = Sale_details.FCAmount;
                    mSalesInvoiceModel.LocnId = Sale_details.LocnId;
                    mSalesInvoiceModel.BatchSNo = Sale_details.BatchSNo;
                    mSalesInvoiceModel.Batch = Sale_details.Batch;

                    mSalesInvoiceModel.PayType = Sale_details.PayType;
                    mSalesInvoiceModel.LPONumber = Sale_details.LPONumber;
                    mSalesInvoiceModel.CustId = Sale_details.CustId;
                    mSalesInvoiceModel.CustName = Sale_details.CustName;
                    mSalesInvoiceModel.CustAddress = Sale_details.CustAddress;
                    mSalesInvoiceModel.InvDate = Sale_details.InvDate;
                    mSalesInvoiceModel.InvTerms = Sale_details.InvTerms;
                    mSalesInvoiceModel.DueDate = Sale_details.DueDate;

                    mSalesInvoiceModel.LocId = Sale_details.LocId;
                    mSalesInvoiceModel.SalesManId = Sale_details.SalesManId;
                    mSalesInvoiceModel.AreaId = Sale_details.AreaId;
                    mSalesInvoiceModel.CurrencyId = Sale_details.CurrencyId;
                    mSalesInvoiceModel.CurrencyRate = Sale_details.CurrencyRate;
                    mSalesInvoiceModel.JobNumber = Sale_details.JobNumber;
                    mSalesInvoiceModel.GrandTotal = Sale_details.GrandTotal;
                    mSalesInvoiceModel.RoundGrandTotal = Sale_details.RoundGrandTotal;
                    mSalesInvoiceModel.FCGrandTotal = Sale_details.FCGrandTotal;

                    mSalesInvoiceModel.RoundFCGrandTotal = Sale_details.RoundFCGrandTotal;
                    mSalesInvoiceModel.TotalDiscount = Sale_details.TotalDiscount;
                    mSalesInvoiceModel.FCTotalDiscount = Sale_details.FCTotalDiscount;
                    mSalesInvoiceModel.TotalTaxable = Sale_details.TotalTaxable;
                    mSalesInvoiceModel.FCTotTaxable = Sale_details.FCTotTaxable;
                    mSalesInvoiceModel.TotalTax = Sale_details.TotalTax;
                    mSalesInvoiceModel.FCTotTax = Sale_details.FCTotTax;
                    mSalesInvoiceModel.Remarks = Sale_details.Remarks;
                    mSalesInvoiceModel.DeptId = Sale_details.DeptId;
                    mSalesInvoiceModel.UserId = Sale_details.UserId;
                    mSalesInvoiceModel.DelFlag = Sale_details.DelFlag;

                    mSalesInvoiceModel.EnquiryNo = Sale_details.EnquiryNo;
                    mSalesInvoiceModel.QuotationNo = Sale_details.QuotationNo;
                    mSalesInvoiceModel.OrderNo = Sale_details.OrderNo;
                    mSalesInvoiceModel.DeliveryOrderNo = Sale_details.DeliveryOrderNo;
                    mSalesInvoiceModel.BillDiscount = Sale_details.BillDiscount;
                    mSalesInvoiceModel.AvgCost = Sale_details.AvgCost;
                    mSalesInvoiceModel.TotalCost = Sale_details.TotalCost;
                    mSalesInvoiceModel.SOSubId = Sale_details.SOSubId;
                    mSalesInvoiceModel.DOrdSubId = Sale_details.DOrdSubId;
                    mSalesInvoiceModel.FcBillDiscount = Sale_details.FcBillDiscount;
                    mSalesInvoiceModel.Taxable0 = Sale_details.Taxable0;
                    mSalesInvoiceModel.Tax0 = Sale_details.Tax0;
                    mSalesInvoiceModel.Taxable5 = Sale_details.Taxable5;
                    mSalesInvoiceModel.Tax5 = Sale_details.Tax5;
                    mSalesInvoiceModel.Taxable12 = Sale_details.Taxable12;
                    mSalesInvoiceModel.Tax12 = Sale_details.Tax12;
                    mSalesInvoiceModel.Taxable18 = Sale_details.Taxable18;
                    mSalesInvoiceModel.Tax18 = Sale_details.Tax18;
                    mSalesInvoiceModel.Taxable28 = Sale_details.Taxable28;
                    mSalesInvoiceModel.Tax28 = Sale_details.Tax28;
                    mSalesInvoiceModel.TaxId1 = Sale_details.TaxId1;
                    mSalesInvoiceModel.TaxId2 = Sale_details.TaxId2;
                    mSalesInvoiceModel.TaxId3 = Sale_details.TaxId3;
                    mSalesInvoiceModel.TaxId4 = Sale_details.TaxId4;
                    mSalesInvoiceModel.TaxId5 = Sale_details.TaxId5;
                    mSalesInvoiceModel.CashAdvance = Sale_details.CashAdvance;
                    mSalesInvoiceModel.GarageName = Sale_details.GarageName;
                    mSalesInvoiceModel.GaragePhone = Sale_details.GaragePhone;

                    // These four properties fill the last four columns, Email through CalcQty.
                    mSalesInvoiceModel.Email = Sale_details.Email;
                    mSalesInvoiceModel.AgreementNo = Sale_details.AgreementNo;
                    mSalesInvoiceModel.FractionQty = Sale_details.FractionQty;
                    mSalesInvoiceModel.CalcQty = Sale_details.CalcQty;

                    // The values must follow the 83-column order above, ending with CalcQty; a
                    // shift anywhere moves every later value into the wrong column.
                    dt.Rows.Add(mSalesInvoiceModel.ProductId, mSalesInvoiceModel.ProductCode, mSalesInvoiceModel.ProductDescr,
                   mSalesInvoiceModel.BillSeriesId, mSalesInvoiceModel.BillSlNo, mSalesInvoiceModel.UnitId, mSalesInvoiceModel.UnitName,
                   mSalesInvoiceModel.ProdQty, mSalesInvoiceModel.ProdRate, mSalesInvoiceModel.FcProdRate, mSalesInvoiceModel.ProdDisc,
                   mSalesInvoiceModel.FcProdDisc, mSalesInvoiceModel.TaxableAmount, mSalesInvoiceModel.FCTaxableAmount, mSalesInvoiceModel.TaxId,
                   mSalesInvoiceModel.TaxPercent, mSalesInvoiceModel.TaxAmount, mSalesInvoiceModel.FCTaxAmount, mSalesInvoiceModel.Amount,
                   mSalesInvoiceModel.FCAmount, mSalesInvoiceModel.LocnId, mSalesInvoiceModel.BatchSNo, mSalesInvoiceModel.Batch, mSalesInvoiceModel.PayType,
                   mSalesInvoiceModel.LPONumber, mSalesInvoiceModel.CustId, mSalesInvoiceModel.CustName, mSalesInvoiceModel.CustAddress, mSalesInvoiceModel.InvDate,
                   mSalesInvoiceModel.InvTerms, mSalesInvoiceModel.DueDate, mSalesInvoiceModel.LocId, mSalesInvoiceModel.SalesManId, mSalesInvoiceModel.AreaId,
                   mSalesInvoiceModel.CurrencyId, mSalesInvoiceModel.CurrencyRate, mSalesInvoiceModel.JobNumber, mSalesInvoiceModel.GrandTotal, mSalesInvoiceModel.RoundGrandTotal,
                   mSalesInvoiceModel.FCGrandTotal, mSalesInvoiceModel.RoundFCGrandTotal, mSalesInvoiceModel.TotalDiscount, mSalesInvoiceModel.FCTotalDiscount, mSalesInvoiceModel.TotalTaxable,
                   mSalesInvoiceModel.FCTotTaxable, mSalesInvoiceModel.TotalTax, mSalesInvoiceModel.FCTotTax, mSalesInvoiceModel.Remarks, mSalesInvoiceModel.DeptId, mSalesInvoiceModel.UserId,
                   mSalesInvoiceModel.DelFlag, mSalesInvoiceModel.EnquiryNo, mSalesInvoiceModel.QuotationNo, mSalesInvoiceModel.OrderNo, mSalesInvoiceModel.DeliveryOrderNo, mSalesInvoiceModel.BillDiscount,
                   mSalesInvoiceModel.AvgCost, mSalesInvoiceModel.TotalCost, mSalesInvoiceModel.SOSubId, mSalesInvoiceModel.DOrdSubId, mSalesInvoiceModel.FcBillDiscount,
                   mSalesInvoiceModel.Taxable0, mSalesInvoiceModel.Tax0, mSalesInvoiceModel.Taxable5,
                   mSalesInvoiceModel.Tax5, mSalesInvoiceModel.Taxable12, mSalesInvoiceModel.Tax12, mSalesInvoiceModel.Taxable18, mSalesInvoiceModel.Tax18,
                   mSalesInvoiceModel.Taxable28, mSalesInvoiceModel.Tax28, mSalesInvoiceModel.TaxId1, mSalesInvoiceModel.TaxId2, mSalesInvoiceModel.TaxId3, mSalesInvoiceModel.TaxId4, mSalesInvoiceModel.TaxId5,
                   mSalesInvoiceModel.CashAdvance, mSalesInvoiceModel.GarageName, mSalesInvoiceModel.GaragePhone, mSalesInvoiceModel.Email, mSalesInvoiceModel.AgreementNo, mSalesInvoiceModel.FractionQty,
                   mSalesInvoiceModel.CalcQty
                   );
                }

                // The rent-car model method receives the finished table in one call. The DataSet
                // it returns is read with the same column names as in the general update.
                ds = mSalesInvoiceModel.SalesInvoiceRentCarUpdate(dt, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel sDet = new RENRALIN.Models.SalesInvoiceModel();
                    sDet.Status = dr["Status"].ToString();
                    // Read from BillSrlNo again, not BillSlNo, matching the general update's
                    // reply.
                    sDet.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    sDet.ProductCode = dr["ProductCode"].ToString();
                    sDet.ProductDescr = dr["ProductDescr"].ToString();
                    sDet.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    sDet.LocnName = dr["LocationName"].ToString();
                    sDet.CurrentDate = dr["CurrentTime"].ToString();
                    ObjList.Add(sDet);
                }

            }
            catch (Exception ex)
            {
                // Same failure path as the general update: console output only, and a possibly
                // partial list with success = false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { ObjList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Reached only when the model call returned and every result row converted.
            return Json(new { ObjList, success = true }, JsonRequestBehavior.AllowGet);
        }
        #endregion ----- Rent A Car -----
    }
}
