/*
 * Exposes quotation data as JSON actions. Two actions copy a posted list of quotation items into
 * one DataTable and hand that table to a QuotationEntryModel method in a single call. The other
 * four pass one posted model as a filter to a model query and map each row of the first result
 * table back into model objects. Every action creates a new model instance to run its database
 * call and passes the controller's dbName with it. All actions except QuotationNoSearch wrap the
 * list as { QuotationEntry, success }; on any exception they return success = false with whatever
 * was mapped before the failure, while QuotationNoSearch logs the exception and rethrows it.
 */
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
        /// Saves a quotation posted as a list of items. The items are copied into a 51-column
        /// DataTable, one row per item, and the whole table goes to
        /// QuotationEntryModel.QuotationEntryInsertandUpdate in one call. Each returned row is
        /// reduced to its Status text and QuotationNo. For example, posting three items sends one
        /// table of three rows; if the result table has one row, the client gets a one-element list
        /// with success = true.
        /// </summary>
        [HttpPost]
        public JsonResult QuotationEntryInsertandUpdate(List<QuotationEntryModel> QuotationEntryModel)
        {
            // qt has two roles: it is a scratch holder overwritten for each item before that
            // item's row is added, and it is the instance whose QuotationEntryInsertandUpdate runs
            // the save after the loop.
            QuotationEntryModel qt = new QuotationEntryModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // Collects the Status/QuotationNo pairs to return. It is declared outside the try so
            // the catch can still send back whatever was gathered.
            List<QuotationEntryModel> QuotationEntry = new List<QuotationEntryModel>();

            try
            {
                // These names and their order define the columns of the table passed to the model.
                // The Rows.Add call below depends on this exact order, so a new field must be
                // added at the same position in both places.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "EnquiryNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "CustId", "CustName", "CustAddress", "InvDate", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "PhoneNumber", "DocNumber", "Subjects", "QuotationCount", "Attention", "Location", "QDays", "QuotationNo", "DelFlag", "EnqSubId", "EntryDate" });
                // A null list makes this foreach throw NullReferenceException, which the catch
                // turns into success = false. An empty list leaves dt with no rows, and the empty
                // table is still sent to the model.
                foreach (QuotationEntryModel item in QuotationEntryModel)
                {
                    // All 51 properties are reassigned on every pass, so no value from the
                    // previous item can remain in qt when this item's row is built.
                    qt.ProductId = item.ProductId;
                    qt.ProductCode = item.ProductCode;
                    qt.ProductDescr = item.ProductDescr;
                    qt.EnquiryNo = item.EnquiryNo;
                    qt.UnitId = item.UnitId;
                    qt.UnitName = item.UnitName;
                    qt.ProdQty = item.ProdQty;
                    qt.ProdRate = item.ProdRate;
                    qt.FcProdRate = item.FcProdRate;
                    qt.ProdDisc = item.ProdDisc;
                    qt.FcProdDisc = item.FcProdDisc;
                    qt.TaxableAmount = item.TaxableAmount;
                    qt.FCTaxableAmount = item.FCTaxableAmount;
                    qt.TaxId = item.TaxId;
                    qt.TaxPercent = item.TaxPercent;
                    qt.TaxAmount = item.TaxAmount;
                    qt.FCTaxAmount = item.FCTaxAmount;
                    qt.Amount = item.Amount;
                    qt.FCAmount = item.FCAmount;
                    qt.CustId = item.CustId;
                    qt.CustName = item.CustName;
                    qt.CustAddress = item.CustAddress;
                    qt.InvDate = item.InvDate;
                    qt.SalesManId = item.SalesManId;
                    qt.AreaId = item.AreaId;
                    qt.CurrencyId = item.CurrencyId;
                    qt.CurrencyRate = item.CurrencyRate;
                    qt.GrandTotal = item.GrandTotal;
                    qt.RoundGrandTotal = item.RoundGrandTotal;
                    qt.FCGrandTotal = item.FCGrandTotal;
                    qt.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    qt.TotalDiscount = item.TotalDiscount;
                    qt.FCTotalDiscount = item.FCTotalDiscount;
                    qt.TotalTaxable = item.TotalTaxable;
                    qt.FCTotTaxable = item.FCTotTaxable;
                    qt.TotalTax = item.TotalTax;
                    qt.FCTotTax = item.FCTotTax;
                    qt.Remarks = item.Remarks;
                    qt.DeptId = item.DeptId;
                    qt.UserId = item.UserId;
                    qt.PhoneNumber = item.PhoneNumber;
                    qt.DocNumber = item.DocNumber;
                    qt.Subjects = item.Subjects;
                    qt.QuotationCount = item.QuotationCount;
                    qt.Attention = item.Attention;
                    qt.Location = item.Location;
                    qt.QDays = item.QDays;
                    qt.QuotationNo = item.QuotationNo;
                    qt.DelFlag = item.DelFlag;
                    qt.EnqSubId = item.EnqSubId;
                    qt.EntryDate = item.EntryDate;
                    // DataRowCollection.Add fills columns by position, not by name. If two
                    // arguments are swapped here, each value is stored under the other column
                    // without any error.
                    dt.Rows.Add(qt.ProductId, qt.ProductCode, qt.ProductDescr, qt.EnquiryNo, qt.UnitId, qt.UnitName, qt.ProdQty, qt.ProdRate, qt.FcProdRate, qt.ProdDisc, qt.FcProdDisc, qt.TaxableAmount, qt.FCTaxableAmount, qt.TaxId, qt.TaxPercent, qt.TaxAmount, qt.FCTaxAmount, qt.Amount, qt.FCAmount, qt.CustId, qt.CustName, qt.CustAddress, qt.InvDate, qt.SalesManId, qt.AreaId, qt.CurrencyId, qt.CurrencyRate, qt.GrandTotal, qt.RoundGrandTotal, qt.FCGrandTotal, qt.RoundFCGrandTotal, qt.TotalDiscount, qt.FCTotalDiscount, qt.TotalTaxable, qt.FCTotTaxable, qt.TotalTax, qt.FCTotTax, qt.Remarks, qt.DeptId, qt.UserId, qt.PhoneNumber, qt.DocNumber, qt.Subjects, qt.QuotationCount, qt.Attention, qt.Location, qt.QDays, qt.QuotationNo, qt.DelFlag, qt.EnqSubId, qt.EntryDate);
                }

                // Runs once for the whole table rather than once per item, after every row is in
                // place.
                ds = qt.QuotationEntryInsertandUpdate(dt, dbName);
                // Only the first table of the returned DataSet is read. If the DataSet has no
                // tables, Tables[0] throws and the catch reports failure.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QuotationEntrys = new QuotationEntryModel();
                    QuotationEntrys.Status = dr["Status"].ToString();
                    // QuotationNo is parsed from text. A DBNull value, whose ToString is empty, or
                    // any non-integer text throws FormatException and ends in success = false.
                    QuotationEntrys.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    QuotationEntry.Add(QuotationEntrys);
                }
            }
            catch (Exception dbex)
            {
                // The exception goes only to the console; the client receives no message, just the
                // flag.
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                // The partly filled list is returned with the flag, so a client must check success
                // before using QuotationEntry.
                return Json(new { QuotationEntry, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Same response shape as the failure branch; only success differs.
            return Json(new { QuotationEntry, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows QuotationEntryInsertandUpdate step for step and builds the same 51-column table
        /// from the posted items. The one difference is that the table goes to
        /// QuotationEntryModel.QuotationEntryUpdate. Any change to the column list or to the
        /// Rows.Add order must be made in both actions.
        /// </summary>
        [HttpPost]
        public JsonResult QuotationEntryUpdate(List<QuotationEntryModel> QuotationEntryModel)
        {
            QuotationEntryModel qt = new QuotationEntryModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<QuotationEntryModel> QuotationEntry = new List<QuotationEntryModel>();

            try
            {
                // Must match, in names and order, both the list used by the insert action and the
                // Rows.Add arguments below.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "EnquiryNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "CustId", "CustName", "CustAddress", "InvDate", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "PhoneNumber", "DocNumber", "Subjects", "QuotationCount", "Attention", "Location", "QDays", "QuotationNo", "DelFlag", "EnqSubId", "EntryDate" });
                // A null list throws and is reported as success = false. An empty list still
                // produces a call with an empty table.
                foreach (QuotationEntryModel item in QuotationEntryModel)
                {
                    qt.ProductId = item.ProductId;
                    qt.ProductCode = item.ProductCode;
                    qt.ProductDescr = item.ProductDescr;
                    qt.EnquiryNo = item.EnquiryNo;
                    qt.UnitId = item.UnitId;
                    qt.UnitName = item.UnitName;
                    qt.ProdQty = item.ProdQty;
                    qt.ProdRate = item.ProdRate;
                    qt.FcProdRate = item.FcProdRate;
                    qt.ProdDisc = item.ProdDisc;
                    qt.FcProdDisc = item.FcProdDisc;
                    qt.TaxableAmount = item.TaxableAmount;
                    qt.FCTaxableAmount = item.FCTaxableAmount;
                    qt.TaxId = item.TaxId;
                    qt.TaxPercent = item.TaxPercent;
                    qt.TaxAmount = item.TaxAmount;
                    qt.FCTaxAmount = item.FCTaxAmount;
                    qt.Amount = item.Amount;
                    qt.FCAmount = item.FCAmount;
                    qt.CustId = item.CustId;
                    qt.CustName = item.CustName;
                    qt.CustAddress = item.CustAddress;
                    qt.InvDate = item.InvDate;
                    qt.SalesManId = item.SalesManId;
                    qt.AreaId = item.AreaId;
                    qt.CurrencyId = item.CurrencyId;
                    qt.CurrencyRate = item.CurrencyRate;
                    qt.GrandTotal = item.GrandTotal;
                    qt.RoundGrandTotal = item.RoundGrandTotal;
                    qt.FCGrandTotal = item.FCGrandTotal;
                    qt.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    qt.TotalDiscount = item.TotalDiscount;
                    qt.FCTotalDiscount = item.FCTotalDiscount;
                    qt.TotalTaxable = item.TotalTaxable;
                    qt.FCTotTaxable = item.FCTotTaxable;
                    qt.TotalTax = item.TotalTax;
                    qt.FCTotTax = item.FCTotTax;
                    qt.Remarks = item.Remarks;
                    qt.DeptId = item.DeptId;
                    qt.UserId = item.UserId;
                    qt.PhoneNumber = item.PhoneNumber;
                    qt.DocNumber = item.DocNumber;
                    qt.Subjects = item.Subjects;
                    qt.QuotationCount = item.QuotationCount;
                    qt.Attention = item.Attention;
                    qt.Location = item.Location;
                    qt.QDays = item.QDays;
                    qt.QuotationNo = item.QuotationNo;
                    qt.DelFlag = item.DelFlag;
                    qt.EnqSubId = item.EnqSubId;
                    qt.EntryDate = item.EntryDate;
                    // Positional fill again: a value placed out of order lands in the wrong column
                    // without error.
                    dt.Rows.Add(qt.ProductId, qt.ProductCode, qt.ProductDescr, qt.EnquiryNo, qt.UnitId, qt.UnitName, qt.ProdQty, qt.ProdRate, qt.FcProdRate, qt.ProdDisc, qt.FcProdDisc, qt.TaxableAmount, qt.FCTaxableAmount, qt.TaxId, qt.TaxPercent, qt.TaxAmount, qt.FCTaxAmount, qt.Amount, qt.FCAmount, qt.CustId, qt.CustName, qt.CustAddress, qt.InvDate, qt.SalesManId, qt.AreaId, qt.CurrencyId, qt.CurrencyRate, qt.GrandTotal, qt.RoundGrandTotal, qt.FCGrandTotal, qt.RoundFCGrandTotal, qt.TotalDiscount, qt.FCTotalDiscount, qt.TotalTaxable, qt.FCTotTaxable, qt.TotalTax, qt.FCTotTax, qt.Remarks, qt.DeptId, qt.UserId, qt.PhoneNumber, qt.DocNumber, qt.Subjects, qt.QuotationCount, qt.Attention, qt.Location, qt.QDays, qt.QuotationNo, qt.DelFlag, qt.EnqSubId, qt.EntryDate);
                }

                // The only step that differs from the insert action: the table is sent to
                // QuotationEntryUpdate.
                ds = qt.QuotationEntryUpdate(dt, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QuotationEntrys = new QuotationEntryModel();
                    QuotationEntrys.Status = dr["Status"].ToString();
                    // Parsing the returned QuotationNo can throw FormatException; the pairs read
                    // so far are then returned with success = false.
                    QuotationEntrys.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    QuotationEntry.Add(QuotationEntrys);
                }
            }
            catch (Exception dbex)
            {
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                return Json(new { QuotationEntry, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { QuotationEntry, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Loads quotation rows matching the posted model and maps each row of the first result
        /// table into a full QuotationEntryModel. Each object carries totals, item values, stock
        /// fields (AvgCost, LOTNo, the bins) and contact fields. Header-style and item-style
        /// columns are read from the same row, so the client receives one object per result row
        /// with both kinds of values on it.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryGetandGets(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel qt = new QuotationEntryModel();
            List<QuotationEntryModel> QuotationEntry = new List<QuotationEntryModel>();
            try
            {
                DataSet ds = new DataSet();
                // The posted model is passed whole as the filter; qt is a new, empty instance used
                // only to make the call.
                ds = qt.QuotationEntryGetandGets(QuotationEntryModel, dbName);
                // One object per row of the first table; an empty table gives an empty list with
                // success = true.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QuotationEntrys = new QuotationEntryModel();
                    // EnquiryNo is copied as text here, whereas CustomerEnquiryGetProducts parses
                    // its EnquiryNo column to int.
                    QuotationEntrys.EnquiryNo = dr["EnquiryNo"].ToString();
                    QuotationEntrys.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    QuotationEntrys.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    QuotationEntrys.CustAddress = dr["CustAddress"].ToString();
                    // The source column is spelled CustoName while the property is CustName. If
                    // either name changes without the other, the DataRow indexer throws
                    // ArgumentException and the request fails.
                    QuotationEntrys.CustName = dr["CustoName"].ToString();
                    // InvDate is the text that ToString produces for the column value; for a date
                    // value, that text depends on the server's current culture.
                    QuotationEntrys.InvDate = dr["InvDate"].ToString();
                    QuotationEntrys.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    QuotationEntrys.Salesman = dr["Salesman"].ToString();
                    QuotationEntrys.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    QuotationEntrys.AreaName = dr["AreaName"].ToString();
                    QuotationEntrys.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    QuotationEntrys.CurrencyName = dr["CurrencyName"].ToString();
                    // Decimal columns make a round trip through text. ToString and
                    // Convert.ToDecimal both use the current culture, so they agree, but a DBNull
                    // value in any of these columns throws FormatException and fails the whole
                    // request.
                    QuotationEntrys.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    QuotationEntrys.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    QuotationEntrys.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    QuotationEntrys.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    QuotationEntrys.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    QuotationEntrys.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    QuotationEntrys.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    QuotationEntrys.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    QuotationEntrys.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    QuotationEntrys.Remarks = dr["Remarks"].ToString();
                    QuotationEntrys.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    QuotationEntrys.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    QuotationEntrys.PhoneNumber = dr["PhoneNumber"].ToString();
                    QuotationEntrys.DocNumber = dr["DocNumber"].ToString();
                    QuotationEntrys.Subjects = dr["Subjects"].ToString();
                    QuotationEntrys.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    QuotationEntrys.ProductCode = dr["ProductCode"].ToString();
                    QuotationEntrys.ProductDescr = dr["ProductDescr"].ToString();
                    QuotationEntrys.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    QuotationEntrys.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    QuotationEntrys.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    QuotationEntrys.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    QuotationEntrys.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    QuotationEntrys.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    QuotationEntrys.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    QuotationEntrys.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    QuotationEntrys.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    QuotationEntrys.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    QuotationEntrys.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    QuotationEntrys.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    QuotationEntrys.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    QuotationEntrys.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    QuotationEntrys.Attention = dr["Attention"].ToString();
                    // QDays is kept as text, while Location and QuotationCount on the next lines
                    // are parsed as integers.
                    QuotationEntrys.QDays = dr["QDays"].ToString();
                    QuotationEntrys.Location = Convert.ToInt32(dr["Location"].ToString());
                    QuotationEntrys.QuotationCount = Convert.ToInt32(dr["QuotationCount"].ToString());
                    QuotationEntrys.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    QuotationEntrys.LOTNo = dr["LOTNo"].ToString();
                    // Columns BinA to BinH map to properties with an underscore, Bin_A to Bin_H.
                    QuotationEntrys.Bin_A = dr["BinA"].ToString();
                    QuotationEntrys.Bin_B = dr["BinB"].ToString();
                    QuotationEntrys.Bin_C = dr["BinC"].ToString();
                    QuotationEntrys.Bin_D = dr["BinD"].ToString();
                    QuotationEntrys.Bin_E = dr["BinE"].ToString();
                    QuotationEntrys.Bin_F = dr["BinF"].ToString();
                    QuotationEntrys.Bin_G = dr["BinG"].ToString();
                    QuotationEntrys.Bin_H = dr["BinH"].ToString();
                    // The QtnDate column is stored in the Header property; the property name does
                    // not follow the column name.
                    QuotationEntrys.Header = dr["QtnDate"].ToString();
                    QuotationEntrys.BelowCostFlag = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    // The column EnquirySubIds is parsed with Convert.ToInt32, so each row must
                    // hold a single whole number such as 12. Text such as 12,13 throws
                    // FormatException.
                    QuotationEntrys.EnqSubId = Convert.ToInt32(dr["EnquirySubIds"].ToString());
                    QuotationEntrys.DesignationCode = dr["DesignationCode"].ToString();
                    QuotationEntrys.ContactNo = dr["ContactNo"].ToString();
                    QuotationEntry.Add(QuotationEntrys);
                }
            }
            catch (Exception dbex)
            {
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                // Objects mapped before the failing row are returned with success = false.
                return Json(new { QuotationEntry, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { QuotationEntry, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns a short list of matching quotations: main id, number, date and customer. Unlike
        /// the other actions, it returns the bare list without a success flag. On an exception it
        /// logs and rethrows, so the request fails with that exception instead of returning a JSON
        /// body.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationNoSearch(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel qt = new QuotationEntryModel();
            List<QuotationEntryModel> QuotationEntry = new List<QuotationEntryModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = qt.QuotationNoSearch(QuotationEntryModel, dbName);
                // No matching rows gives an empty array.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QuotationEntrys = new QuotationEntryModel();
                    QuotationEntrys.QuotationEntryMainId = Convert.ToInt32(dr["QuotationEntryMainId"].ToString());
                    QuotationEntrys.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    QuotationEntrys.InvDate = dr["InvDate"].ToString();
                    QuotationEntrys.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    // CustoName again feeds CustName.
                    QuotationEntrys.CustName = dr["CustoName"].ToString();
                    QuotationEntry.Add(QuotationEntrys);
                }
            }
            catch (Exception dbex)
            {
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                // throw; rethrows with the original stack trace, so the failure reaches MVC's
                // error handling instead of being turned into a flag.
                throw;
            }
            // Serialized as a plain JSON array, such as [{...}, {...}], not wrapped in an object.
            return Json(QuotationEntry, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Reads product lines for a customer enquiry through CustomerEnquiryModel and returns them
        /// as CustomerEnquiryModel objects with the success flag. The local list is named
        /// QuotationEntry, and that name becomes the JSON property, so clients read it under the
        /// same key as the quotation actions.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerEnquiryGetProducts(CustomerEnquiryModel CustomerEnquiryModel)
        {
            CustomerEnquiryModel ce = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> QuotationEntry = new List<CustomerEnquiryModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = ce.CustomerEnquiryGetProducts(CustomerEnquiryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel CEM = new CustomerEnquiryModel();
                    // EnquiryNo is parsed to int here, so a non-numeric enquiry number makes the
                    // request fail with success = false.
                    CEM.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    CEM.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    CEM.ProductCode = dr["ProductCode"].ToString();
                    CEM.ProductDescr = dr["ProductDescr"].ToString();
                    CEM.UnitName = dr["UnitName"].ToString();
                    CEM.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    // ProdQty is parsed with Convert.ToInt32, which accepts only whole-number
                    // text, so a quantity whose text is 2.50 throws FormatException.
                    // QuotationEntryGetandGets reads ProdQty as decimal instead.
                    CEM.ProdQty = Convert.ToInt32(dr["ProdQty"].ToString());
                    CEM.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    CEM.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    CEM.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    CEM.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    CEM.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    CEM.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    CEM.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    CEM.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    CEM.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    CEM.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    CEM.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    CEM.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    CEM.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    // Every column read in this loop must exist in the result table, or the row
                    // indexer throws ArgumentException and the request returns success = false.
                    CEM.CustEnquirySubId = Convert.ToInt32(dr["CustEnquirySubId"].ToString());
                    QuotationEntry.Add(CEM);
                }
            }
            catch (Exception dbex)
            {
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                return Json(new { QuotationEntry, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { QuotationEntry, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Loads quotation data without product line columns: customer, salesman, area, currency,
        /// totals, remarks, contact fields, QuotationCount and QuotationEntryMainId. It uses the
        /// same { QuotationEntry, success } wrapper as QuotationEntryGetandGets, but item-level
        /// properties are not set here.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryRecall(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel qt = new QuotationEntryModel();
            List<QuotationEntryModel> QuotationEntry = new List<QuotationEntryModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = qt.QuotationEntryRecall(QuotationEntryModel, dbName);
                // Each result row becomes one object; no rows means an empty list with success =
                // true.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QuotationEntrys = new QuotationEntryModel();
                    QuotationEntrys.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    QuotationEntrys.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    QuotationEntrys.CustAddress = dr["CustAddress"].ToString();
                    QuotationEntrys.CustName = dr["CustoName"].ToString();
                    QuotationEntrys.InvDate = dr["InvDate"].ToString();
                    QuotationEntrys.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    QuotationEntrys.Salesman = dr["Salesman"].ToString();
                    QuotationEntrys.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    QuotationEntrys.AreaName = dr["AreaName"].ToString();
                    QuotationEntrys.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    QuotationEntrys.CurrencyName = dr["CurrencyName"].ToString();
                    QuotationEntrys.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    QuotationEntrys.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    QuotationEntrys.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    QuotationEntrys.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    QuotationEntrys.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    QuotationEntrys.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    QuotationEntrys.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    QuotationEntrys.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    QuotationEntrys.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    QuotationEntrys.Remarks = dr["Remarks"].ToString();
                    QuotationEntrys.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    QuotationEntrys.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    QuotationEntrys.PhoneNumber = dr["PhoneNumber"].ToString();
                    QuotationEntrys.DocNumber = dr["DocNumber"].ToString();
                    QuotationEntrys.Subjects = dr["Subjects"].ToString();
                    QuotationEntrys.Attention = dr["Attention"].ToString();
                    QuotationEntrys.Location = Convert.ToInt32(dr["Location"].ToString());
                    QuotationEntrys.QDays = dr["QDays"].ToString();
                    QuotationEntrys.QuotationCount = Convert.ToInt32(dr["QuotationCount"].ToString());
                    // QuotationEntryMainId is returned here and by QuotationNoSearch, but not by
                    // QuotationEntryGetandGets.
                    QuotationEntrys.QuotationEntryMainId = Convert.ToInt32(dr["QuotationEntryMainId"].ToString());
                    QuotationEntry.Add(QuotationEntrys);
                }
            }
            catch (Exception dbex)
            {
                Console.WriteLine("Message  :" + dbex.Message + "+" + dbex.StackTrace);
                // As in the other wrapped actions, rows mapped before a failing conversion are
                // sent back with success = false.
                return Json(new { QuotationEntry, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { QuotationEntry, success = true }, JsonRequestBehavior.AllowGet);
        }
    }
}
