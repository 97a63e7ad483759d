/*
 * Exposes POST endpoints that send a filter model, together with dbName, to a query method on a
 * model class, read the first table of the returned DataSet row by row, and return the rows as
 * JSON. Nine of the actions are read-only listings that build one new model object per row, log
 * any exception to the console and rethrow it. SalesReturnUpdate goes the other way: it packs a
 * list of return lines into one DataTable, passes it to the model in a single call, and reports
 * per-line results with a success flag instead of rethrowing.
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
        /// Returns one JSON object per returned row, with item, location, department, user, garage
        /// and the BinA to BinH columns. The parameter is used only as the query filter. The loop
        /// then reuses the same variable for each new row object, so the incoming filter is no
        /// longer reachable after the first iteration.
        /// </summary>
        [HttpPost]
        public ActionResult ItemwiseDashboard(SalesReturnModel SalesReturnModel)
        {
            // This instance only runs the query. The loop below creates its own objects, so no
            // data is carried from this instance into the results.
            SalesReturnModel SalesReturnModelS = new SalesReturnModel();
            List<SalesReturnModel> ListSalesReturnModel = new List<SalesReturnModel>();
            try
            {

                DataSet dataSet = new DataSet();
                // The DataSet created on the line above is replaced at once by this call's result.
                // All the mapping below reads only Tables[0], so any further tables the query
                // returns are ignored.
                dataSet = SalesReturnModelS.ItemwiseDashboard(SalesReturnModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    // A fresh object is needed for each row because the list keeps references.
                    // Reusing one object would fill the list with copies of the last row.
                    SalesReturnModel = new SalesReturnModel();
                    // Integer columns go through ToString and then Convert.ToInt32(string). A
                    // DBNull becomes an empty string, and Convert.ToInt32 rejects it with a
                    // FormatException, which fails the whole request. A stored value such as 3
                    // becomes "3" and then 3, but "3.5" would also throw.
                    SalesReturnModel.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    SalesReturnModel.BillDescription = dr["BillDescription"].ToString();
                    SalesReturnModel.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesReturnModel.InvDate = dr["InvDate"].ToString();
                    // The source column is spelled CustoName, and it fills CustName. Every listing
                    // in this controller reads the customer name from this same column.
                    SalesReturnModel.CustName = dr["CustoName"].ToString();
                    SalesReturnModel.SalesMan = dr["SalesMan"].ToString();
                    SalesReturnModel.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    SalesReturnModel.ProductCode = dr["ProductCode"].ToString();
                    SalesReturnModel.ProductDescr = dr["ProductDescr"].ToString();


                    // ProdQty is parsed as an integer, so the column must hold whole numbers. A
                    // fractional quantity in the result set throws FormatException here.
                    SalesReturnModel.ProdQty = Convert.ToInt32(dr["ProdQty"].ToString());
                    SalesReturnModel.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesReturnModel.Location = dr["LocationName"].ToString();
                    SalesReturnModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesReturnModel.Department = dr["DepartmentName"].ToString();
                    SalesReturnModel.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesReturnModel.Print = dr["PrintFlag"].ToString();
                    SalesReturnModel.User = dr["UserName"].ToString();
                    // The bin columns are copied as strings, so null bins arrive as empty strings,
                    // not null, in the JSON.
                    SalesReturnModel.Bin_A = dr["BinA"].ToString();
                    SalesReturnModel.Bin_B = dr["BinB"].ToString();
                    SalesReturnModel.Bin_C = dr["BinC"].ToString();
                    SalesReturnModel.Bin_D = dr["BinD"].ToString();
                    SalesReturnModel.Bin_E = dr["BinE"].ToString();
                    SalesReturnModel.Bin_F = dr["BinF"].ToString();
                    SalesReturnModel.Bin_G = dr["BinG"].ToString();
                    SalesReturnModel.Bin_H = dr["BinH"].ToString();
                    SalesReturnModel.GarageName = dr["GarageName"].ToString();
 



                    ListSalesReturnModel.Add(SalesReturnModel);
                }

            }
            catch (Exception ex)
            {
                // Writes the message and stack trace, then rethrows with a bare throw, which keeps
                // the original stack. The client therefore gets an error response rather than a
                // partial list.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            // Builds the JsonResult by hand so that MaxJsonLength can be raised. The default
            // serializer limit is small enough that large dashboard lists would fail to serialize.
            // The result keeps the default JsonRequestBehavior, so only POST requests (enforced by
            // the attribute) reach it anyway.
            var k = new JsonResult();
            k.Data = ListSalesReturnModel;
            // Every listing in this controller uses this same limit. A change here would normally
            // be made in all of them to keep their behaviour matched.
            k.MaxJsonLength = 86753090;
            return k;
        }

        /// <summary>
        /// Header-level counterpart of ItemwiseDashboard: it maps the same bill, customer,
        /// location, department and user columns but no product or bin fields. Print is taken from
        /// a different flag column.
        /// </summary>
        [HttpPost]
        public ActionResult SummaryDashboard(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel SalesReturnModelS = new SalesReturnModel();
            List<SalesReturnModel> ListSalesReturnModel = new List<SalesReturnModel>();
            try
            {

                DataSet dataSet = new DataSet();
                // The filter is handed over before the loop reassigns the parameter variable. That
                // order must hold, because after the first row the variable refers to a result
                // object and no longer to the filter.
                dataSet = SalesReturnModelS.SummaryDashboard(SalesReturnModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesReturnModel = new SalesReturnModel();
                    SalesReturnModel.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    SalesReturnModel.BillDescription = dr["BillDescription"].ToString();
                    SalesReturnModel.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesReturnModel.InvDate = dr["InvDate"].ToString();
                    SalesReturnModel.CustName = dr["CustoName"].ToString();
                    SalesReturnModel.SalesMan = dr["SalesMan"].ToString();

                    SalesReturnModel.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesReturnModel.Location = dr["LocationName"].ToString();
                    SalesReturnModel.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesReturnModel.Department = dr["DepartmentName"].ToString();
                    SalesReturnModel.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // Print is read from SummaryPrintFlag here, while ItemwiseDashboard reads
                    // PrintFlag, so both screens share the Print property but each reports its own
                    // flag.
                    SalesReturnModel.Print = dr["SummaryPrintFlag"].ToString();
                    SalesReturnModel.User = dr["UserName"].ToString();
 
                    // GarageName is the last field mapped, so the summary rows carry no product,
                    // quantity or bin data.
                    SalesReturnModel.GarageName = dr["GarageName"].ToString();




                    ListSalesReturnModel.Add(SalesReturnModel);
                }

            }
            catch (Exception ex)
            {
                // Same log-and-rethrow pattern as the other listings, so any bad row aborts the
                // whole response.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesReturnModel;
            k.MaxJsonLength = 86753090;
            return k;
        }

        /// <summary>
        /// Saves a batch of sales-return lines in one call: each incoming line becomes one row of a
        /// DataTable, the table is passed to the model, and the rows the model returns are sent
        /// back as status entries. Failures are not rethrown. The action returns the list collected
        /// so far with success set to false.
        /// </summary>
        [HttpPost]
        public JsonResult SalesReturnUpdate(List<SalesReturnModel> SalesReturnModel)
        {
            // A single scratch object is refilled for every incoming line. This is workable
            // because DataTable.Rows.Add copies each value into the new row when it is called, so
            // later overwrites do not change rows already added.
            RENRALIN.Models.SalesReturnModel objSR = new RENRALIN.Models.SalesReturnModel();

            DataSet dataSet = new DataSet();
            DataTable dt = new DataTable();
            List<RENRALIN.Models.SalesReturnModel> data = new List<RENRALIN.Models.SalesReturnModel>();

            try
            {
                // The column names define the positional layout for Rows.Add below. Values are
                // matched to columns by index, not by name, so adding, removing or reordering a
                // name here requires the same change in the Rows.Add argument list. For example,
                // the AverageCost column is filled from AvgCost because both sit at the same
                // position.
                dt = Common.CreateTable(
                    new string[] { "ProductId", "ProductCode", "ProductDescr", "BillSeries", "ReturnNo", "UnitId", "UnitName", "ProdQty","ProdRate","FcProdRate"
                       ,"ProdDisc", "FcProdDisc","TaxableAmount", "FCTaxableAmount","TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount","FCAmount",
                        "LocnId", "BatchSNo","Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate",
                        "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal",
                        "TotalDiscount", "FCTotalDiscount","TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId","DelFlag",
                        "BillDiscount", "AverageCost", "TotalCost", "BillSlNo", "BillSeriesId", "Taxable0", "Tax0","Taxable5", "Tax5", "Taxable12", "Tax12",
                        "Taxable18", "Tax18", "Taxable28", "Tax28","TaxId1","TaxId2","TaxId3","TaxId4","TaxId5","Salesubid"
                    });

                // If the posted list is null, foreach throws a NullReferenceException, which is
                // caught below and returns success false with an empty data list. An empty list
                // yields an empty table that is still passed to SalesReturnUpdate.
                foreach (RENRALIN.Models.SalesReturnModel sales in SalesReturnModel)
                {
                    // The property-by-property copy includes every field that the Rows.Add call
                    // reads, so a new column needs both a copy here and a matching argument there.
                    objSR.ProductId = sales.ProductId;
                    objSR.ProductCode = sales.ProductCode;
                    objSR.ProductDescr = sales.ProductDescr;
                    objSR.BillSeries = sales.BillSeries;
                    objSR.ReturnNo = sales.ReturnNo;
                    objSR.UnitId = sales.UnitId;
                    objSR.UnitName = sales.UnitName;
                    objSR.ProdQty = sales.ProdQty;
                    objSR.ProdRate = sales.ProdRate;
                    objSR.FcProdRate = sales.FcProdRate;
                    objSR.ProdDisc = sales.ProdDisc;
                    objSR.FcProdDisc = sales.FcProdDisc;
                    objSR.TaxableAmount = sales.TaxableAmount;
                    objSR.FCTaxableAmount = sales.FCTaxableAmount;
                    objSR.TaxId = sales.TaxId;
                    objSR.TaxPercent = sales.TaxPercent;
                    objSR.TaxAmount = sales.TaxAmount;
                    objSR.FCTaxAmount = sales.FCTaxAmount;
                    objSR.Amount = sales.Amount;
                    objSR.FCAmount = sales.FCAmount;
                    objSR.LocnId = sales.LocnId;
                    objSR.BatchSNo = sales.BatchSNo;
                    objSR.Batch = sales.Batch;
                    objSR.PayType = sales.PayType;
                    objSR.LPONumber = sales.LPONumber;
                    objSR.CustId = sales.CustId;
                    objSR.CustName = sales.CustName;
                    objSR.CustAddress = sales.CustAddress;
                    objSR.InvDate = sales.InvDate;
                    objSR.InvTerms = sales.InvTerms;
                    objSR.DueDate = sales.DueDate;
                    objSR.LocId = sales.LocId;
                    objSR.SalesManId = sales.SalesManId;
                    objSR.AreaId = sales.AreaId;
                    objSR.CurrencyId = sales.CurrencyId;
                    objSR.CurrencyRate = sales.CurrencyRate;
                    objSR.JobNumber = sales.JobNumber;
                    objSR.GrandTotal = sales.GrandTotal;
                    objSR.RoundGrandTotal = sales.RoundGrandTotal;
                    objSR.FCGrandTotal = sales.FCGrandTotal;
                    objSR.RoundFCGrandTotal = sales.RoundFCGrandTotal;
                    objSR.TotalDiscount = sales.TotalDiscount;
                    objSR.FCTotalDiscount = sales.FCTotalDiscount;
                    objSR.TotalTaxable = sales.TotalTaxable;
                    objSR.FCTotTaxable = sales.FCTotTaxable;
                    objSR.TotalTax = sales.TotalTax;
                    objSR.FCTotTax = sales.FCTotTax;
                    objSR.Remarks = sales.Remarks;
                    objSR.DeptId = sales.DeptId;
                    objSR.UserId = sales.UserId;
                    objSR.DelFlag = sales.DelFlag;
                    objSR.BillDiscount = sales.BillDiscount;
                    // The model property is AvgCost but the table column is AverageCost. They are
                    // joined only through the position in Rows.Add, not through the name.
                    objSR.AvgCost = sales.AvgCost;
                    objSR.TotalCost = sales.TotalCost;
                    objSR.BillSlNo = sales.BillSlNo;
                    objSR.BillSeriesId = sales.BillSeriesId;
                    objSR.Taxable0 = sales.Taxable0;
                    objSR.Tax0 = sales.Tax0;
                    objSR.Taxable5 = sales.Taxable5;
                    objSR.Tax5 = sales.Tax5;
                    objSR.Taxable12 = sales.Taxable12;
                    objSR.Tax12 = sales.Tax12;
                    objSR.Taxable18 = sales.Taxable18;
                    objSR.Tax18 = sales.Tax18;
                    objSR.Taxable28 = sales.Taxable28;
                    objSR.Tax28 = sales.Tax28;
                    objSR.TaxId1 = sales.TaxId1;
                    objSR.TaxId2 = sales.TaxId2;
                    objSR.TaxId3 = sales.TaxId3;
                    objSR.TaxId4 = sales.TaxId4;
                    objSR.TaxId5 = sales.TaxId5;
                    objSR.Salesubid = sales.Salesubid;

                    // Rows.Add(params object[]) places the values in column order: 72 names above,
                    // 72 values here. Passing more values than there are columns throws an
                    // ArgumentException, while fewer leaves the trailing columns at their
                    // defaults. Keep the two lists the same length and in the same order.
                    dt.Rows.Add(objSR.ProductId,objSR.ProductCode, objSR.ProductDescr, objSR.BillSeries, objSR.ReturnNo, objSR.UnitId, objSR.UnitName,
                        objSR.ProdQty,objSR.ProdRate,objSR.FcProdRate, objSR.ProdDisc, objSR.FcProdDisc,objSR.TaxableAmount, objSR.FCTaxableAmount,objSR.TaxId,
                        objSR.TaxPercent, objSR.TaxAmount, objSR.FCTaxAmount, objSR.Amount, objSR.FCAmount, objSR.LocnId, objSR.BatchSNo,objSR.Batch, 
                        objSR.PayType, objSR.LPONumber, objSR.CustId, objSR.CustName, objSR.CustAddress, objSR.InvDate, 
                        objSR.InvTerms, objSR.DueDate, objSR.LocId, objSR.SalesManId, objSR.AreaId, objSR.CurrencyId, objSR.CurrencyRate, 
                        objSR.JobNumber, objSR.GrandTotal, objSR.RoundGrandTotal, objSR.FCGrandTotal, objSR.RoundFCGrandTotal,
                        objSR.TotalDiscount, objSR.FCTotalDiscount, objSR.TotalTaxable, objSR.FCTotTaxable, objSR.TotalTax, objSR.FCTotTax,
                        objSR.Remarks, objSR.DeptId, objSR.UserId,objSR.DelFlag, objSR.BillDiscount, objSR.AvgCost, objSR.TotalCost, objSR.BillSlNo, objSR.BillSeriesId,
                        objSR.Taxable0, objSR.Tax0, objSR.Taxable5, objSR.Tax5, objSR.Taxable12, objSR.Tax12, objSR.Taxable18, objSR.Tax18,
                        objSR.Taxable28, objSR.Tax28,objSR.TaxId1, objSR.TaxId2, objSR.TaxId3, objSR.TaxId4, objSR.TaxId5,objSR.Salesubid);




                }


                // The whole table goes to the model in a single call, so the batch either produces
                // a result set or throws. Only the rows in Tables[0] are reported back.
                dataSet = objSR.SalesReturnUpdate(dt, dbName);



                // Each result row becomes a status entry. ProdQty is filled from the Maxqty
                // column, not from the quantity that was posted, so a row returned with Maxqty 4
                // reaches the client as ProdQty 4 next to its Status text.
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {

                    // A new object per result row keeps entries independent, unlike the scratch
                    // object reused for the input lines above.
                    RENRALIN.Models.SalesReturnModel Sales = new RENRALIN.Models.SalesReturnModel();
                    Sales.Status = dr["Status"].ToString();
                    // ReturnNo and Maxqty must hold whole numbers. A DBNull or a decimal string
                    // throws FormatException here, and the catch block then returns the entries
                    // read before that row, with success set to false.
                    Sales.ReturnNo = Convert.ToInt32(dr["ReturnNo"].ToString());
                    Sales.ProductCode = dr["ProductCode"].ToString();
                    Sales.ProductDescr = dr["ProductDescr"].ToString();
                    Sales.ProdQty = Convert.ToInt32(dr["Maxqty"].ToString());

                    data.Add(Sales);


                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The catch returns the data list as it stands. If the exception came before the
                // result loop the list is empty, and if it came during the loop it holds the rows
                // already read. AllowGet is set, although the attribute admits only POST.
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            // success is true only if the table build, the model call and every result row
            // conversion all finished without an exception.
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }


         /// <summary>
         /// Lists sales invoices that match the posted filter. Each row carries bill series,
         /// number, customer, location, department, user, foreign-currency grand total, LPO number,
         /// salesman, chassis number and pay terms.
         /// </summary>
         [HttpPost]
        public ActionResult SalesInvoiceGetList(SalesInvoiceModel SalesInvoiceModel)
        {
            // Unlike the dashboards, this action reuses this local variable (not the parameter)
            // for the result objects, so the incoming filter stays untouched. The first instance
            // is used only to run the query before the loop replaces it.
            SalesInvoiceModel SalesInvoiceModelS = new SalesInvoiceModel();
            List<SalesInvoiceModel> ListSalesInvoiceModel = new List<SalesInvoiceModel>();
            try
            {

                DataSet dataSet = new DataSet();
                dataSet = SalesInvoiceModelS.SalesInvoiceGetList(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesInvoiceModelS = new SalesInvoiceModel();
                    SalesInvoiceModelS.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    SalesInvoiceModelS.BillDescription = dr["BillDescription"].ToString();
                    SalesInvoiceModelS.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesInvoiceModelS.InvDate = dr["InvDate"].ToString();
                    SalesInvoiceModelS.CustName = dr["CustoName"].ToString();
                    SalesInvoiceModelS.CustAddress = dr["CustAddress"].ToString();
                    SalesInvoiceModelS.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesInvoiceModelS.Location = dr["LocationName"].ToString();
                    SalesInvoiceModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesInvoiceModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesInvoiceModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // Convert.ToDecimal(string) parses with the current thread culture. The text
                    // of FCGrandTotal must therefore match that culture's decimal separator, or
                    // the parse fails or reads a different value.
                    SalesInvoiceModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesInvoiceModelS.LPONumber = dr["LPONumber"].ToString();
                    // The salesman id comes from the SalesmanId column and the display name from
                    // FirstName, so SalesMan holds only that column's value.
                    SalesInvoiceModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesInvoiceModelS.SalesMan = dr["FirstName"].ToString();
                    SalesInvoiceModelS.UserName = dr["UserName"].ToString();
                    // The ChassisNumber column fills ChassisNo. Among the SalesInvoiceModel
                    // listings here, only this one maps it.
                    SalesInvoiceModelS.ChassisNo = dr["ChassisNumber"].ToString();
                    // The Payterms text is stored in checkflag, a property whose name does not
                    // describe that content. Client code reading checkflag receives the pay-terms
                    // value.
                    SalesInvoiceModelS.checkflag = dr["Payterms"].ToString();


                    ListSalesInvoiceModel.Add(SalesInvoiceModelS);
                }

            }
            catch (Exception ex)
            {
                // Logs the error and rethrows, so a single unconvertible row fails the whole list
                // request.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesInvoiceModel;
            k.MaxJsonLength = 86753090;
            return k;
        }
         /// <summary>
         /// Returns the customer enquiry list with the same shape as the invoice list, minus bill
         /// series, LPO number, chassis number and pay terms.
         /// </summary>
         [HttpPost]
        public ActionResult CustomerEnquiryGetList(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModelS = new SalesInvoiceModel();
            List<SalesInvoiceModel> ListSalesInvoiceModel = new List<SalesInvoiceModel>();
            try
            {

                DataSet dataSet = new DataSet();
                // The query runs through the scratch instance with the posted filter before the
                // loop reuses that variable for results.
                dataSet = SalesInvoiceModelS.CustomerEnquiryGetList(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesInvoiceModelS = new SalesInvoiceModel();
                    SalesInvoiceModelS.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesInvoiceModelS.InvDate = dr["InvDate"].ToString();
                    SalesInvoiceModelS.CustName = dr["CustoName"].ToString();
                    SalesInvoiceModelS.CustAddress = dr["CustAddress"].ToString();
                    // LocnId is read here from a column named Location, while most other listings
                    // read LocId. That column must hold an integer, or the conversion throws.
                    SalesInvoiceModelS.LocnId = Convert.ToInt32(dr["Location"].ToString());
                    SalesInvoiceModelS.Location = dr["LocationName"].ToString();
                    SalesInvoiceModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesInvoiceModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesInvoiceModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // The grand total is parsed as decimal with the current culture, as in the
                    // invoice list, so an empty value throws FormatException.
                    SalesInvoiceModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesInvoiceModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesInvoiceModelS.SalesMan = dr["FirstName"].ToString();
                    SalesInvoiceModelS.UserName = dr["UserName"].ToString();

                    // Each row's object is added once. Duplicate rows in the result set simply
                    // appear as duplicate entries.
                    ListSalesInvoiceModel.Add(SalesInvoiceModelS);
                }

            }
            catch (Exception ex)
            {
                // Log-and-rethrow, so any failed conversion turns into an error response and no
                // partial list is returned.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesInvoiceModel;
            k.MaxJsonLength = 86753090;
            return k;
        }


        /// <summary>
        /// Returns the delivery order list. It maps the same fields as CustomerEnquiryGetList,
        /// except that the location id is read from LocId.
        /// </summary>
        [HttpPost]
        public ActionResult DeliveryOrderListView(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModelS = new SalesInvoiceModel();
            List<SalesInvoiceModel> ListSalesInvoiceModel = new List<SalesInvoiceModel>();
            try
            {

                DataSet dataSet = new DataSet();
                // The filter model passes through unchanged to the model query, with dbName
                // alongside it.
                dataSet = SalesInvoiceModelS.DeliveryOrderListView(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesInvoiceModelS = new SalesInvoiceModel();
                    SalesInvoiceModelS.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesInvoiceModelS.InvDate = dr["InvDate"].ToString();
                    SalesInvoiceModelS.CustName = dr["CustoName"].ToString();
                    SalesInvoiceModelS.CustAddress = dr["CustAddress"].ToString();
                    // This listing reads the location id from LocId. The enquiry and quotation
                    // lists read it from Location, so the result sets differ in that column name.
                    SalesInvoiceModelS.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesInvoiceModelS.Location = dr["LocationName"].ToString();
                    SalesInvoiceModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesInvoiceModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesInvoiceModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesInvoiceModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesInvoiceModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesInvoiceModelS.SalesMan = dr["FirstName"].ToString();
                    SalesInvoiceModelS.UserName = dr["UserName"].ToString();

                    // Rows are added in the order the query returns them. No sorting or
                    // de-duplication is done here.
                    ListSalesInvoiceModel.Add(SalesInvoiceModelS);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesInvoiceModel;
            k.MaxJsonLength = 86753090;
            return k;
        }
         /// <summary>
         /// Returns the sales order list with exactly the same column mapping as
         /// DeliveryOrderListView. Only the model query it calls differs.
         /// </summary>
         [HttpPost]
        public ActionResult SalesOrderListView(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModelS = new SalesInvoiceModel();
            List<SalesInvoiceModel> ListSalesInvoiceModel = new List<SalesInvoiceModel>();
            try
            {

                DataSet dataSet = new DataSet();
                // SalesOrderListView on SalesInvoiceModel is a different query from
                // SalesOrderGetList further down, which uses SalesOrderModel and returns OrderNo
                // in place of BillSlNo.
                dataSet = SalesInvoiceModelS.SalesOrderListView(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesInvoiceModelS = new SalesInvoiceModel();
                    SalesInvoiceModelS.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesInvoiceModelS.InvDate = dr["InvDate"].ToString();
                    SalesInvoiceModelS.CustName = dr["CustoName"].ToString();
                    SalesInvoiceModelS.CustAddress = dr["CustAddress"].ToString();
                    SalesInvoiceModelS.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesInvoiceModelS.Location = dr["LocationName"].ToString();
                    SalesInvoiceModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesInvoiceModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesInvoiceModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // The FCGrandTotal text is parsed with the current culture, as in the other
                    // invoice-model listings.
                    SalesInvoiceModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesInvoiceModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesInvoiceModelS.SalesMan = dr["FirstName"].ToString();
                    SalesInvoiceModelS.UserName = dr["UserName"].ToString();

                    ListSalesInvoiceModel.Add(SalesInvoiceModelS);
                }

            }
            catch (Exception ex)
            {
                // Same log-and-rethrow handling as the other listings.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesInvoiceModel;
            k.MaxJsonLength = 86753090;
            return k;
        }
        /// <summary>
        /// Returns the quotation list. Its mapping matches CustomerEnquiryGetList, including the
        /// location id taken from the Location column.
        /// </summary>
        [HttpPost]
        public ActionResult QuotationEntryListView(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceModelS = new SalesInvoiceModel();
            List<SalesInvoiceModel> ListSalesInvoiceModel = new List<SalesInvoiceModel>();
            try
            {

                DataSet dataSet = new DataSet();
                dataSet = SalesInvoiceModelS.QuotationEntryListView(SalesInvoiceModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesInvoiceModelS = new SalesInvoiceModel();
                    SalesInvoiceModelS.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    SalesInvoiceModelS.InvDate = dr["InvDate"].ToString();
                    SalesInvoiceModelS.CustName = dr["CustoName"].ToString();
                    SalesInvoiceModelS.CustAddress = dr["CustAddress"].ToString();
                    // As in CustomerEnquiryGetList, the location id is read from a column named
                    // Location, not LocId.
                    SalesInvoiceModelS.LocnId = Convert.ToInt32(dr["Location"].ToString());
                    SalesInvoiceModelS.Location = dr["LocationName"].ToString();
                    SalesInvoiceModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesInvoiceModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesInvoiceModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesInvoiceModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesInvoiceModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesInvoiceModelS.SalesMan = dr["FirstName"].ToString();
                    SalesInvoiceModelS.UserName = dr["UserName"].ToString();

                    ListSalesInvoiceModel.Add(SalesInvoiceModelS);
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and rethrown unchanged.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesInvoiceModel;
            k.MaxJsonLength = 86753090;
            return k;
        }

         /// <summary>
         /// Lists sales returns. Each row carries the return number, bill series, customer,
         /// location, department, user, foreign-currency grand total, LPO number and salesman, for
         /// use with the return entry that SalesReturnUpdate saves.
         /// </summary>
         [HttpPost]
        public ActionResult SalesReturnGetList(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel SalesReturnModelS = new SalesReturnModel();
            List<SalesReturnModel> ListSalesReturnModel = new List<SalesReturnModel>();
            try
            {

                DataSet dataSet = new DataSet();
                dataSet = SalesReturnModelS.SalesReturnGetList(SalesReturnModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SalesReturnModelS = new SalesReturnModel();
                    // BillSlNo is kept as text in BlSlNo here, so an empty or non-numeric bill
                    // number passes through, while ReturnNo and BillSeries below are parsed as
                    // integers and throw on empty values.
                    SalesReturnModelS.BlSlNo = dr["BillSlNo"].ToString();
                    SalesReturnModelS.ReturnNo = Convert.ToInt32(dr["ReturnNo"].ToString());
                    // BillSeries is filled from the BillSeries column. The dashboards fill
                    // BillSeriesId from BillSeriesId, so the two result sets name this field
                    // differently.
                    SalesReturnModelS.BillSeries = Convert.ToInt32(dr["BillSeries"].ToString());
                    SalesReturnModelS.BillDescription = dr["BillDescription"].ToString();
                    SalesReturnModelS.InvDate = dr["InvDate"].ToString();
                    SalesReturnModelS.CustName = dr["CustoName"].ToString();
                    SalesReturnModelS.CustAddress = dr["CustAddress"].ToString();
                    SalesReturnModelS.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SalesReturnModelS.Location = dr["LocationName"].ToString();
                    SalesReturnModelS.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SalesReturnModelS.DepartmentName = dr["DepartmentName"].ToString();
                    SalesReturnModelS.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // The foreign-currency total is parsed as decimal with the current culture, so
                    // a DBNull total (which becomes an empty string) fails the request.
                    SalesReturnModelS.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SalesReturnModelS.LPONumber = dr["LPONumber"].ToString();
                    SalesReturnModelS.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    SalesReturnModelS.SalesMan = dr["FirstName"].ToString();
                    SalesReturnModelS.UserName = dr["UserName"].ToString();
 
                    ListSalesReturnModel.Add(SalesReturnModelS);
                }

            }
            catch (Exception ex)
            {
                // Log-and-rethrow, as in the other listings.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            var k = new JsonResult();
            k.Data = ListSalesReturnModel;
            k.MaxJsonLength = 86753090;
            return k;
        }

        /// <summary>
        /// Lists sales orders keyed by OrderNo, with customer, location, department, user,
        /// foreign-currency grand total and LPO number, but no salesman or user name fields.
        /// </summary>
        [HttpPost]
        public ActionResult SalesOrderGetList(SalesOrderModel SalesOrderModel)
        {
            // SOM runs the query and is then reused as the per-row result variable, so the posted
            // filter object itself is left untouched.
            SalesOrderModel SOM = new SalesOrderModel();
            List<SalesOrderModel> ListSalesOrderModel = new List<SalesOrderModel>();
            try
            {

                DataSet dataSet = new DataSet();
                dataSet = SOM.SalesOrderGetList(SalesOrderModel, dbName);
                foreach (DataRow dr in dataSet.Tables[0].Rows)
                {
                    SOM = new SalesOrderModel();
                    // OrderNo must be an integer in the result set. A DBNull becomes an empty
                    // string and throws FormatException.
                    SOM.OrderNo = Convert.ToInt32(dr["OrderNo"].ToString());
                    SOM.InvDate = dr["InvDate"].ToString();
                    SOM.CustName = dr["CustoName"].ToString();
                    SOM.CustAddress = dr["CustAddress"].ToString();
                    SOM.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    SOM.Location = dr["LocationName"].ToString();
                    SOM.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    SOM.DepartmentName = dr["DepartmentName"].ToString();
                    SOM.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SOM.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    SOM.LPONumber = dr["LPONumber"].ToString();
                   
                    // One object per row, in the order the query returns them.
                    ListSalesOrderModel.Add(SOM);
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the client gets an error instead of a
                // partial order list.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            // The same raised MaxJsonLength as the other listings, so a large order list
            // serializes under the same limit.
            var k = new JsonResult();
            k.Data = ListSalesOrderModel;
            k.MaxJsonLength = 86753090;
            return k;
        }
    }

}
