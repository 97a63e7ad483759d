/*
 * Receives posted sale lines for three kinds of sale, flattens them into a DataTable, and sends
 * that table with dbName to the matching method on the SalesInvoiceModel class. Each action uses a
 * single model instance as a scratch buffer: each item's properties are copied onto it and then
 * read back, in a fixed positional order, into a new row. The first table of the returned DataSet
 * is mapped into a list of small SalesInvoiceModel objects carrying a status, serial number,
 * product, quantity and location name. Any exception while building, saving or reading is caught
 * and written to the console, and the action answers with Status false plus whatever rows had been
 * mapped so far; otherwise Status is true. The three actions share this flow and differ only in
 * their trailing columns and in the model method they call.
 */
using Newtonsoft.Json;
using RENRALIN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        /// <summary>
        /// Handles the variant whose table ends with CashAdvance and DesignRate, giving 78 columns.
        /// MVC binds the list from the posted data. If binding yields null, the foreach below
        /// throws inside the try, so the caller gets Status false with an empty list. An empty list
        /// builds a table with no rows, and that empty table is still passed to the save call.
        /// </summary>
        [HttpPost]
        public JsonResult PressSalesInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // One scratch instance serves the whole loop. Each pass overwrites every property that
            // Rows.Add later reads, so no value carries over from the previous line. After the
            // loop it still holds the last line's values, and it is also the instance on which the
            // save method is invoked.
            RENRALIN.Models.SalesInvoiceModel objSaleInvoice = new RENRALIN.Models.SalesInvoiceModel();
            // Both starting values are replaced before use: dt by Common.CreateTable and ds by the
            // result of the save call.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Collects the rows read back after the save. It is declared outside the try so that
            // the catch can still return the part filled before a failure.
            List<RENRALIN.Models.SalesInvoiceModel> SaveSalesInvoiceList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // Column names are matched to values only by their position in the Rows.Add call
                // below. Adding, removing or reordering a name here means changing that call at
                // the same position. Position 57 is named AverageCost while the value placed there
                // is the AvgCost property; this works because only position counts. Positions 1 to
                // 76, up to TaxId5, are identical in all three actions.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "DesignRate" });
                // Adds one row per posted line, in request order; three lines give three rows.
                // Each row also carries invoice-wide fields such as CustId, InvDate and
                // GrandTotal, taken from that line's own object.
                foreach (var item in SalesInvoiceModel)
                {
                    // The order of these assignments does not matter. Only the order of the
                    // arguments in Rows.Add decides which column each value reaches.
                    objSaleInvoice.ProductId = item.ProductId;
                    objSaleInvoice.ProductCode = item.ProductCode;
                    objSaleInvoice.ProductDescr = item.ProductDescr;
                    objSaleInvoice.BillSeriesId = item.BillSeriesId;
                    objSaleInvoice.BillSlNo = item.BillSlNo;
                    objSaleInvoice.UnitId = item.UnitId;
                    objSaleInvoice.UnitName = item.UnitName;
                    objSaleInvoice.ProdQty = item.ProdQty;
                    objSaleInvoice.ProdRate = item.ProdRate;
                    objSaleInvoice.FcProdRate = item.FcProdRate;
                    objSaleInvoice.ProdDisc = item.ProdDisc;
                    objSaleInvoice.FcProdDisc = item.FcProdDisc;
                    objSaleInvoice.TaxableAmount = item.TaxableAmount;
                    objSaleInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    objSaleInvoice.TaxId = item.TaxId;
                    objSaleInvoice.TaxPercent = item.TaxPercent;
                    objSaleInvoice.TaxAmount = item.TaxAmount;
                    objSaleInvoice.FCTaxAmount = item.FCTaxAmount;
                    objSaleInvoice.Amount = item.Amount;
                    objSaleInvoice.FCAmount = item.FCAmount;
                    objSaleInvoice.LocnId = item.LocnId;
                    objSaleInvoice.BatchSNo = item.BatchSNo;
                    objSaleInvoice.Batch = item.Batch;
                    objSaleInvoice.PayType = item.PayType;
                    objSaleInvoice.LPONumber = item.LPONumber;
                    // Customer, date, terms and the totals further down are copied from each line
                    // separately. A line that leaves them out puts the model's default values into
                    // its own row, even if other lines carry them.
                    objSaleInvoice.CustId = item.CustId;
                    objSaleInvoice.CustName = item.CustName;
                    objSaleInvoice.CustAddress = item.CustAddress;
                    objSaleInvoice.InvDate = item.InvDate;
                    objSaleInvoice.InvTerms = item.InvTerms;
                    objSaleInvoice.DueDate = item.DueDate;
                    objSaleInvoice.LocId = item.LocId;
                    objSaleInvoice.SalesManId = item.SalesManId;
                    objSaleInvoice.AreaId = item.AreaId;
                    objSaleInvoice.CurrencyId = item.CurrencyId;
                    objSaleInvoice.CurrencyRate = item.CurrencyRate;
                    objSaleInvoice.JobNumber = item.JobNumber;
                    objSaleInvoice.GrandTotal = item.GrandTotal;
                    objSaleInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    objSaleInvoice.FCGrandTotal = item.FCGrandTotal;
                    objSaleInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    objSaleInvoice.TotalDiscount = item.TotalDiscount;
                    objSaleInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    objSaleInvoice.TotalTaxable = item.TotalTaxable;
                    objSaleInvoice.FCTotTaxable = item.FCTotTaxable;
                    objSaleInvoice.TotalTax = item.TotalTax;
                    objSaleInvoice.FCTotTax = item.FCTotTax;
                    objSaleInvoice.Remarks = item.Remarks;
                    objSaleInvoice.DeptId = item.DeptId;
                    objSaleInvoice.UserId = item.UserId;
                    objSaleInvoice.DelFlag = item.DelFlag;
                    objSaleInvoice.EnquiryNo = item.EnquiryNo;
                    objSaleInvoice.QuotationNo = item.QuotationNo;
                    objSaleInvoice.OrderNo = item.OrderNo;
                    objSaleInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    objSaleInvoice.BillDiscount = item.BillDiscount;
                    // The AvgCost property is copied here and later fills the column named
                    // AverageCost.
                    objSaleInvoice.AvgCost = item.AvgCost;
                    objSaleInvoice.TotalCost = item.TotalCost;
                    objSaleInvoice.SOSubId = item.SOSubId;
                    objSaleInvoice.DOrdSubId = item.DOrdSubId;
                    objSaleInvoice.FcBillDiscount = item.FcBillDiscount;
                    // The per-rate taxable and tax pairs (0, 5, 12, 18 and 28) pass through
                    // unchanged. Nothing in this action checks that they add up to TotalTaxable or
                    // TotalTax.
                    objSaleInvoice.Taxable0 = item.Taxable0;
                    objSaleInvoice.Tax0 = item.Tax0;
                    objSaleInvoice.Taxable5 = item.Taxable5;
                    objSaleInvoice.Tax5 = item.Tax5;
                    objSaleInvoice.Taxable12 = item.Taxable12;
                    objSaleInvoice.Tax12 = item.Tax12;
                    objSaleInvoice.Taxable18 = item.Taxable18;
                    objSaleInvoice.Tax18 = item.Tax18;
                    objSaleInvoice.Taxable28 = item.Taxable28;
                    objSaleInvoice.Tax28 = item.Tax28;
                    objSaleInvoice.TaxId1 = item.TaxId1;
                    objSaleInvoice.TaxId2 = item.TaxId2;
                    objSaleInvoice.TaxId3 = item.TaxId3;
                    objSaleInvoice.TaxId4 = item.TaxId4;
                    objSaleInvoice.TaxId5 = item.TaxId5;
                    // These two fields are the columns that set this variant apart from the mobile
                    // and used-car ones.
                    objSaleInvoice.CashAdvance = item.CashAdvance;
                    objSaleInvoice.DesignRate = item.DesignRate;

                    // Values are matched by position to the 78 columns created above. If this list
                    // grows longer than the column list, DataRowCollection.Add throws
                    // ArgumentException, which the catch below handles. If it is shorter, the
                    // trailing columns keep their defaults and no error is reported. The row
                    // stores the values read at this moment, so overwriting the scratch instance
                    // on the next pass leaves this row unchanged.
                    dt.Rows.Add(objSaleInvoice.ProductId, objSaleInvoice.ProductCode, objSaleInvoice.ProductDescr, objSaleInvoice.BillSeriesId, objSaleInvoice.BillSlNo, objSaleInvoice.UnitId, objSaleInvoice.UnitName, objSaleInvoice.ProdQty, objSaleInvoice.ProdRate, objSaleInvoice.FcProdRate, objSaleInvoice.ProdDisc, objSaleInvoice.FcProdDisc, objSaleInvoice.TaxableAmount, objSaleInvoice.FCTaxableAmount, objSaleInvoice.TaxId, objSaleInvoice.TaxPercent, objSaleInvoice.TaxAmount, objSaleInvoice.FCTaxAmount, objSaleInvoice.Amount, objSaleInvoice.FCAmount, objSaleInvoice.LocnId, objSaleInvoice.BatchSNo, objSaleInvoice.Batch, objSaleInvoice.PayType, objSaleInvoice.LPONumber, objSaleInvoice.CustId, objSaleInvoice.CustName, objSaleInvoice.CustAddress, objSaleInvoice.InvDate, objSaleInvoice.InvTerms, objSaleInvoice.DueDate, objSaleInvoice.LocId, objSaleInvoice.SalesManId, objSaleInvoice.AreaId, objSaleInvoice.CurrencyId, objSaleInvoice.CurrencyRate, objSaleInvoice.JobNumber, objSaleInvoice.GrandTotal, objSaleInvoice.RoundGrandTotal, objSaleInvoice.FCGrandTotal, objSaleInvoice.RoundFCGrandTotal, objSaleInvoice.TotalDiscount, objSaleInvoice.FCTotalDiscount, objSaleInvoice.TotalTaxable, objSaleInvoice.FCTotTaxable, objSaleInvoice.TotalTax, objSaleInvoice.FCTotTax, objSaleInvoice.Remarks, objSaleInvoice.DeptId, objSaleInvoice.UserId, objSaleInvoice.DelFlag, objSaleInvoice.EnquiryNo, objSaleInvoice.QuotationNo, objSaleInvoice.OrderNo, objSaleInvoice.DeliveryOrderNo, objSaleInvoice.BillDiscount, objSaleInvoice.AvgCost, objSaleInvoice.TotalCost, objSaleInvoice.SOSubId, objSaleInvoice.DOrdSubId, objSaleInvoice.FcBillDiscount, objSaleInvoice.Taxable0, objSaleInvoice.Tax0, objSaleInvoice.Taxable5, objSaleInvoice.Tax5, objSaleInvoice.Taxable12, objSaleInvoice.Tax12, objSaleInvoice.Taxable18, objSaleInvoice.Tax18, objSaleInvoice.Taxable28, objSaleInvoice.Tax28, objSaleInvoice.TaxId1, objSaleInvoice.TaxId2, objSaleInvoice.TaxId3, objSaleInvoice.TaxId4, objSaleInvoice.TaxId5, objSaleInvoice.CashAdvance, objSaleInvoice.DesignRate);
                }
                // The whole table goes to the model in one call together with dbName, and a
                // DataSet comes back. The call is made on the scratch instance, which at this
                // point holds the last posted line's values.
                ds = objSaleInvoice.PressSalesInsertandUpdate(dt, dbName);
                // Only Tables[0] is read. If the DataSet has no tables, the index throws and the
                // catch returns Status false with an empty list. The number of result rows comes
                // from the returned table and need not match the number of lines posted.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();
                    // Each row's Status is passed through as text. It is separate from the Boolean
                    // Status in the JSON envelope, which only says whether this action finished
                    // without an exception.
                    Save.Status = dr["Status"].ToString();
                    // The source column is BillSrlNo, while the property is BillSlNo. The value
                    // passes through ToString before Convert.ToInt32, so a DBNull becomes an empty
                    // string and throws FormatException, as does any non-integer text. For
                    // example, "1045" gives 1045, but "" aborts the loop.
                    Save.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Save.ProductCode = dr["ProductCode"].ToString();
                    Save.ProductDescr = dr["ProductDescr"].ToString();
                    // The quantity comes from the column named TotalQty. ToString and
                    // Convert.ToDecimal both use the current culture, so a decimal column converts
                    // back to the same number. A DBNull becomes an empty string and throws
                    // FormatException.
                    Save.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    // LocationName goes into LocnName, a property that is not set on the way in.
                    // Only these six properties are set on each result object; the rest keep their
                    // defaults and are serialized with those defaults.
                    Save.LocnName = dr["LocationName"].ToString();
                    // A row is added only after all six reads succeed, so a failed read never
                    // leaves a half-filled object in the list.
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception ex)
            {
                // The error goes only to console output; the client receives no message or stack
                // trace.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A failure after some result rows were mapped still returns those rows, so
                // callers must check Status before using SaleInvoiceProducts. From this response
                // alone, the caller cannot tell whether the save call itself had already run.
                return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = false }, JsonRequestBehavior.AllowGet);
            }
            // Reached only when building, saving and reading all finished. Status true says
            // nothing about the per-row Status strings inside the list.
            return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same flow as the 78-column action above, but the table ends with ImeiNo alone, giving 77
        /// columns, with no CashAdvance or DesignRate column. It calls the model's
        /// MobileSalesInsertandUpdate.
        /// </summary>
        [HttpPost]
        public JsonResult MobileSalesInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // As above, this single instance is overwritten for each line and then used for the
            // save call.
            RENRALIN.Models.SalesInvoiceModel objSaleInvoice = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Filled only from the returned table, and returned even when an exception stops the
            // mapping partway.
            List<RENRALIN.Models.SalesInvoiceModel> SaveSalesInvoiceList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // ImeiNo sits at position 77. Everything before it matches the other two variants
                // name for name and position for position, including the AverageCost name at
                // position 57.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "ImeiNo" });
                // One row per posted line. A null list throws here and is answered with Status
                // false, and an empty list sends a table with no rows.
                foreach (var item in SalesInvoiceModel)
                {
                    // As in the first action, every property that Rows.Add reads is reassigned on
                    // this pass before the row is added.
                    objSaleInvoice.ProductId = item.ProductId;
                    objSaleInvoice.ProductCode = item.ProductCode;
                    objSaleInvoice.ProductDescr = item.ProductDescr;
                    objSaleInvoice.BillSeriesId = item.BillSeriesId;
                    objSaleInvoice.BillSlNo = item.BillSlNo;
                    objSaleInvoice.UnitId = item.UnitId;
                    objSaleInvoice.UnitName = item.UnitName;
                    objSaleInvoice.ProdQty = item.ProdQty;
                    objSaleInvoice.ProdRate = item.ProdRate;
                    objSaleInvoice.FcProdRate = item.FcProdRate;
                    objSaleInvoice.ProdDisc = item.ProdDisc;
                    objSaleInvoice.FcProdDisc = item.FcProdDisc;
                    objSaleInvoice.TaxableAmount = item.TaxableAmount;
                    objSaleInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    objSaleInvoice.TaxId = item.TaxId;
                    objSaleInvoice.TaxPercent = item.TaxPercent;
                    objSaleInvoice.TaxAmount = item.TaxAmount;
                    objSaleInvoice.FCTaxAmount = item.FCTaxAmount;
                    objSaleInvoice.Amount = item.Amount;
                    objSaleInvoice.FCAmount = item.FCAmount;
                    objSaleInvoice.LocnId = item.LocnId;
                    objSaleInvoice.BatchSNo = item.BatchSNo;
                    objSaleInvoice.Batch = item.Batch;
                    objSaleInvoice.PayType = item.PayType;
                    objSaleInvoice.LPONumber = item.LPONumber;
                    objSaleInvoice.CustId = item.CustId;
                    objSaleInvoice.CustName = item.CustName;
                    objSaleInvoice.CustAddress = item.CustAddress;
                    objSaleInvoice.InvDate = item.InvDate;
                    objSaleInvoice.InvTerms = item.InvTerms;
                    objSaleInvoice.DueDate = item.DueDate;
                    objSaleInvoice.LocId = item.LocId;
                    objSaleInvoice.SalesManId = item.SalesManId;
                    objSaleInvoice.AreaId = item.AreaId;
                    objSaleInvoice.CurrencyId = item.CurrencyId;
                    objSaleInvoice.CurrencyRate = item.CurrencyRate;
                    objSaleInvoice.JobNumber = item.JobNumber;
                    objSaleInvoice.GrandTotal = item.GrandTotal;
                    objSaleInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    objSaleInvoice.FCGrandTotal = item.FCGrandTotal;
                    objSaleInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    objSaleInvoice.TotalDiscount = item.TotalDiscount;
                    objSaleInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    objSaleInvoice.TotalTaxable = item.TotalTaxable;
                    objSaleInvoice.FCTotTaxable = item.FCTotTaxable;
                    objSaleInvoice.TotalTax = item.TotalTax;
                    objSaleInvoice.FCTotTax = item.FCTotTax;
                    objSaleInvoice.Remarks = item.Remarks;
                    objSaleInvoice.DeptId = item.DeptId;
                    objSaleInvoice.UserId = item.UserId;
                    objSaleInvoice.DelFlag = item.DelFlag;
                    objSaleInvoice.EnquiryNo = item.EnquiryNo;
                    objSaleInvoice.QuotationNo = item.QuotationNo;
                    objSaleInvoice.OrderNo = item.OrderNo;
                    objSaleInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    objSaleInvoice.BillDiscount = item.BillDiscount;
                    // AvgCost again fills the column named AverageCost.
                    objSaleInvoice.AvgCost = item.AvgCost;
                    objSaleInvoice.TotalCost = item.TotalCost;
                    objSaleInvoice.SOSubId = item.SOSubId;
                    objSaleInvoice.DOrdSubId = item.DOrdSubId;
                    objSaleInvoice.FcBillDiscount = item.FcBillDiscount;
                    objSaleInvoice.Taxable0 = item.Taxable0;
                    objSaleInvoice.Tax0 = item.Tax0;
                    objSaleInvoice.Taxable5 = item.Taxable5;
                    objSaleInvoice.Tax5 = item.Tax5;
                    objSaleInvoice.Taxable12 = item.Taxable12;
                    objSaleInvoice.Tax12 = item.Tax12;
                    objSaleInvoice.Taxable18 = item.Taxable18;
                    objSaleInvoice.Tax18 = item.Tax18;
                    objSaleInvoice.Taxable28 = item.Taxable28;
                    objSaleInvoice.Tax28 = item.Tax28;
                    objSaleInvoice.TaxId1 = item.TaxId1;
                    objSaleInvoice.TaxId2 = item.TaxId2;
                    objSaleInvoice.TaxId3 = item.TaxId3;
                    objSaleInvoice.TaxId4 = item.TaxId4;
                    objSaleInvoice.TaxId5 = item.TaxId5;
                    // ImeiNo is the only line-specific field this variant adds, so each posted
                    // line's value ends up in its own row.
                    objSaleInvoice.ImeiNo = item.ImeiNo;

                    // The 77 values follow the order of the column list, and ImeiNo must stay last
                    // to line up with its column. An extra value here throws ArgumentException,
                    // while a missing one leaves a column at its default.
                    dt.Rows.Add(objSaleInvoice.ProductId, objSaleInvoice.ProductCode, objSaleInvoice.ProductDescr, objSaleInvoice.BillSeriesId, objSaleInvoice.BillSlNo, objSaleInvoice.UnitId, objSaleInvoice.UnitName, objSaleInvoice.ProdQty, objSaleInvoice.ProdRate, objSaleInvoice.FcProdRate, objSaleInvoice.ProdDisc, objSaleInvoice.FcProdDisc, objSaleInvoice.TaxableAmount, objSaleInvoice.FCTaxableAmount, objSaleInvoice.TaxId, objSaleInvoice.TaxPercent, objSaleInvoice.TaxAmount, objSaleInvoice.FCTaxAmount, objSaleInvoice.Amount, objSaleInvoice.FCAmount, objSaleInvoice.LocnId, objSaleInvoice.BatchSNo, objSaleInvoice.Batch, objSaleInvoice.PayType, objSaleInvoice.LPONumber, objSaleInvoice.CustId, objSaleInvoice.CustName, objSaleInvoice.CustAddress, objSaleInvoice.InvDate, objSaleInvoice.InvTerms, objSaleInvoice.DueDate, objSaleInvoice.LocId, objSaleInvoice.SalesManId, objSaleInvoice.AreaId, objSaleInvoice.CurrencyId, objSaleInvoice.CurrencyRate, objSaleInvoice.JobNumber, objSaleInvoice.GrandTotal, objSaleInvoice.RoundGrandTotal, objSaleInvoice.FCGrandTotal, objSaleInvoice.RoundFCGrandTotal, objSaleInvoice.TotalDiscount, objSaleInvoice.FCTotalDiscount, objSaleInvoice.TotalTaxable, objSaleInvoice.FCTotTaxable, objSaleInvoice.TotalTax, objSaleInvoice.FCTotTax, objSaleInvoice.Remarks, objSaleInvoice.DeptId, objSaleInvoice.UserId, objSaleInvoice.DelFlag, objSaleInvoice.EnquiryNo, objSaleInvoice.QuotationNo, objSaleInvoice.OrderNo, objSaleInvoice.DeliveryOrderNo, objSaleInvoice.BillDiscount, objSaleInvoice.AvgCost, objSaleInvoice.TotalCost, objSaleInvoice.SOSubId, objSaleInvoice.DOrdSubId, objSaleInvoice.FcBillDiscount, objSaleInvoice.Taxable0, objSaleInvoice.Tax0, objSaleInvoice.Taxable5, objSaleInvoice.Tax5, objSaleInvoice.Taxable12, objSaleInvoice.Tax12, objSaleInvoice.Taxable18, objSaleInvoice.Tax18, objSaleInvoice.Taxable28, objSaleInvoice.Tax28, objSaleInvoice.TaxId1, objSaleInvoice.TaxId2, objSaleInvoice.TaxId3, objSaleInvoice.TaxId4, objSaleInvoice.TaxId5, objSaleInvoice.ImeiNo);
                }
                // Uses the same contract as the other save calls, a table plus dbName. The
                // readback below expects the same six columns in the first table.
                ds = objSaleInvoice.MobileSalesInsertandUpdate(dt, dbName);
                // A DataSet without tables makes this index throw, which leads to Status false
                // with an empty list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();
                    Save.Status = dr["Status"].ToString();
                    // The parsing rules above apply here too: an empty or non-integer BillSrlNo
                    // throws FormatException and ends the mapping, leaving only the rows already
                    // added.
                    Save.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Save.ProductCode = dr["ProductCode"].ToString();
                    Save.ProductDescr = dr["ProductDescr"].ToString();
                    // TotalQty becomes ProdQty through current-culture string conversion, and
                    // DBNull throws here as well.
                    Save.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    Save.LocnName = dr["LocationName"].ToString();
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception ex)
            {
                // The error is written only to the console; the response carries just the flag and
                // the list.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Partial results may accompany Status false, so the flag decides whether the list
                // can be trusted as complete.
                return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = false }, JsonRequestBehavior.AllowGet);
            }
            // Status true means only that no exception occurred in this action.
            return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The used-car variant uses 83 columns: after TaxId5 it adds CashAdvance and six more
        /// fields. It calls UsedCarSalesInsertandUpdate.
        /// </summary>
        [HttpPost]
        public JsonResult UsedCarSalesInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // As in the other two actions, this single instance is overwritten for each line and
            // then used for the save call.
            RENRALIN.Models.SalesInvoiceModel objSaleInvoice = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Declared before the try so that the catch can return whatever was mapped before a
            // failure.
            List<RENRALIN.Models.SalesInvoiceModel> SaveSalesInvoiceList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // The trailing columns, at positions 77 to 83, are CashAdvance, GarageName,
                // GaragePhone, CustPhnNew, ChassisNo, Variable1 and Variable2. The earlier 76
                // columns, AverageCost included, are identical to the other actions.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28", "Tax28", "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5", "CashAdvance", "GarageName", "GaragePhone", "CustPhnNew", "ChassisNo", "Variable1", "Variable2" });
                // One row per posted line, each carrying its own copy of the invoice-wide fields.
                // A null list throws, and the catch answers with Status false.
                foreach (var item in SalesInvoiceModel)
                {
                    // Every property read by Rows.Add below is reassigned in this block, so rows
                    // never inherit values from the previous line.
                    objSaleInvoice.ProductId = item.ProductId;
                    objSaleInvoice.ProductCode = item.ProductCode;
                    objSaleInvoice.ProductDescr = item.ProductDescr;
                    objSaleInvoice.BillSeriesId = item.BillSeriesId;
                    objSaleInvoice.BillSlNo = item.BillSlNo;
                    objSaleInvoice.UnitId = item.UnitId;
                    objSaleInvoice.UnitName = item.UnitName;
                    objSaleInvoice.ProdQty = item.ProdQty;
                    objSaleInvoice.ProdRate = item.ProdRate;
                    objSaleInvoice.FcProdRate = item.FcProdRate;
                    objSaleInvoice.ProdDisc = item.ProdDisc;
                    objSaleInvoice.FcProdDisc = item.FcProdDisc;
                    objSaleInvoice.TaxableAmount = item.TaxableAmount;
                    objSaleInvoice.FCTaxableAmount = item.FCTaxableAmount;
                    objSaleInvoice.TaxId = item.TaxId;
                    objSaleInvoice.TaxPercent = item.TaxPercent;
                    objSaleInvoice.TaxAmount = item.TaxAmount;
                    objSaleInvoice.FCTaxAmount = item.FCTaxAmount;
                    objSaleInvoice.Amount = item.Amount;
                    objSaleInvoice.FCAmount = item.FCAmount;
                    objSaleInvoice.LocnId = item.LocnId;
                    objSaleInvoice.BatchSNo = item.BatchSNo;
                    objSaleInvoice.Batch = item.Batch;
                    objSaleInvoice.PayType = item.PayType;
                    objSaleInvoice.LPONumber = item.LPONumber;
                    objSaleInvoice.CustId = item.CustId;
                    objSaleInvoice.CustName = item.CustName;
                    objSaleInvoice.CustAddress = item.CustAddress;
                    objSaleInvoice.InvDate = item.InvDate;
                    objSaleInvoice.InvTerms = item.InvTerms;
                    objSaleInvoice.DueDate = item.DueDate;
                    objSaleInvoice.LocId = item.LocId;
                    objSaleInvoice.SalesManId = item.SalesManId;
                    objSaleInvoice.AreaId = item.AreaId;
                    objSaleInvoice.CurrencyId = item.CurrencyId;
                    objSaleInvoice.CurrencyRate = item.CurrencyRate;
                    objSaleInvoice.JobNumber = item.JobNumber;
                    objSaleInvoice.GrandTotal = item.GrandTotal;
                    objSaleInvoice.RoundGrandTotal = item.RoundGrandTotal;
                    objSaleInvoice.FCGrandTotal = item.FCGrandTotal;
                    objSaleInvoice.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    objSaleInvoice.TotalDiscount = item.TotalDiscount;
                    objSaleInvoice.FCTotalDiscount = item.FCTotalDiscount;
                    objSaleInvoice.TotalTaxable = item.TotalTaxable;
                    objSaleInvoice.FCTotTaxable = item.FCTotTaxable;
                    objSaleInvoice.TotalTax = item.TotalTax;
                    objSaleInvoice.FCTotTax = item.FCTotTax;
                    objSaleInvoice.Remarks = item.Remarks;
                    objSaleInvoice.DeptId = item.DeptId;
                    objSaleInvoice.UserId = item.UserId;
                    objSaleInvoice.DelFlag = item.DelFlag;
                    objSaleInvoice.EnquiryNo = item.EnquiryNo;
                    objSaleInvoice.QuotationNo = item.QuotationNo;
                    objSaleInvoice.OrderNo = item.OrderNo;
                    objSaleInvoice.DeliveryOrderNo = item.DeliveryOrderNo;
                    objSaleInvoice.BillDiscount = item.BillDiscount;
                    // AvgCost fills the column named AverageCost here as well.
                    objSaleInvoice.AvgCost = item.AvgCost;
                    objSaleInvoice.TotalCost = item.TotalCost;
                    objSaleInvoice.SOSubId = item.SOSubId;
                    objSaleInvoice.DOrdSubId = item.DOrdSubId;
                    objSaleInvoice.FcBillDiscount = item.FcBillDiscount;
                    objSaleInvoice.Taxable0 = item.Taxable0;
                    objSaleInvoice.Tax0 = item.Tax0;
                    objSaleInvoice.Taxable5 = item.Taxable5;
                    objSaleInvoice.Tax5 = item.Tax5;
                    objSaleInvoice.Taxable12 = item.Taxable12;
                    objSaleInvoice.Tax12 = item.Tax12;
                    objSaleInvoice.Taxable18 = item.Taxable18;
                    objSaleInvoice.Tax18 = item.Tax18;
                    objSaleInvoice.Taxable28 = item.Taxable28;
                    objSaleInvoice.Tax28 = item.Tax28;
                    objSaleInvoice.TaxId1 = item.TaxId1;
                    objSaleInvoice.TaxId2 = item.TaxId2;
                    objSaleInvoice.TaxId3 = item.TaxId3;
                    objSaleInvoice.TaxId4 = item.TaxId4;
                    objSaleInvoice.TaxId5 = item.TaxId5;
                    // These seven assignments supply the values for the trailing columns.
                    // Variable1 and Variable2 are copied as they are, with no checks in this
                    // action.
                    objSaleInvoice.CashAdvance = item.CashAdvance;
                    objSaleInvoice.GarageName = item.GarageName;
                    objSaleInvoice.GaragePhone = item.GaragePhone;
                    objSaleInvoice.CustPhnNew = item.CustPhnNew;
                    objSaleInvoice.ChassisNo = item.ChassisNo;
                    objSaleInvoice.Variable1 = item.Variable1;
                    objSaleInvoice.Variable2 = item.Variable2;


                    // There are 83 values, and the last seven must keep the order of the trailing
                    // column names. A swap would put values under the wrong columns without
                    // raising an error, while a count mismatch either throws or leaves defaults.
                    dt.Rows.Add(objSaleInvoice.ProductId, objSaleInvoice.ProductCode, objSaleInvoice.ProductDescr, objSaleInvoice.BillSeriesId, objSaleInvoice.BillSlNo, objSaleInvoice.UnitId, objSaleInvoice.UnitName, objSaleInvoice.ProdQty, objSaleInvoice.ProdRate, objSaleInvoice.FcProdRate, objSaleInvoice.ProdDisc, objSaleInvoice.FcProdDisc, objSaleInvoice.TaxableAmount, objSaleInvoice.FCTaxableAmount, objSaleInvoice.TaxId, objSaleInvoice.TaxPercent, objSaleInvoice.TaxAmount, objSaleInvoice.FCTaxAmount, objSaleInvoice.Amount, objSaleInvoice.FCAmount, objSaleInvoice.LocnId, objSaleInvoice.BatchSNo, objSaleInvoice.Batch, objSaleInvoice.PayType, objSaleInvoice.LPONumber, objSaleInvoice.CustId, objSaleInvoice.CustName, objSaleInvoice.CustAddress, objSaleInvoice.InvDate, objSaleInvoice.InvTerms, objSaleInvoice.DueDate, objSaleInvoice.LocId, objSaleInvoice.SalesManId, objSaleInvoice.AreaId, objSaleInvoice.CurrencyId, objSaleInvoice.CurrencyRate, objSaleInvoice.JobNumber, objSaleInvoice.GrandTotal, objSaleInvoice.RoundGrandTotal, objSaleInvoice.FCGrandTotal, objSaleInvoice.RoundFCGrandTotal, objSaleInvoice.TotalDiscount, objSaleInvoice.FCTotalDiscount, objSaleInvoice.TotalTaxable, objSaleInvoice.FCTotTaxable, objSaleInvoice.TotalTax, objSaleInvoice.FCTotTax, objSaleInvoice.Remarks, objSaleInvoice.DeptId, objSaleInvoice.UserId, objSaleInvoice.DelFlag, objSaleInvoice.EnquiryNo, objSaleInvoice.QuotationNo, objSaleInvoice.OrderNo, objSaleInvoice.DeliveryOrderNo, objSaleInvoice.BillDiscount, objSaleInvoice.AvgCost, objSaleInvoice.TotalCost, objSaleInvoice.SOSubId, objSaleInvoice.DOrdSubId, objSaleInvoice.FcBillDiscount, objSaleInvoice.Taxable0, objSaleInvoice.Tax0, objSaleInvoice.Taxable5, objSaleInvoice.Tax5, objSaleInvoice.Taxable12, objSaleInvoice.Tax12, objSaleInvoice.Taxable18, objSaleInvoice.Tax18, objSaleInvoice.Taxable28, objSaleInvoice.Tax28, objSaleInvoice.TaxId1, objSaleInvoice.TaxId2, objSaleInvoice.TaxId3, objSaleInvoice.TaxId4, objSaleInvoice.TaxId5, objSaleInvoice.CashAdvance, objSaleInvoice.GarageName, objSaleInvoice.GaragePhone, objSaleInvoice.CustPhnNew, objSaleInvoice.ChassisNo, objSaleInvoice.Variable1, objSaleInvoice.Variable2);
                }
                // Passes the table and dbName to the used-car counterpart on the model and expects
                // the same six result columns as the other two variants.
                ds = objSaleInvoice.UsedCarSalesInsertandUpdate(dt, dbName);
                // Only the first returned table is mapped; a DataSet without tables throws here
                // and leads to the Status false response.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();
                    Save.Status = dr["Status"].ToString();
                    // BillSrlNo is parsed as shown above, and a null or non-integer value throws
                    // FormatException and stops the loop.
                    Save.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Save.ProductCode = dr["ProductCode"].ToString();
                    Save.ProductDescr = dr["ProductDescr"].ToString();
                    // TotalQty goes through current-culture string conversion into ProdQty, and
                    // DBNull throws here as in the other actions.
                    Save.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    Save.LocnName = dr["LocationName"].ToString();
                    SaveSalesInvoiceList.Add(Save);
                }
            }
            catch (Exception ex)
            {
                // Only the console receives the error text; nothing about it is sent back.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Returns the partly filled list with Status false, which gives no way to tell
                // whether the save call had completed.
                return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = false }, JsonRequestBehavior.AllowGet);
            }
            // Success here means that building, saving and reading all completed without an
            // exception.
            return Json(new { SaleInvoiceProducts = SaveSalesInvoiceList, Status = true }, JsonRequestBehavior.AllowGet);
        }
    }
}
