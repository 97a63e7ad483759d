/*
 * Three POST actions that each take a list of posted invoice lines, turn them into one DataTable
 * and return the outcome as JSON. Each action copies every posted line into a single reused
 * SalesInvoiceModel and then adds its values as one positional row. It passes the finished table,
 * with the controller's dbName, to the model method of the same name and reads the first table of
 * the returned DataSet into a list of small result models. Any exception on that path is caught,
 * and the action returns whatever results were collected so far with Message set to false. The
 * first and third actions read back status, bill number, product, quantity and location, while the
 * second reads back only a status.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;
using System.Data;
using System.Web.UI;
using System.Data.Sql;
using System.Data.SqlClient;
namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Sends posted invoice lines to SalesInvoiceModel.PressSalesInvoiceUpdate as a 78-column
        /// table. It returns JSON shaped as { SalesInvoiceModel: [...], Message: bool }, and
        /// Message is true only when the whole try block finishes.
        /// </summary>
        [HttpPost]

        public JsonResult PressSalesInvoiceUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {

            // A single instance serves both as scratch space for each line and as the object whose
            // PressSalesInvoiceUpdate is called after the loop. At that call its properties still
            // hold the values of the last posted line.
            SalesInvoiceModel SalesInvoice = new SalesInvoiceModel();
            DataSet DS = new DataSet();
            DataTable Dt = new DataTable();

            // Declared outside the try so the catch block can return the entries that were built
            // before a failure.
            List<SalesInvoiceModel> SaveSalesInvoiceList = new List<SalesInvoiceModel>();
            try
            {

                // The names become the table's columns, and the order of this array is the order
                // the values in Rows.Add must follow. A C# array with both a size and an
                // initializer needs the count to match exactly, so adding or removing a name means
                // changing 78 too. The column named AverageCost is filled from the AvgCost
                // property, so the column name comes from this array, not from the property.
                Dt = Common.CreateTable(new string[78] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "DesignRate" });
                // A null list makes this foreach throw, which the catch turns into Message false
                // with an empty list. An empty list gives a table with columns and no rows, and
                // that table is still passed on.
                foreach (var item in SalesInvoiceModel)
                {
                    // Each assignment overwrites the value left by the previous line. This is
                    // harmless for the row because Rows.Add below reads the values right after
                    // they are set.
                    SalesInvoice.ProductId = item.ProductId;
                    SalesInvoice.ProductCode = item.ProductCode;
                    SalesInvoice.ProductDescr = item.ProductDescr;
                    SalesInvoice.BillSeriesId = item.BillSeriesId;
                    SalesInvoice.BillSlNo = item.BillSlNo;
                    SalesInvoice.UnitId = item.UnitId;
                    SalesInvoice.UnitName = item.UnitName;
                    SalesInvoice.ProdQty = item.ProdQty;
                    SalesInvoice.ProdRate = item.ProdRate;
                    SalesInvoice.FcProdRate = item.FcProdRate;
                    SalesInvoice.ProdDisc = item.ProdDisc;
                    SalesInvoice.FcProdDisc = item.FcProdDisc;
                    SalesInvoice.TaxableAmount = item.TaxableAmount;
                    SalesInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    SalesInvoice.TaxId = item.TaxId;
                    SalesInvoice.TaxPercent = item.TaxPercent;
                    SalesInvoice.TaxAmount = item.TaxAmount;
                    SalesInvoice.FCTaxAmount = item.FCTaxAmount;
                    SalesInvoice.Amount = item.Amount;
                    SalesInvoice.FCAmount = item.FCAmount;
                    SalesInvoice.LocnId = item.LocnId;
                    SalesInvoice.BatchSNo = item.BatchSNo;
                    SalesInvoice.Batch = item.Batch;
                    SalesInvoice.PayType = item.PayType;
                    SalesInvoice.LPONumber = item.LPONumber;
                    SalesInvoice.CustId = item.CustId;
                    SalesInvoice.CustName = item.CustName;
                    SalesInvoice.CustAddress = item.CustAddress;
                    SalesInvoice.InvDate = item.InvDate;
                    SalesInvoice.InvTerms = item.InvTerms;
                    SalesInvoice.DueDate = item.DueDate;
                    SalesInvoice.LocId = item.LocId;
                    SalesInvoice.SalesManId = item.SalesManId;
                    SalesInvoice.AreaId = item.AreaId;
                    SalesInvoice.CurrencyId = item.CurrencyId;
                    SalesInvoice.CurrencyRate = item.CurrencyRate;
                    SalesInvoice.JobNumber = item.JobNumber;
                    SalesInvoice.GrandTotal = item.GrandTotal;
                    SalesInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    SalesInvoice.FCGrandTotal = item.FCGrandTotal;
                    SalesInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    SalesInvoice.TotalDiscount = item.TotalDiscount;
                    SalesInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    SalesInvoice.TotalTaxable = item.TotalTaxable;
                    SalesInvoice.FCTotTaxable = item.FCTotTaxable;
                    SalesInvoice.TotalTax = item.TotalTax;
                    SalesInvoice.FCTotTax = item.FCTotTax;
                    SalesInvoice.Remarks = item.Remarks;
                    SalesInvoice.DeptId = item.DeptId;
                    SalesInvoice.UserId = item.UserId;
                    SalesInvoice.DelFlag = item.DelFlag;
                    SalesInvoice.EnquiryNo = item.EnquiryNo;
                    SalesInvoice.QuotationNo = item.QuotationNo;
                    SalesInvoice.OrderNo = item.OrderNo;
                    SalesInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    SalesInvoice.BillDiscount = item.BillDiscount;
                    // The property AvgCost lands in the column named AverageCost, and only its
                    // position in Rows.Add ties the two together.
                    SalesInvoice.AvgCost = item.AvgCost;
                    SalesInvoice.TotalCost = item.TotalCost;
                    SalesInvoice.SOSubId = item.SOSubId;
                    SalesInvoice.DOrdSubId = item.DOrdSubId;
                    SalesInvoice.FcBillDiscount = item.FcBillDiscount;
                    SalesInvoice.Taxable0 = item.Taxable0;
                    SalesInvoice.Tax0 = item.Tax0;
                    SalesInvoice.Taxable5 = item.Taxable5;
                    SalesInvoice.Tax5 = item.Tax5;
                    SalesInvoice.Taxable12 = item.Taxable12;
                    SalesInvoice.Tax12 = item.Tax12;
                    SalesInvoice.Taxable18 = item.Taxable18;
                    SalesInvoice.Tax18 = item.Tax18;
                    SalesInvoice.Taxable28 = item.Taxable28;
                    SalesInvoice.Tax28 = item.Tax28;
                    SalesInvoice.TaxId1 = item.TaxId1;
                    SalesInvoice.TaxId2 = item.TaxId2;
                    SalesInvoice.TaxId3 = item.TaxId3;
                    SalesInvoice.TaxId4 = item.TaxId4;
                    SalesInvoice.TaxId5 = item.TaxId5;
                    SalesInvoice.CashAdvance = item.CashAdvance;
                    // DesignRate appears only in this action, as the 78th and last column. The
                    // other two actions have no such column.
                    SalesInvoice.DesignRate = item.DesignRate;
                    // Values are matched to columns by position, not by name. Swapping two
                    // arguments would silently put, for example, TaxAmount under TaxPercent, and a
                    // different number of values than columns makes Rows.Add throw.
                    Dt.Rows.Add(SalesInvoice.ProductId, SalesInvoice.ProductCode, SalesInvoice.ProductDescr, SalesInvoice.BillSeriesId, SalesInvoice.BillSlNo, SalesInvoice.UnitId, SalesInvoice.UnitName, SalesInvoice.ProdQty, SalesInvoice.ProdRate, SalesInvoice.FcProdRate, SalesInvoice.ProdDisc, SalesInvoice.FcProdDisc, SalesInvoice.TaxableAmount, SalesInvoice.FCTaxableAmount, SalesInvoice.TaxId, SalesInvoice.TaxPercent, SalesInvoice.TaxAmount, SalesInvoice.FCTaxAmount, SalesInvoice.Amount, SalesInvoice.FCAmount, SalesInvoice.LocnId, SalesInvoice.BatchSNo, SalesInvoice.Batch, SalesInvoice.PayType, SalesInvoice.LPONumber, SalesInvoice.CustId, SalesInvoice.CustName, SalesInvoice.CustAddress, SalesInvoice.InvDate, SalesInvoice.InvTerms, SalesInvoice.DueDate, SalesInvoice.LocId, SalesInvoice.SalesManId, SalesInvoice.AreaId, SalesInvoice.CurrencyId, SalesInvoice.CurrencyRate, SalesInvoice.JobNumber, SalesInvoice.GrandTotal, SalesInvoice.RoundGrandTotal, SalesInvoice.FCGrandTotal, SalesInvoice.RoundFCGrandTotal, SalesInvoice.TotalDiscount, SalesInvoice.FCTotalDiscount, SalesInvoice.TotalTaxable, SalesInvoice.FCTotTaxable, SalesInvoice.TotalTax, SalesInvoice.FCTotTax, SalesInvoice.Remarks, SalesInvoice.DeptId, SalesInvoice.UserId, SalesInvoice.DelFlag, SalesInvoice.EnquiryNo, SalesInvoice.QuotationNo, SalesInvoice.OrderNo, SalesInvoice.DeliveryOrderNo, SalesInvoice.BillDiscount, SalesInvoice.AvgCost, SalesInvoice.TotalCost, SalesInvoice.SOSubId, SalesInvoice.DOrdSubId, SalesInvoice.FcBillDiscount, SalesInvoice.Taxable0, SalesInvoice.Tax0, SalesInvoice.Taxable5, SalesInvoice.Tax5, SalesInvoice.Taxable12, SalesInvoice.Tax12, SalesInvoice.Taxable18, SalesInvoice.Tax18, SalesInvoice.Taxable28, SalesInvoice.Tax28, SalesInvoice.TaxId1, SalesInvoice.TaxId2, SalesInvoice.TaxId3, SalesInvoice.TaxId4, SalesInvoice.TaxId5, SalesInvoice.CashAdvance, SalesInvoice.DesignRate);
                }
                // The model method gets the whole table and the database name from the
                // controller's dbName member. Its DataSet is expected to carry at least one table
                // with the columns read below.
                DS = SalesInvoice.PressSalesInvoiceUpdate(Dt, dbName);




                // Tables[0] throws if the DataSet holds no tables, and the catch then reports
                // failure. A result table with zero rows is not an error and yields an empty list
                // with Message true.
                foreach (DataRow rs in DS.Tables[0].Rows)
                {

                    // A new instance per result row is needed here because the list holds
                    // references. Reusing one object would make every entry show the last row.
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();


                    // The Status text is passed back to the client without any check or change.
                    Save.Status = rs["Status"].ToString();
                    // The result column is spelled BillSrlNo while the property is BillSlNo. The
                    // value goes through ToString, so 17 becomes "17" and then 17. A DBNull
                    // becomes "", and Convert.ToInt32 throws FormatException on it, which ends the
                    // loop in the catch.
                    Save.BillSlNo = Convert.ToInt32(rs["BillSrlNo"].ToString());
                    Save.ProductCode = rs["ProductCode"].ToString();
                    Save.ProductDescr = rs["ProductDescr"].ToString();
                    // The result column TotalQty is stored in ProdQty. Converting through a string
                    // parses with the current culture, so a value like 12.5 is read back in that
                    // culture's number format, and an empty string from DBNull throws.
                    Save.ProdQty = Convert.ToDecimal(rs["TotalQty"].ToString());
                    // The result column LocationName goes into LocnName. Only the six properties
                    // set here are filled, and every other property of the entry keeps its
                    // default.
                    Save.LocnName = rs["LocationName"].ToString();

                    // Entries keep the row order of the returned table.
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception Ex)
            {

                // Only the message and stack trace are written, and the exception is not rethrown.
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // The partial list is returned instead of an empty one. For example, if three
                // result rows come back and the second has an empty BillSrlNo, the response holds
                // one entry with Message false.
                return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = false }, JsonRequestBehavior.AllowGet);
            }


            // Success means the model call returned and every result row converted. The Status
            // text in each entry is not examined.
            return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = true }, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Sends posted lines to SalesInvoiceModel.TemporarySalesInsertandUpdate as an 83-column
        /// table and returns only a status per result row. The JSON has the same SalesInvoiceModel
        /// and Message shape as the other actions.
        /// </summary>
        [HttpPost]

        public JsonResult TemporarySalesInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {

            // As in the first action, this instance is overwritten per line and then used to make
            // the model call, so it carries the last line's values at that point.
            SalesInvoiceModel SalesInvoice = new SalesInvoiceModel();
            DataSet DS = new DataSet();
            DataTable Dt = new DataTable();

            // Lives outside the try so that a failure part way through still returns the Status
            // entries collected so far.
            List<SalesInvoiceModel> SaveSalesInvoiceList = new List<SalesInvoiceModel>();
            try
            {

                // These 83 names repeat the first 77 columns of the 78-column action, drop
                // DesignRate and add GarageName through Variable2 at the end. Rows.Add below must
                // list values in exactly this order, and the 83 must match the number of names.
                Dt = Common.CreateTable(new string[83] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "GarageName", "GaragePhone", "CustPhnNew", "ChassisNo", "Variable1", "Variable2" });
                // A null list throws here and is reported as Message false. An empty list sends a
                // table with no rows.
                foreach (var item in SalesInvoiceModel)
                {
                    // The copy runs in the same order as the columns, which makes a missing or
                    // misplaced field easier to spot against the Rows.Add call.
                    SalesInvoice.ProductId = item.ProductId;
                    SalesInvoice.ProductCode = item.ProductCode;
                    SalesInvoice.ProductDescr = item.ProductDescr;
                    SalesInvoice.BillSeriesId = item.BillSeriesId;
                    SalesInvoice.BillSlNo = item.BillSlNo;
                    SalesInvoice.UnitId = item.UnitId;
                    SalesInvoice.UnitName = item.UnitName;
                    SalesInvoice.ProdQty = item.ProdQty;
                    SalesInvoice.ProdRate = item.ProdRate;
                    SalesInvoice.FcProdRate = item.FcProdRate;
                    SalesInvoice.ProdDisc = item.ProdDisc;
                    SalesInvoice.FcProdDisc = item.FcProdDisc;
                    SalesInvoice.TaxableAmount = item.TaxableAmount;
                    SalesInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    SalesInvoice.TaxId = item.TaxId;
                    SalesInvoice.TaxPercent = item.TaxPercent;
                    SalesInvoice.TaxAmount = item.TaxAmount;
                    SalesInvoice.FCTaxAmount = item.FCTaxAmount;
                    SalesInvoice.Amount = item.Amount;
                    SalesInvoice.FCAmount = item.FCAmount;
                    SalesInvoice.LocnId = item.LocnId;
                    SalesInvoice.BatchSNo = item.BatchSNo;
                    SalesInvoice.Batch = item.Batch;
                    SalesInvoice.PayType = item.PayType;
                    SalesInvoice.LPONumber = item.LPONumber;
                    SalesInvoice.CustId = item.CustId;
                    SalesInvoice.CustName = item.CustName;
                    SalesInvoice.CustAddress = item.CustAddress;
                    SalesInvoice.InvDate = item.InvDate;
                    SalesInvoice.InvTerms = item.InvTerms;
                    SalesInvoice.DueDate = item.DueDate;
                    SalesInvoice.LocId = item.LocId;
                    SalesInvoice.SalesManId = item.SalesManId;
                    SalesInvoice.AreaId = item.AreaId;
                    SalesInvoice.CurrencyId = item.CurrencyId;
                    SalesInvoice.CurrencyRate = item.CurrencyRate;
                    SalesInvoice.JobNumber = item.JobNumber;
                    SalesInvoice.GrandTotal = item.GrandTotal;
                    SalesInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    SalesInvoice.FCGrandTotal = item.FCGrandTotal;
                    SalesInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    SalesInvoice.TotalDiscount = item.TotalDiscount;
                    SalesInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    SalesInvoice.TotalTaxable = item.TotalTaxable;
                    SalesInvoice.FCTotTaxable = item.FCTotTaxable;
                    SalesInvoice.TotalTax = item.TotalTax;
                    SalesInvoice.FCTotTax = item.FCTotTax;
                    SalesInvoice.Remarks = item.Remarks;
                    SalesInvoice.DeptId = item.DeptId;
                    SalesInvoice.UserId = item.UserId;
                    SalesInvoice.DelFlag = item.DelFlag;
                    SalesInvoice.EnquiryNo = item.EnquiryNo;
                    SalesInvoice.QuotationNo = item.QuotationNo;
                    SalesInvoice.OrderNo = item.OrderNo;
                    SalesInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    SalesInvoice.BillDiscount = item.BillDiscount;
                    SalesInvoice.AvgCost = item.AvgCost;
                    SalesInvoice.TotalCost = item.TotalCost;
                    SalesInvoice.SOSubId = item.SOSubId;
                    SalesInvoice.DOrdSubId = item.DOrdSubId;
                    SalesInvoice.FcBillDiscount = item.FcBillDiscount;
                    SalesInvoice.Taxable0 = item.Taxable0;
                    SalesInvoice.Tax0 = item.Tax0;
                    SalesInvoice.Taxable5 = item.Taxable5;
                    SalesInvoice.Tax5 = item.Tax5;
                    SalesInvoice.Taxable12 = item.Taxable12;
                    SalesInvoice.Tax12 = item.Tax12;
                    SalesInvoice.Taxable18 = item.Taxable18;
                    SalesInvoice.Tax18 = item.Tax18;
                    SalesInvoice.Taxable28 = item.Taxable28;
                    SalesInvoice.Tax28 = item.Tax28;
                    SalesInvoice.TaxId1 = item.TaxId1;
                    SalesInvoice.TaxId2 = item.TaxId2;
                    SalesInvoice.TaxId3 = item.TaxId3;
                    SalesInvoice.TaxId4 = item.TaxId4;
                    SalesInvoice.TaxId5 = item.TaxId5;
                    SalesInvoice.CashAdvance = item.CashAdvance;
                    // GarageName, GaragePhone, CustPhnNew, ChassisNo, Variable1 and Variable2 are
                    // copied here and appended after CashAdvance in the table.
                    SalesInvoice.GarageName = item.GarageName;
                    SalesInvoice.GaragePhone = item.GaragePhone;
                    SalesInvoice.CustPhnNew = item.CustPhnNew;
                    SalesInvoice.ChassisNo = item.ChassisNo;
                    SalesInvoice.Variable1 = item.Variable1;
                    SalesInvoice.Variable2 = item.Variable2;
                    // There are 83 values, one per column, in the same order as the array. The six
                    // extra fields come last, after CashAdvance.
                    Dt.Rows.Add(SalesInvoice.ProductId, SalesInvoice.ProductCode, SalesInvoice.ProductDescr, SalesInvoice.BillSeriesId, SalesInvoice.BillSlNo, SalesInvoice.UnitId, SalesInvoice.UnitName, SalesInvoice.ProdQty, SalesInvoice.ProdRate, SalesInvoice.FcProdRate, SalesInvoice.ProdDisc, SalesInvoice.FcProdDisc, SalesInvoice.TaxableAmount, SalesInvoice.FCTaxableAmount, SalesInvoice.TaxId, SalesInvoice.TaxPercent, SalesInvoice.TaxAmount, SalesInvoice.FCTaxAmount, SalesInvoice.Amount, SalesInvoice.FCAmount, SalesInvoice.LocnId, SalesInvoice.BatchSNo, SalesInvoice.Batch, SalesInvoice.PayType, SalesInvoice.LPONumber, SalesInvoice.CustId, SalesInvoice.CustName, SalesInvoice.CustAddress, SalesInvoice.InvDate, SalesInvoice.InvTerms, SalesInvoice.DueDate, SalesInvoice.LocId, SalesInvoice.SalesManId, SalesInvoice.AreaId, SalesInvoice.CurrencyId, SalesInvoice.CurrencyRate, SalesInvoice.JobNumber, SalesInvoice.GrandTotal, SalesInvoice.RoundGrandTotal, SalesInvoice.FCGrandTotal, SalesInvoice.RoundFCGrandTotal, SalesInvoice.TotalDiscount, SalesInvoice.FCTotalDiscount, SalesInvoice.TotalTaxable, SalesInvoice.FCTotTaxable, SalesInvoice.TotalTax, SalesInvoice.FCTotTax, SalesInvoice.Remarks, SalesInvoice.DeptId, SalesInvoice.UserId, SalesInvoice.DelFlag, SalesInvoice.EnquiryNo, SalesInvoice.QuotationNo, SalesInvoice.OrderNo, SalesInvoice.DeliveryOrderNo, SalesInvoice.BillDiscount, SalesInvoice.AvgCost, SalesInvoice.TotalCost, SalesInvoice.SOSubId, SalesInvoice.DOrdSubId, SalesInvoice.FcBillDiscount, SalesInvoice.Taxable0, SalesInvoice.Tax0, SalesInvoice.Taxable5, SalesInvoice.Tax5, SalesInvoice.Taxable12, SalesInvoice.Tax12, SalesInvoice.Taxable18, SalesInvoice.Tax18, SalesInvoice.Taxable28, SalesInvoice.Tax28, SalesInvoice.TaxId1, SalesInvoice.TaxId2, SalesInvoice.TaxId3, SalesInvoice.TaxId4, SalesInvoice.TaxId5, SalesInvoice.CashAdvance, SalesInvoice.GarageName, SalesInvoice.GaragePhone, SalesInvoice.CustPhnNew, SalesInvoice.ChassisNo, SalesInvoice.Variable1, SalesInvoice.Variable2);
                }
                // The DataSet's first table only needs a Status column for this action.
                DS = SalesInvoice.TemporarySalesInsertandUpdate(Dt, dbName);

                // With no tables in the DataSet, Tables[0] throws and the response is Message
                // false.
                foreach (DataRow rs in DS.Tables[0].Rows)
                {

                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();


                    // Status is the only field set, so every other property of each entry stays at
                    // its default in the JSON.
                    Save.Status = rs["Status"].ToString();

                    // Result rows with no Status still add an entry, because DBNull.ToString gives
                    // an empty string.
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception Ex)
            {

                // The exception is logged and swallowed, so the client sees only Message false.
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // If the first result row was read and the second caused an exception, the client
                // would get one Status entry with Message false.
                return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = false }, JsonRequestBehavior.AllowGet);
            }


            // Message true here says only that the model call and the Status reads did not throw.
            return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = true }, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Sends posted lines to SalesInvoiceModel.UsedCarSalesInvoiceUpdate with the same 83
        /// columns as the temporary-sales action. It reads back the same six fields as the first
        /// action.
        /// </summary>
        [HttpPost]

        public JsonResult UsedCarSalesInvoiceUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {

            // The last posted line's values remain on this instance when UsedCarSalesInvoiceUpdate
            // is called on it.
            SalesInvoiceModel SalesInvoice = new SalesInvoiceModel();
            DataSet DS = new DataSet();
            DataTable Dt = new DataTable();

            // Results collected before an exception are still returned from the catch.
            List<SalesInvoiceModel> SaveSalesInvoiceList = new List<SalesInvoiceModel>();
            try
            {

                // This list matches the one in TemporarySalesInsertandUpdate name for name, so the
                // two actions send tables of the same shape. A column change in one does not reach
                // the other.
                Dt = Common.CreateTable(new string[83] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "GarageName", "GaragePhone", "CustPhnNew", "ChassisNo", "Variable1", "Variable2" });
                // A null list is caught and reported as Message false. An empty list still calls
                // the model with a table that has no rows.
                foreach (var item in SalesInvoiceModel)
                {
                    // Each property is set from the current posted line, replacing the previous
                    // line's value on the shared instance.
                    SalesInvoice.ProductId = item.ProductId;
                    SalesInvoice.ProductCode = item.ProductCode;
                    SalesInvoice.ProductDescr = item.ProductDescr;
                    SalesInvoice.BillSeriesId = item.BillSeriesId;
                    SalesInvoice.BillSlNo = item.BillSlNo;
                    SalesInvoice.UnitId = item.UnitId;
                    SalesInvoice.UnitName = item.UnitName;
                    SalesInvoice.ProdQty = item.ProdQty;
                    SalesInvoice.ProdRate = item.ProdRate;
                    SalesInvoice.FcProdRate = item.FcProdRate;
                    SalesInvoice.ProdDisc = item.ProdDisc;
                    SalesInvoice.FcProdDisc = item.FcProdDisc;
                    SalesInvoice.TaxableAmount = item.TaxableAmount;
                    SalesInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    SalesInvoice.TaxId = item.TaxId;
                    SalesInvoice.TaxPercent = item.TaxPercent;
                    SalesInvoice.TaxAmount = item.TaxAmount;
                    SalesInvoice.FCTaxAmount = item.FCTaxAmount;
                    SalesInvoice.Amount = item.Amount;
                    SalesInvoice.FCAmount = item.FCAmount;
                    SalesInvoice.LocnId = item.LocnId;
                    SalesInvoice.BatchSNo = item.BatchSNo;
                    SalesInvoice.Batch = item.Batch;
                    SalesInvoice.PayType = item.PayType;
                    SalesInvoice.LPONumber = item.LPONumber;
                    SalesInvoice.CustId = item.CustId;
                    SalesInvoice.CustName = item.CustName;
                    SalesInvoice.CustAddress = item.CustAddress;
                    SalesInvoice.InvDate = item.InvDate;
                    SalesInvoice.InvTerms = item.InvTerms;
                    SalesInvoice.DueDate = item.DueDate;
                    SalesInvoice.LocId = item.LocId;
                    SalesInvoice.SalesManId = item.SalesManId;
                    SalesInvoice.AreaId = item.AreaId;
                    SalesInvoice.CurrencyId = item.CurrencyId;
                    SalesInvoice.CurrencyRate = item.CurrencyRate;
                    SalesInvoice.JobNumber = item.JobNumber;
                    SalesInvoice.GrandTotal = item.GrandTotal;
                    SalesInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    SalesInvoice.FCGrandTotal = item.FCGrandTotal;
                    SalesInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    SalesInvoice.TotalDiscount = item.TotalDiscount;
                    SalesInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    SalesInvoice.TotalTaxable = item.TotalTaxable;
                    SalesInvoice.FCTotTaxable = item.FCTotTaxable;
                    SalesInvoice.TotalTax = item.TotalTax;
                    SalesInvoice.FCTotTax = item.FCTotTax;
                    SalesInvoice.Remarks = item.Remarks;
                    SalesInvoice.DeptId = item.DeptId;
                    SalesInvoice.UserId = item.UserId;
                    SalesInvoice.DelFlag = item.DelFlag;
                    SalesInvoice.EnquiryNo = item.EnquiryNo;
                    SalesInvoice.QuotationNo = item.QuotationNo;
                    SalesInvoice.OrderNo = item.OrderNo;
                    SalesInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    SalesInvoice.BillDiscount = item.BillDiscount;
                    // AvgCost fills the column named AverageCost here as well, by its position in
                    // the Rows.Add call.
                    SalesInvoice.AvgCost = item.AvgCost;
                    SalesInvoice.TotalCost = item.TotalCost;
                    SalesInvoice.SOSubId = item.SOSubId;
                    SalesInvoice.DOrdSubId = item.DOrdSubId;
                    SalesInvoice.FcBillDiscount = item.FcBillDiscount;
                    SalesInvoice.Taxable0 = item.Taxable0;
                    SalesInvoice.Tax0 = item.Tax0;
                    SalesInvoice.Taxable5 = item.Taxable5;
                    SalesInvoice.Tax5 = item.Tax5;
                    SalesInvoice.Taxable12 = item.Taxable12;
                    SalesInvoice.Tax12 = item.Tax12;
                    SalesInvoice.Taxable18 = item.Taxable18;
                    SalesInvoice.Tax18 = item.Tax18;
                    SalesInvoice.Taxable28 = item.Taxable28;
                    SalesInvoice.Tax28 = item.Tax28;
                    SalesInvoice.TaxId1 = item.TaxId1;
                    SalesInvoice.TaxId2 = item.TaxId2;
                    SalesInvoice.TaxId3 = item.TaxId3;
                    SalesInvoice.TaxId4 = item.TaxId4;
                    SalesInvoice.TaxId5 = item.TaxId5;
                    SalesInvoice.CashAdvance = item.CashAdvance;
                    // The garage, phone, chassis and two variable fields come only from this and
                    // the temporary-sales action.
                    SalesInvoice.GarageName = item.GarageName;
                    SalesInvoice.GaragePhone = item.GaragePhone;
                    SalesInvoice.CustPhnNew = item.CustPhnNew;
                    SalesInvoice.ChassisNo = item.ChassisNo;
                    SalesInvoice.Variable1 = item.Variable1;
                    SalesInvoice.Variable2 = item.Variable2;
                    // The values must stay in step with the 83-name array above. Adding a value
                    // without a column, or a column without a value, makes Rows.Add throw and the
                    // action return Message false.
                    Dt.Rows.Add(SalesInvoice.ProductId, SalesInvoice.ProductCode, SalesInvoice.ProductDescr, SalesInvoice.BillSeriesId, SalesInvoice.BillSlNo, SalesInvoice.UnitId, SalesInvoice.UnitName, SalesInvoice.ProdQty, SalesInvoice.ProdRate, SalesInvoice.FcProdRate, SalesInvoice.ProdDisc, SalesInvoice.FcProdDisc, SalesInvoice.TaxableAmount, SalesInvoice.FCTaxableAmount, SalesInvoice.TaxId, SalesInvoice.TaxPercent, SalesInvoice.TaxAmount, SalesInvoice.FCTaxAmount, SalesInvoice.Amount, SalesInvoice.FCAmount, SalesInvoice.LocnId, SalesInvoice.BatchSNo, SalesInvoice.Batch, SalesInvoice.PayType, SalesInvoice.LPONumber, SalesInvoice.CustId, SalesInvoice.CustName, SalesInvoice.CustAddress, SalesInvoice.InvDate, SalesInvoice.InvTerms, SalesInvoice.DueDate, SalesInvoice.LocId, SalesInvoice.SalesManId, SalesInvoice.AreaId, SalesInvoice.CurrencyId, SalesInvoice.CurrencyRate, SalesInvoice.JobNumber, SalesInvoice.GrandTotal, SalesInvoice.RoundGrandTotal, SalesInvoice.FCGrandTotal, SalesInvoice.RoundFCGrandTotal, SalesInvoice.TotalDiscount, SalesInvoice.FCTotalDiscount, SalesInvoice.TotalTaxable, SalesInvoice.FCTotTaxable, SalesInvoice.TotalTax, SalesInvoice.FCTotTax, SalesInvoice.Remarks, SalesInvoice.DeptId, SalesInvoice.UserId, SalesInvoice.DelFlag, SalesInvoice.EnquiryNo, SalesInvoice.QuotationNo, SalesInvoice.OrderNo, SalesInvoice.DeliveryOrderNo, SalesInvoice.BillDiscount, SalesInvoice.AvgCost, SalesInvoice.TotalCost, SalesInvoice.SOSubId, SalesInvoice.DOrdSubId, SalesInvoice.FcBillDiscount, SalesInvoice.Taxable0, SalesInvoice.Tax0, SalesInvoice.Taxable5, SalesInvoice.Tax5, SalesInvoice.Taxable12, SalesInvoice.Tax12, SalesInvoice.Taxable18, SalesInvoice.Tax18, SalesInvoice.Taxable28, SalesInvoice.Tax28, SalesInvoice.TaxId1, SalesInvoice.TaxId2, SalesInvoice.TaxId3, SalesInvoice.TaxId4, SalesInvoice.TaxId5, SalesInvoice.CashAdvance, SalesInvoice.GarageName, SalesInvoice.GaragePhone, SalesInvoice.CustPhnNew, SalesInvoice.ChassisNo, SalesInvoice.Variable1, SalesInvoice.Variable2);
                }
                // The model call gets the full table plus dbName. Its first result table has to
                // provide Status, BillSrlNo, ProductCode, ProductDescr, TotalQty and LocationName.
                DS = SalesInvoice.UsedCarSalesInvoiceUpdate(Dt, dbName);

                // An empty first table gives Message true with an empty list, while a DataSet with
                // no tables gives Message false.
                foreach (DataRow rs in DS.Tables[0].Rows)
                {

                    // Each result row gets its own entry object, so entries in the list never
                    // share state.
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();


                    // Status is copied as text, and a DBNull becomes an empty string.
                    Save.Status = rs["Status"].ToString();
                    // BillSrlNo is parsed from its string form, so a non-numeric or empty value
                    // throws FormatException and stops the loop at this row.
                    Save.BillSlNo = Convert.ToInt32(rs["BillSrlNo"].ToString());
                    Save.ProductCode = rs["ProductCode"].ToString();
                    Save.ProductDescr = rs["ProductDescr"].ToString();
                    // TotalQty is parsed with the current culture into ProdQty. A null value
                    // becomes an empty string and throws.
                    Save.ProdQty = Convert.ToDecimal(rs["TotalQty"].ToString());
                    // LocationName fills LocnName, and the result carries no location id.
                    Save.LocnName = rs["LocationName"].ToString();

                    // The returned list follows the result table's row order.
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception Ex)
            {

                // The failure is written with its stack trace and not rethrown, so the caller only
                // sees the false flag.
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // The list holds the rows converted before the failing one, which can be none.
                return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = false }, JsonRequestBehavior.AllowGet);
            }


            // Reached only when every result row converted, and it returns the same JSON shape as
            // the failure path with Message true.
            return Json(new { SalesInvoiceModel = SaveSalesInvoiceList, Message = true }, JsonRequestBehavior.AllowGet);

        }
    }
}
