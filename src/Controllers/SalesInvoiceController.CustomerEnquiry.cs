/*
 * Fetches sales, delivery-order, IMEI, due-date and customer-enquiry data for a sales invoice
 * screen and returns it as JSON, and saves a batch of enquiry lines or deletes a quotation. Each
 * action takes the posted model as its criteria and creates a fresh, empty model instance only to
 * call the matching data method with that criteria and dbName. It then reads the first table of
 * the returned DataSet and copies each row into a new model object, renaming columns where they
 * differ from the property names. Most actions wrap the list as { data, success }.
 * SalesTransGetandGets, DeliveryOrderTransGetandGets and EnquiryNoSearch rethrow errors instead of
 * wrapping them.
 */
using RENRALIN.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Data;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Looks up stock, cost and price details for a product against a customer and returns them
        /// as { data, success }. The posted model only carries the search criteria into the data
        /// call; every output row becomes a new SalesInvoiceModel.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerProductDetailsSearch(SalesInvoiceModel SalesInvoiceModel)
        {
            // This instance holds no criteria of its own; it is just the receiver for the query
            // method, while the posted parameter is what gets passed in.
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> detailsList = new List<SalesInvoiceModel>();
            try
            {

                DataSet ds = new DataSet();

                // Only Tables[0] of the result is read, so any further tables the query returns
                // are ignored here.
                ds = SalesInvoiceModels.CustomerProductDetailsSearch(SalesInvoiceModel, dbName);

                // Any row that fails conversion stops the loop, and rows already added stay in
                // detailsList, which is what the catch block then returns.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();

                    SIM.Locationstock = dr["Locationstock"].ToString();
                    // The column is named totqty but lands in Sumtotqty. A NULL column gives
                    // DBNull, whose ToString is an empty string, and Convert.ToDecimal("") throws
                    // FormatException, so the whole call ends in the catch block.
                    SIM.Sumtotqty = Convert.ToDecimal(dr["totqty"].ToString());
                    SIM.LPCost = Convert.ToDecimal(dr["LPCost"].ToString());
                    SIM.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    SIM.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    SIM.LastSellingPrice = Convert.ToDecimal(dr["LastSellingPrice"].ToString());
                    SIM.custstats = dr["custstats"].ToString();
                    SIM.CustLastSellingPrice = Convert.ToDecimal(dr["CustLastSellingPrice"].ToString());
                    // The iemistatus column must hold integer text, because it is parsed with
                    // Convert.ToInt32 into a count field; text such as "1.0" or an empty value
                    // throws.
                    SIM.IEMICount = Convert.ToInt32(dr["iemistatus"].ToString());
                    SIM.Bin_A = dr["BinA"].ToString();
                    SIM.Bin_B = dr["BinB"].ToString();
                    SIM.Bin_C = dr["BinC"].ToString();
                    SIM.Bin_D = dr["BinD"].ToString();
                    SIM.Bin_E = dr["BinE"].ToString();
                    SIM.Bin_F = dr["BinF"].ToString();
                    SIM.Bin_G = dr["BinG"].ToString();
                    SIM.Bin_H = dr["BinH"].ToString();
                    // Two more renames: ItemCode fills ProductCode and TransType fills Condition,
                    // so a client reading this JSON sees the property names, not the column names.
                    SIM.ProductCode = dr["ItemCode"].ToString();
                    SIM.Condition = dr["TransType"].ToString();
                    detailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                // The error only goes to the console output, and the client only sees success
                // false.
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // If the third of five rows has a NULL price, for example, the response holds the
                // two rows built before it, with success false, so callers must check the flag
                // before trusting data.
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns a customer's bills with their due dates as { data, success }, using the same
        /// fetch-then-map pattern as the product search above.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerDueDateChecking(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> detailsList = new List<SalesInvoiceModel>();
            try
            {

                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.CustomerDueDateChecking(SalesInvoiceModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();
                    // Column names differ from the properties: invono becomes BillSlNo and
                    // BillSerId becomes BillSeriesId, both parsed as integers.
                    SIM.BillSlNo = Convert.ToInt32(dr["invono"].ToString());
                    SIM.InvDate = dr["vdate"].ToString();
                    SIM.BillSeriesId = Convert.ToInt32(dr["BillSerId"].ToString());
                    // DueDate and InvDate are kept as the column's ToString text, so their format
                    // follows the server culture rather than a fixed pattern.
                    SIM.DueDate = dr["duedate"].ToString();
                    // The FCtotal column is what fills GrandTotal, so the total sent back is that
                    // column's value.
                    SIM.GrandTotal = Convert.ToDecimal(dr["FCtotal"].ToString());
                    SIM.BillDescription = dr["BillDescription"].ToString();
                    detailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists sales transaction lines that match the posted criteria, with product, customer,
        /// currency, location, salesman and department per row. Unlike most actions here, it
        /// returns the bare list and lets errors propagate.
        /// </summary>
        [HttpPost]
        public ActionResult SalesTransGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> DetailsList = new List<SalesInvoiceModel>();

            try
            {

                DataSet dtDetails = new DataSet();

                dtDetails = SalesInvoiceModels.SalesTransGetandGets(SalesInvoiceModel, dbName);

                foreach (DataRow dr in dtDetails.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();

                    SIM.ProductDescr = dr["ProductDescr"].ToString();
                    SIM.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    SIM.BillDescription = dr["BillDescription"].ToString();
                    SIM.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SIM.InvDate = dr["InvDate"].ToString();
                    // The rate returned as ProdRate comes from the FcProdRate column.
                    SIM.ProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    // CustoName, LocationName and FirstName are the column names behind CustName,
                    // Location and SalesMan below; renaming a column in the query breaks this
                    // mapping at run time with an ArgumentException.
                    SIM.CustName = dr["CustoName"].ToString();
                    SIM.GarageName = dr["GarageName"].ToString();
                    SIM.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    SIM.UnitName = dr["UnitName"].ToString();
                    SIM.CurrencyName = dr["CurrencyName"].ToString();
                    SIM.CustAddress = dr["CustAddress"].ToString();
                    SIM.Location = dr["LocationName"].ToString();
                    SIM.SalesMan = dr["FirstName"].ToString();
                    SIM.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SIM.LPONumber = dr["LPONumber"].ToString();
                    SIM.DeptId = Convert.ToInt32(dr["DepartmentId"].ToString());
                    SIM.DepartmentName = dr["DepartmentName"].ToString();
                   
                    DetailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // The bare throw keeps the original stack trace, and the caller gets the
                // framework's error response instead of a success flag, so a failed row yields no
                // partial list here.
                throw;
            }

            // A JsonResult is built by hand so that MaxJsonLength can be raised above the
            // serializer's default limit, letting long transaction lists serialize.
            // JsonRequestBehavior is left at its default, which denies GET, and that matches the
            // HttpPost attribute.
            return new JsonResult() { Data = DetailsList, MaxJsonLength = 86753090 };
        }

        /// <summary>
        /// Lists delivery-order lines with the same columns, mapping and error handling as
        /// SalesTransGetandGets; only the data method called differs, so the two must be kept in
        /// step if a column changes.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderTransGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> DetailsList = new List<SalesInvoiceModel>();

            try
            {

                DataSet dtDetails = new DataSet();

                // The same column set is expected back as for sales transactions, including
                // FcProdRate and CustoName.
                dtDetails = SalesInvoiceModels.DeliveryOrderTransGetandGets(SalesInvoiceModel, dbName);

                foreach (DataRow dr in dtDetails.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();

                    SIM.ProductDescr = dr["ProductDescr"].ToString();
                    SIM.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    SIM.BillDescription = dr["BillDescription"].ToString();
                    SIM.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SIM.InvDate = dr["InvDate"].ToString();
                    SIM.ProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    SIM.CustName = dr["CustoName"].ToString();
                    SIM.GarageName = dr["GarageName"].ToString();
                    SIM.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    SIM.UnitName = dr["UnitName"].ToString();
                    SIM.CurrencyName = dr["CurrencyName"].ToString();
                    SIM.CustAddress = dr["CustAddress"].ToString();
                    SIM.Location = dr["LocationName"].ToString();
                    SIM.SalesMan = dr["FirstName"].ToString();
                    SIM.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    SIM.LPONumber = dr["LPONumber"].ToString();
                    SIM.DeptId = Convert.ToInt32(dr["DepartmentId"].ToString());
                    SIM.DepartmentName = dr["DepartmentName"].ToString();

                    DetailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }

            // Same raised serialization limit as the sales list, for the same reason.
            return new JsonResult() { Data = DetailsList, MaxJsonLength = 86753090 };
        }

        /// <summary>
        /// Returns IMEI-level sales rows, one per serial number, as { data, success }, with errors
        /// reported through the flag rather than thrown.
        /// </summary>
        [HttpPost]
        public ActionResult IMEISalesTransGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> detailsList = new List<SalesInvoiceModel>();
            try
            {
                DataSet dtIMEIDetails = new DataSet();
                dtIMEIDetails = SalesInvoiceModels.IMEISalesTransGetandGets(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dtIMEIDetails.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();
                    // This query uses its own column names: BillNo, Price, Quantity and
                    // IMEI_Number feed BillSlNo, ProdRate, ProdQty and ImeiNo.
                    SIM.BillSlNo = Convert.ToInt32(dr["BillNo"].ToString());
                    SIM.InvDate = dr["InvDate"].ToString();
                    SIM.ProdRate = Convert.ToDecimal(dr["Price"].ToString());
                    SIM.CustName = dr["CustoName"].ToString();
                    SIM.ProdQty = Convert.ToDecimal(dr["Quantity"].ToString());
                    SIM.UnitName = dr["UnitName"].ToString();
                    SIM.ImeiNo = dr["IMEI_Number"].ToString();
                    detailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns IMEI rows for a popup view as { data, success }; it reads a different column set
        /// from IMEISalesTransGetandGets and adds the bill description and currency.
        /// </summary>
        [HttpPost]
        public ActionResult IMEISalesTransPopup(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> detailsList = new List<SalesInvoiceModel>();
            try
            {
                DataSet dtIMEIDetails = new DataSet();
                dtIMEIDetails = SalesInvoiceModels.IMEISalesTransPopup(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dtIMEIDetails.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM = new SalesInvoiceModel();
                    // Here the columns are BillSlNo, ProdRate and ImeiNo, while Quantity still
                    // feeds ProdQty, so the two IMEI queries are not interchangeable.
                    SIM.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SIM.BillDescription = dr["BillDescription"].ToString();
                    SIM.InvDate = dr["InvDate"].ToString();
                    SIM.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    SIM.CustName = dr["CustoName"].ToString();
                    SIM.ProdQty = Convert.ToDecimal(dr["Quantity"].ToString());
                    SIM.CurrencyName = dr["CurrencyName"].ToString();
                    SIM.ImeiNo = dr["ImeiNo"].ToString();
                    detailsList.Add(SIM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a list of enquiry lines in one call. Each posted line becomes one row of a
        /// DataTable, the whole table goes to the data method, and the returned Status and
        /// EnquiryNo rows come back as { data, success }.
        /// </summary>
        [HttpPost]
        public JsonResult CustomerEnquiryInsertandUpdate(List<CustomerEnquiryModel> CustomerEnquiryModel)
        {
            // One model instance is reused for every line as a staging object and then as the
            // receiver of the save call. Values are pushed into the table on each pass, so reuse
            // does not mix lines, but after the loop it holds the last line's values.
            RENRALIN.Models.CustomerEnquiryModel CustomerEnquiryModels = new RENRALIN.Models.CustomerEnquiryModel();
            DataSet dtQuery = new DataSet();
            DataTable dtData = new DataTable();
            List<RENRALIN.Models.CustomerEnquiryModel> detailsList = new List<RENRALIN.Models.CustomerEnquiryModel>();

            try
            {
                // The order of these 45 names is the column order of the table, and Rows.Add below
                // fills columns by position. Adding, removing or moving a name without changing
                // Rows.Add the same way shifts values into the wrong columns, and a count mismatch
                // makes Rows.Add throw.
                string[] strDtls = { "ProductId", "ProductCode", "ProductDescr", "EnquiryNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc",
                                               "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "CustId",
                                               "CustName", "CustAddress", "InvDate", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "GrandTotal","RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal",
                                               "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "PhoneNumber", "DocNumber", "Subject", "DelFlag","Location"
                                       };
                // The table's columns are built from the names above, so the table shape depends
                // only on this array.
                dtData = Common.CreateTable(strDtls);

                // A null list makes the foreach throw, which is caught and returned as success
                // false with an empty list. An empty list adds no rows, but the save call below
                // still runs with a table that has columns and no rows.
                foreach (var objList in CustomerEnquiryModel)
                {

                    // Each line's header fields such as CustId, totals, Remarks and Location are
                    // copied along with its product fields, so every row carries the header
                    // values.
                    CustomerEnquiryModels.ProductId = objList.ProductId;
                    CustomerEnquiryModels.ProductCode = objList.ProductCode;
                    CustomerEnquiryModels.ProductDescr = objList.ProductDescr;
                    CustomerEnquiryModels.EnquiryNo = objList.EnquiryNo;
                    CustomerEnquiryModels.UnitId = objList.UnitId;
                    CustomerEnquiryModels.UnitName = objList.UnitName;
                    CustomerEnquiryModels.ProdQty = objList.ProdQty;
                    CustomerEnquiryModels.ProdRate = objList.ProdRate;
                    CustomerEnquiryModels.FcProdRate = objList.FcProdRate;
                    CustomerEnquiryModels.ProdDisc = objList.ProdDisc;
                    CustomerEnquiryModels.FcProdDisc = objList.FcProdDisc;
                    CustomerEnquiryModels.TaxableAmount = objList.TaxableAmount;
                    CustomerEnquiryModels.FCTaxableAmount = objList.FCTaxableAmount;
                    CustomerEnquiryModels.TaxId = objList.TaxId;
                    CustomerEnquiryModels.TaxPercent = objList.TaxPercent;
                    CustomerEnquiryModels.TaxAmount = objList.TaxAmount;
                    CustomerEnquiryModels.FCTaxAmount = objList.FCTaxAmount;
                    CustomerEnquiryModels.Amount = objList.Amount;
                    CustomerEnquiryModels.FCAmount = objList.FCAmount;
                    CustomerEnquiryModels.CustId = objList.CustId;
                    CustomerEnquiryModels.CustName = objList.CustName;
                    CustomerEnquiryModels.CustAddress = objList.CustAddress;
                    CustomerEnquiryModels.InvDate = objList.InvDate;
                    CustomerEnquiryModels.SalesManId = objList.SalesManId;
                    CustomerEnquiryModels.AreaId = objList.AreaId;
                    CustomerEnquiryModels.CurrencyId = objList.CurrencyId;
                    CustomerEnquiryModels.CurrencyRate = objList.CurrencyRate;
                    CustomerEnquiryModels.GrandTotal = objList.GrandTotal;
                    CustomerEnquiryModels.RoundGrandTotal = objList.RoundGrandTotal;
                    CustomerEnquiryModels.FCGrandTotal = objList.FCGrandTotal;
                    CustomerEnquiryModels.RoundFCGrandTotal = objList.RoundFCGrandTotal;
                    CustomerEnquiryModels.TotalDiscount= objList.TotalDiscount;
                    CustomerEnquiryModels.FCTotalDiscount = objList.FCTotalDiscount;
                    CustomerEnquiryModels.TotalTaxable = objList.TotalTaxable;
                    CustomerEnquiryModels.FCTotTaxable = objList.FCTotTaxable;
                    CustomerEnquiryModels.TotalTax = objList.TotalTax;
                    CustomerEnquiryModels.FCTotTax = objList.FCTotTax;
                    CustomerEnquiryModels.Remarks = objList.Remarks;
                    CustomerEnquiryModels.DeptId = objList.DeptId;
                    CustomerEnquiryModels.UserId = objList.UserId;
                    CustomerEnquiryModels.PhoneNumber = objList.PhoneNumber;
                    CustomerEnquiryModels.DocNumber = objList.DocNumber;
                    CustomerEnquiryModels.Subject = objList.Subject;
                    CustomerEnquiryModels.DelFlag = objList.DelFlag;
                    CustomerEnquiryModels.Location = objList.Location;

                    // The values are given by position: ProductId fills column 0, ProductCode
                    // column 1, and so on, up to Location in column 44, matching the strDtls order
                    // one to one.
                    dtData.Rows.Add(CustomerEnquiryModels.ProductId, CustomerEnquiryModels.ProductCode, CustomerEnquiryModels.ProductDescr, CustomerEnquiryModels.EnquiryNo, CustomerEnquiryModels.UnitId, CustomerEnquiryModels.UnitName, CustomerEnquiryModels.ProdQty, CustomerEnquiryModels.ProdRate, CustomerEnquiryModels.FcProdRate, CustomerEnquiryModels.ProdDisc,
                                                            CustomerEnquiryModels.FcProdDisc, CustomerEnquiryModels.TaxableAmount, CustomerEnquiryModels.FCTaxableAmount, CustomerEnquiryModels.TaxId, CustomerEnquiryModels.TaxPercent, CustomerEnquiryModels.TaxAmount, CustomerEnquiryModels.FCTaxAmount, CustomerEnquiryModels.Amount, CustomerEnquiryModels.FCAmount, CustomerEnquiryModels.CustId,
                                                            CustomerEnquiryModels.CustName, CustomerEnquiryModels.CustAddress, CustomerEnquiryModels.InvDate, CustomerEnquiryModels.SalesManId, CustomerEnquiryModels.AreaId, CustomerEnquiryModels.CurrencyId, CustomerEnquiryModels.CurrencyRate, CustomerEnquiryModels.GrandTotal, CustomerEnquiryModels.RoundGrandTotal, CustomerEnquiryModels.FCGrandTotal, CustomerEnquiryModels.RoundFCGrandTotal, 
                                                            CustomerEnquiryModels.TotalDiscount, CustomerEnquiryModels.FCTotalDiscount, CustomerEnquiryModels.TotalTaxable, CustomerEnquiryModels.FCTotTaxable, CustomerEnquiryModels.TotalTax, CustomerEnquiryModels.FCTotTax, CustomerEnquiryModels.Remarks, CustomerEnquiryModels.DeptId, CustomerEnquiryModels.UserId, CustomerEnquiryModels.PhoneNumber, CustomerEnquiryModels.DocNumber, CustomerEnquiryModels.Subject, CustomerEnquiryModels.DelFlag, CustomerEnquiryModels.Location);
                }

                // The save runs once for the whole batch after all rows are built, not once per
                // line.
                dtQuery = CustomerEnquiryModels.CustomerEnquiryInsertandUpdate(dtData, dbName);
                // Each result row carries a Status text and an EnquiryNo; the number must be
                // integer text, or the conversion throws and the response becomes success false.
                foreach (DataRow dr in dtQuery.Tables[0].Rows)
                {
                    RENRALIN.Models.CustomerEnquiryModel CEM = new RENRALIN.Models.CustomerEnquiryModel();
                    CEM.Status = dr["Status"].ToString();
                    CEM.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    detailsList.Add(CEM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // Rows read before a failure are still returned, with success false, so a client
                // must not take the EnquiryNo values here as committed.
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Loads the header and product lines of an enquiry as flat rows as { data, success }. Each
        /// row repeats the header fields alongside one product line's fields.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerEnquiryGetandGets(CustomerEnquiryModel CustomerEnquiryModel)
        {
            CustomerEnquiryModel CustomerEnquiryModels = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> detailsList = new List<CustomerEnquiryModel>();

            try
            {

                DataSet ds = new DataSet();

                ds = CustomerEnquiryModels.CustomerEnquiryGetandGets(CustomerEnquiryModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel CEM = new CustomerEnquiryModel();
                    // Every numeric column is parsed from its ToString text, so a NULL in any of
                    // them throws FormatException and ends the call with success false and the
                    // rows built so far.
                    CEM.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    CEM.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    CEM.CustAddress = dr["CustAddress"].ToString();
                    CEM.CustName = dr["CustoName"].ToString();
                    CEM.InvDate = dr["InvDate"].ToString();
                    CEM.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    // Location is stored as an integer here, so the column must hold integer text.
                    CEM.Location = Convert.ToInt32(dr["Location"].ToString());
                    CEM.Salesman = dr["Salesman"].ToString();
                    CEM.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    CEM.AreaName = dr["AreaName"].ToString();
                    CEM.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    CEM.CurrencyName = dr["CurrencyName"].ToString();
                    CEM.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    CEM.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    CEM.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    CEM.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    CEM.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    CEM.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    CEM.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    CEM.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    CEM.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    CEM.Remarks = dr["Remarks"].ToString();
                    CEM.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    CEM.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    CEM.PhoneNumber = dr["PhoneNumber"].ToString();
                    CEM.DocNumber = dr["DocNumber"].ToString();
                    CEM.Subject = dr["Subject"].ToString();
                    CEM.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    CEM.ProductCode = dr["ProductCode"].ToString();
                    CEM.ProductDescr = dr["ProductDescr"].ToString();
                    CEM.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    // ProdQty is parsed with Convert.ToInt32, so a quantity text with a decimal
                    // point, such as "2.50", throws rather than being rounded.
                    CEM.ProdQty = Convert.ToInt32(dr["ProdQty"].ToString());
                    CEM.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    CEM.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    CEM.ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString());
                    CEM.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    CEM.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    CEM.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    CEM.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    CEM.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    CEM.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    CEM.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    CEM.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    CEM.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());


                    detailsList.Add(CEM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // Failure returns the partial list with success false, like the other wrapped
                // actions.
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists enquiry numbers with date and customer for a search box. It returns the list
        /// itself, not a { data, success } wrapper, and rethrows on error, so a caller gets either
        /// a plain array or an error response.
        /// </summary>
        [HttpPost]
        public ActionResult EnquiryNoSearch(CustomerEnquiryModel CustomerEnquiryModel)
        {
            CustomerEnquiryModel CustomerEnquiryModels = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> detailsList = new List<CustomerEnquiryModel>();
            try
            {

                DataSet ds = new DataSet();

                ds = CustomerEnquiryModels.EnquiryNoSearch(CustomerEnquiryModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel CEM = new CustomerEnquiryModel();

                    // Only four fields per row are filled; every other property keeps its default
                    // value in the JSON.
                    CEM.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    CEM.InvDate = dr["InvDate"].ToString();
                    CEM.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    CEM.CustName = dr["CustoName"].ToString();
                  
                    detailsList.Add(CEM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }
            // The list is serialized as a plain JSON array.
            return Json(detailsList, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns enquiry headers for building a quotation, as { data, success }. It reads no
        /// product or line columns, and of the foreign-currency totals only FCGrandTotal is read.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEnquiryGets(CustomerEnquiryModel CustomerEnquiryModel)
        {
            CustomerEnquiryModel CustomerEnquiryModels = new CustomerEnquiryModel();
            List<CustomerEnquiryModel> detailsList = new List<CustomerEnquiryModel>();

            try
            {

                DataSet ds = new DataSet();

                ds = CustomerEnquiryModels.QuotationEnquiryGets(CustomerEnquiryModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerEnquiryModel CEM = new CustomerEnquiryModel();
                    CEM.EnquiryNo = Convert.ToInt32(dr["EnquiryNo"].ToString());
                    CEM.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    CEM.CustAddress = dr["CustAddress"].ToString();
                    CEM.CustName = dr["CustoName"].ToString();
                    CEM.InvDate = dr["InvDate"].ToString();
                    CEM.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    CEM.Salesman = dr["Salesman"].ToString();
                    CEM.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    CEM.AreaName = dr["AreaName"].ToString();
                    CEM.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    CEM.CurrencyName = dr["CurrencyName"].ToString();
                    CEM.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    CEM.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    CEM.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    CEM.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    CEM.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    CEM.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    CEM.Remarks = dr["Remarks"].ToString();
                    CEM.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    CEM.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    CEM.PhoneNumber = dr["PhoneNumber"].ToString();
                    CEM.DocNumber = dr["DocNumber"].ToString();
                    CEM.Subject = dr["Subject"].ToString();
                    // Location is parsed as an integer, like in CustomerEnquiryGetandGets.
                    CEM.Location = Convert.ToInt32(dr["Location"].ToString());

                    detailsList.Add(CEM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // A failure gives the partial list and success false.
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Deletes a quotation through its data method and returns the resulting status rows as {
        /// data, success }.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryDelete(QuotationEntryModel QuotationEntryModel)
        {
            QuotationEntryModel QuotationEntryModels = new QuotationEntryModel();
            List<QuotationEntryModel> detailsList = new List<QuotationEntryModel>();
            try
            {
                DataSet ds = new DataSet();
                // The posted model is the delete criteria; the fresh instance only serves as the
                // receiver for the call.
                ds = QuotationEntryModels.QuotationEntryDelete(QuotationEntryModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    QuotationEntryModel QEM = new QuotationEntryModel();
                    // The same Status column feeds both fields. QuotationNo gets it parsed as an
                    // integer, so any Status text that is not integer text throws and the response
                    // becomes success false.
                    QEM.QuotationNo = Convert.ToInt32(dr["Status"].ToString());
                    QEM.Status = dr["Status"].ToString();
                    detailsList.Add(QEM);
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { data = detailsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // On success, data holds one entry per result row, each with QuotationNo and Status
            // from the same column.
            return Json(new { data = detailsList, success = true }, JsonRequestBehavior.AllowGet);


        }

    }


}
