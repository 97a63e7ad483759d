/*
 * Six POST actions turn sales-order and quotation data into JSON lists. Each one builds an empty
 * model instance and calls that model's data method, passing the posted model as the filter and
 * the controller's dbName. It then maps every row of the first returned table to a new model
 * object by column name and answers with an anonymous object holding data and success. The three
 * sales-order actions return header rows, header-plus-line rows, or product lines only. The three
 * quotation actions follow the same split. No state is shared between calls apart from dbName, and
 * the actions can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RENRALIN.DAL;
using System.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;
using RENRALIN.Models;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        /// <summary>
        /// Returns sales-order header rows only. No line or product columns are read. The
        /// [HttpPost] attribute limits the action to POST. The AllowGet flag on the returned
        /// JsonResult only lifts the JsonResult block on GET requests, so it does not widen who can
        /// reach the action.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderRecallSalesInv(SalesOrderModel SalesOrderModel)
        {
            // _SalesOrderModel only reaches the data method; the posted model is passed along
            // as the filter.
            SalesOrderModel _SalesOrderModel = new SalesOrderModel();
            // Broad is declared before the try so that the catch can still return the objects
            // mapped before a failure.
            List<SalesOrderModel> Broad = new List<SalesOrderModel>();

            // The data call and the row mapping share this one try. A query failure and a bad
            // column value both end in the same catch, and both give success false.
            try
            {

                DataSet ds = new DataSet();
                // The posted model is the filter, and dbName goes with it so the data method knows
                // which database to use.
                ds = _SalesOrderModel.SalesOrderRecallSalesInv(SalesOrderModel, dbName);
                // If the data layer returns a set with no tables, Tables[0] throws inside the try,
                // and the caller gets an empty list with success false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesOrderModel SalesModel = new SalesOrderModel();

                    // Every numeric field goes through ToString and then Convert. A DBNull column
                    // becomes an empty string, which Convert.ToInt32 or Convert.ToDecimal rejects
                    // with a FormatException. One null numeric column therefore ends the loop at
                    // that row, and the catch answers success false.
                    SalesModel.SalesOrderMainId = Convert.ToInt32(dr["SalesOrderMainId"].ToString());
                    // Integer fields must hold whole-number text. "1005" becomes 1005, while
                    // "1005.0" or "abc" throws a FormatException. A value beyond the Int32 range
                    // throws an OverflowException, which the same catch handles.
                    SalesModel.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    SalesModel.PayType = (dr["PayType"].ToString());
                    SalesModel.LPONumber = (dr["LPONumber"].ToString());
                    SalesModel.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    SalesModel.CustAddress = (dr["CustAddress"].ToString());
                    // The CustoName column fills CustName. A column name that does not exist in
                    // the table throws an ArgumentException, and the catch handles it the same way
                    // as a bad value.
                    SalesModel.CustName = (dr["CustoName"].ToString());
                    // Date fields are kept as text. If the column is a date type, its text follows
                    // the server's current culture format, not a fixed pattern.
                    SalesModel.InvDate = (dr["InvDate"].ToString());
                    SalesModel.InvTerms = (dr["InvTerms"].ToString());
                    SalesModel.ExpectedDate = (dr["ExpectedDate"].ToString());
                    SalesModel.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    // In this model, Location is the display text taken from LocationName, and
                    // LocId holds the number.
                    SalesModel.Location = (dr["LocationName"].ToString());
                    SalesModel.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    // SalesMan is filled from the FirstName column, and Area is filled from the
                    // Name column two lines below.
                    SalesModel.SalesMan = (dr["FirstName"].ToString());
                    SalesModel.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    SalesModel.Area = (dr["Name"].ToString());
                    SalesModel.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    SalesModel.Currency = (dr["CurrencyName"].ToString());
                    // Decimals round-trip through text. ToString and Convert.ToDecimal both use
                    // the current culture, so a rate of 3.6725 comes back as 3.6725 even where the
                    // decimal separator is a comma.
                    SalesModel.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    SalesModel.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    SalesModel.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    // Only the plain discount, taxable and tax totals are read here; their FC pairs
                    // are not mapped by this endpoint.
                    SalesModel.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    SalesModel.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    SalesModel.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    SalesModel.Remarks = (dr["Remarks"].ToString());
                    SalesModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesModel.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesModel.Attention = (dr["Attention"].ToString());
                    SalesModel.Subject = (dr["Subject"].ToString());
                    SalesModel.Comments = (dr["Comments"].ToString());
                    SalesModel.Delivery = (dr["Delivery"].ToString());
                    SalesModel.JobCode = (dr["JobCode"].ToString());
                    // JobNumber is parsed as an integer. A job row with an empty or null JobNumber
                    // therefore stops the mapping.
                    SalesModel.JobNumber = Convert.ToInt32(dr["JobNumber"].ToString());
                    // The object is added only after every field has parsed, so a row that fails
                    // part-way never appears in the list.
                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace go to standard output and are not included in the
                // JSON response.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Data still holds the rows mapped before the failing row. For example, if five
                // rows come back and the third has a null CustId, the client receives two objects
                // with success false.
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            // An empty first table skips the loop, and the client gets an empty list with success
            // true. This differs from the failure answer, which has success false.
            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Returns rows that carry the order header columns together with one line's columns. The
        /// header values are therefore copied into every object built from the same order.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetandGetsSalesInv(SalesOrderModel SalesOrderModel)
        {
            SalesOrderModel _SalesOrderModel = new SalesOrderModel();
            List<SalesOrderModel> Broad = new List<SalesOrderModel>();

            try
            {

                DataSet ds = new DataSet();
                ds = _SalesOrderModel.SalesOrderGetandGetsSalesInv(SalesOrderModel, dbName);
                // The failure rules are the same as in SalesOrderRecallSalesInv. A null or
                // non-numeric value in any numeric column, header or line, ends the mapping at
                // that row.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesOrderModel SalesModel = new SalesOrderModel();

                    SalesModel.SalesOrderMainId = Convert.ToInt32(dr["SalesOrderMainId"].ToString());
                    SalesModel.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    SalesModel.PayType = (dr["PayType"].ToString());
                    SalesModel.LPONumber = (dr["LPONumber"].ToString());
                    SalesModel.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    SalesModel.CustAddress = (dr["CustAddress"].ToString());
                    SalesModel.CustName = (dr["CustoName"].ToString());
                    SalesModel.InvDate = (dr["InvDate"].ToString());
                    SalesModel.InvTerms = (dr["InvTerms"].ToString());
                    SalesModel.ExpectedDate = (dr["ExpectedDate"].ToString());
                    SalesModel.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesModel.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    SalesModel.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    SalesModel.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    SalesModel.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    SalesModel.JobCode = (dr["JobCode"].ToString());
                    SalesModel.JobNumber = Convert.ToInt32(dr["JobNumber"].ToString());
                    SalesModel.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    SalesModel.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesModel.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    // SalesOrderRecallSalesInv fills only the first of each pair.
                    SalesModel.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    SalesModel.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    SalesModel.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    SalesModel.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    SalesModel.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    SalesModel.Remarks = (dr["Remarks"].ToString());
                    SalesModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesModel.UserId = Convert.ToInt32(dr["UserId"].ToString());

                    // The line-level fields start here. SalesOrderSubId identifies the line within
                    // the order given by SalesOrderMainId.
                    SalesModel.SalesOrderSubId = Convert.ToInt32(dr["SalesOrderSubId"].ToString());
                    SalesModel.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    SalesModel.ProductCode = (dr["ProductCode"].ToString());
                    SalesModel.ProductDescr = (dr["ProductDescr"].ToString());
                    SalesModel.UnitId = Convert.ToInt32(dr["UnitId"].ToString());

                    SalesModel.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());                   
                    SalesModel.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    SalesModel.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    SalesModel.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    SalesModel.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    SalesModel.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    SalesModel.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    SalesModel.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    SalesModel.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    SalesModel.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SalesModel.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    // LocnId comes from its own column and is separate from LocId, which was read
                    // from the header's LocId column above.
                    SalesModel.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    SalesModel.Attention = (dr["Attention"].ToString());
                    SalesModel.Subject = (dr["Subject"].ToString());
                    SalesModel.Comments = (dr["Comments"].ToString());
                    SalesModel.Delivery = (dr["Delivery"].ToString());
                    // AvgCost and DesignRate are read as decimals, so each row needs numeric text
                    // in both columns.
                    SalesModel.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    SalesModel.DesignRate = Convert.ToDecimal(dr["DesignRate"].ToString());
                    SalesModel.LOTNo = (dr["LOTNo"].ToString());

                    // Of the three sales-order actions, only this one maps PhoneNumber and
                    // TRNNumber.
                    SalesModel.PhoneNumber = (dr["PhoneNumber"].ToString());
                    SalesModel.TRNNumber = (dr["TRNNumber"].ToString());
                    SalesModel.LOTNo = (dr["LOTNo"].ToString());
                    // The eight bin columns BinA to BinH fill Bin_A to Bin_H as text. A null bin
                    // becomes an empty string and never throws.
                    SalesModel.Bin_A = (dr["BinA"].ToString());
                    SalesModel.Bin_B = (dr["BinB"].ToString());
                    SalesModel.Bin_C = (dr["BinC"].ToString());
                    SalesModel.Bin_D = (dr["BinD"].ToString());
                    SalesModel.Bin_E = (dr["BinE"].ToString());
                    SalesModel.Bin_F = (dr["BinF"].ToString());
                    SalesModel.Bin_G = (dr["BinG"].ToString());
                    SalesModel.Bin_H = (dr["BinH"].ToString());
                    // BelowCostFlag must be integer text. "1" becomes 1. If the column is a SQL
                    // bit, its text is "True" or "False", and Convert.ToInt32 rejects that with a
                    // FormatException.
                    SalesModel.BelowCostFlag = Convert.ToInt32(dr["BelowCostFlag"].ToString());

                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Returns product lines without header fields except OrderNo. Each line also carries
        /// UnitName and the bin texts.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetProductsSalesInv(SalesOrderModel SalesOrderModel)
        {
            SalesOrderModel _SalesOrderModel = new SalesOrderModel();
            List<SalesOrderModel> Broad = new List<SalesOrderModel>();

            try
            {

                DataSet ds = new DataSet();
                ds = _SalesOrderModel.SalesOrderGetProductsSalesInv(SalesOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesOrderModel SalesModel = new SalesOrderModel();
                    // Every line carries its own OrderNo, so lines from different orders stay
                    // distinguishable in one list.
                    SalesModel.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    SalesModel.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    SalesModel.ProductCode = (dr["ProductCode"].ToString());
                    SalesModel.ProductDescr = (dr["ProductDescr"].ToString());
                    // UnitName is read here next to UnitId. The header-plus-line action maps only
                    // UnitId.
                    SalesModel.UnitName = (dr["UnitName"].ToString());
                    SalesModel.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    SalesModel.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    SalesModel.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    SalesModel.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    SalesModel.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    SalesModel.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    SalesModel.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    SalesModel.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    SalesModel.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    SalesModel.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    SalesModel.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SalesModel.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    SalesModel.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    SalesModel.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    // SalesOrderSubId is read per line, and SalesOrderMainId is not read in this
                    // action.
                    SalesModel.SalesOrderSubId = Convert.ToInt32(dr["SalesOrderSubId"].ToString());
                    SalesModel.LOTNo = (dr["LOTNo"].ToString());
                    SalesModel.Bin_A = (dr["BinA"].ToString());
                    SalesModel.Bin_B = (dr["BinB"].ToString());
                    SalesModel.Bin_C = (dr["BinC"].ToString());
                    SalesModel.Bin_D = (dr["BinD"].ToString());
                    SalesModel.Bin_E = (dr["BinE"].ToString());
                    SalesModel.Bin_F = (dr["BinF"].ToString());
                    SalesModel.Bin_G = (dr["BinG"].ToString());
                    SalesModel.Bin_H = (dr["BinH"].ToString());
                    SalesModel.AreaId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Returns quotation header rows with QuotationEntryMainId. It has the same try, catch and
        /// partial-list behavior as the sales-order actions.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryRecallSalesOrder(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel _QuotationEntryModel = new QuotationEntryModel();
            List<QuotationEntryModel> Broad = new List<QuotationEntryModel>();

            try
            {

                DataSet ds = new DataSet();
                ds = _QuotationEntryModel.QuotationEntryRecallSalesOrder(QuotationEntryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel SalesModel = new QuotationEntryModel();
                    // QuotationNo is parsed as an integer, so a quotation row without one fails
                    // the mapping from that row on.
                    SalesModel.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    SalesModel.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    SalesModel.CustAddress = (dr["CustAddress"].ToString());
                    SalesModel.CustName = (dr["CustoName"].ToString());
                    SalesModel.InvDate = (dr["InvDate"].ToString());
                    SalesModel.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    // Salesman, AreaName and CurrencyName are read under their own column names,
                    // unlike the sales-order mapping, which reads FirstName, Name and
                    // CurrencyName.
                    SalesModel.Salesman = (dr["Salesman"].ToString());
                    SalesModel.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    SalesModel.AreaName = (dr["AreaName"].ToString());
                    SalesModel.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    SalesModel.CurrencyName = (dr["CurrencyName"].ToString());
                    SalesModel.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    SalesModel.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    SalesModel.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesModel.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    SalesModel.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    SalesModel.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    SalesModel.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    SalesModel.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    SalesModel.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    SalesModel.Remarks = (dr["Remarks"].ToString());
                    SalesModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesModel.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesModel.PhoneNumber = (dr["PhoneNumber"].ToString());
                    SalesModel.DocNumber = (dr["DocNumber"].ToString());
                    SalesModel.Subjects = (dr["Subjects"].ToString());
                    SalesModel.Attention = (dr["Attention"].ToString());
                    // In QuotationEntryModel, Location is an integer parsed from the Location
                    // column. In SalesOrderModel, Location is text.
                    SalesModel.Location = Convert.ToInt32(dr["Location"].ToString());
                    // QDays stays text, so it is not checked as a number here.
                    SalesModel.QDays = (dr["QDays"].ToString());
                    // QuotationCount must be integer text. A null count throws and stops the
                    // mapping at this row.
                    SalesModel.QuotationCount = Convert.ToInt32(dr["QuotationCount"].ToString());
                    SalesModel.QuotationEntryMainId = Convert.ToInt32(dr["QuotationEntryMainId"].ToString());
                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }



        /// <summary>
        /// Returns rows that pair quotation header columns with one quotation line each. The header
        /// values repeat across the lines of the same quotation.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryGetandGetsSalesOrder(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel _QuotationEntryModel = new QuotationEntryModel();
            List<QuotationEntryModel> Broad = new List<QuotationEntryModel>();

            try
            {

                DataSet ds = new DataSet();
                ds = _QuotationEntryModel.QuotationEntryGetandGetsSalesOrder(QuotationEntryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel SalesModel = new QuotationEntryModel();

                    // Of the three quotation actions, only this one maps EnquiryNo, and it keeps
                    // it as text.
                    SalesModel.EnquiryNo = (dr["EnquiryNo"].ToString());
                    SalesModel.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    SalesModel.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    SalesModel.CustAddress = (dr["CustAddress"].ToString());
                    SalesModel.CustName = (dr["CustoName"].ToString());
                    SalesModel.InvDate = (dr["InvDate"].ToString());
                    SalesModel.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    SalesModel.Salesman = (dr["Salesman"].ToString());
                    SalesModel.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    SalesModel.AreaName = (dr["AreaName"].ToString());
                    SalesModel.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    SalesModel.CurrencyName = (dr["CurrencyName"].ToString());
                    SalesModel.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    SalesModel.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    SalesModel.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesModel.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    SalesModel.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    SalesModel.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    SalesModel.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    SalesModel.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    SalesModel.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    SalesModel.Remarks = (dr["Remarks"].ToString());
                    SalesModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesModel.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesModel.PhoneNumber = (dr["PhoneNumber"].ToString());
                    SalesModel.DocNumber = (dr["DocNumber"].ToString());
                    SalesModel.Subjects = (dr["Subjects"].ToString());



                    // The line fields start here, with the local rate, discount, taxable, tax and
                    // amount values followed by their FC counterparts.
                    SalesModel.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    SalesModel.ProductCode = (dr["ProductCode"].ToString());
                    SalesModel.ProductDescr = (dr["ProductDescr"].ToString());
                    SalesModel.UnitId = Convert.ToInt32(dr["UnitId"].ToString());

                    SalesModel.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    SalesModel.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    SalesModel.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    SalesModel.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    SalesModel.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    SalesModel.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    SalesModel.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    SalesModel.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    SalesModel.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    SalesModel.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SalesModel.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    SalesModel.Attention = (dr["Attention"].ToString());
                    SalesModel.QDays = (dr["QDays"].ToString());
                    SalesModel.Location = Convert.ToInt32(dr["Location"].ToString());
                     SalesModel.QuotationCount = Convert.ToInt32(dr["QuotationCount"].ToString());
                    // Each line is identified by QuotationEntrySubId. Of the quotation actions,
                    // only the recall action maps QuotationEntryMainId.
                    SalesModel.QuotationEntrySubId = Convert.ToInt32(dr["QuotationEntrySubId"].ToString());
                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Returns the product lines of a quotation for pulling into a sales order, with bin texts
        /// and the FC and local amount pairs.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryGetProductsSalesOrder(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel _QuotationEntryModel = new QuotationEntryModel();
            List<QuotationEntryModel> Broad = new List<QuotationEntryModel>();

            try
            {

                DataSet ds = new DataSet();
                // The same dbName and filter pattern applies. The rows come from the first table
                // of the returned set only.
                ds = _QuotationEntryModel.QuotationEntryGetProductsSalesOrder(QuotationEntryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel SalesModel = new QuotationEntryModel();
                    // Every line keeps its QuotationNo, so lines from several quotations can sit
                    // in one list.
                    SalesModel.QuotationNo = Convert.ToInt32(dr["QuotationNo"].ToString());
                    SalesModel.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    SalesModel.ProductCode = (dr["ProductCode"].ToString());
                    SalesModel.ProductDescr = (dr["ProductDescr"].ToString());
                    SalesModel.UnitName = (dr["UnitName"].ToString());
                    SalesModel.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    SalesModel.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    SalesModel.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    SalesModel.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    SalesModel.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    SalesModel.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    SalesModel.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    SalesModel.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    // ProdDisc is read again from ProdDisc, giving the same value as the earlier
                    // assignment.
                    SalesModel.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    SalesModel.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    SalesModel.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    SalesModel.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SalesModel.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    // QuotationEntrySubId is parsed as an integer and must be present on each
                    // line.
                    SalesModel.QuotationEntrySubId = Convert.ToInt32(dr["QuotationEntrySubId"].ToString());
                    SalesModel.Bin_A = (dr["BinA"].ToString());
                    SalesModel.Bin_B = (dr["BinB"].ToString());
                    SalesModel.Bin_C = (dr["BinC"].ToString());
                    SalesModel.Bin_D = (dr["BinD"].ToString());
                    SalesModel.Bin_E = (dr["BinE"].ToString());
                    SalesModel.Bin_F = (dr["BinF"].ToString());
                    SalesModel.Bin_G = (dr["BinG"].ToString());
                    SalesModel.Bin_H = (dr["BinH"].ToString());
                    // The object is added only after every column, including the bin texts, has
                    // been read.
                    Broad.Add(SalesModel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Data holds the lines mapped before the failure, with success false.
                return Json(new { data = Broad, success = false }, JsonRequestBehavior.AllowGet);
            }

            // An empty first table gives an empty list with success true.
            return Json(new { data = Broad, success = true }, JsonRequestBehavior.AllowGet);

        }


    }
}
