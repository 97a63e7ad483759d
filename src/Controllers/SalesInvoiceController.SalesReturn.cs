/*
 * Handles sales return saves, sales return and lookup reads, and sales invoice cancellation as MVC
 * actions that answer with JSON. The two save actions copy each posted line into a DataTable whose
 * columns are fixed by name and position, pass it with the class's dbName to a model method, and
 * read Status and ReturnNo from the first result table. The read actions pass the posted model and
 * dbName to a model method and map each row of the first result table into a new model object.
 * Most actions wrap the list as table plus a status flag; ReturnNoSearch and
 * ProductDetailsSearchSalesInvoice return the bare list and rethrow failures.
 */
using RENRALIN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        #region InsertandUpdate

        // insert and update
        [HttpPost]
        public JsonResult SalesReturnInsertandUpdate(List<SalesReturnModel> SalesReturnModel)
        {
            // Saves a sales return, with all posted lines sent to the model in a single DataTable.
            // C is one scratch object reused for every line: each pass overwrites every copied
            // property before its row is added, and Rows.Add stores the current values in the new
            // row, so later passes do not change earlier rows.
            SalesReturnModel C = new SalesReturnModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // list collects the result rows and is sent back on both success and failure, so a
            // failure while reading results returns the rows read so far, with status false.
            List<SalesReturnModel> list = new List<SalesReturnModel>();

            try
            {
                // Column order here must match the argument order of dt.Rows.Add below, because
                // Rows.Add fills columns by position, not by name; for example, the AverageCost
                // column receives C.AvgCost only because both sit in the 53rd slot. Adding a
                // column means adding its value at the same position.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeries",
            "ReturnNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc",
             "TaxableAmount", "FCTaxableAmount","TaxId","TaxPercent","TaxAmount","FCTaxAmount","Amount",  "FCAmount","LocnId","BatchSNo",
             "Batch", "PayType", "LPONumber", "CustId",    "CustName",  "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId",
             "SalesManId", "AreaId",   "CurrencyId",  "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable",
              "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks",   "DeptId","UserId",    "DelFlag", "BillDiscount", "AverageCost",
             "TotalCost", "BillSlNo", "BillSeriesId", "Taxable0", "Tax0","Taxable5","Tax5","Taxable12","Tax12","Taxable18","Tax18","Taxable28","Tax28",
             "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5","Salesubid"});

                // Lines are copied in posted order. A null posted list throws here and lands in
                // the catch, giving an empty table with status false; an empty list sends a table
                // with no rows to the model.
                foreach (SalesReturnModel dr in SalesReturnModel)
                {
                    C.ProductId = dr.ProductId;
                    C.ProductCode = dr.ProductCode;
                    C.ProductDescr = dr.ProductDescr;
                    C.BillSeries = dr.BillSeries;
                    C.ReturnNo = dr.ReturnNo;
                    C.UnitId = dr.UnitId;
                    C.UnitName = dr.UnitName;
                    C.ProdQty = dr.ProdQty;
                    C.ProdRate = dr.ProdRate;
                    C.FcProdRate = dr.FcProdRate;
                    C.ProdDisc = dr.ProdDisc;
                    C.FcProdDisc = dr.FcProdDisc;
                    C.TaxableAmount = dr.TaxableAmount;
                    C.FCTaxableAmount = dr.FCTaxableAmount;
                    C.TaxId = dr.TaxId;
                    C.TaxPercent = dr.TaxPercent;
                    C.TaxAmount = dr.TaxAmount;
                    C.FCTaxAmount = dr.FCTaxAmount;
                    C.Amount = dr.Amount;
                    C.FCAmount = dr.FCAmount;
                    C.LocnId = dr.LocnId;
                    C.BatchSNo = dr.BatchSNo;
                    C.Batch = dr.Batch;
                    C.PayType = dr.PayType;
                    C.LPONumber = dr.LPONumber;
                    // Customer, date, term and total fields are copied from each line just like
                    // the product fields, so every row carries them next to its own product
                    // values.
                    C.CustId = dr.CustId;
                    C.CustName = dr.CustName;
                    C.CustAddress = dr.CustAddress;
                    C.InvDate = dr.InvDate;
                    C.InvTerms = dr.InvTerms;
                    C.DueDate = dr.DueDate;
                    C.LocId = dr.LocId;
                    C.SalesManId = dr.SalesManId;
                    C.AreaId = dr.AreaId;
                    C.CurrencyId = dr.CurrencyId;
                    C.CurrencyRate = dr.CurrencyRate;
                    C.JobNumber = dr.JobNumber;
                    C.GrandTotal = dr.GrandTotal;
                    C.RoundGrandTotal = dr.RoundGrandTotal;
                    C.FCGrandTotal = dr.FCGrandTotal;
                    C.RoundFCGrandTotal = dr.RoundFCGrandTotal;
                    C.TotalDiscount = dr.TotalDiscount;
                    C.FCTotalDiscount = dr.FCTotalDiscount;
                    C.TotalTaxable = dr.TotalTaxable;
                    C.FCTotTaxable = dr.FCTotTaxable;
                    C.TotalTax = dr.TotalTax;
                    C.FCTotTax = dr.FCTotTax;
                    C.Remarks = dr.Remarks;
                    C.DeptId = dr.DeptId;
                    C.UserId = dr.UserId;
                    C.DelFlag = dr.DelFlag;
                    C.BillDiscount = dr.BillDiscount;
                    C.AvgCost = dr.AvgCost;
                    C.TotalCost = dr.TotalCost;
                    C.BillSlNo = dr.BillSlNo;
                    C.BillSeriesId = dr.BillSeriesId;

                    // Taxable and tax amounts per rate travel as separate column pairs, Taxable0
                    // through Tax28, on the same row.
                    C.Taxable0 = dr.Taxable0;
                    C.Tax0 = dr.Tax0;
                    C.Taxable5 = dr.Taxable5;
                    C.Tax5 = dr.Tax5;
                    C.Taxable12 = dr.Taxable12;
                    C.Tax12 = dr.Tax12;
                    C.Taxable18 = dr.Taxable18;
                    C.Tax18 = dr.Tax18;
                    C.Taxable28 = dr.Taxable28;
                    C.Tax28 = dr.Tax28;

                    C.TaxId1 = dr.TaxId1;
                    C.TaxId2 = dr.TaxId2;
                    C.TaxId3 = dr.TaxId3;
                    C.TaxId4 = dr.TaxId4;
                    C.TaxId5 = dr.TaxId5;

                    // Salesubid fills the last column for this action; the mobile save puts IMEINO
                    // in that slot instead.
                    C.Salesubid = dr.Salesubid;
                    
                    // The values are positional, so this list and the CreateTable list must keep
                    // the same order and length.
                    dt.Rows.Add(C.ProductId, C.ProductCode, C.ProductDescr, C.BillSeries, C.ReturnNo, C.UnitId,
                              C.UnitName, C.ProdQty, C.ProdRate, C.FcProdRate, C.ProdDisc, C.FcProdDisc, C.TaxableAmount,
                              C.FCTaxableAmount, C.TaxId, C.TaxPercent, C.TaxAmount, C.FCTaxAmount, C.Amount, C.FCAmount, C.LocnId,
                               C.BatchSNo, C.Batch, C.PayType, C.LPONumber, C.CustId, C.CustName, C.CustAddress, C.InvDate, C.InvTerms, C.DueDate, C.LocId,
                              C.SalesManId, C.AreaId, C.CurrencyId, C.CurrencyRate, C.JobNumber, C.GrandTotal, C.RoundGrandTotal, C.FCGrandTotal, C.RoundFCGrandTotal, C.TotalDiscount,
                              C.FCTotalDiscount, C.TotalTaxable, C.FCTotTaxable, C.TotalTax, C.FCTotTax, C.Remarks,
                               C.DeptId, C.UserId, C.DelFlag, C.BillDiscount, C.AvgCost, C.TotalCost, C.BillSlNo, C.BillSeriesId,
                               C.Taxable0, C.Tax0, C.Taxable5, C.Tax5, C.Taxable12, C.Tax12, C.Taxable18, C.Tax18, C.Taxable28, C.Tax28,
                               C.TaxId1, C.TaxId2, C.TaxId3, C.TaxId4, C.TaxId5, C.Salesubid);
                }
                // The whole table goes to the model in one call, after all lines are added; C at
                // this point holds the last line's values, or its defaults when no lines were
                // posted.
                ds = C.SalesReturnInsertandUpdate(dt, dbName);
                // Only the first result table is read; a result with no tables throws
                // IndexOutOfRangeException and is answered with status false.
                foreach (DataRow data in ds.Tables[0].Rows)
                {
                    // A fresh object per result row, so list entries share no state, unlike C
                    // above.
                    SalesReturnModel D = new SalesReturnModel();
                    D.Status = (data["Status"]).ToString();
                    // ReturnNo is read as text and parsed; a DBNull value becomes an empty string,
                    // which Convert.ToInt32 rejects with a FormatException, sending control to the
                    // catch.
                    D.ReturnNo = Convert.ToInt32(data["ReturnNo"].ToString());
                    list.Add(D);
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace go only to console output; the client learns of the
                // failure solely through status false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { table = list, status = false }, JsonRequestBehavior.AllowGet);
            }
            // status true means every step finished; the Status text of each row is passed through
            // unchanged for the client to check.
            return Json(new { table = list, status = true }, JsonRequestBehavior.AllowGet);
        }


        // insert and update
        [HttpPost]
        public JsonResult SalesReturnMobileInsertandUpdate(List<SalesReturnModel> SalesReturnModel)
        {
            // Follows the same flow as SalesReturnInsertandUpdate, but sends the table to the
            // model's mobile method and ends each row with IMEINO in place of Salesubid.
            SalesReturnModel C = new SalesReturnModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<SalesReturnModel> list = new List<SalesReturnModel>();

            try
            {
                // The columns up to TaxId5 match the other save action; only the final IMEINO
                // column differs, and it must stay last to match the Rows.Add call.
                dt = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeries", "ReturnNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc",
             "TaxableAmount", "FCTaxableAmount","TaxId","TaxPercent","TaxAmount","FCTaxAmount","Amount",  "FCAmount","LocnId","BatchSNo",
             "Batch", "PayType", "LPONumber", "CustId",    "CustName",  "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId",
             "SalesManId", "AreaId",   "CurrencyId",  "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount","TotalTaxable",
              "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks",   "DeptId", "UserId",    "DelFlag", "BillDiscount", "AverageCost",
             "TotalCost", "BillSlNo", "BillSeriesId", "Taxable0", "Tax0","Taxable5","Tax5","Taxable12","Tax12","Taxable18","Tax18","Taxable28","Tax28",
             "TaxId1", "TaxId2", "TaxId3", "TaxId4", "TaxId5","IMEINO"});

                // A null posted list throws here and is answered with status false and an empty
                // table.
                foreach (SalesReturnModel dr in SalesReturnModel)
                {
                    C.ProductId = dr.ProductId;
                    C.ProductCode = dr.ProductCode;
                    C.ProductDescr = dr.ProductDescr;
                    C.BillSeries = dr.BillSeries;
                    C.ReturnNo = dr.ReturnNo;
                    C.UnitId = dr.UnitId;
                    C.UnitName = dr.UnitName;
                    C.ProdQty = dr.ProdQty;
                    C.ProdRate = dr.ProdRate;
                    C.FcProdRate = dr.FcProdRate;
                    C.ProdDisc = dr.ProdDisc;
                    C.FcProdDisc = dr.FcProdDisc;
                    C.TaxableAmount = dr.TaxableAmount;
                    C.FCTaxableAmount = dr.FCTaxableAmount;
                    C.TaxId = dr.TaxId;
                    C.TaxPercent = dr.TaxPercent;
                    C.TaxAmount = dr.TaxAmount;
                    C.FCTaxAmount = dr.FCTaxAmount;
                    C.Amount = dr.Amount;
                    C.FCAmount = dr.FCAmount;
                    C.LocnId = dr.LocnId;
                    C.BatchSNo = dr.BatchSNo;
                    C.Batch = dr.Batch;
                    C.PayType = dr.PayType;
                    C.LPONumber = dr.LPONumber;
                    C.CustId = dr.CustId;
                    C.CustName = dr.CustName;
                    C.CustAddress = dr.CustAddress;
                    C.InvDate = dr.InvDate;
                    C.InvTerms = dr.InvTerms;
                    C.DueDate = dr.DueDate;
                    C.LocId = dr.LocId;
                    C.SalesManId = dr.SalesManId;
                    C.AreaId = dr.AreaId;
                    C.CurrencyId = dr.CurrencyId;
                    C.CurrencyRate = dr.CurrencyRate;
                    C.JobNumber = dr.JobNumber;
                    C.GrandTotal = dr.GrandTotal;
                    C.RoundGrandTotal = dr.RoundGrandTotal;
                    C.FCGrandTotal = dr.FCGrandTotal;
                    C.RoundFCGrandTotal = dr.RoundFCGrandTotal;
                    C.TotalDiscount = dr.TotalDiscount;
                    C.FCTotalDiscount = dr.FCTotalDiscount;
                    C.TotalTaxable = dr.TotalTaxable;
                    C.FCTotTaxable = dr.FCTotTaxable;
                    C.TotalTax = dr.TotalTax;
                    C.FCTotTax = dr.FCTotTax;
                    C.Remarks = dr.Remarks;
                    C.DeptId = dr.DeptId;
                    C.UserId = dr.UserId;
                    C.DelFlag = dr.DelFlag;
                    C.BillDiscount = dr.BillDiscount;
                    C.AvgCost = dr.AvgCost;
                    C.TotalCost = dr.TotalCost;
                    C.BillSlNo = dr.BillSlNo;
                    C.BillSeriesId = dr.BillSeriesId;

                    C.Taxable0 = dr.Taxable0;
                    C.Tax0 = dr.Tax0;
                    C.Taxable5 = dr.Taxable5;
                    C.Tax5 = dr.Tax5;
                    C.Taxable12 = dr.Taxable12;
                    C.Tax12 = dr.Tax12;
                    C.Taxable18 = dr.Taxable18;
                    C.Tax18 = dr.Tax18;
                    C.Taxable28 = dr.Taxable28;
                    C.Tax28 = dr.Tax28;

                    C.TaxId1 = dr.TaxId1;
                    C.TaxId2 = dr.TaxId2;
                    C.TaxId3 = dr.TaxId3;
                    C.TaxId4 = dr.TaxId4;
                    C.TaxId5 = dr.TaxId5;

                    C.IMEINO = dr.IMEINO;

                    dt.Rows.Add(C.ProductId, C.ProductCode, C.ProductDescr, C.BillSeries, C.ReturnNo, C.UnitId, C.UnitName, C.ProdQty, C.ProdRate, C.FcProdRate, C.ProdDisc, C.FcProdDisc, C.TaxableAmount,
                              C.FCTaxableAmount, C.TaxId, C.TaxPercent, C.TaxAmount, C.FCTaxAmount, C.Amount, C.FCAmount, C.LocnId,
                               C.BatchSNo, C.Batch, C.PayType, C.LPONumber, C.CustId, C.CustName, C.CustAddress, C.InvDate, C.InvTerms, C.DueDate, C.LocId,
                              C.SalesManId, C.AreaId, C.CurrencyId, C.CurrencyRate, C.JobNumber, C.GrandTotal, C.RoundGrandTotal, C.FCGrandTotal, C.RoundFCGrandTotal, C.TotalDiscount,
                              C.FCTotalDiscount, C.TotalTaxable, C.FCTotTaxable, C.TotalTax, C.FCTotTax, C.Remarks,
                               C.DeptId, C.UserId, C.DelFlag, C.BillDiscount, C.AvgCost, C.TotalCost, C.BillSlNo, C.BillSeriesId,
                               C.Taxable0, C.Tax0, C.Taxable5, C.Tax5, C.Taxable12, C.Tax12, C.Taxable18, C.Tax18, C.Taxable28, C.Tax28,
                               C.TaxId1, C.TaxId2, C.TaxId3, C.TaxId4, C.TaxId5, C.IMEINO);
                }
                // The model's SalesReturnMobileInsertandUpdate returns rows that are read for
                // Status and ReturnNo, in the same way as the other save.
                ds = C.SalesReturnMobileInsertandUpdate(dt, dbName);
                foreach (DataRow data in ds.Tables[0].Rows)
                {
                    SalesReturnModel D = new SalesReturnModel();
                    D.Status = (data["Status"]).ToString();
                    D.ReturnNo = Convert.ToInt32(data["ReturnNo"].ToString());
                    list.Add(D);
                }
            }
            catch (Exception ex)
            {
                // As in the other save, a failure is reported to the client only through status
                // false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { table = list, status = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { table = list, status = true }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region Gets And Get

        /// <summary>
        /// Loads a sales return for display. Each row of the first result table is mapped into one
        /// model that holds both return-level fields (customer, currency, totals, user, department)
        /// and line fields (product, unit, quantity, rate, tax, cost).
        /// </summary>
        [HttpPost]
        public ActionResult SalesReturnGetandGets(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel args = new SalesReturnModel();
            List<SalesReturnModel> List = new List<SalesReturnModel>();

            try
            {
                DataSet ds = new DataSet();
                // The posted model is passed to the model method as the filter; args is only the
                // instance the call runs on.
                ds = args.SalesReturnGetandGets(SalesReturnModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Some properties take differently named columns and must be kept as written:
                    // CustoName fills CustName, UserName fills User, BillNo fills BillSlNo and
                    // DepartmentCode fills DepartmentName. ProdQty goes through Convert.ToInt32,
                    // so the text 3 gives 3 while 3.00 raises FormatException. Decimals parse
                    // under the server's current culture, and DBNull in any numeric column becomes
                    // an empty string that fails to parse.
                    var Objset = new SalesReturnModel()
                    {
                        BillSeries = Convert.ToInt32(dr["BillSeries"].ToString()),
                        ReturnNo = Convert.ToInt32(dr["ReturnNo"].ToString()),
                        PayType = (dr["PayType"]).ToString(),
                        LPONumber = (dr["LPONumber"]).ToString(),
                        CustId = Convert.ToInt32(dr["CustId"].ToString()),
                        CustAddress = (dr["CustAddress"].ToString()),
                        CustName = (dr["CustoName"].ToString()),
                        InvDate = (dr["InvDate"].ToString()),
                        InvTerms = (dr["InvTerms"].ToString()),
                        DueDate = (dr["DueDate"].ToString()),
                        LocId = Convert.ToInt32(dr["LocId"].ToString()),
                        SalesManId = Convert.ToInt32(dr["SalesManId"].ToString()),
                        AreaId = Convert.ToInt32(dr["AreaId"].ToString()),
                        CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString()),
                        CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString()),
                        JobCode = (dr["JobCode"]).ToString(),
                        GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString()),
                        FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString()),
                        TotalDiscount = Convert.ToDecimal(dr["TotalDiscount"].ToString()),
                        FCTotalDiscount = Convert.ToDecimal(dr["FCTotalDiscount"].ToString()),
                        TotalTaxable = Convert.ToDecimal(dr["TotalTaxable"].ToString()),
                        FCTotTaxable = Convert.ToDecimal(dr["FCTotTaxable"].ToString()),
                        TotalTax = Convert.ToDecimal(dr["TotalTax"].ToString()),
                        FCTotTax = Convert.ToDecimal(dr["FCTotTax"].ToString()),
                        Remarks = (dr["Remarks"]).ToString(),
                        DeptId = Convert.ToInt32(dr["DeptId"].ToString()),
                        UserId = Convert.ToInt32(dr["UserId"].ToString()),
                        User = (dr["UserName"]).ToString(),
                        ProductId = Convert.ToInt32(dr["ProductId"].ToString()),
                        ProductCode = (dr["ProductCode"].ToString()),
                        ProductDescr = (dr["ProductDescr"].ToString()),
                        UnitId = Convert.ToInt32(dr["UnitId"].ToString()),
                        ProdQty = Convert.ToInt32(dr["ProdQty"].ToString()),
                        ProdRate = Convert.ToDecimal(dr["ProdRate"].ToString()),
                        FcProdRate = Convert.ToDecimal(dr["FcProdRate"].ToString()),
                        ProdDisc = Convert.ToDecimal(dr["ProdDisc"].ToString()),
                        FcProdDisc = Convert.ToDecimal(dr["FcProdDisc"].ToString()),
                        TaxableAmount = Convert.ToDecimal(dr["TaxableAmount"].ToString()),
                        FCTaxableAmount = Convert.ToDecimal(dr["FCTaxableAmount"].ToString()),
                        TaxPercent = Convert.ToDecimal(dr["TaxPercent"].ToString()),
                        TaxId = Convert.ToInt32(dr["TaxId"].ToString()),
                        TaxAmount = Convert.ToDecimal(dr["TaxAmount"].ToString()),
                        FCTaxAmount = Convert.ToDecimal(dr["FCTaxAmount"].ToString()),
                        Amount = Convert.ToDecimal(dr["Amount"].ToString()),
                        FCAmount = Convert.ToDecimal(dr["FCAmount"].ToString()),
                        LocnId = Convert.ToInt32(dr["LocnId"].ToString()),
                        JobNumber = Convert.ToInt32(dr["JobNumber"].ToString()),
                        BillDiscount = Convert.ToDecimal(dr["BillDiscount"].ToString()),
                        TotalCost = Convert.ToDecimal(dr["TotalCost"].ToString()),
                        AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString()),
                        IMEINO = (dr["IMEINO"]).ToString(),
                        Otherdescription = (dr["Otherdescription"]).ToString(),
                        TRNNumber = (dr["TRNNumber"]).ToString(),
                        BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString()),
                        BillSlNo = Convert.ToInt32(dr["BillNo"].ToString()),
                        SalesSubId = Convert.ToInt32(dr["SalesSubId"].ToString()),

                        DepartmentName = dr["DepartmentCode"].ToString(),
                        RoundGrandTotal = Convert.ToDecimal(dr["RoundGrandTotal"].ToString()),
                        RoundFCGrandTotal = Convert.ToDecimal(dr["RoundFCGrandTotal"].ToString())

                    };
                    List.Add(Objset);
                }


            }
            catch (Exception ex)
            {
                // Any parse failure ends the read; rows mapped before it are still returned, with
                // status false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { table = List, status = false }, JsonRequestBehavior.AllowGet);
            }
            // On success, the lines are returned in result order under table, with status true.
            return Json(new
            {
                table = List,
                status = true
            }, JsonRequestBehavior.AllowGet);
        }


        //ReturnNoSearch


        [HttpPost]
        public ActionResult ReturnNoSearch(SalesReturnModel SalesReturnModel)
        {
            // Looks up sales returns, mapping one summary per row: return number, bill series,
            // date, customer, department code and foreign-currency grand total. Unlike the wrapped
            // reads, it returns the bare list and lets failures propagate.
            SalesReturnModel args = new SalesReturnModel();
            List<SalesReturnModel> List = new List<SalesReturnModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = args.ReturnNoSearch(SalesReturnModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {


                    // CustoName and DepartmentCode fill CustName and DepartmentName; DBNull or
                    // non-numeric text in ReturnNo, BillSeries, CustId or FCGrandTotal raises
                    // FormatException.
                    var Objset = new SalesReturnModel()
                    {
                        ReturnNo = Convert.ToInt32(dr["ReturnNo"].ToString()),
                        BillSeries = Convert.ToInt32(dr["BillSeries"].ToString()),
                        InvDate = (dr["InvDate"].ToString()),
                        CustId = Convert.ToInt32(dr["CustId"].ToString()),
                        CustName = (dr["CustoName"].ToString()),
                        DepartmentName = dr["DepartmentCode"].ToString(),
                        FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString()),

                    };
                    List.Add(Objset);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // throw; rethrows the same exception with its stack trace, so the request fails
                // with that exception instead of returning a JSON status flag.
                throw;
            }
            // The JSON is a plain array, not wrapped in table and status, so callers read the list
            // directly.
            return Json(List, JsonRequestBehavior.AllowGet);
        }




        /// <summary>
        /// Searches items for sales invoice entry and returns each match with its unit, tax id and
        /// rate, selling price, stock quantities, average cost and the bin fields A through H.
        /// </summary>
        [HttpPost]
        public ActionResult ProductDetailsSearchSalesInvoice(ItemMasterModel ItemMasterModel)
        {

            // args is only the instance the search runs on; the posted ItemMasterModel carries the
            // filter.
            ItemMasterModel args = new ItemMasterModel();
            List<ItemMasterModel> List = new List<ItemMasterModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = args.ProductDetailsSearchSalesInvoice(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {

                    // Several properties take differently named columns: VatPer from TaxRate,
                    // stocktotloseqty from Stock_TotLoseQty, TotQty from Stock_Qty, OpeningQty
                    // from Stock_OpeningQty, Bin_A to Bin_H from BinA to BinH, and MultiPriceId
                    // from BelowCostFlag, which therefore must hold integer text.
                    var Objset = new ItemMasterModel()
                    {

                        ItemId = Convert.ToInt32(dr["ItemId"].ToString()),                       
                        UnitId = Convert.ToInt32(dr["UnitId"].ToString()),
                        UnitName = dr["UnitName"].ToString(),
                        VatId = Convert.ToInt32(dr["VatId"].ToString()),
                        VatPer = Convert.ToDecimal(dr["TaxRate"].ToString()),
                        ItemCode = dr["ItemCode"].ToString(),
                        Description = dr["Description"].ToString(),
                        SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString()),
                        stocktotloseqty = Convert.ToDecimal(dr["Stock_TotLoseQty"].ToString()),
                        TotQty = Convert.ToDecimal(dr["Stock_Qty"].ToString()),
                        AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString()),
                        OpeningQty = Convert.ToDecimal(dr["Stock_OpeningQty"].ToString()),
                        Bin_A = dr["BinA"].ToString(),
                        Bin_B = dr["BinB"].ToString(),
                        Bin_C = dr["BinC"].ToString(),
                        Bin_D = dr["BinD"].ToString(),
                        Bin_E = dr["BinE"].ToString(),
                        Bin_F = dr["BinF"].ToString(),
                        Bin_G = dr["BinG"].ToString(),
                        Bin_H = dr["BinH"].ToString(),
                        MultiPriceId=Convert.ToInt32(dr["BelowCostFlag"].ToString())

                    };
                    List.Add(Objset);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The failure is logged to the console and rethrown, as in ReturnNoSearch, so no
                // JSON status flag is sent.
                throw;
            }
            // Returns a bare JSON array of the matched items.
            return Json(List, JsonRequestBehavior.AllowGet);
        }



        /// <summary>
        /// Lists drivers as rows of employee id, code and name, wrapped with a status flag like the
        /// sales return reads.
        /// </summary>
        [HttpPost]
        public ActionResult DriverGetandGets(EmployeeModel EmployeeModel)
        {
            EmployeeModel args = new EmployeeModel();
            List<EmployeeModel> List = new List<EmployeeModel>();

            try
            {
                DataSet ds = new DataSet();
                // The posted EmployeeModel is the filter; an EmpId that is DBNull or not integer
                // text raises FormatException and yields status false with the rows read so far.
                ds = args.DriverGetandGets(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {


                    var Objset = new EmployeeModel()
                    {
                        EmpId = Convert.ToInt32(dr["EmpId"].ToString()),
                        EmpCode = dr["EmpCode"].ToString(),
                        Name = dr["Name"].ToString()
                    };
                    List.Add(Objset);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { table = List, status = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new
            {
                table = List,
                status = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region SalesInvoice Cancel
        /// <summary>
        /// Cancels a sales invoice through the model and echoes, for each result row, the bill
        /// series id, the bill number and the Status text the model returns.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoiceCancel(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel args = new SalesInvoiceModel();
            List<SalesInvoiceModel> List = new List<SalesInvoiceModel>();

            try
            {
                DataSet ds = new DataSet();
                // The cancel runs inside this model call, and the loop below only reads its
                // outcome, so a parse failure in the loop can report status false after the model
                // call has already run.
                ds = args.SalesInvoiceCancel(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    var Objset = new SalesInvoiceModel()
                    {
                        BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString()),
                        BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString()),
                        Status = (dr["Status"]).ToString()
                    };
                    List.Add(Objset);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { table = List, status = false }, JsonRequestBehavior.AllowGet);
            }
            // status true only says that the call and the reads finished; each row's Status text
            // carries the model's own outcome.
            return Json(new { table = List, status = true }, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
