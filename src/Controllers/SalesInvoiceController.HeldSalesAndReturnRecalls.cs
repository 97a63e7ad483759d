/*
 * Exposes POST endpoints of the sales invoice controller that pass held sales lines, product
 * lookups, invoice and sales-return recalls and a dashboard list between the browser and the model
 * layer. Each action takes a model bound from the request and hands it, with dbName, to the method
 * of the same name on a fresh SalesInvoiceModel, ItemMasterModel or SalesReturnModel. Only the
 * first table of the returned DataSet is read. Each of its rows is copied column by column into a
 * new model object, with numeric columns converted through their string form, and the resulting
 * list is sent back as JSON. The actions fail in two ways: some wrap the list as data with a
 * success flag and report false on any exception, while others log and rethrow so the request
 * fails outright.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;
using System.Data;

namespace RENRALIN.Controllers

{
    public partial class SalesInvoiceController : Controller
    {

        #region PHARMA_CUSTOMER_PENDING_ORDER_BOUNCING

        /// <summary>
        /// Saves a batch of bounced order lines. The posted list is flattened into a ten-column
        /// DataTable and sent to the model in a single call, and the Status column of each returned
        /// row is sent back. Any exception returns success false with whatever statuses were
        /// collected by then. A null list, for example, throws at the foreach before any status is
        /// added, so the client gets an empty data array with success false.
        /// </summary>
        [HttpPost]
        public JsonResult OrderBouncingInsert(List<SalesInvoiceModel> SalesInvoiceModel)
        {

            // One scratch model is reused for every input item, and after the loop it is also the
            // instance whose OrderBouncingInsert is called. Reusing it does not mix items, because
            // each item's values are copied into a new table row before the next item overwrites
            // them.
            RENRALIN.Models.SalesInvoiceModel SalesInvoiceModel1 = new RENRALIN.Models.SalesInvoiceModel();

            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            // Declared before the try so that the catch can still return the statuses gathered so
            // far.
            List<RENRALIN.Models.SalesInvoiceModel> statusList = new List<RENRALIN.Models.SalesInvoiceModel>();
            try
            {
                // Rows are added by position below, so the order of these names must match the
                // argument order of dt.Rows.Add. Adding or moving a column means changing both
                // places. These column names are what the model method receives.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "Remarks", "ProdQty", "UserId", "DeptId", "Location", "CustId", "CustName" });

                foreach (RENRALIN.Models.SalesInvoiceModel item in SalesInvoiceModel)
                {
                    SalesInvoiceModel1.ProductId = item.ProductId;
                    SalesInvoiceModel1.ProductCode = item.ProductCode;
                    SalesInvoiceModel1.ProductDescr = item.ProductDescr;
                    SalesInvoiceModel1.Remarks = item.Remarks;
                    SalesInvoiceModel1.ProdQty = item.ProdQty;
                    SalesInvoiceModel1.UserId = item.UserId;
                    SalesInvoiceModel1.DeptId = item.DeptId;
                    SalesInvoiceModel1.Location = item.Location;
                    SalesInvoiceModel1.CustId = item.CustId;
                    SalesInvoiceModel1.CustName = item.CustName;

                    // ProductId lands in the first column and CustName in the tenth. An empty
                    // input list produces an empty table, and that table is still passed to the
                    // model.
                    dt.Rows.Add(SalesInvoiceModel1.ProductId, SalesInvoiceModel1.ProductCode, SalesInvoiceModel1.ProductDescr, SalesInvoiceModel1.Remarks, SalesInvoiceModel1.ProdQty, SalesInvoiceModel1.UserId, SalesInvoiceModel1.DeptId, SalesInvoiceModel1.Location, SalesInvoiceModel1.CustId, SalesInvoiceModel1.CustName);
                }

                // The whole batch goes to the model in one call, and dbName is passed through
                // unchanged.
                ds = SalesInvoiceModel1.OrderBouncingInsert(dt, dbName);

                // Only Tables[0] is read. If the model returns a DataSet with no tables, this
                // index throws and the catch returns success false.
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel Save = new RENRALIN.Models.SalesInvoiceModel();
                    Save.Status = dataRow["Status"].ToString();
                    statusList.Add(Save);
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console only. The caller sees just the false
                // flag and never the message.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = statusList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = statusList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Loads the lines a customer left unsaved earlier so the page can restore them. The posted
        /// model is passed whole to the model method as its input, and each result row becomes a
        /// fully populated line item. Unlike the wrapped actions, this one returns a bare JSON
        /// array and lets exceptions escape after logging them.
        /// </summary>
        [HttpPost]
        public ActionResult PrevoiusUnsavedProductofCustomer(SalesInvoiceModel SalesInvoiceModel)
        {
            // This fresh instance exists only to call the model method. The posted
            // SalesInvoiceModel is the one that carries the request's values.
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> displaydetails = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.PrevoiusUnsavedProductofCustomer(SalesInvoiceModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SalesInvoiceModel1 = new SalesInvoiceModel();

                    // Numeric columns are read through ToString and Convert. A DBNull value
                    // becomes an empty string, which Convert.ToInt32 and Convert.ToDecimal reject
                    // with a FormatException. Every numeric column here must therefore hold a
                    // value in every row, or the whole request fails.
                    SalesInvoiceModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesInvoiceModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    SalesInvoiceModel1.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    SalesInvoiceModel1.CustName = dataRow["CustName"].ToString();

                    // The result columns are spelled CurncyId and CurncyRate while the properties
                    // are CurrencyId and CurrencyRate. If a column name is missing from the
                    // result, the DataRow indexer throws an ArgumentException.
                    SalesInvoiceModel1.CurrencyId = Convert.ToInt32(dataRow["CurncyId"].ToString());
                    SalesInvoiceModel1.CurrencyRate = Convert.ToDecimal(dataRow["CurncyRate"].ToString());
                    SalesInvoiceModel1.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    SalesInvoiceModel1.UserId = Convert.ToInt32(dataRow["UserId"].ToString());

                    SalesInvoiceModel1.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    SalesInvoiceModel1.ProductCode = dataRow["ProductCode"].ToString();
                    SalesInvoiceModel1.ProductDescr = dataRow["ProductDescr"].ToString();

                    SalesInvoiceModel1.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    SalesInvoiceModel1.UnitName = dataRow["UnitName"].ToString();
                    SalesInvoiceModel1.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());

                    SalesInvoiceModel1.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    SalesInvoiceModel1.FcProdRate = Convert.ToDecimal(dataRow["FcProdRate"].ToString());

                    SalesInvoiceModel1.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    SalesInvoiceModel1.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());

                    SalesInvoiceModel1.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    SalesInvoiceModel1.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    SalesInvoiceModel1.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    SalesInvoiceModel1.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());

                    SalesInvoiceModel1.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    SalesInvoiceModel1.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());

                    SalesInvoiceModel1.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    SalesInvoiceModel1.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());

                    SalesInvoiceModel1.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    SalesInvoiceModel1.AvgCost = Convert.ToDecimal(dataRow["AvgCost"].ToString());
                    SalesInvoiceModel1.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    SalesInvoiceModel1.DeliveryOrderNo = Convert.ToInt32(dataRow["DeliveryOrderNo"].ToString());
                    // Column and property names differ here (SoSubId into SOSubId, DoSubId into
                    // DOrdSubId). The names inside the brackets are the ones the result must
                    // contain.
                    SalesInvoiceModel1.SOSubId = Convert.ToInt32(dataRow["SoSubId"].ToString());
                    SalesInvoiceModel1.DOrdSubId = Convert.ToInt32(dataRow["DoSubId"].ToString());
                    SalesInvoiceModel1.Otherdescription = dataRow["Otherdescription"].ToString();
                    SalesInvoiceModel1.LOTNo = dataRow["LOTNo"].ToString();
                    // The Stock_Qty column fills stocktotloseqty for each restored line.
                    SalesInvoiceModel1.stocktotloseqty = Convert.ToDecimal(dataRow["Stock_Qty"].ToString());

                    SalesInvoiceModel1.PdtCashAdvance = Convert.ToDecimal(dataRow["PdtCashAdvance"].ToString());

                    // The eight columns BinA to BinH are copied as text into Bin_A to Bin_H. Text
                    // columns never throw on DBNull; they simply become empty strings.
                    SalesInvoiceModel1.Bin_A = dataRow["BinA"].ToString();
                    SalesInvoiceModel1.Bin_B = dataRow["BinB"].ToString();
                    SalesInvoiceModel1.Bin_C = dataRow["BinC"].ToString();
                    SalesInvoiceModel1.Bin_D = dataRow["BinD"].ToString();
                    SalesInvoiceModel1.Bin_E = dataRow["BinE"].ToString();
                    SalesInvoiceModel1.Bin_F = dataRow["BinF"].ToString();
                    SalesInvoiceModel1.Bin_G = dataRow["BinG"].ToString();
                    SalesInvoiceModel1.Bin_H = dataRow["BinH"].ToString();
                    // The BelowCostFlag column is sent to the client in JobNumber. It must be a
                    // whole number, because Convert.ToInt32 rejects a string such as 1.5 with a
                    // FormatException.
                    SalesInvoiceModel1.JobNumber = Convert.ToInt32(dataRow["BelowCostFlag"].ToString());


                    displaydetails.Add(SalesInvoiceModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A bare throw keeps the original stack trace. The exception therefore reaches
                // ASP.NET, and the client gets an error response instead of a JSON body.
                throw;
            }
            return Json(displaydetails, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Removes held sales lines through the model, using the posted model as input. It returns
        /// the Status text of each result row as a bare array, and an empty array means the model
        /// returned no status rows.
        /// </summary>
        [HttpPost]
        public ActionResult TemporarySalesDelete(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();

            List<SalesInvoiceModel> displaydetails = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.TemporarySalesDelete(SalesInvoiceModel, dbName);

                // Each returned row contributes only its Status column; any other columns are
                // ignored.
                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SalesInvoiceModel1 = new SalesInvoiceModel();

                    SalesInvoiceModel1.Status = dataRow["Status"].ToString();
                    displaydetails.Add(SalesInvoiceModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(displaydetails, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Product search for the sales screen. It returns only id, code and description for each
        /// match, which keeps the response small for lookup lists. ItemId must parse as an integer
        /// in every row, or the request fails after logging.
        /// </summary>
        [HttpPost]
        public ActionResult ItemCodeSearchSales(ItemMasterModel ItemMasterModel)
        {

            ItemMasterModel ItemMasterModels = new ItemMasterModel();
            List<ItemMasterModel> displaydetails = new List<ItemMasterModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = ItemMasterModels.ItemCodeSearchSales(ItemMasterModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    ItemMasterModel ItemMasterModel1 = new ItemMasterModel();

                    ItemMasterModel1.ItemId = Convert.ToInt32(dataRow["ItemId"].ToString());
                    ItemMasterModel1.ItemCode = dataRow["ItemCode"].ToString();
                    ItemMasterModel1.Description = dataRow["Description"].ToString();

                    displaydetails.Add(ItemMasterModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(displaydetails, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Fetches detailed product rows for the posted item model: unit, tax, selling price,
        /// stock, average cost, bins and a flag. It returns a bare array and rethrows on failure.
        /// </summary>
        [HttpPost]
        public ActionResult AutoMobileProductDetailsSearch(ItemMasterModel ItemMasterModel)
        {

            ItemMasterModel ItemMasterModels = new ItemMasterModel();
            List<ItemMasterModel> displaydetails = new List<ItemMasterModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = ItemMasterModels.AutoMobileProductDetailsSearch(ItemMasterModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    ItemMasterModel ItemMasterModel1 = new ItemMasterModel();

                    ItemMasterModel1.ItemId = Convert.ToInt32(dataRow["ItemId"].ToString());
                    ItemMasterModel1.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    ItemMasterModel1.UnitName = dataRow["UnitName"].ToString();
                    ItemMasterModel1.VatId = Convert.ToInt32(dataRow["VatId"].ToString());
                    // The TaxRate column feeds VatPer, while VatId is read from its own column in
                    // the same row.
                    ItemMasterModel1.VatPer = Convert.ToDecimal(dataRow["TaxRate"].ToString());
                    ItemMasterModel1.ItemCode = dataRow["ItemCode"].ToString();
                    ItemMasterModel1.Description = dataRow["Description"].ToString();
                    ItemMasterModel1.SellingPrice = Convert.ToDecimal(dataRow["SellingPrice"].ToString());
                    // Two stock columns are kept apart: Stock_TotLoseQty goes to stocktotloseqty
                    // and Stock_Qty goes to TotQty.
                    ItemMasterModel1.stocktotloseqty = Convert.ToDecimal(dataRow["Stock_TotLoseQty"].ToString());
                    ItemMasterModel1.TotQty = Convert.ToDecimal(dataRow["Stock_Qty"].ToString());
                    ItemMasterModel1.AvgCost = Convert.ToDecimal(dataRow["AvgCost"].ToString());
                    // Quantity is parsed as Int32 into OpeningQty, unlike the decimal stock fields
                    // above. A fractional value such as 2.5 therefore throws and fails the whole
                    // request.
                    ItemMasterModel1.OpeningQty = Convert.ToInt32(dataRow["Quantity"].ToString());
                    ItemMasterModel1.Bin_A = dataRow["BinA"].ToString();
                    ItemMasterModel1.Bin_B = dataRow["BinB"].ToString();
                    ItemMasterModel1.Bin_C = dataRow["BinC"].ToString();
                    ItemMasterModel1.Bin_D = dataRow["BinD"].ToString();
                    ItemMasterModel1.Bin_E = dataRow["BinE"].ToString();
                    ItemMasterModel1.Bin_F = dataRow["BinF"].ToString();
                    ItemMasterModel1.Bin_G = dataRow["BinG"].ToString();
                    ItemMasterModel1.Bin_H = dataRow["BinH"].ToString();
                    // BelowCostFlag is returned in MultiPriceId here, whereas
                    // PrevoiusUnsavedProductofCustomer puts the same column in JobNumber. Client
                    // code has to read whichever property the calling action uses.
                    ItemMasterModel1.MultiPriceId = Convert.ToInt32(dataRow["BelowCostFlag"].ToString());




                    displaydetails.Add(ItemMasterModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(displaydetails, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Recalls invoice header rows for a sales return: bill series and number, payment type,
        /// customer, dates, location, salesman, area, currency, totals and job fields. Errors are
        /// turned into success false, and data then holds the rows converted before the failing
        /// one. For example, if the third row has an empty CustId, data holds two headers.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceRecallSalesreturn(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> displaydetails = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.SalesInvoiceRecallSalesreturn(SalesInvoiceModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SalesInvoiceModel1 = new SalesInvoiceModel();

                    SalesInvoiceModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesInvoiceModel1.BillDescription = dataRow["BillDescription"].ToString();
                    SalesInvoiceModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    SalesInvoiceModel1.PayType = dataRow["PayType"].ToString();
                    SalesInvoiceModel1.LPONumber = dataRow["LPONumber"].ToString();
                    SalesInvoiceModel1.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    SalesInvoiceModel1.CustAddress = dataRow["CustAddress"].ToString();
                    // The customer name comes from the CustoName column, not CustName.
                    SalesInvoiceModel1.CustName = dataRow["CustoName"].ToString();
                    // InvDate and DueDate are copied as the text of the column value rather than
                    // as JSON dates. Whatever format that text has is what the client receives.
                    SalesInvoiceModel1.InvDate = dataRow["InvDate"].ToString();
                    SalesInvoiceModel1.InvTerms = dataRow["InvTerms"].ToString();
                    SalesInvoiceModel1.DueDate = dataRow["DueDate"].ToString();
                    SalesInvoiceModel1.LocId = Convert.ToInt32(dataRow["LocId"].ToString());
                    SalesInvoiceModel1.Location = dataRow["LocationName"].ToString();
                    SalesInvoiceModel1.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    // The salesman name comes from FirstName and the area name from the generic
                    // Name column, so the result must use exactly these column names.
                    SalesInvoiceModel1.SalesMan = dataRow["FirstName"].ToString();
                    SalesInvoiceModel1.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    SalesInvoiceModel1.AreaName = dataRow["Name"].ToString();
                    SalesInvoiceModel1.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    SalesInvoiceModel1.CurrencyName = dataRow["CurrencyName"].ToString();
                    SalesInvoiceModel1.CurrencyRate = Convert.ToDecimal(dataRow["CurrencyRate"].ToString());

                    SalesInvoiceModel1.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    SalesInvoiceModel1.FCGrandTotal = Convert.ToDecimal(dataRow["FCGrandTotal"].ToString());

                    SalesInvoiceModel1.TotalDiscount = Convert.ToDecimal(dataRow["TotalDiscount"].ToString());

                    SalesInvoiceModel1.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());

                    SalesInvoiceModel1.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());

                    SalesInvoiceModel1.Remarks = dataRow["Remarks"].ToString();
                    SalesInvoiceModel1.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    SalesInvoiceModel1.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    SalesInvoiceModel1.JobCode = dataRow["JobCode"].ToString();
                    SalesInvoiceModel1.JobNumber = Convert.ToInt32(dataRow["JobNumber"].ToString());

                    displaydetails.Add(SalesInvoiceModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The catch returns the partly filled list together with success false, so the
                // client must check the flag before trusting data.
                return Json(new { data = displaydetails, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = displaydetails, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Loads one sales invoice in detail for a return. Each row carries header fields, such as
        /// SalesMainId, customer and GrandTotal, alongside line fields, such as SalesSubId,
        /// product, ProdQty and rates, and all of them are copied into one model per row. The
        /// result is wrapped with a success flag. Any missing or non-numeric column turns the
        /// response into success false with the rows read before it.
        /// </summary>
        [HttpPost]
        public ActionResult SalesGetandGetsSalesretun(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();

            List<SalesInvoiceModel> displaydetails = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.SalesGetandGetsSalesretun(SalesInvoiceModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SalesInvoiceModel1 = new SalesInvoiceModel();
                    SalesInvoiceModel1.SalesMainId = Convert.ToInt32(dataRow["SalesMainId"].ToString());
                    SalesInvoiceModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesInvoiceModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    SalesInvoiceModel1.PayType = dataRow["PayType"].ToString();
                    SalesInvoiceModel1.LPONumber = dataRow["LPONumber"].ToString();
                    SalesInvoiceModel1.CustId = Convert.ToInt32(dataRow["CustId"].ToString());
                    SalesInvoiceModel1.CustAddress = dataRow["CustAddress"].ToString();
                    SalesInvoiceModel1.CustName = dataRow["CustoName"].ToString();
                    SalesInvoiceModel1.InvDate = dataRow["InvDate"].ToString();
                    SalesInvoiceModel1.InvTerms = dataRow["InvTerms"].ToString();
                    SalesInvoiceModel1.DueDate = dataRow["DueDate"].ToString();
                    SalesInvoiceModel1.LocId = Convert.ToInt32(dataRow["LocId"].ToString());
                    SalesInvoiceModel1.SalesManId = Convert.ToInt32(dataRow["SalesManId"].ToString());
                    SalesInvoiceModel1.AreaId = Convert.ToInt32(dataRow["AreaId"].ToString());
                    SalesInvoiceModel1.CurrencyId = Convert.ToInt32(dataRow["CurrencyId"].ToString());
                    SalesInvoiceModel1.CurrencyRate = Convert.ToDecimal(dataRow["CurrencyRate"].ToString());
                    SalesInvoiceModel1.JobCode = dataRow["JobCode"].ToString();
                    // Each total comes with an FC counterpart column, and both must parse as
                    // decimals.
                    SalesInvoiceModel1.GrandTotal = Convert.ToDecimal(dataRow["GrandTotal"].ToString());
                    SalesInvoiceModel1.FCGrandTotal = Convert.ToDecimal(dataRow["FCGrandTotal"].ToString());
                    SalesInvoiceModel1.TotalDiscount = Convert.ToDecimal(dataRow["TotalDiscount"].ToString());
                    SalesInvoiceModel1.FCTotalDiscount = Convert.ToDecimal(dataRow["FCTotalDiscount"].ToString());
                    SalesInvoiceModel1.TotalTaxable = Convert.ToDecimal(dataRow["TotalTaxable"].ToString());
                    SalesInvoiceModel1.FCTotTaxable = Convert.ToDecimal(dataRow["FCTotTaxable"].ToString());
                    SalesInvoiceModel1.TotalTax = Convert.ToDecimal(dataRow["TotalTax"].ToString());
                    SalesInvoiceModel1.FCTotTax = Convert.ToDecimal(dataRow["FCTotTax"].ToString());
                    SalesInvoiceModel1.Remarks = dataRow["Remarks"].ToString();
                    SalesInvoiceModel1.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    SalesInvoiceModel1.DepartmentName = dataRow["DepartmentName"].ToString();
                    SalesInvoiceModel1.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    SalesInvoiceModel1.SalesSubId = Convert.ToInt32(dataRow["SalesSubId"].ToString());
                    SalesInvoiceModel1.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    SalesInvoiceModel1.ProductCode = dataRow["ProductCode"].ToString();
                    SalesInvoiceModel1.ProductDescr = dataRow["ProductDescr"].ToString();
                    SalesInvoiceModel1.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    SalesInvoiceModel1.UnitName = dataRow["UnitName"].ToString();
                    SalesInvoiceModel1.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());
                    SalesInvoiceModel1.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    SalesInvoiceModel1.FcProdRate = Convert.ToDecimal(dataRow["FcProdRate"].ToString());
                    SalesInvoiceModel1.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    SalesInvoiceModel1.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());
                    SalesInvoiceModel1.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    SalesInvoiceModel1.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    SalesInvoiceModel1.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    SalesInvoiceModel1.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());
                    SalesInvoiceModel1.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    SalesInvoiceModel1.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());
                    SalesInvoiceModel1.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    SalesInvoiceModel1.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());
                    SalesInvoiceModel1.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    SalesInvoiceModel1.JobNumber = Convert.ToInt32(dataRow["JobNumber"].ToString());
                    SalesInvoiceModel1.BillDiscount = Convert.ToDecimal(dataRow["BillDiscount"].ToString());
                    SalesInvoiceModel1.FcBillDiscount = Convert.ToDecimal(dataRow["FcBillDiscount"].ToString());
                    SalesInvoiceModel1.TotalCost = Convert.ToDecimal(dataRow["TotalCost"].ToString());
                    SalesInvoiceModel1.AvgCost = Convert.ToDecimal(dataRow["AvgCost"].ToString());
                    // LocationName fills LocnName here, while SalesInvoiceRecallSalesreturn puts
                    // the same column in Location.
                    SalesInvoiceModel1.LocnName = dataRow["LocationName"].ToString();
                    SalesInvoiceModel1.SalesMan = dataRow["SalesMan"].ToString();
                    SalesInvoiceModel1.UserName = dataRow["UserName"].ToString();

                    SalesInvoiceModel1.OrderNo = Convert.ToInt32(dataRow["OrderNo"].ToString());
                    SalesInvoiceModel1.DeliveryOrderNo = Convert.ToInt32(dataRow["DeliveryOrderNo"].ToString());
                    SalesInvoiceModel1.SOSubId = Convert.ToInt32(dataRow["SoSubId"].ToString());
                    SalesInvoiceModel1.DOrdSubId = Convert.ToInt32(dataRow["DoSubId"].ToString());
                    // Rounded totals are read from their own columns and are not computed in this
                    // action.
                    SalesInvoiceModel1.RoundGrandTotal = Convert.ToDecimal(dataRow["RoundGrandTotal"].ToString());
                    SalesInvoiceModel1.RoundFCGrandTotal = Convert.ToDecimal(dataRow["RoundFCGrandTotal"].ToString());
                    SalesInvoiceModel1.Otherdescription = dataRow["Otherdescription"].ToString();
                    SalesInvoiceModel1.ImeiNo = dataRow["ImeiNo"].ToString();

                    // The columns hsncode, width and length are lower-case in the lookup. DataRow
                    // name lookup falls back to a case-insensitive match when no two columns
                    // differ only by case, so these still resolve if the result spells them
                    // differently.
                    SalesInvoiceModel1.HSNCode = dataRow["hsncode"].ToString();
                    SalesInvoiceModel1.Width = Convert.ToDecimal(dataRow["width"].ToString());
                    SalesInvoiceModel1.Length = Convert.ToDecimal(dataRow["length"].ToString());
                    SalesInvoiceModel1.CashAdvance = Convert.ToDecimal(dataRow["CashAdvance"].ToString());

                    SalesInvoiceModel1.DesignRate = Convert.ToDecimal(dataRow["DesignRate"].ToString());
                    SalesInvoiceModel1.TrnNumber = dataRow["TRNNumber"].ToString();
                    SalesInvoiceModel1.PdtCashAdvance = Convert.ToDecimal(dataRow["PdtCashAdvance"].ToString());
                    SalesInvoiceModel1.LOTNo = dataRow["LOTNo"].ToString();
                    SalesInvoiceModel1.PhoneNumber = dataRow["PhoneNumber"].ToString();
                    SalesInvoiceModel1.ExcessAmt = Convert.ToDecimal(dataRow["ExcessAmt"].ToString());

                    SalesInvoiceModel1.Bin_A = dataRow["BinA"].ToString();
                    SalesInvoiceModel1.Bin_B = dataRow["BinB"].ToString();
                    SalesInvoiceModel1.Bin_C = dataRow["BinC"].ToString();
                    SalesInvoiceModel1.Bin_D = dataRow["BinD"].ToString();
                    SalesInvoiceModel1.Bin_E = dataRow["BinE"].ToString();
                    SalesInvoiceModel1.Bin_F = dataRow["BinF"].ToString();
                    SalesInvoiceModel1.Bin_G = dataRow["BinG"].ToString();
                    SalesInvoiceModel1.Bin_H = dataRow["BinH"].ToString();
                    // CreditLimit and Status are per-row columns too, and they travel with every
                    // element.
                    SalesInvoiceModel1.CreditLimit = Convert.ToDecimal(dataRow["CreditLimit"].ToString());
                    SalesInvoiceModel1.Status = dataRow["Status"].ToString();



                    displaydetails.Add(SalesInvoiceModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // As in the other wrapped actions, a failure returns the rows already converted
                // together with success false.
                return Json(new { data = displaydetails, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = displaydetails, success = true }, JsonRequestBehavior.AllowGet);

        }



        /// <summary>
        /// Lists the product lines that can be returned for an invoice: quantities, rates,
        /// discounts, tax, cost and lot for each line, wrapped with a success flag.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceGetProductsSalesReturn(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModels = new SalesInvoiceModel();
            List<SalesInvoiceModel> displaydetails = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesInvoiceModels.SalesInvoiceGetProductsSalesReturn(SalesInvoiceModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SalesInvoiceModel1 = new SalesInvoiceModel();

                    SalesInvoiceModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesInvoiceModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    SalesInvoiceModel1.BillDescription = dataRow["BillDescription"].ToString();
                    SalesInvoiceModel1.ProductId = Convert.ToInt32(dataRow["ProductId"].ToString());
                    SalesInvoiceModel1.ProductCode = dataRow["ProductCode"].ToString();
                    SalesInvoiceModel1.ProductDescr = dataRow["ProductDescr"].ToString();
                    SalesInvoiceModel1.UnitName = dataRow["UnitName"].ToString();
                    SalesInvoiceModel1.UnitId = Convert.ToInt32(dataRow["UnitId"].ToString());
                    SalesInvoiceModel1.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    SalesInvoiceModel1.ProdQty = Convert.ToDecimal(dataRow["ProdQty"].ToString());
                    SalesInvoiceModel1.ProdRate = Convert.ToDecimal(dataRow["ProdRate"].ToString());
                    SalesInvoiceModel1.FcProdRate = Convert.ToDecimal(dataRow["FcProdRate"].ToString());
                    SalesInvoiceModel1.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    SalesInvoiceModel1.FcProdDisc = Convert.ToDecimal(dataRow["FcProdDisc"].ToString());
                    SalesInvoiceModel1.TaxId = Convert.ToInt32(dataRow["TaxId"].ToString());
                    SalesInvoiceModel1.TaxPercent = Convert.ToDecimal(dataRow["TaxPercent"].ToString());
                    SalesInvoiceModel1.TaxableAmount = Convert.ToDecimal(dataRow["TaxableAmount"].ToString());
                    SalesInvoiceModel1.FCTaxableAmount = Convert.ToDecimal(dataRow["FCTaxableAmount"].ToString());
                    SalesInvoiceModel1.ProdDisc = Convert.ToDecimal(dataRow["ProdDisc"].ToString());
                    SalesInvoiceModel1.TaxAmount = Convert.ToDecimal(dataRow["TaxAmount"].ToString());
                    SalesInvoiceModel1.FCTaxAmount = Convert.ToDecimal(dataRow["FCTaxAmount"].ToString());
                    SalesInvoiceModel1.Amount = Convert.ToDecimal(dataRow["Amount"].ToString());
                    SalesInvoiceModel1.FCAmount = Convert.ToDecimal(dataRow["FCAmount"].ToString());
                    SalesInvoiceModel1.LocnId = Convert.ToInt32(dataRow["LocnId"].ToString());
                    SalesInvoiceModel1.AvgCost = Convert.ToDecimal(dataRow["AvgCost"].ToString());
                    SalesInvoiceModel1.LOTNo = dataRow["LOTNo"].ToString();

                    // On this endpoint TotalDiscount holds the PdtCashAdvance column and
                    // BillDiscount holds the bildisc column. Client code reading these properties
                    // gets those columns' values.
                    SalesInvoiceModel1.TotalDiscount = Convert.ToDecimal(dataRow["PdtCashAdvance"].ToString());
                    SalesInvoiceModel1.BillDiscount = Convert.ToDecimal(dataRow["bildisc"].ToString());
                    // SalesSubId is set for each line. It is the only per-line id in this result
                    // besides ProductId.
                    SalesInvoiceModel1.SalesSubId = Convert.ToInt32(dataRow["SalesSubId"].ToString());
                    displaydetails.Add(SalesInvoiceModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = displaydetails, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = displaydetails, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Cancels a sales return through SalesReturnModel. It echoes the bill series, bill number
        /// and Status of each returned row, so each status can be matched to its bill. A failure
        /// returns success false with the rows read so far.
        /// </summary>
        [HttpPost]
        public ActionResult SalesReturnCancel(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel SalesReturnModels = new SalesReturnModel();
            List<SalesReturnModel> displaydetails = new List<SalesReturnModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesReturnModels.SalesReturnCancel(SalesReturnModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesReturnModel SalesReturnModel1 = new SalesReturnModel();

                    SalesReturnModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesReturnModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    SalesReturnModel1.Status = dataRow["Status"].ToString();
                    displaydetails.Add(SalesReturnModel1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = displaydetails, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = displaydetails, success = true }, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Lists sales-return documents for a dashboard: bill identity, date, customer, location,
        /// department, user and a Print value for each row.
        /// </summary>
        [HttpPost]
        public ActionResult PH_Dashboard(SalesReturnModel SalesReturnModel)
        {

            SalesReturnModel SalesReturnModels = new SalesReturnModel();
            List<SalesReturnModel> displaydetails = new List<SalesReturnModel>();

            try
            {
                DataSet ds = new DataSet();

                ds = SalesReturnModels.PH_Dashboard(SalesReturnModel, dbName);

                foreach (DataRow dataRow in ds.Tables[0].Rows)
                {
                    SalesReturnModel SalesReturnModel1 = new SalesReturnModel();

                    SalesReturnModel1.BillSeriesId = Convert.ToInt32(dataRow["BillSeriesId"].ToString());
                    SalesReturnModel1.BillDescription = dataRow["BillDescription"].ToString();
                    SalesReturnModel1.BillSlNo = Convert.ToInt32(dataRow["BillSlNo"].ToString());
                    
                    SalesReturnModel1.InvDate  = dataRow["InvDate"].ToString();
                    SalesReturnModel1.CustName = dataRow["CustoName"].ToString();
                    SalesReturnModel1.CustAddress = dataRow["CustAddress"].ToString();
                    
                    // The LocId column fills LocnId on this model.
                    SalesReturnModel1.LocnId = Convert.ToInt32(dataRow["LocId"].ToString());
                    SalesReturnModel1.Location = dataRow["LocationName"].ToString();
                    SalesReturnModel1.DeptId = Convert.ToInt32(dataRow["DeptId"].ToString());
                    SalesReturnModel1.Department = dataRow["DepartmentName"].ToString();
                    SalesReturnModel1.UserId = Convert.ToInt32(dataRow["UserId"].ToString());
                    // Print is copied as text, so a DBNull value arrives at the client as an empty
                    // string.
                    SalesReturnModel1.Print = dataRow["Print"].ToString();
                    
                    displaydetails.Add(SalesReturnModel1);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The exception is rethrown, as in the lookup actions, so a single bad row fails
                // the whole dashboard request.
                throw;
            }
            // The JsonResult is built by hand instead of through Json() so that MaxJsonLength can
            // be set; a long dashboard list could otherwise exceed the serializer's default limit
            // and fail at serialization. JsonRequestBehavior is left at its default, which denies
            // GET, but the action accepts only POST anyway.
            JsonResult result = new JsonResult();
            result.Data = displaydetails;
            // MaxJsonLength counts characters of the serialized JSON string. A larger list fails
            // when the response is written, not inside the try.
            result.MaxJsonLength = 86753090;
            return result;
        }

        #endregion
    }
}
