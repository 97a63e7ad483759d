/*
 * Serves the delivery-order screens as JSON endpoints built on ADO.NET data sets. Each action
 * gives its posted model and the controller's dbName to a query method on a new model instance,
 * reads the rows of the first table returned, converts each named column into a property of a new
 * model object, and sends the collected list back. Saving runs the other way: the posted
 * delivery-order lines are flattened into a DataTable whose column order comes from a fixed field
 * list, and the database reply is read back as status and number pairs. Every action except
 * DeliveryOrderNoSearch catches failures, writes them to the console and answers with success set
 * to false instead of throwing.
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
        /// Saves a batch of delivery-order lines in one database call. It answers with one record
        /// per row of the reply, each holding that row's Status text and DeliveryOrderNo. Every
        /// table row carries product-line columns and header columns such as customer, dates and
        /// totals, so a two-line order arrives as two items with the same header values and becomes
        /// two rows. A null list makes the foreach throw, which the catch turns into success false
        /// with no records. An empty list sends a table that has columns but no rows.
        /// </summary>
        [HttpPost]
        public JsonResult DeliveryOrderInsertandUpdate(List<DeliveryOrderModel> DeliveryOrderModel)
        {
            // One instance is reused for every item as a staging copy between the posted model and
            // the table row. After the loop it is also the object on which
            // DeliveryOrderInsertandUpdate is called, and its properties then still hold the last
            // item's values.
            RENRALIN.Models.DeliveryOrderModel DeliveryOrderModels = new RENRALIN.Models.DeliveryOrderModel();
            DataSet DeliveryOrderDataSet = new DataSet();
            DataTable DeliveryOrder1DataTable = new DataTable();
            // Declared outside the try so that the catch can return whatever reply rows were
            // gathered before a failure.
            List<RENRALIN.Models.DeliveryOrderModel> DeliveryOrderNos = new List<RENRALIN.Models.DeliveryOrderModel>();

            try
            {

                // Column names of the table sent to the database, in positional order. The
                // Rows.Add call below supplies values in exactly this sequence. Adding, removing
                // or reordering a name here needs the same change there. Otherwise values land in
                // the wrong columns, or Rows.Add throws when it gets more values than there are
                // columns.
                string[] fields = {
"ProductId" ,
"ProductCode" ,
"ProductDescr" ,
"DeliveryOrderNo" ,
"UnitId" ,
"UnitName" ,
"ProdQty" ,
"ProdRate" ,
"FcProdRate" ,
"ProdDisc" ,
"FcProdDisc" ,
"TaxableAmount" ,
"FCTaxableAmount" ,
"TaxId" ,
"TaxPercent" ,
"TaxAmount" ,
"FCTaxAmount" ,
"Amount" ,
"FCAmount" ,
"LocnId" ,
"PayType" ,
"LPONumber" ,
"CustId" ,
"CustName" ,
"CustAddress" ,
"InvDate" ,
"VehicleId" ,
"ExpectedDate" ,
"LocId" ,
"SalesManId" ,
"AreaId" ,
"CurrencyId" ,
"CurrencyRate" ,
"DriverId" ,
"GrandTotal" ,
"RoundGrandTotal",
"FCGrandTotal" ,
"RoundFCGrandTotal" ,
"TotalDiscount" ,
"FCTotalDiscount" ,
"TotalTaxable" ,
"FCTotTaxable" ,
"TotalTax" ,
"FCTotTax" ,
"Remarks" ,
"DeptId" ,
"UserId" ,
"DelFlag" ,
"QtnNo" ,
"OrderNo" ,
"SalesNo" ,
"BillSeriesId" ,
"SaleSubId" ,
"SordSubId"
};
                // The table's columns come from Common.CreateTable and keep the order of fields.
                DeliveryOrder1DataTable = Common.CreateTable(fields);
                // Each posted item becomes one row. Nothing is validated or computed here, so
                // totals and tax amounts reach the database exactly as the client sent them.
                foreach (RENRALIN.Models.DeliveryOrderModel dr in DeliveryOrderModel)
                {
                    // Copies each property unchanged from the posted item into the staging
                    // instance before the row is built.
                    DeliveryOrderModels.ProductId = dr.ProductId;
                    DeliveryOrderModels.ProductCode = dr.ProductCode;
                    DeliveryOrderModels.ProductDescr = dr.ProductDescr;
                    DeliveryOrderModels.DeliveryOrderNo = dr.DeliveryOrderNo;
                    DeliveryOrderModels.UnitId = dr.UnitId;
                    DeliveryOrderModels.UnitName = dr.UnitName;
                    DeliveryOrderModels.ProdQty = dr.ProdQty;
                    DeliveryOrderModels.ProdRate = dr.ProdRate;
                    DeliveryOrderModels.FcProdRate = dr.FcProdRate;
                    DeliveryOrderModels.ProdDisc = dr.ProdDisc;
                    DeliveryOrderModels.FcProdDisc = dr.FcProdDisc;
                    DeliveryOrderModels.TaxableAmount = dr.TaxableAmount;
                    DeliveryOrderModels.FCTaxableAmount = dr.FCTaxableAmount;
                    DeliveryOrderModels.TaxId = dr.TaxId;
                    DeliveryOrderModels.TaxPercent = dr.TaxPercent;
                    DeliveryOrderModels.TaxAmount = dr.TaxAmount;
                    DeliveryOrderModels.FCTaxAmount = dr.FCTaxAmount;
                    DeliveryOrderModels.Amount = dr.Amount;
                    DeliveryOrderModels.FCAmount = dr.FCAmount;
                    DeliveryOrderModels.LocnId = dr.LocnId;
                    DeliveryOrderModels.PayType = dr.PayType;
                    DeliveryOrderModels.LPONumber = dr.LPONumber;
                    DeliveryOrderModels.CustId = dr.CustId;
                    DeliveryOrderModels.CustName = dr.CustName;
                    DeliveryOrderModels.CustAddress = dr.CustAddress;
                    DeliveryOrderModels.InvDate = dr.InvDate;
                    DeliveryOrderModels.VehicleId = dr.VehicleId;
                    DeliveryOrderModels.ExpectedDate = dr.ExpectedDate;
                    DeliveryOrderModels.LocId = dr.LocId;
                    DeliveryOrderModels.SalesManId = dr.SalesManId;
                    DeliveryOrderModels.AreaId = dr.AreaId;
                    DeliveryOrderModels.CurrencyId = dr.CurrencyId;
                    DeliveryOrderModels.CurrencyRate = dr.CurrencyRate;
                    DeliveryOrderModels.DriverId = dr.DriverId;
                    DeliveryOrderModels.GrandTotal = dr.GrandTotal;
                    DeliveryOrderModels.RoundGrandTotal = dr.RoundGrandTotal;
                    DeliveryOrderModels.FCGrandTotal = dr.FCGrandTotal;
                    DeliveryOrderModels.RoundFCGrandTotal = dr.RoundFCGrandTotal;
                    DeliveryOrderModels.TotalDiscount = dr.TotalDiscount;
                    DeliveryOrderModels.FCTotalDiscount = dr.FCTotalDiscount;
                    DeliveryOrderModels.TotalTaxable = dr.TotalTaxable;
                    DeliveryOrderModels.FCTotTaxable = dr.FCTotTaxable;
                    DeliveryOrderModels.TotalTax = dr.TotalTax;
                    DeliveryOrderModels.FCTotTax = dr.FCTotTax;
                    DeliveryOrderModels.Remarks = dr.Remarks;
                    DeliveryOrderModels.DeptId = dr.DeptId;
                    DeliveryOrderModels.UserId = dr.UserId;
                    DeliveryOrderModels.DelFlag = dr.DelFlag;
                    DeliveryOrderModels.QtnNo = dr.QtnNo;
                    DeliveryOrderModels.OrderNo = dr.OrderNo;
                    DeliveryOrderModels.SalesNo = dr.SalesNo;
                    DeliveryOrderModels.BillSeriesId = dr.BillSeriesId;
                    DeliveryOrderModels.SaleSubId = dr.SaleSubId;
                    DeliveryOrderModels.SordSubId = dr.SordSubId;


                    // Values are passed by position and match the 54 names in fields one for one,
                    // from ProductId to SordSubId. Rows.Add keeps the values it receives at this
                    // call, so overwriting the staging instance for the next item leaves earlier
                    // rows unchanged.
                    DeliveryOrder1DataTable.Rows.Add(DeliveryOrderModels.ProductId, DeliveryOrderModels.ProductCode, DeliveryOrderModels.ProductDescr, DeliveryOrderModels.DeliveryOrderNo, DeliveryOrderModels.UnitId, DeliveryOrderModels.UnitName, DeliveryOrderModels.ProdQty, DeliveryOrderModels.ProdRate, DeliveryOrderModels.FcProdRate, DeliveryOrderModels.ProdDisc, DeliveryOrderModels.FcProdDisc, DeliveryOrderModels.TaxableAmount, DeliveryOrderModels.FCTaxableAmount, DeliveryOrderModels.TaxId, DeliveryOrderModels.TaxPercent, DeliveryOrderModels.TaxAmount, DeliveryOrderModels.FCTaxAmount, DeliveryOrderModels.Amount, DeliveryOrderModels.FCAmount, DeliveryOrderModels.LocnId, DeliveryOrderModels.PayType, DeliveryOrderModels.LPONumber, DeliveryOrderModels.CustId, DeliveryOrderModels.CustName, DeliveryOrderModels.CustAddress, DeliveryOrderModels.InvDate, DeliveryOrderModels.VehicleId, DeliveryOrderModels.ExpectedDate, DeliveryOrderModels.LocId, DeliveryOrderModels.SalesManId, DeliveryOrderModels.AreaId, DeliveryOrderModels.CurrencyId, DeliveryOrderModels.CurrencyRate, DeliveryOrderModels.DriverId, DeliveryOrderModels.GrandTotal, DeliveryOrderModels.RoundGrandTotal, DeliveryOrderModels.FCGrandTotal, DeliveryOrderModels.RoundFCGrandTotal, DeliveryOrderModels.TotalDiscount, DeliveryOrderModels.FCTotalDiscount, DeliveryOrderModels.TotalTaxable, DeliveryOrderModels.FCTotTaxable, DeliveryOrderModels.TotalTax, DeliveryOrderModels.FCTotTax, DeliveryOrderModels.Remarks, DeliveryOrderModels.DeptId, DeliveryOrderModels.UserId, DeliveryOrderModels.DelFlag, DeliveryOrderModels.QtnNo, DeliveryOrderModels.OrderNo, DeliveryOrderModels.SalesNo, DeliveryOrderModels.BillSeriesId, DeliveryOrderModels.SaleSubId, DeliveryOrderModels.SordSubId);
                }
                // The whole batch goes in one call together with the controller's dbName. The
                // first table of the returned set must have Status and DeliveryOrderNo columns for
                // the loop below.
                DeliveryOrderDataSet = DeliveryOrderModels.DeliveryOrderInsertandUpdate(DeliveryOrder1DataTable, dbName);

                // If the returned set has no tables, Tables[0] throws. The catch then reports this
                // as success false.
                foreach (DataRow row in DeliveryOrderDataSet.Tables[0].Rows)
                {
                    RENRALIN.Models.DeliveryOrderModel DeliveryOrderModel1 = new RENRALIN.Models.DeliveryOrderModel();
                    // Status is taken as text without interpretation, so the client decides what
                    // each status value means.
                    DeliveryOrderModel1.Status = row["Status"].ToString();
                    // DeliveryOrderNo is parsed from its string form, so a stored 1045 becomes
                    // 1045. A DBNull value does not parse, and the conversion throws and ends the
                    // loop early.
                    DeliveryOrderModel1.DeliveryOrderNo =Convert.ToInt32(row["DeliveryOrderNo"].ToString());
                    DeliveryOrderNos.Add(DeliveryOrderModel1);
                }
            }
            catch (Exception e)
            {
                // Failure details go only to console output. The client sees nothing but the
                // success flag.
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Records from rows converted before the failing one are still returned beside
                // success false. A client must check the flag, not the length of the list.
                return Json(new { records = DeliveryOrderNos, success = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { records = DeliveryOrderNos, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Loads one stored delivery order for editing. The posted model is the filter, and each
        /// row of the first result table becomes one model that holds both header values and one
        /// product line's values.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderGetandGets(DeliveryOrderModel DeliveryOrderModel)
        {
            // The new instance serves only as the object on which the query method is called. The
            // posted model carries the search values, and the same pattern repeats in the actions
            // below.
            DeliveryOrderModel DeliveryOrderModels = new DeliveryOrderModel();
            List<DeliveryOrderModel> DeliveryOrderGetandGets = new List<DeliveryOrderModel>();
            try
            {
                DataSet DeliveryOrderGets = new DataSet();
                // The dbName of the controller selects the database, as in every action of this
                // class.
                DeliveryOrderGets = DeliveryOrderModels.DeliveryOrderGetandGets(DeliveryOrderModel, dbName);
                foreach (DataRow dataRow in DeliveryOrderGets.Tables[0].Rows)
                { 

                    DeliveryOrderModel deliveryOrderModel = new DeliveryOrderModel();
                    // Integer and decimal columns are converted from their string form. A DBNull
                    // in any of them throws, and the catch then returns success false with only
                    // the rows mapped so far.
                    deliveryOrderModel.DeliveryOrderNo = Convert.ToInt32(dataRow["DeliveryOrderNo"].ToString());
                    deliveryOrderModel.DeliveryOrderMainId = Convert.ToInt32(dataRow["DeliveryOrderMainId"].ToString());
                    // OrderNo is also assigned further down from the same column, so both
                    // assignments yield the same value.
                    deliveryOrderModel.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    deliveryOrderModel.PayType = dataRow["PayType"].ToString();
                    deliveryOrderModel.LPONumber = dataRow["LPONumber"].ToString();
                    deliveryOrderModel.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    deliveryOrderModel.CustAddress = dataRow["CustAddress"].ToString();
                    // The customer name is read from a column named CustoName, not CustName, here
                    // and in the other lookups of this class. Each query result must supply it
                    // under that name.
                    deliveryOrderModel.CustName = dataRow["CustoName"].ToString();
                    deliveryOrderModel.InvDate = dataRow["InvDate"].ToString();
                    deliveryOrderModel.VehicleId = Convert.ToInt32(dataRow["VehicleId"].ToString());
                    deliveryOrderModel.ExpectedDate = dataRow["ExpectedDate"].ToString();
                    deliveryOrderModel.LocId = Convert.ToInt32(dataRow["LocId"].ToString());
                    deliveryOrderModel.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    deliveryOrderModel.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    deliveryOrderModel.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    // Convert.ToDecimal parses the string with the current culture, the same
                    // culture ToString just used to format it. A rate of 3.6725 therefore survives
                    // the round trip unchanged.
                    deliveryOrderModel.CurrencyRate = Convert.ToDecimal(dataRow["CurrencyRate"].ToString());
                    deliveryOrderModel.DriverId = Convert.ToInt32(dataRow["DriverId"].ToString());
                    deliveryOrderModel.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    deliveryOrderModel.FCGrandTotal = Convert.ToDecimal(dataRow["FCGrandTotal"].ToString());
                    deliveryOrderModel.TotalDiscount = Convert.ToDecimal(dataRow["TotalDiscount"].ToString());
                    deliveryOrderModel.FCTotalDiscount = Convert.ToDecimal(dataRow["FCTotalDiscount"].ToString());
                    deliveryOrderModel.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());
                    deliveryOrderModel.FCTotTaxable = Convert.ToDecimal(dataRow["FCTotTaxable"].ToString());
                    deliveryOrderModel.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());
                    deliveryOrderModel.FCTotTax = Convert.ToDecimal(dataRow["FCTotTax"].ToString());
                    deliveryOrderModel.Remarks = dataRow["Remarks"].ToString();
                    deliveryOrderModel.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    deliveryOrderModel.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    deliveryOrderModel.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    deliveryOrderModel.ProductCode = dataRow["ProductCode"].ToString();
                    deliveryOrderModel.ProductDescr = dataRow["ProductDescr"].ToString();
                    deliveryOrderModel.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    deliveryOrderModel.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());
                    deliveryOrderModel.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    deliveryOrderModel.FcProdRate = Convert.ToDecimal(dataRow["FcProdRate"].ToString());
                    deliveryOrderModel.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    deliveryOrderModel.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());
                    deliveryOrderModel.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    deliveryOrderModel.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    deliveryOrderModel.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    deliveryOrderModel.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());
                    deliveryOrderModel.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    deliveryOrderModel.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());
                    deliveryOrderModel.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    deliveryOrderModel.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());
                    deliveryOrderModel.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    deliveryOrderModel.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    // The column is looked up as sordsubid. DataRow name lookup falls back to a
                    // case-insensitive match, so a column spelled SordSubId also satisfies it. The
                    // value goes into SalesOrderSubId, not into SordSubId.
                    deliveryOrderModel.SalesOrderSubId = Convert.ToInt32(dataRow["sordsubid"].ToString());
                    // SaleSubId stays a string, unlike the numeric ids around it, so any value the
                    // column holds is passed on without parsing.
                    deliveryOrderModel.SaleSubId = dataRow["SaleSubId"].ToString();
                    // Some properties take their values from columns with other names:
                    // BillSeriesId from SalesSereiesNo, BillSlNo from SalesNo, and BelowCostFlag
                    // from Deliveryqtysinv. Renaming a column in the query means changing these
                    // keys too.
                    deliveryOrderModel.BillSeriesId = Convert.ToInt32(dataRow["SalesSereiesNo"].ToString());
                    deliveryOrderModel.BillSlNo = Convert.ToInt32(dataRow["SalesNo"].ToString());
                    deliveryOrderModel.BelowCostFlag = Convert.ToInt32(dataRow["Deliveryqtysinv"].ToString());
                    // Both readings are kept as text, so they are never parsed and a DBNull here
                    // does not fail the row.
                    deliveryOrderModel.CurrentReading = dataRow["CurrentReading"].ToString();
                    deliveryOrderModel.PrevReading = dataRow["PrevReading"].ToString();
                    DeliveryOrderGetandGets.Add(deliveryOrderModel);
                }
            }
            catch (Exception e)
            {
                // As in the save action, the error reaches only the console, and the partial list
                // goes back with success false.
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { records = DeliveryOrderGetandGets, success = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { records = DeliveryOrderGetandGets, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists the delivery orders that match the posted model, giving number, date and customer
        /// for each, so one can be picked for recall. Unlike the other actions, it rethrows after
        /// logging, so a failure reaches the client as a server error and not as success false. A
        /// successful answer is a bare JSON array, not an object with records and success.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderNoSearch(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel DeliveryOrderModels = new DeliveryOrderModel();
            List<DeliveryOrderModel> DeliveryOrderList = new List<DeliveryOrderModel>();
            try
            {
                DataSet DeliveryOrderDataSet = new DataSet();
                // Only four columns are mapped per row, so any other columns the query returns are
                // ignored.
                DeliveryOrderDataSet = DeliveryOrderModels.DeliveryOrderNoSearch(DeliveryOrderModel, dbName);
                foreach (DataRow dataRow in DeliveryOrderDataSet.Tables[0].Rows)
                {

                    DeliveryOrderModel deliveryOrderModel = new DeliveryOrderModel();
                    deliveryOrderModel.DeliveryOrderNo = Convert.ToInt32(dataRow["DeliveryOrderNo"].ToString());
                    deliveryOrderModel.InvDate = dataRow["InvDate"].ToString();
                    deliveryOrderModel.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    deliveryOrderModel.CustName = dataRow["CustoName"].ToString();
                   
                    DeliveryOrderList.Add(deliveryOrderModel);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // A bare throw keeps the original stack trace of the exception.
                throw;

            }
            // The response has no success wrapper, so callers read the array directly.
            return Json(DeliveryOrderList, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Fetches sales order header rows to pull into a delivery order. Beside each id it maps
        /// the matching display text: LocationName, FirstName, Name and CurrencyName fill Location,
        /// SalesMan, Area and Currency.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderRecallDeliveryOrder(SalesOrderModel SalesOrderModel)
        {
            SalesOrderModel SalesOrderModels = new SalesOrderModel();
            List<SalesOrderModel> SalesOrderRecallDeliveryOrder = new List<SalesOrderModel>();
            try
            {
                DataSet SalesOrderDataSet = new DataSet();
                // Each row is a header only, with no product-line columns. The lines come from the
                // two sales order actions below.
                SalesOrderDataSet = SalesOrderModels.SalesOrderRecallDeliveryOrder(SalesOrderModel, dbName);
                foreach (DataRow dataRow in SalesOrderDataSet.Tables[0].Rows)
                {

                    SalesOrderModel salesOrderModel = new SalesOrderModel();
                    salesOrderModel.SalesOrderMainId = Convert.ToInt32(dataRow["SalesOrderMainId"].ToString());
                    salesOrderModel.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    salesOrderModel.PayType = dataRow["PayType"].ToString();
                    salesOrderModel.LPONumber = dataRow["LPONumber"].ToString();
                    salesOrderModel.CustId =Convert.ToInt32( dataRow["CustId"].ToString());
                    salesOrderModel.CustAddress = dataRow["CustAddress"].ToString();
                    salesOrderModel.CustName = dataRow["CustoName"].ToString();
                    salesOrderModel.InvDate = dataRow["InvDate"].ToString();
                    salesOrderModel.InvTerms = dataRow["InvTerms"].ToString();
                    salesOrderModel.ExpectedDate = dataRow["ExpectedDate"].ToString();
                    salesOrderModel.LocId =Convert.ToInt32( dataRow["LocId"].ToString());
                    // Display names are taken as text, so a DBNull name becomes an empty property
                    // and does not fail the row.
                    salesOrderModel.Location = dataRow["LocationName"].ToString();
                    salesOrderModel.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    salesOrderModel.SalesMan = dataRow["FirstName"].ToString();
                    salesOrderModel.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    salesOrderModel.Area = dataRow["Name"].ToString();
                    salesOrderModel.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    salesOrderModel.Currency = dataRow["CurrencyName"].ToString();
                    // Of the foreign-currency totals, only FCGrandTotal is mapped here. The
                    // discount, taxable and tax totals are mapped in local currency only.
                    salesOrderModel.CurrencyRate = Convert.ToDecimal(dataRow["CurrencyRate"].ToString());
                    salesOrderModel.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    salesOrderModel.FCGrandTotal =Convert.ToDecimal( dataRow["FCGrandTotal"].ToString());
                    salesOrderModel.TotalDiscount =Convert.ToDecimal( dataRow["TotalDiscount"].ToString());
                    salesOrderModel.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());
                    salesOrderModel.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());
                    salesOrderModel.Remarks= dataRow["Remarks"].ToString();
                    salesOrderModel.DeptId =Convert.ToInt32(  dataRow["DeptId"].ToString());
                    salesOrderModel.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    salesOrderModel.Attention = dataRow["Attention"].ToString();
                    salesOrderModel.Subject= dataRow["Subject"].ToString();
                    salesOrderModel.Comments = dataRow["Comments"].ToString();
                    salesOrderModel.Delivery = dataRow["Delivery"].ToString();
                    salesOrderModel.JobCode= dataRow["JobCode"].ToString();
                    // JobNumber must parse as an integer in every row. A DBNull here fails the
                    // whole response.
                    salesOrderModel.JobNumber= Convert.ToInt32(dataRow["JobNumber"].ToString());
                    SalesOrderRecallDeliveryOrder.Add(salesOrderModel);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { records = SalesOrderRecallDeliveryOrder, success = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { records = SalesOrderRecallDeliveryOrder, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns a sales order's header and line values together, one model per line row.
        /// SalesOrderSubId identifies each line. Unlike the recall above, it carries the
        /// foreign-currency discount, taxable and tax totals but no display names.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetandGetsDeliveryOrder(SalesOrderModel SalesOrderModel)
        {
            SalesOrderModel SalesOrderModels = new SalesOrderModel();
            List<SalesOrderModel> SalesOrderGetandGetsDeliveryOrder = new List<SalesOrderModel>();
            try
            {
                DataSet SalesOrderDataSet = new DataSet();
                // The posted SalesOrderModel holds the search values that the query method
                // receives.
                SalesOrderDataSet = SalesOrderModels.SalesOrderGetandGetsDeliveryOrder(SalesOrderModel, dbName);
                foreach (DataRow dataRow in SalesOrderDataSet.Tables[0].Rows)
                {

                    SalesOrderModel salesOrderModel = new SalesOrderModel();
                    // Header columns repeat on every line row, so every model in the list has the
                    // same header values.
                    salesOrderModel.SalesOrderMainId = Convert.ToInt32(dataRow["SalesOrderMainId"].ToString());
                    salesOrderModel.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    salesOrderModel.PayType = dataRow["PayType"].ToString();
                    salesOrderModel.LPONumber = dataRow["LPONumber"].ToString();
                    salesOrderModel.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    salesOrderModel.CustAddress = dataRow["CustAddress"].ToString();
                    salesOrderModel.CustName = dataRow["CustoName"].ToString();
                    salesOrderModel.InvDate = dataRow["InvDate"].ToString();
                    salesOrderModel.InvTerms = dataRow["InvTerms"].ToString();
                    salesOrderModel.ExpectedDate = dataRow["ExpectedDate"].ToString();
                    salesOrderModel.LocId = Convert.ToInt32(dataRow["LocId"].ToString());
                    salesOrderModel.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    salesOrderModel.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    salesOrderModel.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    salesOrderModel.CurrencyRate= Convert.ToDecimal(dataRow["CurrencyRate"].ToString());
                    salesOrderModel.JobCode = dataRow["JobCode"].ToString();
                    salesOrderModel.JobNumber = Convert.ToInt32(dataRow["JobNumber"].ToString());
                    salesOrderModel.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    salesOrderModel.FCGrandTotal = Convert.ToDecimal(dataRow["FCGrandTotal"].ToString());
                    salesOrderModel.TotalDiscount = Convert.ToDecimal(dataRow["TotalDiscount"].ToString());
                    salesOrderModel.FCTotalDiscount = Convert.ToDecimal(dataRow["FCTotalDiscount"].ToString());
                    salesOrderModel.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());
                    salesOrderModel.FCTotTaxable = Convert.ToDecimal(dataRow["FCTotTaxable"].ToString());
                    salesOrderModel.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());
                    salesOrderModel.FCTotTax = Convert.ToDecimal(dataRow["FCTotTax"].ToString());
                    salesOrderModel.Remarks = dataRow["Remarks"].ToString();
                    salesOrderModel.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    salesOrderModel.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    // SalesOrderSubId is the per-line key. A client that turns these lines into
                    // delivery-order lines can send it back as SordSubId.
                    salesOrderModel.SalesOrderSubId = Convert.ToInt32(dataRow["SalesOrderSubId"].ToString());
                    salesOrderModel.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    salesOrderModel.ProductCode = dataRow["ProductCode"].ToString();
                    salesOrderModel.ProductDescr = dataRow["ProductDescr"].ToString();
                    salesOrderModel.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    salesOrderModel.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());
                    salesOrderModel.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    // Product-level rate and discount come in both local and foreign-currency
                    // versions, read from paired columns.
                    salesOrderModel.FcProdRate =Convert.ToDecimal(dataRow["FcProdRate"].ToString());
                    salesOrderModel.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    salesOrderModel.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());
                    salesOrderModel.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    salesOrderModel.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    salesOrderModel.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    salesOrderModel.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());
                    salesOrderModel.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    salesOrderModel.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());
                    salesOrderModel.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    salesOrderModel.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());
                    salesOrderModel.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    salesOrderModel.Attention = dataRow["Attention"].ToString();
                    salesOrderModel.Subject = dataRow["Subject"].ToString();
                    salesOrderModel.Comments = dataRow["Comments"].ToString();
                    salesOrderModel.Delivery = dataRow["Delivery"].ToString();
                    SalesOrderGetandGetsDeliveryOrder.Add(salesOrderModel);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { records = SalesOrderGetandGetsDeliveryOrder, success = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { records = SalesOrderGetandGetsDeliveryOrder, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns only the product-line values of a sales order, one model per row. It includes
        /// UnitName, which the full fetch above does not map. OrderNo and SalesOrderSubId tie each
        /// line to its order.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetProductsDeliveryOrder(SalesOrderModel SalesOrderModel)
        {
            SalesOrderModel SalesOrderModels = new SalesOrderModel();
            List<SalesOrderModel> SalesOrderGetProductsDeliveryOrder = new List<SalesOrderModel>();
            try
            {
                DataSet SalesOrderDataSet = new DataSet();
                // The result rows have no header columns, so header fields in each returned model
                // keep their default values.
                SalesOrderDataSet = SalesOrderModels.SalesOrderGetProductsDeliveryOrder(SalesOrderModel, dbName);
                foreach (DataRow dataRow in SalesOrderDataSet.Tables[0].Rows)
                {

                    SalesOrderModel salesOrderModel = new SalesOrderModel();
                    salesOrderModel.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    salesOrderModel.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    salesOrderModel.ProductCode = dataRow["ProductCode"].ToString();
                    salesOrderModel.ProductDescr = dataRow["ProductDescr"].ToString();
                    // UnitName is the display text for the unit and sits beside the numeric
                    // UnitId.
                    salesOrderModel.UnitName = dataRow["UnitName"].ToString();
                    salesOrderModel.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    salesOrderModel.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    salesOrderModel.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());
                    salesOrderModel.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    salesOrderModel.FcProdRate = Convert.ToDecimal(dataRow["FcProdRate"].ToString());
                    salesOrderModel.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    salesOrderModel.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());
                    salesOrderModel.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());
                    salesOrderModel.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    salesOrderModel.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    salesOrderModel.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    // ProdDisc and LocnId are each assigned twice in this block from the same
                    // columns, so the second assignment leaves the value unchanged.
                    salesOrderModel.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    salesOrderModel.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    salesOrderModel.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());
                    salesOrderModel.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    salesOrderModel.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());
                    salesOrderModel.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    // The line key is read under the same column name that the full sales order
                    // fetch uses.
                    salesOrderModel.SalesOrderSubId = Convert.ToInt32(dataRow["SalesOrderSubId"].ToString());
                    SalesOrderGetProductsDeliveryOrder.Add(salesOrderModel);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { records = SalesOrderGetProductsDeliveryOrder, success = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { records = SalesOrderGetProductsDeliveryOrder, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Fetches sales invoice header rows to recall into a delivery order. Each invoice is
        /// identified by bill series and serial number, not by an order number. It reads the same
        /// display-name columns as the sales order recall but fills AreaName and CurrencyName.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceRecallDeliveryOrder(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> SalesInvoiceRecallDeliveryOrder = new List<SalesInvoiceModel>();
            try
            {
                DataSet SalesInvoiceRecalls = new DataSet();
                // The posted SalesInvoiceModel holds the search values that the query method
                // receives.
                SalesInvoiceRecalls = SalesInvoiceModels.SalesInvoiceRecallDeliveryOrder(SalesInvoiceModel, dbName);
                foreach (DataRow dataRow in SalesInvoiceRecalls.Tables[0].Rows)
                {
                    SalesInvoiceModel salesInvoiceModel = new SalesInvoiceModel();
                    // BillSeriesId together with BillSlNo identifies the invoice, and
                    // BillDescription gives the series' display text.
                    salesInvoiceModel.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    salesInvoiceModel.BillDescription = dataRow["BillDescription"].ToString();
                    salesInvoiceModel.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    salesInvoiceModel.PayType = dataRow["PayType"].ToString();
                    salesInvoiceModel.LPONumber = dataRow["LPONumber"].ToString();
                    salesInvoiceModel.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    salesInvoiceModel.CustAddress = dataRow["CustAddress"].ToString();
                    salesInvoiceModel.CustName = dataRow["CustoName"].ToString();
                    salesInvoiceModel.InvDate = dataRow["InvDate"].ToString();
                    salesInvoiceModel.InvTerms = dataRow["InvTerms"].ToString();
                    // DueDate is passed on as text with no date parsing, as InvDate is.
                    salesInvoiceModel.DueDate = dataRow["DueDate"].ToString();
                    salesInvoiceModel.LocId = Convert.ToInt32(dataRow["LocId"].ToString());
                    salesInvoiceModel.Location = dataRow["LocationName"].ToString();
                    salesInvoiceModel.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    salesInvoiceModel.SalesMan = dataRow["FirstName"].ToString();
                    salesInvoiceModel.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    salesInvoiceModel.AreaName = dataRow["Name"].ToString();
                    salesInvoiceModel.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    salesInvoiceModel.CurrencyName = dataRow["CurrencyName"].ToString();
                    salesInvoiceModel.CurrencyRate= Convert.ToDecimal(dataRow["CurrencyRate"].ToString());
                    // As in the sales order recall, FCGrandTotal is the only foreign-currency
                    // total mapped.
                    salesInvoiceModel.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    salesInvoiceModel.FCGrandTotal = Convert.ToDecimal(dataRow["FCGrandTotal"].ToString());
                    salesInvoiceModel.TotalDiscount = Convert.ToDecimal(dataRow["TotalDiscount"].ToString());
                    salesInvoiceModel.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());
                    salesInvoiceModel.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());
                    salesInvoiceModel.Remarks = dataRow["Remarks"].ToString();
                    salesInvoiceModel.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    salesInvoiceModel.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    salesInvoiceModel.JobCode = dataRow["JobCode"].ToString();
                    // JobNumber must parse as an integer in every row. A DBNull here fails the
                    // whole response.
                    salesInvoiceModel.JobNumber = Convert.ToInt32(dataRow["JobNumber"].ToString());
                    SalesInvoiceRecallDeliveryOrder.Add(salesInvoiceModel);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Rows mapped before the failure are returned with success false.
                return Json(new { records = SalesInvoiceRecallDeliveryOrder, success = false }, JsonRequestBehavior.AllowGet);

            }
            // Success is reported only when every row has converted.
            return Json(new { records = SalesInvoiceRecallDeliveryOrder, success = true }, JsonRequestBehavior.AllowGet);
        }
    }
}
