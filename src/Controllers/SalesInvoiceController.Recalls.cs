/*
 * Serves the sales recall screens by turning stored documents and their lines into JSON. Each
 * action passes the posted model and the controller's dbName to the model method of the same name.
 * It then reads the first table of the returned DataSet and copies each row into a new model
 * object, looking columns up by name. The reply is an anonymous object holding the list under an
 * action-specific key plus a Savestatus flag. The actions share no state besides dbName and need
 * no call order, and any exception ends the action with Savestatus false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;
using System.Web.UI;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Returns the product lines of a quotation as QuotationEntryDetails. The posted
        /// QuotationEntryModel only carries the query's inputs; every field of the reply comes from
        /// the columns of the first result table.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryGetProducts(QuotationEntryModel QuotationEntryModel)
        {
            // This fresh instance only runs the query; none of its own fields reach the reply. The
            // posted model goes in as the argument instead.
            QuotationEntryModel _modelQuotationEntryRecall = new QuotationEntryModel();
            // Built before the try so the catch can still return it. After a failure it holds
            // every row converted before the failing one.
            List<QuotationEntryModel> VMQuotationEntryRecall = new List<QuotationEntryModel>();
            try
            {
                DataSet dt = new DataSet();
                dt = _modelQuotationEntryRecall.QuotationEntryGetProducts(QuotationEntryModel, dbName);
                // An empty first table gives an empty list and still a normal response. A DataSet
                // with no tables throws on Tables[0], which the catch below takes, so the result
                // is an empty list with Savestatus false.
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // Each numeric column is turned into text first and then parsed with Convert,
                    // which follows the thread's current culture. A DBNull value becomes "" and
                    // Convert.ToInt32("") or Convert.ToDecimal("") throws FormatException, so one
                    // null numeric cell fails the whole request. A column name the table lacks
                    // throws ArgumentException from the indexer. AreaId here carries the row's
                    // BelowCostFlag column, so callers read that flag from AreaId. The eight bin
                    // columns arrive as BinA..BinH and are stored in Bin_A..Bin_H.
                    QuotationEntryModel objquotationEntry = new QuotationEntryModel
                    {
                        QuotationNo = Convert.ToInt32(row["QuotationNo"].ToString()),
                        ProductId = Convert.ToInt32(row["ProductId"].ToString()),
                        ProductCode = row["ProductCode"].ToString(),
                        ProductDescr = row["ProductDescr"].ToString(),
                        UnitName = row["UnitName"].ToString(),
                        UnitId = Convert.ToInt32(row["UnitId"].ToString()),
                        ProdQty = Convert.ToDecimal(row["ProdQty"].ToString()),
                        ProdRate = Convert.ToDecimal(row["ProdRate"].ToString()),
                        FcProdRate = Convert.ToDecimal(row["FcProdRate"].ToString()),
                        ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString()),
                        FcProdDisc = Convert.ToDecimal(row["FcProdDisc"].ToString()),
                        TaxId = Convert.ToInt32(row["TaxId"].ToString()),
                        TaxPercent = Convert.ToDecimal(row["TaxPercent"].ToString()),
                        TaxableAmount = Convert.ToDecimal(row["TaxableAmount"].ToString()),
                        FCTaxableAmount = Convert.ToDecimal(row["FCTaxableAmount"].ToString()),
                        TaxAmount = Convert.ToDecimal(row["TaxAmount"].ToString()),
                        FCTaxAmount = Convert.ToDecimal(row["FCTaxAmount"].ToString()),
                        Amount = Convert.ToDecimal(row["Amount"].ToString()),
                        FCAmount = Convert.ToDecimal(row["FCAmount"].ToString()),
                        AvgCost = Convert.ToDecimal(row["AvgCost"].ToString()),
                        LOTNo = row["LOTNo"].ToString(),
                        Bin_A = row["BinA"].ToString(),
                        Bin_B = row["BinB"].ToString(),
                        Bin_C = row["BinC"].ToString(),
                        Bin_D = row["BinD"].ToString(),
                        Bin_E = row["BinE"].ToString(),
                        Bin_F = row["BinF"].ToString(),
                        Bin_G = row["BinG"].ToString(),
                        Bin_H = row["BinH"].ToString(),
                        AreaId = Convert.ToInt32(row["BelowCostFlag"].ToString())
                    };
                    // A row is added only after every column has converted, so the list never
                    // holds a half-filled object.
                    VMQuotationEntryRecall.Add(objquotationEntry);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the query or from a conversion lands here, is written to the
                // console and answered with Savestatus false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Worked case: if the third row has a null TaxId, rows one and two are already in
                // the list and are returned with Savestatus false. A client should check the flag
                // before trusting the list length.
                return Json(new { QuotationEntryDetails = VMQuotationEntryRecall, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            // With [HttpPost] on the action only POST reaches it, so AllowGet has no effect unless
            // that attribute is removed. The key QuotationEntryDetails is what the client reads,
            // so renaming it changes the contract.
            return Json(new { QuotationEntryDetails = VMQuotationEntryRecall, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns sales order headers as SalesOrderDetails. It holds customer, dates, location,
        /// salesman, area, currency, totals and the job fields, one element per row of the first
        /// table.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderRecall(SalesOrderModel SalesOrderModel)
        {
            // As in the other actions, this instance only issues the query, and the posted
            // SalesOrderModel supplies its parameters.
            SalesOrderModel _modelSalesOrderRecall = new SalesOrderModel();
            List<SalesOrderModel> VMSalesOrderRecall = new List<SalesOrderModel>();
            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesOrderRecall.SalesOrderRecall(SalesOrderModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // Several properties take differently named columns: CustName from CustoName,
                    // SalesMan from FirstName, Area from Name and Location from LocationName.
                    // These names must match the aliases the query returns. InvDate and
                    // ExpectedDate are kept as the text the query produces, so their format is
                    // whatever the database sends.
                    SalesOrderModel objsalesOrder = new SalesOrderModel
                    {
                        SalesOrderMainId = Convert.ToInt32(row["SalesOrderMainId"].ToString()),
                        OrderNo = Convert.ToInt32(row["OrderNo"].ToString()),
                        PayType = row["PayType"].ToString(),
                        LPONumber = row["LPONumber"].ToString(),
                        CustId = Convert.ToInt32(row["CustId"].ToString()),
                        CustAddress = row["CustAddress"].ToString(),
                        CustName = row["CustoName"].ToString(),
                        InvDate = row["InvDate"].ToString(),
                        InvTerms = row["InvTerms"].ToString(),
                        ExpectedDate = row["ExpectedDate"].ToString(),
                        LocId = Convert.ToInt32(row["LocId"].ToString()),
                        Location = row["LocationName"].ToString(),
                        SalesManId = Convert.ToInt32(row["SalesManId"].ToString()),
                        SalesMan = row["FirstName"].ToString(),
                        AreaId = Convert.ToInt32(row["AreaId"].ToString()),
                        Area = row["Name"].ToString(),
                        CurrencyId = Convert.ToInt32(row["CurrencyId"].ToString()),
                        Currency = row["CurrencyName"].ToString(),
                        CurrencyRate = Convert.ToDecimal(row["CurrencyRate"].ToString()),
                        GrandTotal = Convert.ToDecimal(row["GrandTotal"].ToString()),
                        FCGrandTotal = Convert.ToDecimal(row["FCGrandTotal"].ToString()),
                        TotalDiscount = Convert.ToDecimal(row["TotalDiscount"].ToString()),
                        TotalTaxable = Convert.ToDecimal(row["TotalTaxable"].ToString()),
                        TotalTax = Convert.ToDecimal(row["TotalTax"].ToString()),
                        Remarks = row["Remarks"].ToString(),
                        DeptId = Convert.ToInt32(row["DeptId"].ToString()),
                        UserId = Convert.ToInt32(row["UserId"].ToString()),
                        Attention = row["Attention"].ToString(),
                        Subject = row["Subject"].ToString(),
                        Comments = row["Comments"].ToString(),
                        Delivery = row["Delivery"].ToString(),
                        JobCode = row["JobCode"].ToString(),
                        JobNumber = Convert.ToInt32(row["JobNumber"].ToString())
                    };
                    // Rows keep the order of the result table; no sorting or de-duplication
                    // happens here.
                    VMSalesOrderRecall.Add(objsalesOrder);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The partial list rule from the quotation action holds here too. A null in
                // JobNumber on row five returns four orders with Savestatus false.
                return Json(new { SalesOrderDetails = VMSalesOrderRecall, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            // The client reads SalesOrderDetails and Savestatus; both names are part of the reply
            // contract.
            return Json(new { SalesOrderDetails = VMSalesOrderRecall, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the lines of a sales order as SalesOrderProducts. Each line has product, unit,
        /// location, quantity, rate, discount, tax and amount, in both base and FC form. Unlike the
        /// quotation and invoice line actions it reads no AvgCost, lot or bin columns.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetProducts(SalesOrderModel SalesOrderModel)
        {
            // Named like the recall instance but used only to run SalesOrderGetProducts.
            SalesOrderModel _modelSalesOrderRecall = new SalesOrderModel();
            List<SalesOrderModel> VMSalesOrderGetProducts = new List<SalesOrderModel>();

            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesOrderRecall.SalesOrderGetProducts(SalesOrderModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // LocnId is a per-line location id, while the header carries LocId. Quantities
                    // and money fields are decimals, so fractional values such as "2.50" parse as
                    // long as they match the current culture.
                    SalesOrderModel objsalesOrder = new SalesOrderModel
                    {
                        OrderNo = Convert.ToInt32(row["OrderNo"].ToString()),
                        ProductId = Convert.ToInt32(row["ProductId"].ToString()),
                        ProductCode = row["ProductCode"].ToString(),
                        ProductDescr = row["ProductDescr"].ToString(),
                        UnitName = row["UnitName"].ToString(),
                        UnitId = Convert.ToInt32(row["UnitId"].ToString()),
                        LocnId = Convert.ToInt32(row["LocnId"].ToString()),
                        ProdQty = Convert.ToDecimal(row["ProdQty"].ToString()),
                        ProdRate = Convert.ToDecimal(row["ProdRate"].ToString()),
                        FcProdRate = Convert.ToDecimal(row["FcProdRate"].ToString()),
                        ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString()),
                        FcProdDisc = Convert.ToDecimal(row["FcProdDisc"].ToString()),
                        TaxId = Convert.ToInt32(row["TaxId"].ToString()),
                        TaxPercent = Convert.ToDecimal(row["TaxPercent"].ToString()),
                        TaxableAmount = Convert.ToDecimal(row["TaxableAmount"].ToString()),
                        FCTaxableAmount = Convert.ToDecimal(row["FCTaxableAmount"].ToString()),
                        TaxAmount = Convert.ToDecimal(row["TaxAmount"].ToString()),
                        FCTaxAmount = Convert.ToDecimal(row["FCTaxAmount"].ToString()),
                        Amount = Convert.ToDecimal(row["Amount"].ToString()),
                        FCAmount = Convert.ToDecimal(row["FCAmount"].ToString())
                    };
                    // Appended only after all of the row's columns have converted.
                    VMSalesOrderGetProducts.Add(objsalesOrder);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The list and flag follow the same failure rule as the other actions; the key
                // here is SalesOrderProducts.
                return Json(new { SalesOrderProducts = VMSalesOrderGetProducts, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { SalesOrderProducts = VMSalesOrderGetProducts, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Returns sales invoice headers as SalesInvoiceDetails. The bill series id, description
        /// and serial number take the place of the order number used by the sales order recall.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceRecall(SalesInvoiceModel SalesInvoiceModel)
        {
            // Only used to call SalesInvoiceRecall with the posted model and dbName.
            SalesInvoiceModel _modelSalesInvoiceRecall = new SalesInvoiceModel();
            List<SalesInvoiceModel> VMSalesInvoiceRecall = new List<SalesInvoiceModel>();
            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesInvoiceRecall.SalesInvoiceRecall(SalesInvoiceModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // The column-to-property renames match the sales order recall: CustoName,
                    // FirstName and LocationName. The Name column goes into AreaName here rather
                    // than Area, and CurrencyName keeps its own name. Clients of the two recalls
                    // therefore read area and currency from different properties. DueDate stays as
                    // database text.
                    SalesInvoiceModel objsalesinvoice = new SalesInvoiceModel
                    {
                        BillSeriesId = Convert.ToInt32(row["BillSeriesId"].ToString()),
                        BillDescription = row["BillDescription"].ToString(),
                        BillSlNo = Convert.ToInt32(row["BillSlNo"].ToString()),
                        PayType = row["PayType"].ToString(),
                        LPONumber = row["LPONumber"].ToString(),
                        CustId = Convert.ToInt32(row["CustId"].ToString()),
                        CustAddress = row["CustAddress"].ToString(),
                        CustName = row["CustoName"].ToString(),
                        InvDate = row["InvDate"].ToString(),
                        InvTerms = row["InvTerms"].ToString(),
                        DueDate = row["DueDate"].ToString(),
                        LocId = Convert.ToInt32(row["LocId"].ToString()),
                        Location = row["LocationName"].ToString(),
                        SalesManId = Convert.ToInt32(row["SalesManId"].ToString()),
                        SalesMan = row["FirstName"].ToString(),
                        AreaId = Convert.ToInt32(row["AreaId"].ToString()),
                        AreaName = row["Name"].ToString(),
                        CurrencyId = Convert.ToInt32(row["CurrencyId"].ToString()),
                        CurrencyName = row["CurrencyName"].ToString(),
                        CurrencyRate = Convert.ToDecimal(row["CurrencyRate"].ToString()),
                        GrandTotal = Convert.ToDecimal(row["GrandTotal"].ToString()),
                        FCGrandTotal = Convert.ToDecimal(row["FCGrandTotal"].ToString()),
                        TotalDiscount = Convert.ToDecimal(row["TotalDiscount"].ToString()),
                        TotalTaxable = Convert.ToDecimal(row["TotalTaxable"].ToString()),
                        TotalTax = Convert.ToDecimal(row["TotalTax"].ToString()),
                        Remarks = row["Remarks"].ToString(),
                        DeptId = Convert.ToInt32(row["DeptId"].ToString()),
                        UserId = Convert.ToInt32(row["UserId"].ToString()),
                        JobCode = row["JobCode"].ToString(),
                        JobNumber = Convert.ToInt32(row["JobNumber"].ToString())
                    };
                    // Each invoice header becomes one list element.
                    VMSalesInvoiceRecall.Add(objsalesinvoice);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // If the first table is missing or a column fails to convert, the caught exception
                // is logged to the console and the reply carries Savestatus false.
                return Json(new { SalesInvoiceDetails = VMSalesInvoiceRecall, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { SalesInvoiceDetails = VMSalesInvoiceRecall, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Returns invoice lines as SalesInvoiceProducts. Each line keeps its bill series, serial
        /// number and SalesSubId, so the client can tie lines back to a header and to individual
        /// detail rows.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceGetProducts(SalesInvoiceModel SalesInvoiceModel)
        {
            // As elsewhere, this instance only issues the query.
            SalesInvoiceModel _modelSalesInvoiceRecall = new SalesInvoiceModel();
            List<SalesInvoiceModel> VMSalesInvoiceGetProducts = new List<SalesInvoiceModel>();

            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesInvoiceRecall.SalesInvoiceGetProducts(SalesInvoiceModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // Several columns are stored under unrelated property names. PdtCashAdvance
                    // goes into TotalDiscount, bildisc into BillDiscount, IWeight into Sumtotqty,
                    // and BelowCostFlag into AreaId. Code reading this reply must use those
                    // property names, not the column names. Each of these columns must exist in
                    // the result, or the indexer throws and the whole call returns Savestatus
                    // false.
                    SalesInvoiceModel objsalesinvoice = new SalesInvoiceModel
                    {
                        BillSeriesId = Convert.ToInt32(row["BillSeriesId"].ToString()),
                        BillSlNo = Convert.ToInt32(row["BillSlNo"].ToString()),
                        BillDescription = row["BillDescription"].ToString(),
                        ProductId = Convert.ToInt32(row["ProductId"].ToString()),
                        ProductCode = row["ProductCode"].ToString(),
                        ProductDescr = row["ProductDescr"].ToString(),
                        UnitName = row["UnitName"].ToString(),
                        UnitId = Convert.ToInt32(row["UnitId"].ToString()),
                        LocnId = Convert.ToInt32(row["LocnId"].ToString()),
                        ProdQty = Convert.ToDecimal(row["ProdQty"].ToString()),
                        ProdRate = Convert.ToDecimal(row["ProdRate"].ToString()),
                        FcProdRate = Convert.ToDecimal(row["FcProdRate"].ToString()),
                        ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString()),
                        FcProdDisc = Convert.ToDecimal(row["FcProdDisc"].ToString()),
                        TaxId = Convert.ToInt32(row["TaxId"].ToString()),
                        TaxPercent = Convert.ToDecimal(row["TaxPercent"].ToString()),
                        TaxableAmount = Convert.ToDecimal(row["TaxableAmount"].ToString()),
                        FCTaxableAmount = Convert.ToDecimal(row["FCTaxableAmount"].ToString()),
                        TaxAmount = Convert.ToDecimal(row["TaxAmount"].ToString()),
                        FCTaxAmount = Convert.ToDecimal(row["FCTaxAmount"].ToString()),
                        Amount = Convert.ToDecimal(row["Amount"].ToString()),
                        FCAmount = Convert.ToDecimal(row["FCAmount"].ToString()),
                        AvgCost = Convert.ToDecimal(row["AvgCost"].ToString()),
                        LOTNo = row["LOTNo"].ToString(),
                        TotalDiscount = Convert.ToDecimal(row["PdtCashAdvance"].ToString()),
                        BillDiscount = Convert.ToDecimal(row["bildisc"].ToString()),
                        Bin_A = row["BinA"].ToString(),
                        Bin_B = row["BinB"].ToString(),
                        Bin_C = row["BinC"].ToString(),
                        Bin_D = row["BinD"].ToString(),
                        Bin_E = row["BinE"].ToString(),
                        Bin_F = row["BinF"].ToString(),
                        Bin_G = row["BinG"].ToString(),
                        Bin_H = row["BinH"].ToString(),
                        AreaId = Convert.ToInt32(row["BelowCostFlag"].ToString()),
                        Sumtotqty = Convert.ToDecimal(row["IWeight"].ToString()),
                        SalesSubId = Convert.ToInt32(row["SalesSubId"].ToString())
                    };
                    // The list keeps the result table's row order.
                    VMSalesInvoiceGetProducts.Add(objsalesinvoice);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A partial list may be returned with Savestatus false, as in the other actions.
                return Json(new { SalesInvoiceProducts = VMSalesInvoiceGetProducts, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            // The success reply puts the lines under SalesInvoiceProducts.
            return Json(new { SalesInvoiceProducts = VMSalesInvoiceGetProducts, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns customer enquiry headers as CustomerEnquiryDetails. It fills properties one by
        /// one rather than with an initializer; the effect is the same, and a throw at any line
        /// leaves that row out of the list.
        /// </summary>
        [HttpPost]
        public ActionResult SalesEnquiryGets(CustomerEnquiryModel CustomerEnquiryModel)
        {
           
            // Only used to call SalesEnquiryGets with the posted model and dbName.
            CustomerEnquiryModel _modelSalesEnquiry = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> VMSalesEnquirys = new List<CustomerEnquiryModel>();
           
            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesEnquiry.SalesEnquiryGets(CustomerEnquiryModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // A new object per row, so no value carries over from the previous row.
                    CustomerEnquiryModel objsalesenquiry = new CustomerEnquiryModel();

                    objsalesenquiry.EnquiryNo = Convert.ToInt32(row["EnquiryNo"].ToString());
                    objsalesenquiry.CustId = Convert.ToInt32(row["CustId"].ToString());
                    objsalesenquiry.CustAddress = row["CustAddress"].ToString();
                    // The customer name comes from the CustoName column, as in the order and
                    // invoice recalls.
                    objsalesenquiry.CustName = row["CustoName"].ToString();
                    objsalesenquiry.InvDate = row["InvDate"].ToString();
                    objsalesenquiry.SalesManId = Convert.ToInt32(row["SalesManId"].ToString());
                    objsalesenquiry.Salesman = row["Salesman"].ToString();                    
                    objsalesenquiry.AreaId = Convert.ToInt32(row["AreaId"].ToString());
                    objsalesenquiry.AreaName = row["AreaName"].ToString();
                    objsalesenquiry.CurrencyId = Convert.ToInt32(row["CurrencyId"].ToString());
                    objsalesenquiry.CurrencyName = row["CurrencyName"].ToString();
                    objsalesenquiry.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"].ToString());
                    objsalesenquiry.GrandTotal = Convert.ToDecimal(row["GrandTotal"].ToString());
                    objsalesenquiry.FCGrandTotal = Convert.ToDecimal(row["FCGrandTotal"].ToString());
                    objsalesenquiry.TotalDiscount = Convert.ToDecimal(row["TotalDiscount"].ToString());
                    objsalesenquiry.TotalTaxable = Convert.ToDecimal(row["TotalTaxable"].ToString());
                    objsalesenquiry.TotalTax = Convert.ToDecimal(row["TotalTax"].ToString());
                    objsalesenquiry.Remarks = row["Remarks"].ToString();
                    objsalesenquiry.DeptId = Convert.ToInt32(row["DeptId"].ToString());
                    objsalesenquiry.UserId = Convert.ToInt32(row["UserId"].ToString());
                    objsalesenquiry.PhoneNumber = row["PhoneNumber"].ToString();
                    objsalesenquiry.DocNumber = row["DocNumber"].ToString();
                    objsalesenquiry.Subject = row["Subject"].ToString();
                    // Location is parsed as an integer here, while the order and invoice recalls
                    // hold a location name string. A non-numeric or null Location value throws
                    // FormatException and stops the loop.
                    objsalesenquiry.Location = Convert.ToInt32(row["Location"].ToString());
                   

                    // Added only after all of the row's fields are set.
                    VMSalesEnquirys.Add(objsalesenquiry);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The reply key CustomerEnquiryDetails differs from the action name; the client
                // must use this key.
                return Json(new { CustomerEnquiryDetails = VMSalesEnquirys, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { CustomerEnquiryDetails = VMSalesEnquirys, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }
           

        /// <summary>
        /// Returns enquiry product lines under a key that repeats the action name,
        /// CustomerEnquiryGetProductsSales. It also carries AvgCost, lot and bin columns like the
        /// quotation lines.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerEnquiryGetProductsSales(CustomerEnquiryModel CustomerEnquiryModel)
        {
            // Only used to issue CustomerEnquiryGetProductsSales.
            CustomerEnquiryModel _modelSalesEnquiry = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> VMSalesEnquirys = new List<CustomerEnquiryModel>();
            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesEnquiry.CustomerEnquiryGetProductsSales(CustomerEnquiryModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    CustomerEnquiryModel objsalesenquiry = new CustomerEnquiryModel();

                    objsalesenquiry.EnquiryNo = Convert.ToInt32(row["EnquiryNo"].ToString());
                    objsalesenquiry.ProductId = Convert.ToInt32(row["ProductId"].ToString());
                    objsalesenquiry.ProductCode = row["ProductCode"].ToString();
                    objsalesenquiry.ProductDescr = row["ProductDescr"].ToString();
                    objsalesenquiry.UnitName = row["UnitName"].ToString();
                    objsalesenquiry.UnitId = Convert.ToInt32(row["UnitId"].ToString());
                    // ProdQty is parsed with Convert.ToInt32 here, not ToDecimal as in the order
                    // and invoice lines. A stored quantity of "2.5" throws FormatException, so
                    // every line after it is dropped and the reply carries Savestatus false. "2"
                    // parses to 2.
                    objsalesenquiry.ProdQty = Convert.ToInt32(row["ProdQty"].ToString());
                    objsalesenquiry.ProdRate = Convert.ToDecimal(row["ProdRate"].ToString());
                    objsalesenquiry.FcProdRate = Convert.ToDecimal(row["FcProdRate"].ToString());
                    objsalesenquiry.ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString());
                    objsalesenquiry.FcProdDisc = Convert.ToDecimal(row["FcProdDisc"].ToString());
                    // TaxId is a whole number; a null tax column throws the same way as any other
                    // numeric column.
                    objsalesenquiry.TaxId = Convert.ToInt32(row["TaxId"].ToString());

                    objsalesenquiry.TaxPercent = Convert.ToDecimal(row["TaxPercent"].ToString());
                    objsalesenquiry.TaxableAmount = Convert.ToDecimal(row["TaxableAmount"].ToString());
                    objsalesenquiry.FCTaxableAmount = Convert.ToDecimal(row["FCTaxableAmount"].ToString());
                    objsalesenquiry.ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString());
                    objsalesenquiry.TaxAmount = Convert.ToDecimal(row["TaxAmount"].ToString());
                    objsalesenquiry.FCTaxAmount = Convert.ToDecimal(row["FCTaxAmount"].ToString());
                    objsalesenquiry.Amount = Convert.ToDecimal(row["Amount"].ToString());
                    objsalesenquiry.FCAmount = Convert.ToDecimal(row["FCAmount"].ToString());


                    
                    // AvgCost is parsed as a decimal and LOTNo is kept as text, so an empty lot
                    // stays "".
                    objsalesenquiry.AvgCost = Convert.ToDecimal(row["AvgCost"].ToString());
                    objsalesenquiry.LOTNo = row["LOTNo"].ToString();
                    objsalesenquiry.Bin_A = row["BinA"].ToString();
                    objsalesenquiry.Bin_B = row["BinB"].ToString();
                    objsalesenquiry.Bin_C = row["BinC"].ToString();
                    objsalesenquiry.Bin_D = row["BinD"].ToString();
                    objsalesenquiry.Bin_E = row["BinE"].ToString();
                    objsalesenquiry.Bin_F = row["BinF"].ToString();
                    objsalesenquiry.Bin_G = row["BinG"].ToString();
                    objsalesenquiry.Bin_H = row["BinH"].ToString();
                    // As in the quotation lines, the BelowCostFlag column is delivered through
                    // AreaId.
                    objsalesenquiry.AreaId = Convert.ToInt32(row["BelowCostFlag"].ToString());

                    // The list keeps the row order of the first table.
                    VMSalesEnquirys.Add(objsalesenquiry);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // On failure the client still gets the lines converted so far under the same key,
                // with Savestatus false.
                return Json(new { CustomerEnquiryGetProductsSales = VMSalesEnquirys, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { CustomerEnquiryGetProductsSales = VMSalesEnquirys, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns, under CustomerEnquiryGetandGetsSales, rows that each carry both enquiry header
        /// columns and product line columns, so each list element holds both. Unlike the separate
        /// header action it also reads the FC totals: FCTotalDiscount, FCTotTaxable and FCTotTax.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerEnquiryGetandGetsSales(CustomerEnquiryModel CustomerEnquiryModel)
        {
            // Only used to issue CustomerEnquiryGetandGetsSales with the posted model and dbName.
            CustomerEnquiryModel _modelSalesEnquiry = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> VMSalesEnquirys = new List<CustomerEnquiryModel>();
            try
            {
                DataSet dt = new DataSet();
                dt = _modelSalesEnquiry.CustomerEnquiryGetandGetsSales(CustomerEnquiryModel, dbName);
                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    // One object per row, holding the header and line values of that row together.
                    CustomerEnquiryModel objsalesquotation = new CustomerEnquiryModel();
                    objsalesquotation.EnquiryNo = Convert.ToInt32(row["EnquiryNo"].ToString());
                    objsalesquotation.CustId = Convert.ToInt32(row["CustId"].ToString());
                    objsalesquotation.CustAddress = row["CustAddress"].ToString();
                    objsalesquotation.CustName = row["CustoName"].ToString();
                    objsalesquotation.InvDate = row["InvDate"].ToString();
                    objsalesquotation.SalesManId = Convert.ToInt32(row["SalesManId"].ToString());
                    // Location is parsed as an integer id, so a non-numeric value throws.
                    objsalesquotation.Location = Convert.ToInt32(row["Location"].ToString());
                    objsalesquotation.Salesman = row["Salesman"].ToString();
                    objsalesquotation.AreaId = Convert.ToInt32(row["AreaId"].ToString());
                    objsalesquotation.AreaName = row["AreaName"].ToString();
                    objsalesquotation.CurrencyId = Convert.ToInt32(row["CurrencyId"].ToString());
                    objsalesquotation.CurrencyName = row["CurrencyName"].ToString();
                    objsalesquotation.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"].ToString());
                    objsalesquotation.GrandTotal = Convert.ToDecimal(row["GrandTotal"].ToString());
                    objsalesquotation.FCGrandTotal = Convert.ToDecimal(row["FCGrandTotal"].ToString());
                    objsalesquotation.TotalDiscount = Convert.ToDecimal(row["TotalDiscount"].ToString());
                    // The FC totals use the column names FCTotTaxable and FCTotTax, which are
                    // shorter than the base names TotalTaxable and TotalTax.
                    objsalesquotation.FCTotalDiscount = Convert.ToDecimal(row["FCTotalDiscount"].ToString());
                    objsalesquotation.TotalTaxable = Convert.ToDecimal(row["TotalTaxable"].ToString());
                    objsalesquotation.FCTotTaxable = Convert.ToDecimal(row["FCTotTaxable"].ToString());
                    objsalesquotation.TotalTax = Convert.ToDecimal(row["TotalTax"].ToString());
                    objsalesquotation.FCTotTax = Convert.ToDecimal(row["FCTotTax"].ToString());
                    objsalesquotation.Remarks = row["Remarks"].ToString();
                    objsalesquotation.DeptId = Convert.ToInt32(row["DeptId"].ToString());
                    objsalesquotation.UserId = Convert.ToInt32(row["UserId"].ToString());
                    objsalesquotation.PhoneNumber= row["PhoneNumber"].ToString();
                    objsalesquotation.DocNumber = row["DocNumber"].ToString();
                    objsalesquotation.Subject = row["Subject"].ToString();


                    // Line fields start here and are read from the same row as the header fields
                    // above.
                    objsalesquotation.ProductId = Convert.ToInt32(row["ProductId"].ToString());
                    objsalesquotation.ProductCode = row["ProductCode"].ToString();
                    objsalesquotation.ProductDescr = row["ProductDescr"].ToString();
                    objsalesquotation.UnitId = Convert.ToInt32(row["UnitId"].ToString());
                    // ProdQty is parsed as an integer, as in CustomerEnquiryGetProductsSales, so a
                    // fractional quantity fails the whole request.
                    objsalesquotation.ProdQty = Convert.ToInt32(row["ProdQty"].ToString());
                    objsalesquotation.ProdRate = Convert.ToDecimal(row["ProdRate"].ToString());
                    objsalesquotation.FcProdRate = Convert.ToDecimal(row["FcProdRate"].ToString());
                    objsalesquotation.ProdDisc = Convert.ToDecimal(row["ProdDisc"].ToString());
                    objsalesquotation.FcProdDisc = Convert.ToDecimal(row["FcProdDisc"].ToString());

                    objsalesquotation.TaxableAmount = Convert.ToDecimal(row["TaxableAmount"].ToString());
                    objsalesquotation.FCTaxableAmount = Convert.ToDecimal(row["FCTaxableAmount"].ToString());
                    objsalesquotation.TaxPercent = Convert.ToDecimal(row["TaxPercent"].ToString());
                    // TaxId is parsed here after TaxPercent; the order of these assignments does
                    // not change the result.
                    objsalesquotation.TaxId = Convert.ToInt32(row["TaxId"].ToString());
                    objsalesquotation.TaxAmount = Convert.ToDecimal(row["TaxAmount"].ToString());
                    objsalesquotation.FCTaxAmount = Convert.ToDecimal(row["FCTaxAmount"].ToString());
                    objsalesquotation.Amount = Convert.ToDecimal(row["Amount"].ToString());
                    objsalesquotation.FCAmount = Convert.ToDecimal(row["FCAmount"].ToString());

                    objsalesquotation.Location = Convert.ToInt32(row["Location"].ToString());
                    // Stock fields follow: average cost, lot number and the eight bins, mapped as
                    // in the other line actions.
                    objsalesquotation.AvgCost = Convert.ToDecimal(row["AvgCost"].ToString());
                    objsalesquotation.LOTNo = row["LOTNo"].ToString();
                    objsalesquotation.Bin_A = row["BinA"].ToString();
                    objsalesquotation.Bin_B = row["BinB"].ToString();
                    objsalesquotation.Bin_C = row["BinC"].ToString();
                    objsalesquotation.Bin_D = row["BinD"].ToString();
                    objsalesquotation.Bin_E = row["BinE"].ToString();
                    objsalesquotation.Bin_F = row["BinF"].ToString();
                    objsalesquotation.Bin_G = row["BinG"].ToString();
                    objsalesquotation.Bin_H = row["BinH"].ToString();
                    // Here the BelowCostFlag column goes into its own BelowCostFlag property,
                    // while the other line actions deliver it through AreaId. AreaId in this
                    // action keeps the header's AreaId column.
                    objsalesquotation.BelowCostFlag = Convert.ToInt32(row["BelowCostFlag"].ToString());
                    VMSalesEnquirys.Add(objsalesquotation);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The failure reply mirrors the success reply's shape, so a client can read the
                // same key in both cases.
                return Json(new { CustomerEnquiryGetandGetsSales = VMSalesEnquirys, Savestatus = false }, JsonRequestBehavior.AllowGet);
            }
            // The success reply puts the combined rows under CustomerEnquiryGetandGetsSales with
            // Savestatus true.
            return Json(new { CustomerEnquiryGetandGetsSales = VMSalesEnquirys, Savestatus = true }, JsonRequestBehavior.AllowGet);
        }

    }
}
