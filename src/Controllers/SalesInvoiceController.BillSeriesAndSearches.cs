/*
 * Exposes actions that each run one lookup through a model object against the controller's dbName
 * database and send the first table of the returned DataSet back as a JSON list of model objects.
 * Every action follows the same path: it builds an empty model, calls that model's query method
 * with the bound request model, walks ds.Tables[0].Rows, copies named columns into a fresh model
 * per row, and adds each model to a list. Numeric columns are read as text and then parsed with
 * Convert, so a NULL or non-numeric value throws partway through the rows. There are two failure
 * styles. The bill series, sales and packing history actions return the list under a key, with a
 * success flag and the rows read so far. JobSearch, GarageNameSearch, SerialNoSearch,
 * DeliveryNoSearch and the cash-collection action log the exception, rethrow it, and on success
 * return a bare array.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using RENRALIN.Models;
using System.Web.Script.Serialization;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Lists bill series for sales returns. The response key BillSeriesSalesReturnGetandGet
        /// lacks the trailing s of the action name, so a client must read that exact key, and
        /// success tells whether every row was mapped.
        /// </summary>
        [HttpPost]
        public ActionResult BillSeriesSalesReturnGetandGets(BillSeriesModel BillSeriesModel)
        {
            // Serves only to reach the model's query method; its own properties are never read
            // here.
            BillSeriesModel objBillSeries = new BillSeriesModel();
            List<BillSeriesModel> getBillSeriesSalesReturn = new List<BillSeriesModel>();
            try
            {
                DataSet ds = new DataSet();
                // The request model carries the search values to the query unchanged, because the
                // action does no filtering of its own. A null DataSet or one with no tables makes
                // the indexing below throw, which lands in the catch with an empty list.
                ds = objBillSeries.BillSeriesSalesReturnGetandGets(BillSeriesModel, dbName);
               
               
                    // Only the first table is read; any further tables in the DataSet are ignored.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        BillSeriesModel p = new BillSeriesModel();
                        // Each numeric column is turned into text and then parsed. A DBNull
                        // becomes an empty string, and Convert.ToInt32 on an empty string throws
                        // FormatException, so a NULL id or DeptId stops the loop at that row.
                        p.id = Convert.ToInt32(dr["id"].ToString());
                        p.BillDescription = dr["BillDescription"].ToString();
                        p.BillType = dr["BillType"].ToString();
                        p.Prefix = dr["Prefix"].ToString();
                       // Prefix, Terms, StartingNo and CurrentNo stay strings, so they are sent as
                       // the column's text, and a NULL becomes an empty string instead of failing.
                       p.Terms = dr["Terms"].ToString();
                        p.StartingNo = dr["StartingNo"].ToString();
                        p.CurrentNo = dr["CurrentNo"].ToString();
                        p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                       
                        getBillSeriesSalesReturn.Add(p);
                    }
                   
                
            }
            catch (Exception Ex)
            {
                // The exception is written to the console and the rows read before the failure go
                // back with success false.
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { BillSeriesSalesReturnGetandGet = getBillSeriesSalesReturn, success = false }, JsonRequestBehavior.AllowGet);
            }
            // Reached only when every row mapped; an empty first table gives an empty array with
            // success true.
            return Json(new { BillSeriesSalesReturnGetandGet = getBillSeriesSalesReturn, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Uses the same column mapping as the sales-return action, but calls BillSeriesGetandGets
        /// and returns the list under BillSeriesGetandGet, again without the trailing s.
        /// </summary>
        [HttpPost]
        public ActionResult BillSeriesGetandGets(BillSeriesModel BillSeriesModel)
        {

            BillSeriesModel objBillSeries = new BillSeriesModel();
            // The list is declared before the try so that both the success and the failure returns
            // can send whatever rows were added.
            List<BillSeriesModel> getBillSeries = new List<BillSeriesModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objBillSeries.BillSeriesGetandGets(BillSeriesModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    BillSeriesModel p = new BillSeriesModel();
                    // For example, if the third of five rows has an empty id, the first two
                    // objects are already in the list when the exception is thrown, and the
                    // response carries those two with success false.
                    p.id = Convert.ToInt32(dr["id"].ToString());
                    p.BillDescription = dr["BillDescription"].ToString();
                    p.BillType = dr["BillType"].ToString();
                    p.Prefix = dr["Prefix"].ToString();
                    p.Terms = dr["Terms"].ToString();
                    p.StartingNo = dr["StartingNo"].ToString();
                    p.CurrentNo = dr["CurrentNo"].ToString();
                    p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());

                    getBillSeries.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { BillSeriesGetandGet = getBillSeries, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { BillSeriesGetandGet = getBillSeries, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Loads sales invoice rows. Each row fills both SalesMainId-level and SalesSubId-level
        /// properties of one object, and the mapping does no grouping, so rows that share a
        /// SalesMainId come back as separate objects that repeat the same header values.
        /// </summary>
        [HttpPost]
        public ActionResult SalesGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getSales = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                // Every column named below must exist in the first table. A missing name makes the
                // DataRow indexer throw ArgumentException, which ends the loop with success false.
                ds = objSalesInvoice.SalesGetandGets(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();
                    // Every Convert call in this block throws on NULL, so each numeric column
                    // here, from the ids down to the FC-prefixed amounts, must be non-NULL in
                    // every row.
                    p.SalesMainId = Convert.ToInt32(dr["SalesMainId"].ToString());
                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    p.PayType = dr["PayType"].ToString();
                    p.LPONumber = dr["LPONumber"].ToString();
                    p.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    p.CustAddress = dr["CustAddress"].ToString();
                    // Several properties take columns of another name: CustName from CustoName
                    // here, and further down LocnName from LocationName, HSNCode from hsncode,
                    // CurrentDate from CurrentTime and Balance from BalanceAmt. Renaming a column
                    // means changing the string here too.
                    p.CustName = dr["CustoName"].ToString();
                    // InvDate and DueDate hold the column value's ToString text. If the columns
                    // are dates, that text follows the server's current culture rather than a
                    // fixed pattern.
                    p.InvDate = (dr["InvDate"].ToString());
                    p.InvTerms = dr["InvTerms"].ToString();
                    p.DueDate = (dr["DueDate"].ToString());
                    p.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    p.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    p.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    p.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    // Decimal parsing of the text also uses the current culture. For a decimal
                    // column, ToString and Convert.ToDecimal therefore agree on the decimal
                    // separator when both run on the same thread.
                    p.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    p.JobCode = dr["JobCode"].ToString();
                    p.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    // Each amount has an FC-prefixed twin read from its own column. The code does
                    // not derive one from the other, so both columns must be present and non-NULL.
                    p.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    p.TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString());
                    p.FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString());
                    p.TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString());
                    p.FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString());
                    p.TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString());
                    p.FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString());
                    p.Remarks = dr["Remarks"].ToString();
                    p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    p.DepartmentName = dr["DepartmentName"].ToString();
                    p.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    p.SalesSubId = Convert.ToInt32(dr["SalesSubId"].ToString());
                    p.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    p.ProductCode = dr["ProductCode"].ToString();
                    p.ProductDescr = dr["ProductDescr"].ToString();
                    p.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    p.UnitName = dr["UnitName"].ToString();
                    p.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    p.ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString());
                    p.FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString());
                    p.ProdDisc =Convert.ToDecimal(dr["ProdDisc"].ToString());
                    p.FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString());
                    p.TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString());
                    p.FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString());
                    p.TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString());
                    p.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    p.TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString());
                    p.FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString());
                    p.Amount = Convert.ToDecimal(dr["Amount"].ToString());
                    p.FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString());
                    p.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    p.JobNumber = Convert.ToInt32(dr["JobNumber"].ToString());
                    p.BillDiscount = Convert.ToDecimal(dr["BillDiscount"].ToString());
                    p.FcBillDiscount = Convert.ToDecimal(dr["FcBillDiscount"].ToString());
                    p.TotalCost = Convert.ToDecimal(dr["TotalCost"].ToString());
                    p.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    p.LocnName = dr["LocationName"].ToString();
                    p.SalesMan = dr["SalesMan"].ToString();
                    p.UserName = dr["UserName"].ToString();
                    p.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    p.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryOrderNo"].ToString());
                    // SOSubId and DOrdSubId read the columns SoSubId and DoSubId, whose spelling
                    // differs from the property names.
                    p.SOSubId = Convert.ToInt32(dr["SoSubId"].ToString());
                    p.DOrdSubId = Convert.ToInt32(dr["DoSubId"].ToString());
                    // RoundGrandTotal and RoundFCGrandTotal are taken as the query gives them; no
                    // rounding happens here.
                    p.RoundGrandTotal = Convert.ToDecimal(dr["RoundGrandTotal"].ToString());
                    p.RoundFCGrandTotal = Convert.ToDecimal(dr["RoundFCGrandTotal"].ToString());
                    p.Otherdescription = dr["Otherdescription"].ToString();
                    p.ImeiNo = dr["ImeiNo"].ToString();
                    p.HSNCode = dr["hsncode"].ToString();
                    p.Width = Convert.ToDecimal(dr["width"].ToString());
                    p.Length = Convert.ToDecimal(dr["length"].ToString());
                    p.CashAdvance = Convert.ToDecimal(dr["CashAdvance"].ToString());
                    p.DesignRate = Convert.ToDecimal(dr["DesignRate"].ToString());
                    p.TrnNumber = dr["TRNNumber"].ToString();
                    p.PdtCashAdvance = Convert.ToDecimal(dr["PdtCashAdvance"].ToString());
                    p.LOTNo = dr["LOTNo"].ToString();
                    p.PhoneNumber = dr["PhoneNumber"].ToString();
                    p.ExcessAmt = Convert.ToDecimal(dr["ExcessAmt"].ToString());
                    // The eight columns BinA to BinH go into Bin_A to Bin_H as plain strings, so a
                    // NULL bin becomes an empty string.
                    p.Bin_A = dr["BinA"].ToString();
                    p.Bin_B =dr["BinB"].ToString();
                    p.Bin_C = dr["BinC"].ToString();
                    p.Bin_D = dr["BinD"].ToString();
                    p.Bin_E = dr["BinE"].ToString();
                    p.Bin_F = dr["BinF"].ToString();
                    p.Bin_G = dr["BinG"].ToString();
                    p.Bin_H = dr["BinH"].ToString();
                    p.CreditLimit = Convert.ToDecimal(dr["CreditLimit"].ToString());
                    p.CurrentDate = dr["CurrentTime"].ToString();
                    p.Batch = dr["Batch"].ToString();
                    p.GaragePhone = dr["GaragePhone"].ToString();
                    p.GarageName = dr["GarageName"].ToString();
                    // BelowCostFlag is parsed as an int, so the column must hold a whole number;
                    // text such as True would throw FormatException.
                    p.BelowCostFlag = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    p.FractionQty = Convert.ToDecimal(dr["FractionQty"].ToString());
                    p.CalcQty = Convert.ToDecimal(dr["CalcQty"].ToString());
                    p.Deldate = dr["Deldate"].ToString();
                    p.CustAccount = dr["CustAccount"].ToString();
                    p.Email = dr["Email"].ToString();
                    p.AgreementNo = dr["AgreementNo"].ToString();
                    p.DoLPONumber = dr["DoLPONumber"].ToString();
                    // The four price columns are kept as text, and MPrice comes from the column
                    // MonthlyPrice1.
                    p.DPrice = dr["DailyPrice"].ToString();
                    p.WPrice = dr["WeeklyPrice"].ToString();
                    p.MPrice = (dr["MonthlyPrice1"].ToString());
                    p.APrice = dr["AnnualPrice"].ToString();
                    // Sumtotqty takes the IWeight column, parsed as decimal, and Variable1 below
                    // takes ExportStatus as text.
                    p.Sumtotqty = Convert.ToDecimal(dr["IWeight"].ToString());
                    p.CustPhnNew = dr["CustPhnNoNew"].ToString();
                    p.ChassisNo = dr["ChassisNumber"].ToString();
                    p.Variable1 = dr["ExportStatus"].ToString();
                    // CashAmount, CreditCard and Balance are read independently; nothing here
                    // checks them against GrandTotal or each other.
                    p.CashAmount = Convert.ToDecimal(dr["CashAmount"].ToString());
                    p.CreditCard = Convert.ToDecimal(dr["CreditCard"].ToString());
                    p.Balance = Convert.ToDecimal(dr["BalanceAmt"].ToString());
                    p.NewValues = dr["NewValues"].ToString();
                    
                 
                    
                    getSales.Add(p);
                    // Writes each row's MPrice text to the console after the object is added, one
                    // line per row.
                    System.Console.WriteLine("Message  :" + p.MPrice); 
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { SalesGetandGets = getSales, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { SalesGetandGets = getSales, success = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Returns packing history rows under the key PackingHistoryGetandGets, with the same
        /// success-flag contract as the invoice actions above.
        /// </summary>
        [HttpPost]
        public ActionResult PackingHistoryGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getPackingHistory = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.PackingHistoryGetandGets(SalesInvoiceModel, dbName);


                // Rows are mapped in the order the query returns them; nothing here sorts them or
                // groups them by bill.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();

                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    p.CustName = dr["CustoName"].ToString();
                    // LocId and LocnId both come from the LocId column, so the two properties
                    // always hold the same number in this action.
                    p.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    // DriverName is set from Driver here and set again from driver further down,
                    // and the later assignment is the value that stays.
                    p.DriverName = dr["Driver"].ToString();
                    p.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    p.ProductCode = dr["ProductCode"].ToString();
                    p.ProductDescr = dr["ProductDescr"].ToString();
                    p.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    p.UnitName = dr["UnitName"].ToString();
                    p.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    p.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    p.LocnName = dr["LocationName"].ToString();
                    p.SalesMan = dr["SalesMan"].ToString();
                    p.UserName = dr["UserName"].ToString();
                    // IssuedQty and ScannedQty are copied as text, so unlike ProdQty a NULL gives
                    // an empty string instead of an exception.
                    p.IssuedQty = dr["IssuedQty"].ToString();
                    p.ScannedQty = dr["ScannedQty"].ToString();
                    p.DriverName = dr["driver"].ToString();
                    p.EnteredBy = dr["EnteredBy"].ToString();
                    p.DepartmentCode = dr["DepartmentCode"].ToString();
                    p.Model1 = dr["Model1"].ToString();
                    p.Model2 = dr["Model2"].ToString();
                    p.Model3 = dr["Model3"].ToString();
                    // Model4 to Model8 take the columns modelm1 to modelm5, so the numbers of the
                    // properties and the columns are three apart.
                    p.Model4 = dr["modelm1"].ToString();
                    p.Model5 = dr["modelm2"].ToString();
                    p.Model6 = dr["modelm3"].ToString();
                    p.Model7 = dr["modelm4"].ToString();
                    p.Model8 = dr["modelm5"].ToString();

                    getPackingHistory.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { PackingHistoryGetandGets = getPackingHistory, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { PackingHistoryGetandGets = getPackingHistory, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// A copy variant of the packing history. It uses the same column mapping as
        /// PackingHistoryGetandGets without EnteredBy and the Model fields, and returns the list
        /// under PackingHistoryCopyGets.
        /// </summary>
        [HttpPost]
        public ActionResult PackingHistoryCopyGets(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getPackingHistoryCopy = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.PackingHistoryCopyGets(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();

                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    p.CustName = dr["CustoName"].ToString();
                    // As in the other packing history action, LocId and LocnId are both filled
                    // from the LocId column.
                    p.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    p.DriverName = dr["Driver"].ToString();
                    p.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    p.ProductCode = dr["ProductCode"].ToString();
                    p.ProductDescr = dr["ProductDescr"].ToString();
                    p.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    p.UnitName = dr["UnitName"].ToString();
                    p.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    p.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    p.LocnName = dr["LocationName"].ToString();
                    p.SalesMan = dr["SalesMan"].ToString();
                    p.UserName = dr["UserName"].ToString();
                    p.IssuedQty = dr["IssuedQty"].ToString();
                    p.ScannedQty = dr["ScannedQty"].ToString();
                    p.DriverName = dr["driver"].ToString();
                    p.DepartmentCode = dr["DepartmentCode"].ToString();

                    getPackingHistoryCopy.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { PackingHistoryCopyGets = getPackingHistoryCopy, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { PackingHistoryCopyGets = getPackingHistoryCopy, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// With no verb attribute, this action answers GET as well as POST, and AllowGet lets the
        /// JSON go out on a GET.
        /// </summary>
        public ActionResult PackingHistoryLTCopyGets(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getPackingHistoryLTCopy = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.PackingHistoryLTCopyGets(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();

                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    // No LocId column is read here; the two location ids come from FromLocation
                    // and ToLocation below.
                    p.CustName = dr["CustoName"].ToString();
          
                    p.DriverName = dr["Driver"].ToString();
                    p.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    p.ProductCode = dr["ProductCode"].ToString();
                    p.ProductDescr = dr["ProductDescr"].ToString();
                    p.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    p.UnitName = dr["UnitName"].ToString();
                    p.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    // The from and to locations are split across property pairs: Location and
                    // LocnId hold the from side (FLoc, FromLocation), while LocnName and LocId
                    // hold the to side (TLoc, ToLocation).
                    p.Location = dr["FLoc"].ToString();
                    p.LocnId = Convert.ToInt32(dr["FromLocation"].ToString());
                    p.LocnName = dr["TLoc"].ToString();
                    p.LocId = Convert.ToInt32(dr["ToLocation"].ToString());
                    p.SalesMan = dr["SalesMan"].ToString();
                    p.UserName = dr["UserName"].ToString();
                    p.IssuedQty = dr["IssuedQty"].ToString();
                    p.ScannedQty = dr["ScannedQty"].ToString();
                    p.DriverName = dr["driver"].ToString();
                    p.DepartmentCode = dr["DepartmentCode"].ToString();

                    getPackingHistoryLTCopy.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { PackingHistoryLTCopyGets = getPackingHistoryLTCopy, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { PackingHistoryLTCopyGets = getPackingHistoryLTCopy, success = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// This action has no verb attribute. The bare list is serialized as a JSON array with no
        /// success flag; a failure is rethrown, so the request fails instead of returning a partial array.
        /// </summary>
        public ActionResult JobSearch(ProjectJobModel ProjectJobModel)
        {

            ProjectJobModel objProjectJob = new ProjectJobModel();
            List<ProjectJobModel> getJobSearch = new List<ProjectJobModel>();
            try
            {
                DataSet ds = new DataSet();
                // The query goes through ProjectJobModel rather than the invoice model, so the row
                // shape is set by that model's JobSearchSales.
                ds = objProjectJob.JobSearchSales(ProjectJobModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ProjectJobModel p = new ProjectJobModel();


                    // A NULL ProjectJobId throws FormatException, which the catch below logs and
                    // rethrows.
                    p.ProjectJobId = Convert.ToInt32(dr["ProjectJobId"].ToString());
                    p.JobCode = dr["JobCode"].ToString();
                    p.Description = dr["Description"].ToString();
                    p.BOQ = dr["BOQ"].ToString();
                    // The model gives 0 for a NULL EstAmount.
                    p.EstAmount = Convert.ToDecimal(dr["EstAmount"].ToString());

                    getJobSearch.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // A bare throw rethrows the same exception with its stack trace intact, so the
                // framework's error handling builds the response and no partial array is sent.
                throw;
            }
            return Json(getJobSearch, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Looks up garage details. Like JobSearch, it has no verb attribute, returns a bare array
        /// and rethrows on failure.
        /// </summary>
        public ActionResult GarageNameSearch(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getGarageSearch = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.GarageNameSearch(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();


                    // Every field here is copied as text, so no row can fail on a conversion; only
                    // a missing column or a failing query reaches the catch.
                    p.GarageName = dr["GarageName"].ToString();
                    // CustAddress and GaragePhone take the Address and PhoneNumber columns.
                    p.CustAddress = dr["Address"].ToString();
                    p.GaragePhone = dr["PhoneNumber"].ToString();
                    p.LPONumber = dr["LPONumber"].ToString();
                    p.ChassisNo = dr["ChassisNo"].ToString();
                   

                    getGarageSearch.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }
            return Json(getGarageSearch, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The list holds the invoice headers found by the serial number search, one per row.
        /// </summary>
        [HttpPost]
        public ActionResult SerialNoSearch(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getSerialNoSearch = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.SerialNoSearch(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();


                    // The bill number is kept as text in BillSlNoString rather than parsed into
                    // BillSlNo, so a non-numeric or NULL serial does not fail here.
                    p.BillSlNoString = dr["BillSlNo"].ToString();
                    // BillSeriesId, CustId and DeptId are still parsed, so a NULL in any of them
                    // fails the whole request through the rethrow.
                    p.BillSeriesId = Convert.ToInt32( dr["BillSeriesId"].ToString());
                    p.InvDate = dr["InvDate"].ToString();
                    p.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    p.CustName= dr["CustoName"].ToString();
                    // DepartmentName is filled from the DepartmentCode column, so it carries the
                    // code.
                    p.DepartmentName = dr["DepartmentCode"].ToString();
                    p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    p.BillDescription = dr["BillDescription"].ToString();
                    p.CustPhnNew = dr["CustPhnNoNew"].ToString();
                    p.ChassisNo = dr["ChassisNumber"].ToString();
                    p.GarageName = dr["GarageName"].ToString();
                   
                    getSerialNoSearch.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }
            return Json(getSerialNoSearch, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Searches deliveries and returns a bare array. PackingHistoryView maps the same columns
        /// but adds EnteredBy and answers with a success flag instead of rethrowing.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryNoSearch(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getDeliveryNoSearch = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.DeliveryNoSearch(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();


                    // Three bill numbers are read: DeliveryNo into DeliveryOrderNo and BillNo into
                    // BillSlNo, both as ints, and the BillSlNo column into BlSlNo as text. So the
                    // BillSlNo column does not feed the BillSlNo property.
                    p.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryNo"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillNo"].ToString());
                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BlSlNo = dr["BillSlNo"].ToString();
                    // InvDate takes CurDate. The row carries two departments: DeptId with
                    // DepartmentCode, and PHDeptId with its PHDepCode text placed in
                    // DepartmentName.
                    p.InvDate = dr["CurDate"].ToString();
                    p.CustName = dr["CustName"].ToString();
                    p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    p.PHDeptId = Convert.ToInt32(dr["PHDeptId"].ToString());
                    p.DepartmentCode = dr["DepartmentCode"].ToString();
                    p.DepartmentName = dr["PHDepCode"].ToString();
                    // Status holds the FlagType text unchanged.
                    p.Status = dr["FlagType"].ToString();
                    getDeliveryNoSearch.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }
            return Json(getDeliveryNoSearch, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Maps the delivery search columns plus EnteredBy. A failure is returned as success false
        /// with the rows read so far instead of being rethrown.
        /// </summary>
        [HttpPost]
        public ActionResult PackingHistoryView(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getPackingHistoryView = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                // The model's PackingHistoryView query must return a first table with the same
                // columns the delivery search reads, plus EnteredBy.
                ds = objSalesInvoice.PackingHistoryView(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();


                    // A NULL DeliveryNo, BillNo, BillSeriesId, DeptId or PHDeptId throws
                    // FormatException, so the response carries the earlier rows with success
                    // false.
                    p.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryNo"].ToString());
                    p.BillSlNo = Convert.ToInt32(dr["BillNo"].ToString());
                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.BlSlNo = dr["BillSlNo"].ToString();
                    p.InvDate = dr["CurDate"].ToString();
                    p.CustName = dr["CustName"].ToString();
                    p.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    p.PHDeptId = Convert.ToInt32(dr["PHDeptId"].ToString());
                    p.DepartmentCode = dr["DepartmentCode"].ToString();
                    p.DepartmentName = dr["PHDepCode"].ToString();
                    p.Status = dr["FlagType"].ToString();
                    p.EnteredBy = dr["EnteredBy"].ToString();
                    getPackingHistoryView.Add(p);
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { PackingHistoryView = getPackingHistoryView, success = false }, JsonRequestBehavior.AllowGet);
            }
              return Json(new { PackingHistoryView = getPackingHistoryView, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns only the bill number, series, invoice date and customer name for each row, as a
        /// bare array. The other properties are left as the new object had them and are still
        /// serialized.
        /// </summary>
        [HttpPost]
        public ActionResult SalesGetandGetsCashCollection(SalesInvoiceModel SalesInvoiceModel)
        {

            SalesInvoiceModel objSalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> getCashCollection = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = objSalesInvoice.SalesGetandGetsCashCollection(SalesInvoiceModel, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel p = new SalesInvoiceModel();
                    // BillSlNo is parsed to an int here, so a non-numeric or NULL serial throws
                    // and, through the rethrow, fails the whole request.
                    p.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    p.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    p.InvDate = (dr["InvDate"].ToString());
                    p.CustName = dr["CustoName"].ToString();
          
                 
                 
                    
                    getCashCollection.Add(p);
                   
                }


            }
            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                throw;
            }
            // The array holds one object per row of the first table, in query order, and is empty
            // when the table has no rows.
            return Json(getCashCollection, JsonRequestBehavior.AllowGet);
        }
    }

}
