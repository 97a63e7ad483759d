/*
 * Controller actions that take a posted filter model, call the model method of the same name with
 * it and `dbName`, and turn the rows of the first returned table into a list of model objects sent
 * back as JSON with a success flag. They cover sales records, delivery orders and customer
 * enquiries, each as whole rows or as product lines only, and stock quantities per row. Every
 * action makes a fresh model instance only to reach its data method. Columns are read by name,
 * text as is and numbers through `Convert`. Any exception from the fetch or the mapping is logged
 * and answered with success false, together with the rows mapped before it.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;

using System.Security.Cryptography;
using RENRALIN.Models;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Xml.Serialization;

#endregion

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        #region deliveryordergetandgetssalesInv
        /// <summary>
        /// Reads sales records for the posted model and maps each row into one `SalesInvoiceModel`.
        /// Each row holds both document columns (bill series and number, customer, dates, currency,
        /// totals in plain and FC form) and the columns of one product line, so the document fields
        /// are filled again on every item.
        /// </summary>
        [HttpPost]
        public ActionResult SalesGetandGetsDeliveryOrder(SalesInvoiceModel SalesInvoiceModel)
        {
            // `_SalesInvoiceModel` is only the route to the data method. The posted
            // `SalesInvoiceModel` is handed to that method with `dbName`, and nothing in it is
            // checked here.
            SalesInvoiceModel _SalesInvoiceModel = new SalesInvoiceModel();
            // `Items` is created before the try so the catch can return the rows mapped so far. If
            // the third row fails, the response carries the first two with success false.
            List<SalesInvoiceModel> Items = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                // Any exception thrown by this call also lands in the catch, with `Items` still
                // empty.
                ds = _SalesInvoiceModel.SalesGetandGetsDeliveryOrder(SalesInvoiceModel, dbName);
                // Only the first table of the returned set is read. If the set has no table, the
                // indexer throws, the catch runs, and the client gets an empty list with success
                // false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each row gets a fresh object. Properties not assigned below keep their
                    // defaults in the JSON.
                    SalesInvoiceModel ObjSales = new SalesInvoiceModel();
                    // Each Convert.ToInt32/ToDecimal goes through ToString, so a DBNull column
                    // becomes "" and throws FormatException. The catch then ends the loop and
                    // answers success false.
                    ObjSales.SalesMainId = Convert.ToInt32(dr["SalesMainId"].ToString());
                    ObjSales.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    ObjSales.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    ObjSales.PayType = dr["PayType"].ToString();
                    ObjSales.LPONumber = dr["LPONumber"].ToString();
                    ObjSales.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    ObjSales.CustAddress = dr["CustAddress"].ToString();
                    // `CustName` is filled from the column spelled `CustoName`. If that column is
                    // renamed in the query, the row indexer throws `ArgumentException` and the
                    // action answers success false.
                    ObjSales.CustName = dr["CustoName"].ToString();
                    // `InvDate` and `DueDate` are kept as text. For a date-typed column, that text
                    // follows the server's current culture, not a fixed format.
                    ObjSales.InvDate = dr["InvDate"].ToString();
                    ObjSales.InvTerms= dr["InvTerms"].ToString();
                    ObjSales.DueDate = dr["DueDate"].ToString();
                    ObjSales.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    ObjSales.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    ObjSales.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    ObjSales.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    // Decimal values go to text and back in the current culture both ways, so a
                    // rate such as 3.6725 comes out as it went in whatever the decimal separator
                    // is.
                    ObjSales.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    ObjSales.JobCode = dr["JobCode"].ToString();
                    ObjSales.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    ObjSales.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    ObjSales.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    ObjSales.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    ObjSales.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    ObjSales.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    ObjSales.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    ObjSales.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    ObjSales.Remarks = dr["Remarks"].ToString();
                    ObjSales.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    ObjSales.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // The columns from here on describe the product line of the row, read into the
                    // same object as the document columns above.
                    ObjSales.SalesSubId = Convert.ToInt32(dr["SalesSubId"].ToString());
                    ObjSales.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    ObjSales.ProductCode = dr["ProductCode"].ToString();
                    ObjSales.ProductDescr = dr["ProductDescr"].ToString();
                    ObjSales.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    ObjSales.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    ObjSales.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    ObjSales.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    ObjSales.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjSales.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    ObjSales.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    ObjSales.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    ObjSales.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    ObjSales.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    ObjSales.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    ObjSales.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    ObjSales.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    ObjSales.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    ObjSales.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    // `JobNumber` must parse as an integer, while `JobCode` above is plain text.
                    // An empty `JobNumber` therefore ends the mapping, but an empty `JobCode` does
                    // not.
                    ObjSales.JobNumber = Convert.ToInt32(dr["JobNumber"].ToString());
                   
                    // Items keep the row order of the table. Nothing is sorted, grouped or
                    // de-duplicated here.
                    Items.Add(ObjSales);
                }
            }
            catch (Exception ex)
            {
                // The failure is written to the console and answered with success false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Both paths return the same `{ data, success }` shape, so the client always finds
                // a `data` array, possibly empty.
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            // This is reached only when every row mapped. An empty table gives an empty list with
            // success true, which differs from a failure only by the flag.
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region deliveryordergetandgetsproductssalesInv
        /// <summary>
        /// Gets the product lines of sales records for copying into an invoice.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceGetProductsDeliveryOrder(SalesInvoiceModel SalesInvoiceModel)
        {
            // Same pattern as the reader above, but for line items only. Each row becomes one
            // `SalesInvoiceModel` with bill identifiers and description, product, unit, location,
            // lot and the plain and FC rate, discount, tax and amount columns. Customer and total
            // fields stay at their defaults.
            SalesInvoiceModel _SalesInvoiceModel = new SalesInvoiceModel();
            List<SalesInvoiceModel> Items = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                // The posted model and `dbName` go straight to the data method. No value of the
                // posted model is read in this action.
                ds = _SalesInvoiceModel.SalesInvoiceGetProductsDeliveryOrder(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel ObjSales = new SalesInvoiceModel();
                    ObjSales.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    ObjSales.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    ObjSales.BillDescription = dr["BillDescription"].ToString();
                    ObjSales.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    ObjSales.ProductCode = dr["ProductCode"].ToString();
                    ObjSales.ProductDescr = dr["ProductDescr"].ToString();
                    ObjSales.UnitName = dr["UnitName"].ToString();
                    ObjSales.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    ObjSales.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    ObjSales.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    ObjSales.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    ObjSales.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    ObjSales.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjSales.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    ObjSales.TaxId= Convert.ToInt32(dr["TaxId"].ToString());
                    ObjSales.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    ObjSales.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    ObjSales.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    ObjSales.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjSales.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    ObjSales.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    ObjSales.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    ObjSales.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    ObjSales.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    ObjSales.SalesSubId = Convert.ToInt32(dr["SalesSubId"].ToString());
                    // `LOTNo` is filled from the `Model2` column, so the client finds that value
                    // under the `LOTNo` key.
                    ObjSales.LOTNo = dr["Model2"].ToString();

                    // An item is added only after all of its fields parsed, so the list never
                    // holds a half-filled row.
                    Items.Add(ObjSales);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Rows mapped before the failing one are returned here with success false, in
                // table order.
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region deliveryorderrecallsalesInv
        /// <summary>
        /// Lists delivery orders for the posted `DeliveryOrderModel`, one `DeliveryOrderModel` per
        /// row with document fields only. These are the number and main id, customer, dates,
        /// salesman, area and currency ids with their names, rate, totals, remarks, department and
        /// user. No product line fields are read.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderRecallSalesInv(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel _DeliveryOrderModel = new DeliveryOrderModel();
            List<DeliveryOrderModel> Items = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = _DeliveryOrderModel.DeliveryOrderRecallSalesInv(DeliveryOrderModel, dbName);
                // An empty first table yields an empty list with success true. A DataSet without
                // any table throws at this indexer and yields success false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel ObjCust = new DeliveryOrderModel();
                    ObjCust.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryOrderNo"].ToString());
                    ObjCust.DeliveryOrderMainId = Convert.ToInt32(dr["DeliveryOrderMainId"].ToString());
                    ObjCust.PayType = dr["PayType"].ToString();
                    ObjCust.LPONumber = dr["LPONumber"].ToString();
                    ObjCust.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    ObjCust.CustAddress = dr["CustAddress"].ToString();
                    ObjCust.CustName = dr["CustoName"].ToString();
                    ObjCust.InvDate = dr["InvDate"].ToString();
                    ObjCust.ExpectedDate = dr["ExpectedDate"].ToString();
                    ObjCust.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    ObjCust.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    // The display names come from their own columns: `FirstName` fills `SalesMan`,
                    // `Name` fills `Area` and `CurrencyName` fills `Currency`, each beside the
                    // integer id read from the row.
                    ObjCust.SalesMan= dr["FirstName"].ToString();
                    ObjCust.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    ObjCust.Area = dr["Name"].ToString();
                    ObjCust.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    ObjCust.Currency = dr["CurrencyName"].ToString();
                    ObjCust.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    ObjCust.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    ObjCust.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    ObjCust.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    ObjCust.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    ObjCust.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    ObjCust.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    ObjCust.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    ObjCust.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    ObjCust.Remarks = dr["Remarks"].ToString();
                    ObjCust.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    ObjCust.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // `JobCode` and `Attention` carry the `Deldate` and `DoLPONumber` columns, so
                    // the client finds those values under these keys. `LPONumber` above still
                    // holds the `LPONumber` column.
                    ObjCust.JobCode= dr["Deldate"].ToString();
                    ObjCust.Attention= dr["DoLPONumber"].ToString();

                    // Each object is complete when added. A conversion failure on row n leaves
                    // rows 1 to n−1 in the response.
                    Items.Add(ObjCust);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region deliveryordergetandgetsSalesInv
        /// <summary>
        /// Returns delivery order rows that hold document columns plus one product line each.
        /// Besides the recall fields, it reads `OrderNo`, phone number, product, unit, location,
        /// price and tax pairs, `AvgCost`, line id, lot, the eight bin texts, `BelowCostFlag` and
        /// `InclTax`.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderGetandGetsSalesInv(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel _DeliveryOrderModel = new DeliveryOrderModel();
            List<DeliveryOrderModel> Items = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = _DeliveryOrderModel.DeliveryOrderGetandGetsSalesInv(DeliveryOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel ObjCust = new DeliveryOrderModel();
                    ObjCust.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryOrderNo"].ToString());
                    ObjCust.DeliveryOrderMainId = Convert.ToInt32(dr["DeliveryOrderMainId"].ToString());
                    // `OrderNo` is parsed as an integer, so a row whose `OrderNo` is DBNull turns
                    // into "" and stops the mapping at that row.
                    ObjCust.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    ObjCust.PayType = dr["PayType"].ToString();
                    ObjCust.LPONumber = dr["LPONumber"].ToString();
                    ObjCust.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    ObjCust.CustAddress = dr["CustAddress"].ToString();
                    ObjCust.CustName = dr["CustoName"].ToString();
                    ObjCust.InvDate = dr["InvDate"].ToString();
                    ObjCust.ExpectedDate = dr["ExpectedDate"].ToString();
                    ObjCust.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    ObjCust.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    ObjCust.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    ObjCust.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    ObjCust.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    ObjCust.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    ObjCust.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    ObjCust.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    ObjCust.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    ObjCust.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    ObjCust.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    ObjCust.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    ObjCust.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    ObjCust.Remarks = dr["Remarks"].ToString();
                    ObjCust.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    ObjCust.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // From `ProductId` on, the columns are those of a single line. The document
                    // columns above are read again for every line of the same order.
                    ObjCust.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    ObjCust.ProductCode = dr["ProductCode"].ToString();
                    ObjCust.ProductDescr = dr["ProductDescr"].ToString();
                    ObjCust.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    ObjCust.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    ObjCust.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    ObjCust.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    ObjCust.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjCust.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    ObjCust.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    ObjCust.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    ObjCust.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    ObjCust.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    ObjCust.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    ObjCust.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    ObjCust.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    ObjCust.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    ObjCust.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    // `AvgCost` is read as a decimal and sent beside `ProdRate`. This action
                    // compares neither value against the other.
                    ObjCust.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    ObjCust.DeliveryOrderSubId = Convert.ToInt32(dr["DeliveryOrderSubId"].ToString());
                    ObjCust.LOTNo = dr["LOTNo"].ToString();
                    ObjCust.PhoneNumber = dr["PhoneNumber"].ToString();
                    ObjCust.LOTNo = dr["LOTNo"].ToString();
                    // `Bin_A` to `Bin_H` take `BinA` to `BinH` as text, so an empty bin arrives as
                    // an empty string, never as null, and never fails the mapping.
                    ObjCust.Bin_A = dr["BinA"].ToString();
                    ObjCust.Bin_B = dr["BinB"].ToString();
                    ObjCust.Bin_C = dr["BinC"].ToString();
                    ObjCust.Bin_D = dr["BinD"].ToString();
                    ObjCust.Bin_E = dr["BinE"].ToString();
                    ObjCust.Bin_F = dr["BinF"].ToString();
                    ObjCust.Bin_G = dr["BinG"].ToString();
                    ObjCust.Bin_H = dr["BinH"].ToString();
                    // `BelowCostFlag` must be the text of an integer. A boolean column would give
                    // "True", which `Convert.ToInt32` rejects, ending the loop.
                    ObjCust.BelowCostFlag= Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    // `Status` carries the `InclTax` column as text, so the client reads that
                    // value under `Status`.
                    ObjCust.Status= dr["InclTax"].ToString();

                    Items.Add(ObjCust);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region deliveryordergetandproductsSalesInv
        /// <summary>
        /// Returns only the product lines of delivery orders. Each carries its `DeliveryOrderNo`
        /// and the same unit, location, price, tax, cost, lot and bin columns as the combined
        /// reader above.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderGetProductsSalesInv(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel _DeliveryOrderModel = new DeliveryOrderModel();
            List<DeliveryOrderModel> Items = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = _DeliveryOrderModel.DeliveryOrderGetProductsSalesInv(DeliveryOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel ObjCust = new DeliveryOrderModel();
                    // `DeliveryOrderNo` is the only order-level number read, so each line names
                    // the order it came from.
                    ObjCust.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryOrderNo"].ToString());
                    ObjCust.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    ObjCust.ProductCode = dr["ProductCode"].ToString();
                    ObjCust.ProductDescr = dr["ProductDescr"].ToString();
                    ObjCust.UnitName = dr["UnitName"].ToString();
                    ObjCust.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    ObjCust.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    ObjCust.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    ObjCust.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    ObjCust.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    ObjCust.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjCust.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    ObjCust.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    ObjCust.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    ObjCust.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    ObjCust.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    ObjCust.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjCust.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    ObjCust.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    ObjCust.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    ObjCust.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    ObjCust.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    ObjCust.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    ObjCust.DeliveryOrderSubId = Convert.ToInt32(dr["DeliveryOrderSubId"].ToString());
                    ObjCust.LOTNo = dr["LOTNo"].ToString();
                    ObjCust.Bin_A = dr["BinA"].ToString();
                    ObjCust.Bin_B = dr["BinB"].ToString();
                    ObjCust.Bin_C = dr["BinC"].ToString();
                    ObjCust.Bin_D = dr["BinD"].ToString();
                    ObjCust.Bin_E = dr["BinE"].ToString();
                    ObjCust.Bin_F = dr["BinF"].ToString();
                    ObjCust.Bin_G = dr["BinG"].ToString();
                    ObjCust.Bin_H = dr["BinH"].ToString();
                    // Here several fields carry columns under other names: `AreaId` gets
                    // `BelowCostFlag`, `InvDate` gets `Deldate`, `LPONumber` gets `DoLPONumber`
                    // and `Status` gets `InclTax`. The client must read them under these property
                    // names.
                    ObjCust.AreaId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    ObjCust.InvDate = dr["Deldate"].ToString();
                    ObjCust.LPONumber= dr["DoLPONumber"].ToString();
                    ObjCust.Status = dr["InclTax"].ToString();

                    Items.Add(ObjCust);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region customersearchpopuppenqsalesinv
        /// <summary>
        /// Gets customer enquiries for the search popup on the sales invoice screen. Of the FC
        /// totals only FCGrandTotal is filled; the others stay at their defaults.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerSearchPopuPEnqSales(CustomerEnquiryModel CustomerEnquiryModel)
        {
            CustomerEnquiryModel _CustomerEnquiryModel = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> Items = new List<CustomerEnquiryModel>();
            try
            {
                DataSet ds = new DataSet();
                // Each row becomes one `CustomerEnquiryModel` with the enquiry number, customer,
                // salesman, area and currency ids and names, rate, totals, remarks, department,
                // user, phone, document number, subject and location.
                ds = _CustomerEnquiryModel.CustomerSearchPopuPEnqSales(CustomerEnquiryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel ObjCust = new CustomerEnquiryModel();
                    ObjCust.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    ObjCust.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    ObjCust.CustAddress = dr["CustAddress"].ToString();
                    ObjCust.CustName = dr["CustoName"].ToString();
                    ObjCust.InvDate = dr["InvDate"].ToString();
                    ObjCust.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    ObjCust.Salesman = dr["Salesman"].ToString();
                    ObjCust.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    ObjCust.AreaName = dr["AreaName"].ToString();
                    ObjCust.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    ObjCust.CurrencyName = dr["CurrencyName"].ToString();
                    ObjCust.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    ObjCust.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    ObjCust.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    ObjCust.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    ObjCust.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    ObjCust.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    ObjCust.Remarks = dr["Remarks"].ToString();
                    ObjCust.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    ObjCust.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    ObjCust.PhoneNumber = dr["PhoneNumber"].ToString();
                    // `DocNumber` and `Subject` are free text and cannot fail the mapping, while
                    // `Location` below can.
                    ObjCust.DocNumber= dr["DocNumber"].ToString();
                    ObjCust.Subject= dr["Subject"].ToString();
                    // Location must be a whole number in the data; a non-integer value stops the
                    // loop through the catch, which answers success false.
                    ObjCust.Location=Convert.ToInt32(dr["Location"].ToString());
                    // The object is added only after `Location` parsed, so a row that fails there
                    // is left out of the returned data.
                    Items.Add(ObjCust);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region customerenquiryproductsinsales
        /// <summary>
        /// Gets the product lines of a customer enquiry, with their rates and amounts in local
        /// currency and FC.
        /// </summary>
        [HttpPost]
        public ActionResult SearchCustomerEnquiryProductsInSales(CustomerEnquiryModel CustomerEnquiryModel)
        {
            // Same mapping as the delivery order line reader, but keyed by `EnquiryNo` and with no
            // location, cost, lot or bin fields.
            CustomerEnquiryModel _CustomerEnquiryModel = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> Items = new List<CustomerEnquiryModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = _CustomerEnquiryModel.SearchCustomerEnquiryProductsInSales(CustomerEnquiryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel ObjCust = new CustomerEnquiryModel();
                    // Each line carries `EnquiryNo`, so lines of different enquiries in one
                    // response can be told apart.
                    ObjCust.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    ObjCust.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    ObjCust.ProductCode = dr["ProductCode"].ToString();
                    ObjCust.ProductDescr = dr["ProductDescr"].ToString();
                    ObjCust.UnitName = dr["UnitName"].ToString();
                    ObjCust.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    // Quantity is parsed with ToInt32, not ToDecimal as in the other readers: an
                    // enquiry line's ProdQty is a whole number (the enquiry save binds it as int).
                    ObjCust.ProdQty = Convert.ToInt32(dr["ProdQty"].ToString());
                    // Rate, discount, taxable, tax and amount come in pairs, plain and FC, each
                    // parsed in the current culture. A DBNull in any of them ends the loop.
                    ObjCust.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    ObjCust.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    ObjCust.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjCust.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    ObjCust.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    ObjCust.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    ObjCust.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    ObjCust.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    ObjCust.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    ObjCust.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    ObjCust.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    ObjCust.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    ObjCust.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    Items.Add(ObjCust);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = Items, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                data = Items,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region To Getting Items Stock details based on selected branches
        /// <summary>
        /// Reads stock for the posted model and returns one `SalesInvoiceModel` per row of the
        /// first table, with only `stocktotloseqty` set from `Stock_TotLoseQty`. Every other
        /// property keeps its default, so the client can rely on that field alone.
        /// </summary>
        [HttpPost]

        public ActionResult GetQuantitybyLocation(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel _SalesInvoiceModel = new SalesInvoiceModel();
            // `_lstStock` does the job `Items` does in the other actions. It is returned on both
            // paths.
            List<SalesInvoiceModel> _lstStock = new List<SalesInvoiceModel>();

            try
            {

                DataSet ds = new DataSet();
                ds = _SalesInvoiceModel.GetQuantitybyLocation(SalesInvoiceModel, dbName);
                // Only the first table is read, whatever else the model returns.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel objStock = new SalesInvoiceModel();
                    // The quantity is parsed as a decimal, so fractional stock such as 2.5 passes.
                    // An empty value throws and ends the loop.
                    objStock.stocktotloseqty = Convert.ToDecimal(dr["Stock_TotLoseQty"].ToString());
                    _lstStock.Add(objStock);


                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A failure answers success false with the quantities read before it, in row
                // order.
                return Json(new { data = _lstStock, success = false }, JsonRequestBehavior.AllowGet);
            }
            // The quantities are returned as separate items. None are summed here, so the client
            // gets one value per row of the table.
            return Json(new
            {
                data = _lstStock,
                success = true

            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
