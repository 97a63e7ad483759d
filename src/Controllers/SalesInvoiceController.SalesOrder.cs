/*
 * Exposes POST actions that move sales-order, customer-enquiry and quotation data between JSON
 * requests and model methods returning DataSets. The read actions pass the bound request model and
 * dbName to a model method, walk the first table of the returned DataSet, copy each row's columns
 * into a new model object, and answer with the list as JSON. The two write actions flatten a
 * posted list of SalesOrderModel items into a DataTable, send the whole table to the model in one
 * call, and return the Status and OrderNo rows it gives back. The table's column order must match
 * the order of the Rows.Add arguments. Most actions catch any exception, write it to the console
 * and still answer with JSON carrying success = false; OrderNoSearch instead rethrows. The only
 * controller value these actions read, apart from Json, is dbName, which each one passes straight
 * through to the model.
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
        /// Returns one CustomerEnquiryModel per result row. Each object carries enquiry-level
        /// fields such as EnquiryNo, CustName and GrandTotal, read from the same row as line-level
        /// fields such as ProductId, ProdQty and TaxAmount, so a caller gets the header values
        /// repeated on every line object.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerEnquiryGetandGetsQtn(CustomerEnquiryModel CustomerEnquiryModel)
        {

            // This instance is used only to reach the model's query method. The bound parameter is
            // what carries the request values, and it is passed as the argument together with
            // dbName.
            CustomerEnquiryModel lCustomerEnquiryModel = new CustomerEnquiryModel();

            // Declared outside the try so the catch block can return whatever rows were already
            // converted. The anonymous object takes the variable's name, so the client reads this
            // list under the JSON key ReceiptList.
            List<CustomerEnquiryModel> ReceiptList = new List<CustomerEnquiryModel>();


            // Any exception from the query, from a missing table or column, or from a failed
            // conversion lands in the catch below. None of them reach the framework.
            try
            {


                DataSet ds = new DataSet();
                // The empty DataSet created on the line above is discarded and replaced by the one
                // the model returns.
                ds = lCustomerEnquiryModel.CustomerEnquiryGetandGetsQtn(CustomerEnquiryModel, dbName);
                // Only the first table is read. If the returned DataSet has no tables, Tables[0]
                // throws, and the response is an empty list with success = false.
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    // Columns are looked up by name. A column missing from the result makes the
                    // DataRow indexer throw ArgumentException, which also ends in success = false
                    // with only the earlier rows.
                    CustomerEnquiryModel lReceiptModel = new CustomerEnquiryModel();

                    // Each numeric column goes through ToString and then Convert. A DBNull cell
                    // turns into an empty string, which Convert.ToInt32 and Convert.ToDecimal
                    // reject with FormatException. So one null numeric cell stops the loop, and
                    // the response keeps only the rows before it.
                    lReceiptModel.EnquiryNo = Convert.ToInt32(drw["EnquiryNo"].ToString());
                    lReceiptModel.CustId = Convert.ToInt32(drw["CustId"].ToString());
                    lReceiptModel.CustAddress = drw["CustAddress"].ToString();
                    // The result column is named CustoName while the property is CustName.
                    // Renaming either side means updating this mapping, or the indexer throws.
                    lReceiptModel.CustName = drw["CustoName"].ToString();
                    // InvDate is carried as the string form of whatever type the column holds. Its
                    // format therefore follows that type's ToString under the server's current
                    // culture, not a fixed pattern.
                    lReceiptModel.InvDate = drw["InvDate"].ToString();
                    lReceiptModel.SalesManId = Convert.ToInt32(drw["SalesManId"].ToString());
                    lReceiptModel.Location = Convert.ToInt32(drw["Location"].ToString());
                    lReceiptModel.Salesman = drw["Salesman"].ToString();
                    lReceiptModel.AreaId = Convert.ToInt32(drw["AreaId"].ToString());
                    lReceiptModel.AreaName = drw["AreaName"].ToString();
                    lReceiptModel.CurrencyId = Convert.ToInt32(drw["CurrencyId"].ToString());
                    lReceiptModel.CurrencyName = drw["CurrencyName"].ToString();
                    // Convert.ToDecimal(string) parses with the current culture, the same culture
                    // ToString used to produce the text. A value such as 3.6725 therefore converts
                    // back to the same decimal on this server.
                    lReceiptModel.CurrencyRate = Convert.ToDecimal(drw["CurrencyRate"].ToString());
                    lReceiptModel.GrandTotal = Convert.ToDecimal(drw["GrandTotal"].ToString());
                    lReceiptModel.FCGrandTotal = Convert.ToDecimal(drw["FCGrandTotal"].ToString());
                    lReceiptModel.TotalDiscount = Convert.ToDecimal(drw["TotalDiscount"].ToString());
                    lReceiptModel.FCTotalDiscount = Convert.ToDecimal(drw["FCTotalDiscount"].ToString());
                    lReceiptModel.TotalTaxable = Convert.ToDecimal(drw["TotalTaxable"].ToString());
                    lReceiptModel.FCTotTaxable = Convert.ToDecimal(drw["FCTotTaxable"].ToString());
                    lReceiptModel.TotalTax = Convert.ToDecimal(drw["TotalTax"].ToString());
                    lReceiptModel.FCTotTax = Convert.ToDecimal(drw["FCTotTax"].ToString());
                    lReceiptModel.Remarks = drw["Remarks"].ToString();
                    lReceiptModel.DeptId = Convert.ToInt32(drw["DeptId"].ToString());
                    lReceiptModel.UserId = Convert.ToInt32(drw["UserId"].ToString());
                    lReceiptModel.PhoneNumber = drw["PhoneNumber"].ToString();
                    lReceiptModel.DocNumber = drw["DocNumber"].ToString();
                    lReceiptModel.Subject = drw["Subject"].ToString();
                    lReceiptModel.ProductId = Convert.ToInt32(drw["ProductId"].ToString());
                    lReceiptModel.ProductCode = drw["ProductCode"].ToString();
                    lReceiptModel.ProductDescr = drw["ProductDescr"].ToString();
                    lReceiptModel.UnitId = Convert.ToInt32(drw["UnitId"].ToString());
                    // ProdQty is parsed with Convert.ToInt32, so the text must be a whole number.
                    // For example "3" converts, while "2.5" or "3.00" raises FormatException and
                    // ends the loop.
                    lReceiptModel.ProdQty = Convert.ToInt32(drw["ProdQty"].ToString());
                    lReceiptModel.ProdRate = Convert.ToDecimal(drw["ProdRate"].ToString());
                    lReceiptModel.FcProdRate = Convert.ToDecimal(drw["FcProdRate"].ToString());
                    lReceiptModel.ProdDisc = Convert.ToDecimal(drw["ProdDisc"].ToString());
                    lReceiptModel.FcProdDisc = Convert.ToDecimal(drw["FcProdDisc"].ToString());
                    lReceiptModel.TaxableAmount = Convert.ToDecimal(drw["TaxableAmount"].ToString());
                    lReceiptModel.FCTaxableAmount = Convert.ToDecimal(drw["FCTaxableAmount"].ToString());
                    lReceiptModel.TaxPercent = Convert.ToDecimal(drw["TaxPercent"].ToString());
                    lReceiptModel.TaxId = Convert.ToInt32(drw["TaxId"].ToString());
                    lReceiptModel.TaxAmount = Convert.ToDecimal(drw["TaxAmount"].ToString());
                    lReceiptModel.FCTaxAmount = Convert.ToDecimal(drw["FCTaxAmount"].ToString());
                    lReceiptModel.Amount = Convert.ToDecimal(drw["Amount"].ToString());
                    lReceiptModel.FCAmount = Convert.ToDecimal(drw["FCAmount"].ToString());
                    lReceiptModel.Location = Convert.ToInt32(drw["Location"].ToString());
                  
                    lReceiptModel.CustEnquiryMainId = Convert.ToInt32(drw["CustEnquiryMainId"].ToString());
                    lReceiptModel.CustEnquirySubId = Convert.ToInt32(drw["CustEnquirySubId"].ToString());
                    lReceiptModel.TRNNumber = drw["TRNNumber"].ToString();
                    // One list entry per result row, in the order the DataSet returns them. No
                    // grouping or sorting happens here.
                    ReceiptList.Add(lReceiptModel);
                    
                }



            }
            catch (Exception e)
            {
                // The message and stack trace go only to standard output. The client receives just
                // the success flag and the partial list.
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Returns the rows converted before the failure. Callers must check success rather
                // than treat a non-empty list as complete.
                return Json(new { ReceiptList, success = false }, JsonRequestBehavior.AllowGet);
            }
            // An empty first table gives an empty ReceiptList with success = true. The shape is
            // then { ReceiptList: [], success: true }.
            return Json(new { ReceiptList, success = true }, JsonRequestBehavior.AllowGet);


        }


        /// <summary>
        /// Saves a sales order posted as a list of line items, each also carrying the order's
        /// header fields. It packs every item into one row of a DataTable and sends the table to
        /// the model in a single call, then returns the Status and OrderNo values from the model's
        /// first result table.
        /// </summary>
        [HttpPost]
        public JsonResult SalesOrderInsertandUpdate(List<SalesOrderModel> SalesOrderModel)
        {
            // One instance serves as the staging object for every item, and the same instance is
            // then used to call SalesOrderInsertandUpdate. Each field is overwritten before
            // Rows.Add. Rows.Add stores the values as they are at that moment, so later iterations
            // leave earlier rows unchanged.
            RENRALIN.Models.SalesOrderModel lSalesOrderModel = new RENRALIN.Models.SalesOrderModel();

            DataSet ds = new DataSet();

            // Replaced by the table from Common.CreateTable below. Rows.Add with a list of values
            // fills columns by position, so the column order here and the argument order below
            // must agree.
            DataTable table = new DataTable();
            List<RENRALIN.Models.SalesOrderModel> SalesOrderList = new List<RENRALIN.Models.SalesOrderModel>();
            try
            {


                // 59 names, in the exact order of the Rows.Add arguments below. A new field has to
                // go in at the same position in both places.
                string[] TaleColumns = new string[] { "ProductId","ProductCode","ProductDescr","OrderNo",
                        "UnitId","UnitName","ProdQty","ProdRate","FcProdRate","ProdDisc","FcProdDisc","TaxableAmount","FCTaxableAmount",
                         "TaxId","TaxPercent","TaxAmount","FCTaxAmount","Amount","FCAmount","LocnId","BatchSNo","Batch","PayType",
                        "LPONumber","CustId","CustName","CustAddress","InvDate","InvTerms","ExpectedDate","LocId","SalesManId",
                        "AreaId","CurrencyId","CurrencyRate","JobNumber","GrandTotal","RoundGrandTotal","FCGrandTotal",
                         "RoundFCGrandTotal","TotalDiscount","FCTotalDiscount","TotalTaxable",
                          "FCTotTaxable","TotalTax","FCTotTax","Remarks",
                        "DeptId","UserId","DelFlag","Attention","Subject","Comments","Delivery","QtnNo","EnqNo","SalesNo","BillSeriesId","QtnSubId"
                    };
                // Whatever columns this returns are the ones the model receives. The model call
                // further down gets this table object itself.
                table = Common.CreateTable(TaleColumns);





                // A null list makes foreach throw, and the catch turns that into success = false
                // with an empty SalesOrderList. An empty list leaves the table without rows, and
                // it is still sent to the model.
                foreach (var item in SalesOrderModel)
                {
                    // Every field listed in TaleColumns is copied from the posted item. Because
                    // the staging object is shared, a field left out of this block would keep the
                    // previous item's value in the next row.
                    lSalesOrderModel.ProductId = item.ProductId;
                    lSalesOrderModel.ProductCode = item.ProductCode;
                    lSalesOrderModel.ProductDescr = item.ProductDescr;
                    lSalesOrderModel.OrderNo = item.OrderNo;
                    lSalesOrderModel.UnitId = item.UnitId;
                    lSalesOrderModel.UnitName = item.UnitName;
                    lSalesOrderModel.ProdQty = item.ProdQty;
                    lSalesOrderModel.ProdRate = item.ProdRate;
                    lSalesOrderModel.FcProdRate = item.FcProdRate;
                    lSalesOrderModel.ProdDisc = item.ProdDisc;
                    lSalesOrderModel.FcProdDisc = item.FcProdDisc;
                    lSalesOrderModel.TaxableAmount = item.TaxableAmount;
                    lSalesOrderModel.FCTaxableAmount = item.FCTaxableAmount;
                    lSalesOrderModel.TaxId = item.TaxId;
                    lSalesOrderModel.TaxPercent = item.TaxPercent;
                    lSalesOrderModel.TaxAmount = item.TaxAmount;
                    lSalesOrderModel.FCTaxAmount = item.FCTaxAmount;
                    lSalesOrderModel.Amount = item.Amount;
                    lSalesOrderModel.FCAmount = item.FCAmount;
                    lSalesOrderModel.LocnId = item.LocnId;
                    lSalesOrderModel.BatchSNo = item.BatchSNo;
                    lSalesOrderModel.Batch = item.Batch;
                    lSalesOrderModel.PayType = item.PayType;
                    lSalesOrderModel.LPONumber = item.LPONumber;
                    lSalesOrderModel.CustId = item.CustId;
                    lSalesOrderModel.CustName = item.CustName;
                    lSalesOrderModel.CustAddress = item.CustAddress;
                    lSalesOrderModel.InvDate = item.InvDate;
                    lSalesOrderModel.InvTerms = item.InvTerms;
                    lSalesOrderModel.ExpectedDate = item.ExpectedDate;
                    lSalesOrderModel.LocId = item.LocId;
                    lSalesOrderModel.SalesManId = item.SalesManId;
                    lSalesOrderModel.AreaId = item.AreaId;
                    lSalesOrderModel.CurrencyId = item.CurrencyId;
                    lSalesOrderModel.CurrencyRate = item.CurrencyRate;
                    lSalesOrderModel.JobNumber = item.JobNumber;
                    lSalesOrderModel.GrandTotal = item.GrandTotal;
                    lSalesOrderModel.RoundGrandTotal = item.RoundGrandTotal;
                    lSalesOrderModel.FCGrandTotal = item.FCGrandTotal;
                    lSalesOrderModel.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    lSalesOrderModel.TotalDiscount = item.TotalDiscount;
                    lSalesOrderModel.FCTotalDiscount = item.FCTotalDiscount;
                    lSalesOrderModel.TotalTaxable = item.TotalTaxable;
                    lSalesOrderModel.FCTotTaxable = item.FCTotTaxable;
                    lSalesOrderModel.TotalTax = item.TotalTax;
                    lSalesOrderModel.FCTotTax = item.FCTotTax;
                    lSalesOrderModel.Remarks = item.Remarks;

                    lSalesOrderModel.DeptId = item.DeptId;
                    lSalesOrderModel.UserId = item.UserId;
                    lSalesOrderModel.DelFlag = item.DelFlag;
                    lSalesOrderModel.Attention = item.Attention;
                    lSalesOrderModel.Subject = item.Subject;
                    lSalesOrderModel.Comments = item.Comments;
                    lSalesOrderModel.Delivery = item.Delivery;
                    lSalesOrderModel.QtnNo = item.QtnNo;
                    lSalesOrderModel.EnqNo = item.EnqNo;
                    lSalesOrderModel.SalesNo = item.SalesNo;
                    lSalesOrderModel.BillSeriesId = item.BillSeriesId;
                    lSalesOrderModel.QtnSubId = item.QtnSubId;

                    // Argument k fills column k. For example, the 4th value, OrderNo, lands in the
                    // OrderNo column, and the 59th, QtnSubId, lands in the last column. Dropping
                    // an argument in the middle shifts every later value one column left, and
                    // passing more values than there are columns makes Rows.Add throw.
                    table.Rows.Add(lSalesOrderModel.ProductId, lSalesOrderModel.ProductCode, lSalesOrderModel.ProductDescr, lSalesOrderModel.OrderNo,
                         lSalesOrderModel.UnitId, lSalesOrderModel.UnitName, lSalesOrderModel.ProdQty, lSalesOrderModel.ProdRate, lSalesOrderModel.FcProdRate,
                         lSalesOrderModel.ProdDisc, lSalesOrderModel.FcProdDisc, lSalesOrderModel.TaxableAmount, lSalesOrderModel.FCTaxableAmount,
                          lSalesOrderModel.TaxId, lSalesOrderModel.TaxPercent, lSalesOrderModel.TaxAmount, lSalesOrderModel.FCTaxAmount, lSalesOrderModel.Amount,
                         lSalesOrderModel.FCAmount, lSalesOrderModel.LocnId, lSalesOrderModel.BatchSNo, lSalesOrderModel.Batch, lSalesOrderModel.PayType,
                         lSalesOrderModel.LPONumber, lSalesOrderModel.CustId, lSalesOrderModel.CustName, lSalesOrderModel.CustAddress,
                         lSalesOrderModel.InvDate, lSalesOrderModel.InvTerms, lSalesOrderModel.ExpectedDate, lSalesOrderModel.LocId, lSalesOrderModel.SalesManId,
                         lSalesOrderModel.AreaId, lSalesOrderModel.CurrencyId, lSalesOrderModel.CurrencyRate, lSalesOrderModel.JobNumber,
                         lSalesOrderModel.GrandTotal, lSalesOrderModel.RoundGrandTotal, lSalesOrderModel.FCGrandTotal,
                         lSalesOrderModel.RoundFCGrandTotal, lSalesOrderModel.TotalDiscount, lSalesOrderModel.FCTotalDiscount, lSalesOrderModel.TotalTaxable,
                         lSalesOrderModel.FCTotTaxable, lSalesOrderModel.TotalTax, lSalesOrderModel.FCTotTax, lSalesOrderModel.Remarks,
                         lSalesOrderModel.DeptId, lSalesOrderModel.UserId, lSalesOrderModel.DelFlag, lSalesOrderModel.Attention,
                           lSalesOrderModel.Subject, lSalesOrderModel.Comments, lSalesOrderModel.Delivery, lSalesOrderModel.QtnNo, lSalesOrderModel.EnqNo,
                           lSalesOrderModel.SalesNo, lSalesOrderModel.BillSeriesId, lSalesOrderModel.QtnSubId);

                }
                // All lines go to the model at once with dbName. Nothing is written per item
                // inside the loop, so a failure here affects the whole posted list.
                ds = lSalesOrderModel.SalesOrderInsertandUpdate(table, dbName);
                // One entry is built per result row. Normally the caller inspects these to learn
                // the outcome and the order number assigned or updated.
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesOrderModel lSalesOrderModels = new RENRALIN.Models.SalesOrderModel();

                    // Status is kept as text exactly as returned. Its possible values are decided
                    // by the model's query, not here.
                    lSalesOrderModels.Status = drw["Status"].ToString();
                    // OrderNo must be a non-null integer in the result. Otherwise the conversion
                    // throws and the response reports success = false.
                    lSalesOrderModels.OrderNo = Convert.ToInt32(drw["OrderNo"].ToString());
                    SalesOrderList.Add(lSalesOrderModels);
                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // SalesOrderList holds any result rows read before the failure. It is empty if the
                // exception came from building the table or from the model call.
                return Json(new { SalesOrderList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // On success the client reads the outcome under the JSON key SalesOrderList.
            return Json(new { SalesOrderList, success = true }, JsonRequestBehavior.AllowGet);

        }



        /// <summary>
        /// Returns one SalesOrderModel per result row. Each object combines order-level fields
        /// (OrderNo, customer, currency, totals) with one line's product, price and tax fields,
        /// plus StartTime, EndTime and DesignRate.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetandGets(SalesOrderModel SalesOrderModel)
        {



            SalesOrderModel lSalesOrderModel = new SalesOrderModel();

            List<SalesOrderModel> toDoListModel = new List<SalesOrderModel>();

            try
            {


                DataSet ds = new DataSet();
                // The bound SalesOrderModel is passed as the argument with dbName. Which of its
                // fields select the rows is decided inside the model method.
                ds = lSalesOrderModel.SalesOrderGetandGets(SalesOrderModel, dbName);
                // As in the other read actions, only the first table is converted, and a missing
                // table or column ends in success = false.
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    SalesOrderModel lSalesOrderModels = new SalesOrderModel();

                    lSalesOrderModels.SalesOrderMainId = Convert.ToInt32(drw["SalesOrderMainId"].ToString());
                    lSalesOrderModels.OrderNo = Convert.ToInt32(drw["OrderNo"].ToString());
                    lSalesOrderModels.PayType = drw["PayType"].ToString();
                    lSalesOrderModels.LPONumber = drw["LPONumber"].ToString();
                    lSalesOrderModels.CustId = Convert.ToInt32(drw["CustId"].ToString());
                    lSalesOrderModels.CustAddress = drw["CustAddress"].ToString();
                    // The result column CustoName fills the CustName property.
                    lSalesOrderModels.CustName = drw["CustoName"].ToString();
                    lSalesOrderModels.InvDate = drw["InvDate"].ToString();
                    lSalesOrderModels.InvTerms = drw["InvTerms"].ToString();
                    lSalesOrderModels.ExpectedDate = drw["ExpectedDate"].ToString();
                    lSalesOrderModels.LocId = Convert.ToInt32(drw["LocId"].ToString());
                    lSalesOrderModels.SalesManId = Convert.ToInt32(drw["SalesManId"].ToString());
                    lSalesOrderModels.AreaId = Convert.ToInt32(drw["AreaId"].ToString());
                    lSalesOrderModels.CurrencyId = Convert.ToInt32(drw["CurrencyId"].ToString());
                    lSalesOrderModels.CurrencyRate = Convert.ToDecimal(drw["CurrencyRate"].ToString());
                    // JobCode is kept as text while JobNumber on the next line is parsed as an
                    // integer. Both columns must exist, and JobNumber must be non-null.
                    lSalesOrderModels.JobCode = drw["JobCode"].ToString();
                    lSalesOrderModels.JobNumber = Convert.ToInt32(drw["JobNumber"].ToString());
                    lSalesOrderModels.GrandTotal = Convert.ToDecimal(drw["GrandTotal"].ToString());
                    lSalesOrderModels.FCGrandTotal = Convert.ToDecimal(drw["FCGrandTotal"].ToString());
                    lSalesOrderModels.TotalDiscount = Convert.ToDecimal(drw["TotalDiscount"].ToString());
                    lSalesOrderModels.FCTotalDiscount = Convert.ToDecimal(drw["FCTotalDiscount"].ToString());
                    lSalesOrderModels.TotalTaxable = Convert.ToDecimal(drw["TotalTaxable"].ToString());
                    lSalesOrderModels.FCTotTaxable = Convert.ToDecimal(drw["FCTotTaxable"].ToString());
                    lSalesOrderModels.TotalTax = Convert.ToDecimal(drw["TotalTax"].ToString());
                    lSalesOrderModels.FCTotTax = Convert.ToDecimal(drw["FCTotTax"].ToString());
                    lSalesOrderModels.Remarks = drw["Remarks"].ToString();
                    lSalesOrderModels.DeptId = Convert.ToInt32(drw["DeptId"].ToString());
                    lSalesOrderModels.UserId = Convert.ToInt32(drw["UserId"].ToString());
                    lSalesOrderModels.SalesOrderSubId = Convert.ToInt32(drw["SalesOrderSubId"].ToString());
                    lSalesOrderModels.ProductId = Convert.ToInt32(drw["ProductId"].ToString());
                    lSalesOrderModels.ProductCode = drw["ProductCode"].ToString();
                    lSalesOrderModels.ProductDescr = drw["ProductDescr"].ToString();
                    lSalesOrderModels.UnitId = Convert.ToInt32(drw["UnitId"].ToString());
                    // ProdQty is parsed as a decimal here, so a value such as "2.5" converts.
                    // Fractional quantities survive into the response.
                    lSalesOrderModels.ProdQty = Convert.ToDecimal(drw["ProdQty"].ToString());
                    lSalesOrderModels.ProdRate = Convert.ToDecimal(drw["ProdRate"].ToString());
                    lSalesOrderModels.FcProdRate = Convert.ToDecimal(drw["FcProdRate"].ToString());
                    lSalesOrderModels.ProdDisc = Convert.ToDecimal(drw["ProdDisc"].ToString());
                    lSalesOrderModels.FcProdDisc = Convert.ToDecimal(drw["FcProdDisc"].ToString());
                    lSalesOrderModels.TaxableAmount = Convert.ToDecimal(drw["TaxableAmount"].ToString());
                    lSalesOrderModels.FCTaxableAmount = Convert.ToDecimal(drw["FCTaxableAmount"].ToString());
                    lSalesOrderModels.TaxPercent = Convert.ToDecimal(drw["TaxPercent"].ToString());
                    lSalesOrderModels.TaxId = Convert.ToInt32(drw["TaxId"].ToString());
                    lSalesOrderModels.TaxAmount = Convert.ToDecimal(drw["TaxAmount"].ToString());
                    lSalesOrderModels.FCTaxAmount = Convert.ToDecimal(drw["FCTaxAmount"].ToString());
                    lSalesOrderModels.Amount = Convert.ToDecimal(drw["Amount"].ToString());
                    lSalesOrderModels.FCAmount = Convert.ToDecimal(drw["FCAmount"].ToString());
                    // LocnId is the line-level location and LocId the order-level one. Both are
                    // integers and both columns must be non-null.
                    lSalesOrderModels.LocnId = Convert.ToInt32(drw["LocnId"].ToString());

                    lSalesOrderModels.Attention = drw["Attention"].ToString();
                    lSalesOrderModels.Subject = drw["Subject"].ToString();
                    lSalesOrderModels.Comments = drw["Comments"].ToString();
                    lSalesOrderModels.Delivery = drw["Delivery"].ToString();

                    // StartTime and EndTime stay as strings in whatever form the column's ToString
                    // gives. DesignRate is parsed as a decimal and, like every numeric column,
                    // must not be null.
                    lSalesOrderModels.StartTime = drw["StartTime"].ToString();
                    lSalesOrderModels.EndTime = drw["EndTime"].ToString();
                    lSalesOrderModels.DesignRate = Convert.ToDecimal(drw["DesignRate"].ToString());

                    toDoListModel.Add(lSalesOrderModels);
                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { toDoListModel, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { toDoListModel, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Follows the same flow as SalesOrderInsertandUpdate, but its table has 62 columns: the
        /// same 59 followed by StartTime, EndTime and DesignRate. It sends the table to
        /// SalesOrderPressInsertandUpdate on the model.
        /// </summary>
        [HttpPost]
        public JsonResult SalesOrderPressInsertandUpdate(List<SalesOrderModel> SalesOrderModel)
        {
            // As in the other write action, this single instance stages every row and afterwards
            // issues the model call.
            RENRALIN.Models.SalesOrderModel lSalesOrderModel = new RENRALIN.Models.SalesOrderModel();

            DataSet ds = new DataSet();

            DataTable table = new DataTable();
            List<RENRALIN.Models.SalesOrderModel> SalesOrderList = new List<RENRALIN.Models.SalesOrderModel>();
            try
            {


                // Identical to the list in SalesOrderInsertandUpdate up to QtnSubId, then
                // StartTime, EndTime and DesignRate as columns 60 to 62. Their order must match
                // the last three Rows.Add arguments.
                string[] TaleColumns = new string[] { "ProductId","ProductCode","ProductDescr","OrderNo",
                        "UnitId","UnitName","ProdQty","ProdRate","FcProdRate","ProdDisc","FcProdDisc","TaxableAmount","FCTaxableAmount",
                         "TaxId","TaxPercent","TaxAmount","FCTaxAmount","Amount","FCAmount","LocnId","BatchSNo","Batch","PayType",
                        "LPONumber","CustId","CustName","CustAddress","InvDate","InvTerms","ExpectedDate","LocId","SalesManId",
                        "AreaId","CurrencyId","CurrencyRate","JobNumber","GrandTotal","RoundGrandTotal","FCGrandTotal",
                         "RoundFCGrandTotal","TotalDiscount","FCTotalDiscount","TotalTaxable",
                          "FCTotTaxable","TotalTax","FCTotTax","Remarks",
                        "DeptId","UserId","DelFlag","Attention","Subject","Comments","Delivery","QtnNo","EnqNo","SalesNo","BillSeriesId","QtnSubId","StartTime","EndTime","DesignRate"
                    };
                table = Common.CreateTable(TaleColumns);





                // A null list is caught as a failure with an empty SalesOrderList. An empty list
                // sends a table with no rows.
                foreach (var item in SalesOrderModel)
                {
                    lSalesOrderModel.ProductId = item.ProductId;
                    lSalesOrderModel.ProductCode = item.ProductCode;
                    lSalesOrderModel.ProductDescr = item.ProductDescr;
                    lSalesOrderModel.OrderNo = item.OrderNo;
                    lSalesOrderModel.UnitId = item.UnitId;
                    lSalesOrderModel.UnitName = item.UnitName;
                    lSalesOrderModel.ProdQty = item.ProdQty;
                    lSalesOrderModel.ProdRate = item.ProdRate;
                    lSalesOrderModel.FcProdRate = item.FcProdRate;
                    lSalesOrderModel.ProdDisc = item.ProdDisc;
                    lSalesOrderModel.FcProdDisc = item.FcProdDisc;
                    lSalesOrderModel.TaxableAmount = item.TaxableAmount;
                    lSalesOrderModel.FCTaxableAmount = item.FCTaxableAmount;
                    lSalesOrderModel.TaxId = item.TaxId;
                    lSalesOrderModel.TaxPercent = item.TaxPercent;
                    lSalesOrderModel.TaxAmount = item.TaxAmount;
                    lSalesOrderModel.FCTaxAmount = item.FCTaxAmount;
                    lSalesOrderModel.Amount = item.Amount;
                    lSalesOrderModel.FCAmount = item.FCAmount;
                    lSalesOrderModel.LocnId = item.LocnId;
                    lSalesOrderModel.BatchSNo = item.BatchSNo;
                    lSalesOrderModel.Batch = item.Batch;
                    lSalesOrderModel.PayType = item.PayType;
                    lSalesOrderModel.LPONumber = item.LPONumber;
                    lSalesOrderModel.CustId = item.CustId;
                    lSalesOrderModel.CustName = item.CustName;
                    lSalesOrderModel.CustAddress = item.CustAddress;
                    lSalesOrderModel.InvDate = item.InvDate;
                    lSalesOrderModel.InvTerms = item.InvTerms;
                    lSalesOrderModel.ExpectedDate = item.ExpectedDate;
                    lSalesOrderModel.LocId = item.LocId;
                    lSalesOrderModel.SalesManId = item.SalesManId;
                    lSalesOrderModel.AreaId = item.AreaId;
                    lSalesOrderModel.CurrencyId = item.CurrencyId;
                    lSalesOrderModel.CurrencyRate = item.CurrencyRate;
                    lSalesOrderModel.JobNumber = item.JobNumber;
                    lSalesOrderModel.GrandTotal = item.GrandTotal;
                    lSalesOrderModel.RoundGrandTotal = item.RoundGrandTotal;
                    lSalesOrderModel.FCGrandTotal = item.FCGrandTotal;
                    lSalesOrderModel.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    lSalesOrderModel.TotalDiscount = item.TotalDiscount;
                    lSalesOrderModel.FCTotalDiscount = item.FCTotalDiscount;
                    lSalesOrderModel.TotalTaxable = item.TotalTaxable;
                    lSalesOrderModel.FCTotTaxable = item.FCTotTaxable;
                    lSalesOrderModel.TotalTax = item.TotalTax;
                    lSalesOrderModel.FCTotTax = item.FCTotTax;
                    lSalesOrderModel.Remarks = item.Remarks;

                    lSalesOrderModel.DeptId = item.DeptId;
                    lSalesOrderModel.UserId = item.UserId;
                    lSalesOrderModel.DelFlag = item.DelFlag;
                    lSalesOrderModel.Attention = item.Attention;
                    lSalesOrderModel.Subject = item.Subject;
                    lSalesOrderModel.Comments = item.Comments;
                    lSalesOrderModel.Delivery = item.Delivery;
                    lSalesOrderModel.QtnNo = item.QtnNo;
                    lSalesOrderModel.EnqNo = item.EnqNo;
                    lSalesOrderModel.SalesNo = item.SalesNo;
                    lSalesOrderModel.BillSeriesId = item.BillSeriesId;
                    lSalesOrderModel.QtnSubId = item.QtnSubId;

                    // The three extra values are copied only in this action. Dropping any of these
                    // assignments would carry the previous item's value into this row.
                    lSalesOrderModel.StartTime = item.StartTime;
                    lSalesOrderModel.EndTime = item.EndTime;
                    lSalesOrderModel.DesignRate = item.DesignRate;

                    // 62 positional values. QtnSubId stays at position 59, and StartTime, EndTime
                    // and DesignRate fill the final three columns in that order.
                    table.Rows.Add(lSalesOrderModel.ProductId, lSalesOrderModel.ProductCode, lSalesOrderModel.ProductDescr, lSalesOrderModel.OrderNo,
                         lSalesOrderModel.UnitId, lSalesOrderModel.UnitName, lSalesOrderModel.ProdQty, lSalesOrderModel.ProdRate, lSalesOrderModel.FcProdRate,
                         lSalesOrderModel.ProdDisc, lSalesOrderModel.FcProdDisc, lSalesOrderModel.TaxableAmount, lSalesOrderModel.FCTaxableAmount,
                          lSalesOrderModel.TaxId, lSalesOrderModel.TaxPercent, lSalesOrderModel.TaxAmount, lSalesOrderModel.FCTaxAmount, lSalesOrderModel.Amount,
                         lSalesOrderModel.FCAmount, lSalesOrderModel.LocnId, lSalesOrderModel.BatchSNo, lSalesOrderModel.Batch, lSalesOrderModel.PayType,
                         lSalesOrderModel.LPONumber, lSalesOrderModel.CustId, lSalesOrderModel.CustName, lSalesOrderModel.CustAddress,
                         lSalesOrderModel.InvDate, lSalesOrderModel.InvTerms, lSalesOrderModel.ExpectedDate, lSalesOrderModel.LocId, lSalesOrderModel.SalesManId,
                         lSalesOrderModel.AreaId, lSalesOrderModel.CurrencyId, lSalesOrderModel.CurrencyRate, lSalesOrderModel.JobNumber,
                         lSalesOrderModel.GrandTotal, lSalesOrderModel.RoundGrandTotal, lSalesOrderModel.FCGrandTotal,
                         lSalesOrderModel.RoundFCGrandTotal, lSalesOrderModel.TotalDiscount, lSalesOrderModel.FCTotalDiscount, lSalesOrderModel.TotalTaxable,
                         lSalesOrderModel.FCTotTaxable, lSalesOrderModel.TotalTax, lSalesOrderModel.FCTotTax, lSalesOrderModel.Remarks,
                         lSalesOrderModel.DeptId, lSalesOrderModel.UserId, lSalesOrderModel.DelFlag, lSalesOrderModel.Attention,
                           lSalesOrderModel.Subject, lSalesOrderModel.Comments, lSalesOrderModel.Delivery, lSalesOrderModel.QtnNo, lSalesOrderModel.EnqNo,
                           lSalesOrderModel.SalesNo, lSalesOrderModel.BillSeriesId, lSalesOrderModel.QtnSubId, lSalesOrderModel.StartTime, lSalesOrderModel.EndTime,
                           lSalesOrderModel.DesignRate);

                }
                // The whole table is handed over in one call. The first result table is then read
                // for Status and OrderNo, the same as the other write action.
                ds = lSalesOrderModel.SalesOrderPressInsertandUpdate(table, dbName);
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesOrderModel lSalesOrderModels = new RENRALIN.Models.SalesOrderModel();

                    lSalesOrderModels.Status = drw["Status"].ToString();
                    // A null or non-integer OrderNo here throws, and the response becomes success
                    // = false with the rows read so far.
                    lSalesOrderModels.OrderNo = Convert.ToInt32(drw["OrderNo"].ToString());
                    SalesOrderList.Add(lSalesOrderModels);
                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // The client sees SalesOrderList and success = false; details of the error are
                // only written to the console.
                return Json(new { SalesOrderList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { SalesOrderList, success = true }, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Returns one QuotationEntryModel per result row with customer, salesman, area and
        /// currency fields, the totals, and QuotationCount as an integer. It follows the same
        /// read-convert-return pattern and failure handling as the enquiry action above.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationGetRevision(QuotationEntryModel QuotationEntryModel)
        {

            QuotationEntryModel lQuotationEntryModel = new QuotationEntryModel();

            List<QuotationEntryModel> ReceiptList = new List<QuotationEntryModel>();


            try
            {


                DataSet ds = new DataSet();
                // The bound QuotationEntryModel is passed as the argument with dbName. Only the
                // first table of the result is converted.
                ds = lQuotationEntryModel.QuotationGetRevision(QuotationEntryModel, dbName);
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    QuotationEntryModel lReceiptModel = new QuotationEntryModel();

                    lReceiptModel.QuotationNo = Convert.ToInt32(drw["QuotationNo"].ToString());
                    lReceiptModel.CustId = Convert.ToInt32(drw["CustId"].ToString());
                    lReceiptModel.CustAddress = drw["CustAddress"].ToString();
                    // The result column CustoName fills the CustName property.
                    lReceiptModel.CustName = drw["CustoName"].ToString();
                    lReceiptModel.InvDate = drw["InvDate"].ToString();
                    lReceiptModel.SalesManId = Convert.ToInt32(drw["SalesManId"].ToString());
                    lReceiptModel.Salesman = drw["Salesman"].ToString();
                    lReceiptModel.AreaId = Convert.ToInt32(drw["AreaId"].ToString());
                    lReceiptModel.AreaName = drw["AreaName"].ToString();
                    lReceiptModel.CurrencyId = Convert.ToInt32(drw["CurrencyId"].ToString());
                    lReceiptModel.CurrencyName = drw["CurrencyName"].ToString();
                    lReceiptModel.CurrencyRate = Convert.ToDecimal(drw["CurrencyRate"].ToString());
                    lReceiptModel.GrandTotal = Convert.ToDecimal(drw["GrandTotal"].ToString());
                    lReceiptModel.FCGrandTotal = Convert.ToDecimal(drw["FCGrandTotal"].ToString());
                    lReceiptModel.TotalDiscount = Convert.ToDecimal(drw["TotalDiscount"].ToString());
                    lReceiptModel.FCTotalDiscount = Convert.ToDecimal(drw["FCTotalDiscount"].ToString());
                    lReceiptModel.TotalTaxable = Convert.ToDecimal(drw["TotalTaxable"].ToString());
                    lReceiptModel.FCTotTaxable = Convert.ToDecimal(drw["FCTotTaxable"].ToString());
                    lReceiptModel.TotalTax = Convert.ToDecimal(drw["TotalTax"].ToString());
                    lReceiptModel.FCTotTax = Convert.ToDecimal(drw["FCTotTax"].ToString());
                    lReceiptModel.Remarks = drw["Remarks"].ToString();
                    lReceiptModel.DeptId = Convert.ToInt32(drw["DeptId"].ToString());
                    lReceiptModel.UserId = Convert.ToInt32(drw["UserId"].ToString());
                    lReceiptModel.PhoneNumber = drw["PhoneNumber"].ToString();
                    lReceiptModel.DocNumber = drw["DocNumber"].ToString();
                    // The column is named Subjects, plural, and fills the Subjects property, not a
                    // Subject property.
                    lReceiptModel.Subjects = drw["Subjects"].ToString();
                    lReceiptModel.Attention = drw["Attention"].ToString();
                    // QDays is kept as text, so no numeric conversion rule applies to it. A null
                    // becomes an empty string.
                    lReceiptModel.QDays = drw["QDays"].ToString();
                    lReceiptModel.Location = Convert.ToInt32(drw["Location"].ToString());
                    // QuotationCount is parsed as an integer. A null or non-integer value stops
                    // the loop and returns only the earlier rows with success = false.
                    lReceiptModel.QuotationCount = Convert.ToInt32(drw["QuotationCount"].ToString());
                    ReceiptList.Add(lReceiptModel);

                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { ReceiptList, success = false }, JsonRequestBehavior.AllowGet);
            }
            // The response shape is { ReceiptList: [...], success: true }, the same key used by
            // the enquiry action.
            return Json(new { ReceiptList, success = true }, JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// Returns matching orders with only OrderNo, InvDate, CustId and CustName per row. The
        /// remaining properties of each SalesOrderModel stay at their defaults.
        /// </summary>
        [HttpPost]
        public ActionResult OrderNoSearch(SalesOrderModel SalesOrderModel)
        {



            SalesOrderModel lSalesOrderModel = new SalesOrderModel();
            List<SalesOrderModel> SalesOrderList = new List<SalesOrderModel>();

            try
            {


                DataSet ds = new DataSet();
                // The bound model and dbName go to the model's OrderNoSearch. The first table of
                // the result is converted.
                ds = lSalesOrderModel.OrderNoSearch(SalesOrderModel, dbName);
                foreach (DataRow drw in ds.Tables[0].Rows)
                {
                    SalesOrderModel lSalesOrderModels = new SalesOrderModel();

                    lSalesOrderModels.OrderNo = Convert.ToInt32(drw["OrderNo"].ToString());
                    lSalesOrderModels.InvDate = drw["InvDate"].ToString();
                    lSalesOrderModels.CustId = Convert.ToInt32(drw["CustId"].ToString());
                    // The result column CustoName fills CustName, as in the other actions.
                    lSalesOrderModels.CustName = drw["CustoName"].ToString();
                    SalesOrderList.Add(lSalesOrderModels);
                }



            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Unlike the other actions, this one rethrows, so the client gets the framework's
                // error response instead of JSON with a success flag. A bare throw keeps the
                // original stack trace.
                throw;
            }

            // On success the body is a bare JSON array of orders, not an object with a success
            // flag. Callers of this action read the list directly.
            return Json(SalesOrderList, JsonRequestBehavior.AllowGet);

        }
    }
}
