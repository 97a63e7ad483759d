/*
 * Turns posted invoice lines into a table-valued batch for the model's insert and update calls,
 * and turns the model's project queries into JSON lists. The two write actions copy each posted
 * line field by field into a table built by Common.CreateTable, pass the table and the configured
 * database name to the matching model method, and map the first result table back into status rows
 * flagged with success. The two project queries send the posted filter model through to the model
 * layer and project selected result columns onto fresh SalesInvoiceModel instances. Every action
 * reads the shared dbName field.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using RENRALIN.Models;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        /// <summary>
        /// Read from appSettings when the controller is constructed, so every action in this
        /// partial class targets the same database name; if the "dbName" key is absent, AppSettings
        /// returns null and the ToString call throws before any action runs.
        /// </summary>
        private string dbName = ConfigurationManager.AppSettings["dbName"].ToString();

        /// <summary>
        /// Flattens the posted invoice lines into one DataTable, hands the whole batch to the
        /// model's insert in a single call, then returns one status entry per row of the first
        /// result table. A null list makes the foreach throw, which lands in the catch and yields
        /// an empty list with success false.
        /// </summary>
        [HttpPost]
        public JsonResult NonInvSalesInsert(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // A single instance serves as scratch space for every line and then as the object
            // whose NonInvSalesInsert method runs the batch.
            SalesInvoiceModel model = new SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable Table = new DataTable();
            List<SalesInvoiceModel> returnList = new List<SalesInvoiceModel>();
            try
            {
                // The column names and their order define the table layout the model receives;
                // Rows.Add below fills columns by position, so this list and the value list must
                // stay aligned entry for entry.
                Table = Common.CreateTable(new string[] {
                    "ProductId","ProductCode","ProductDescr","BillSeriesId","BillSlNo","UnitId","UnitName",
                    "ProdQty","ProdRate","FcProdRate","ProdDisc","FcProdDisc","TaxableAmount","FCTaxableAmount","TaxId",
                    "TaxPercent","TaxAmount","FCTaxAmount","Amount","FCAmount","LocnId","BatchSNo","Batch","PayType",
                    "LPONumber","CustId","CustName","CustAddress","InvDate","InvTerms","DueDate","LocId","SalesManId",
                    "AreaId","CurrencyId","CurrencyRate","JobNumber","GrandTotal","RoundGrandTotal","FCGrandTotal","RoundFCGrandTotal",
                    "TotalDiscount","FCTotalDiscount","TotalTaxable","FCTotTaxable","TotalTax","FCTotTax","Remarks","DeptId","UserId",
                    "DelFlag","EnquiryNo","QuotationNo","OrderNo","DeliveryOrderNo","BillDiscount","AverageCost","TotalCost","SOSubId",
                    "DOrdSubId","FcBillDiscount","Taxable0","Tax0","Taxable5","Tax5","Taxable12","Tax12","Taxable18","Tax18",
                    "Taxable28","Tax28","TaxId1","TaxId2","TaxId3","TaxId4","TaxId5","CashAdvance","GarageName","GaragePhone",
                    "FractionQty","CalcQty","CashAmount","CreditCard","BalanceAmt","NewValues"
                });
                // Each posted line becomes exactly one row, in posting order; an empty list
                // produces a table with columns but no rows.
                foreach (var item in SalesInvoiceModel)
                {
                    // The same model instance is overwritten on each pass; Rows.Add copies the
                    // current values into a new row, so overwriting model on the next pass does
                    // not alter rows already added.
                    model.ProductId = item.ProductId;
                    model.ProductCode = item.ProductCode;
                    model.ProductDescr = item.ProductDescr;
                    model.BillSeriesId = item.BillSeriesId;
                    model.BillSlNo = item.BillSlNo;
                    model.UnitId = item.UnitId;
                    model.UnitName = item.UnitName;
                    model.ProdQty = item.ProdQty;
                    model.ProdRate = item.ProdRate;
                    model.FcProdRate = item.FcProdRate;
                    model.ProdDisc = item.ProdDisc;
                    model.FcProdDisc = item.FcProdDisc;
                    model.TaxableAmount = item.TaxableAmount;
                    model.FCTaxableAmount = item.FCTaxableAmount;
                    model.TaxId = item.TaxId;
                    model.TaxPercent = item.TaxPercent;
                    model.TaxAmount = item.TaxAmount;
                    model.FCTaxAmount = item.FCTaxAmount;
                    model.Amount = item.Amount;
                    model.FCAmount = item.FCAmount;
                    model.LocnId = item.LocnId;
                    model.BatchSNo = item.BatchSNo;
                    model.Batch = item.Batch;
                    model.PayType = item.PayType;
                    model.LPONumber = item.LPONumber;
                    model.CustId = item.CustId;
                    model.CustName = item.CustName;
                    model.CustAddress = item.CustAddress;
                    model.InvDate = item.InvDate;
                    model.InvTerms = item.InvTerms;
                    model.DueDate = item.DueDate;
                    model.LocId = item.LocId;
                    model.SalesManId = item.SalesManId;
                    model.AreaId = item.AreaId;
                    model.CurrencyId = item.CurrencyId;
                    model.CurrencyRate = item.CurrencyRate;
                    model.JobNumber = item.JobNumber;
                    model.GrandTotal = item.GrandTotal;
                    model.RoundGrandTotal = item.RoundGrandTotal;
                    model.FCGrandTotal = item.FCGrandTotal;
                    model.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    model.TotalDiscount = item.TotalDiscount;
                    model.FCTotalDiscount = item.FCTotalDiscount;
                    model.TotalTaxable = item.TotalTaxable;
                    model.FCTotTaxable = item.FCTotTaxable;
                    model.TotalTax = item.TotalTax;
                    model.FCTotTax = item.FCTotTax;
                    model.Remarks = item.Remarks;
                    model.DeptId = item.DeptId;
                    model.UserId = item.UserId;
                    model.DelFlag = item.DelFlag;
                    model.EnquiryNo = item.EnquiryNo;
                    model.QuotationNo = item.QuotationNo;
                    model.OrderNo = item.OrderNo;
                    model.DeliveryOrderNo = item.DeliveryOrderNo;
                    model.BillDiscount = item.BillDiscount;
                    model.AvgCost = item.AvgCost;
                    model.TotalCost = item.TotalCost;
                    model.SOSubId = item.SOSubId;
                    model.DOrdSubId = item.DOrdSubId;
                    model.FcBillDiscount = item.FcBillDiscount;
                    model.Taxable0 = item.Taxable0;
                    model.Tax0 = item.Tax0;
                    model.Taxable5 = item.Taxable5;
                    model.Tax5 = item.Tax5;
                    model.Taxable12 = item.Taxable12;
                    model.Tax12 = item.Tax12;
                    model.Taxable18 = item.Taxable18;
                    model.Tax18 = item.Tax18;
                    model.Taxable28 = item.Taxable28;
                    model.Tax28 = item.Tax28;
                    model.TaxId1 = item.TaxId1;
                    model.TaxId2 = item.TaxId2;
                    model.TaxId3 = item.TaxId3;
                    model.TaxId4 = item.TaxId4;
                    model.TaxId5 = item.TaxId5;
                    model.CashAdvance = item.CashAdvance;
                    model.GarageName = item.GarageName;
                    model.GaragePhone = item.GaragePhone;
                    model.FractionQty = item.FractionQty;
                    model.CalcQty = item.CalcQty;
                    model.CashAmount = item.CashAmount;
                    model.CreditCard = item.CreditCard;
                    model.Balance = item.Balance;
                    model.NewValues = item.NewValues;
                    // Values are paired with columns by position, not by name: AvgCost lands in
                    // the "AverageCost" column and Balance in "BalanceAmt" purely because they sit
                    // at the same index as those names in the column list.
                    Table.Rows.Add(model.ProductId, model.ProductCode, model.ProductDescr, model.BillSeriesId, model.BillSlNo,
                        model.UnitId, model.UnitName, model.ProdQty, model.ProdRate, model.FcProdRate, model.ProdDisc,
                        model.FcProdDisc, model.TaxableAmount, model.FCTaxableAmount, model.TaxId, model.TaxPercent,
                        model.TaxAmount, model.FCTaxAmount, model.Amount, model.FCAmount, model.LocnId, model.BatchSNo,
                        model.Batch, model.PayType, model.LPONumber, model.CustId, model.CustName, model.CustAddress,
                        model.InvDate, model.InvTerms, model.DueDate, model.LocId, model.SalesManId, model.AreaId,
                        model.CurrencyId, model.CurrencyRate, model.JobNumber, model.GrandTotal, model.RoundGrandTotal,
                        model.FCGrandTotal, model.RoundFCGrandTotal, model.TotalDiscount, model.FCTotalDiscount,
                        model.TotalTaxable, model.FCTotTaxable, model.TotalTax, model.FCTotTax, model.Remarks,
                        model.DeptId, model.UserId, model.DelFlag, model.EnquiryNo, model.QuotationNo, model.OrderNo,
                        model.DeliveryOrderNo, model.BillDiscount, model.AvgCost, model.TotalCost, model.SOSubId,
                        model.DOrdSubId, model.FcBillDiscount, model.Taxable0, model.Tax0, model.Taxable5, model.Tax5,
                        model.Taxable12, model.Tax12, model.Taxable18, model.Tax18, model.Taxable28, model.Tax28,
                        model.TaxId1, model.TaxId2, model.TaxId3, model.TaxId4, model.TaxId5, model.CashAdvance,
                        model.GarageName, model.GaragePhone, model.FractionQty, model.CalcQty, model.CashAmount,
                        model.CreditCard, model.Balance, model.NewValues);
                }
                // The whole batch goes to the model in one call; everything the client gets back
                // comes from the first table of the returned DataSet, and a DataSet with no tables
                // makes Tables[0] throw into the catch.
                ds = model.NonInvSalesInsert(Table, dbName);
                // One response entry is built per result row, so the number of entries follows
                // whatever the model returns, not the number of posted lines.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Sales = new SalesInvoiceModel();
                    Sales.Status = dr["Status"].ToString();
                    // The value goes through a string before parsing, so a DBNull becomes "" and
                    // Convert.ToInt32 throws FormatException; for example "1042" parses to 1042,
                    // while "" ends the loop in the catch.
                    Sales.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Sales.CurrentDate = dr["CurrentTime"].ToString();
                    returnList.Add(Sales);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The failure reply still carries whatever entries were added before the
                // exception, so a client must test the success flag rather than the list length.
                return Json(new { returnList, success = false }, JsonRequestBehavior.AllowGet);
            }
            // Reached only when building the table, the model call and the result mapping all
            // finished without an exception.
            return Json(new { returnList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same flow as the insert action, differing only in calling the model's NonInvSalesUpdate;
        /// its column list and value order mirror the insert action, so a layout change to one
        /// table normally means the same change here.
        /// </summary>
        [HttpPost]
        public JsonResult NonInvSalesUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            SalesInvoiceModel model = new SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable Table = new DataTable();
            List<SalesInvoiceModel> returnList = new List<SalesInvoiceModel>();
            try
            {
                // Identical layout to the insert table, including the AverageCost and BalanceAmt
                // column names that are filled from AvgCost and Balance by position.
                Table = Common.CreateTable(new string[] {
                    "ProductId","ProductCode","ProductDescr","BillSeriesId","BillSlNo","UnitId","UnitName",
                    "ProdQty","ProdRate","FcProdRate","ProdDisc","FcProdDisc","TaxableAmount","FCTaxableAmount","TaxId",
                    "TaxPercent","TaxAmount","FCTaxAmount","Amount","FCAmount","LocnId","BatchSNo","Batch","PayType",
                    "LPONumber","CustId","CustName","CustAddress","InvDate","InvTerms","DueDate","LocId","SalesManId",
                    "AreaId","CurrencyId","CurrencyRate","JobNumber","GrandTotal","RoundGrandTotal","FCGrandTotal","RoundFCGrandTotal",
                    "TotalDiscount","FCTotalDiscount","TotalTaxable","FCTotTaxable","TotalTax","FCTotTax","Remarks","DeptId","UserId",
                    "DelFlag","EnquiryNo","QuotationNo","OrderNo","DeliveryOrderNo","BillDiscount","AverageCost","TotalCost","SOSubId",
                    "DOrdSubId","FcBillDiscount","Taxable0","Tax0","Taxable5","Tax5","Taxable12","Tax12","Taxable18","Tax18",
                    "Taxable28","Tax28","TaxId1","TaxId2","TaxId3","TaxId4","TaxId5","CashAdvance","GarageName","GaragePhone",
                    "FractionQty","CalcQty","CashAmount","CreditCard","BalanceAmt","NewValues"
                });
                // As in the insert, each posted line yields one row and a null list throws into
                // the catch, giving success false with an empty list.
                foreach (var item in SalesInvoiceModel)
                {
                    model.ProductId = item.ProductId;
                    model.ProductCode = item.ProductCode;
                    model.ProductDescr = item.ProductDescr;
                    model.BillSeriesId = item.BillSeriesId;
                    model.BillSlNo = item.BillSlNo;
                    model.UnitId = item.UnitId;
                    model.UnitName = item.UnitName;
                    model.ProdQty = item.ProdQty;
                    model.ProdRate = item.ProdRate;
                    model.FcProdRate = item.FcProdRate;
                    model.ProdDisc = item.ProdDisc;
                    model.FcProdDisc = item.FcProdDisc;
                    model.TaxableAmount = item.TaxableAmount;
                    model.FCTaxableAmount = item.FCTaxableAmount;
                    model.TaxId = item.TaxId;
                    model.TaxPercent = item.TaxPercent;
                    model.TaxAmount = item.TaxAmount;
                    model.FCTaxAmount = item.FCTaxAmount;
                    model.Amount = item.Amount;
                    model.FCAmount = item.FCAmount;
                    model.LocnId = item.LocnId;
                    model.BatchSNo = item.BatchSNo;
                    model.Batch = item.Batch;
                    model.PayType = item.PayType;
                    model.LPONumber = item.LPONumber;
                    model.CustId = item.CustId;
                    model.CustName = item.CustName;
                    model.CustAddress = item.CustAddress;
                    model.InvDate = item.InvDate;
                    model.InvTerms = item.InvTerms;
                    model.DueDate = item.DueDate;
                    model.LocId = item.LocId;
                    model.SalesManId = item.SalesManId;
                    model.AreaId = item.AreaId;
                    model.CurrencyId = item.CurrencyId;
                    model.CurrencyRate = item.CurrencyRate;
                    model.JobNumber = item.JobNumber;
                    model.GrandTotal = item.GrandTotal;
                    model.RoundGrandTotal = item.RoundGrandTotal;
                    model.FCGrandTotal = item.FCGrandTotal;
                    model.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    model.TotalDiscount = item.TotalDiscount;
                    model.FCTotalDiscount = item.FCTotalDiscount;
                    model.TotalTaxable = item.TotalTaxable;
                    model.FCTotTaxable = item.FCTotTaxable;
                    model.TotalTax = item.TotalTax;
                    model.FCTotTax = item.FCTotTax;
                    model.Remarks = item.Remarks;
                    model.DeptId = item.DeptId;
                    model.UserId = item.UserId;
                    model.DelFlag = item.DelFlag;
                    model.EnquiryNo = item.EnquiryNo;
                    model.QuotationNo = item.QuotationNo;
                    model.OrderNo = item.OrderNo;
                    model.DeliveryOrderNo = item.DeliveryOrderNo;
                    model.BillDiscount = item.BillDiscount;
                    model.AvgCost = item.AvgCost;
                    model.TotalCost = item.TotalCost;
                    model.SOSubId = item.SOSubId;
                    model.DOrdSubId = item.DOrdSubId;
                    model.FcBillDiscount = item.FcBillDiscount;
                    model.Taxable0 = item.Taxable0;
                    model.Tax0 = item.Tax0;
                    model.Taxable5 = item.Taxable5;
                    model.Tax5 = item.Tax5;
                    model.Taxable12 = item.Taxable12;
                    model.Tax12 = item.Tax12;
                    model.Taxable18 = item.Taxable18;
                    model.Tax18 = item.Tax18;
                    model.Taxable28 = item.Taxable28;
                    model.Tax28 = item.Tax28;
                    model.TaxId1 = item.TaxId1;
                    model.TaxId2 = item.TaxId2;
                    model.TaxId3 = item.TaxId3;
                    model.TaxId4 = item.TaxId4;
                    model.TaxId5 = item.TaxId5;
                    model.CashAdvance = item.CashAdvance;
                    model.GarageName = item.GarageName;
                    model.GaragePhone = item.GaragePhone;
                    model.FractionQty = item.FractionQty;
                    model.CalcQty = item.CalcQty;
                    model.CashAmount = item.CashAmount;
                    model.CreditCard = item.CreditCard;
                    model.Balance = item.Balance;
                    model.NewValues = item.NewValues;
                    // Positional fill again: the value at each index belongs to the column name at
                    // the same index in the list above.
                    Table.Rows.Add(model.ProductId, model.ProductCode, model.ProductDescr, model.BillSeriesId, model.BillSlNo,
                        model.UnitId, model.UnitName, model.ProdQty, model.ProdRate, model.FcProdRate, model.ProdDisc,
                        model.FcProdDisc, model.TaxableAmount, model.FCTaxableAmount, model.TaxId, model.TaxPercent,
                        model.TaxAmount, model.FCTaxAmount, model.Amount, model.FCAmount, model.LocnId, model.BatchSNo,
                        model.Batch, model.PayType, model.LPONumber, model.CustId, model.CustName, model.CustAddress,
                        model.InvDate, model.InvTerms, model.DueDate, model.LocId, model.SalesManId, model.AreaId,
                        model.CurrencyId, model.CurrencyRate, model.JobNumber, model.GrandTotal, model.RoundGrandTotal,
                        model.FCGrandTotal, model.RoundFCGrandTotal, model.TotalDiscount, model.FCTotalDiscount,
                        model.TotalTaxable, model.FCTotTaxable, model.TotalTax, model.FCTotTax, model.Remarks,
                        model.DeptId, model.UserId, model.DelFlag, model.EnquiryNo, model.QuotationNo, model.OrderNo,
                        model.DeliveryOrderNo, model.BillDiscount, model.AvgCost, model.TotalCost, model.SOSubId,
                        model.DOrdSubId, model.FcBillDiscount, model.Taxable0, model.Tax0, model.Taxable5, model.Tax5,
                        model.Taxable12, model.Tax12, model.Taxable18, model.Tax18, model.Taxable28, model.Tax28,
                        model.TaxId1, model.TaxId2, model.TaxId3, model.TaxId4, model.TaxId5, model.CashAdvance,
                        model.GarageName, model.GaragePhone, model.FractionQty, model.CalcQty, model.CashAmount,
                        model.CreditCard, model.Balance, model.NewValues);
                }
                // The update result is read with the same Status, BillSrlNo and CurrentTime
                // columns as the insert result, so both model calls are expected to return that
                // shape in their first table.
                ds = model.NonInvSalesUpdate(Table, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Sales = new SalesInvoiceModel();
                    Sales.Status = dr["Status"].ToString();
                    // A null or non-numeric BillSrlNo throws FormatException here, leaving earlier
                    // entries in returnList for the failure reply.
                    Sales.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Sales.CurrentDate = dr["CurrentTime"].ToString();
                    returnList.Add(Sales);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The failure reply carries success false plus any entries mapped before the
                // exception.
                return Json(new { returnList, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { returnList, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the posted filter model straight to the model layer and reshapes the first result
        /// table into a list; unlike the write actions, errors are rethrown rather than reported
        /// through a success flag.
        /// </summary>
        [HttpPost]
        public ActionResult Salesbyprojectidgetsandgets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel model = new SalesInvoiceModel();
            List<SalesInvoiceModel> lst = new List<SalesInvoiceModel>();
            try
            {
                DataSet Ds = new DataSet();
                // The posted SalesInvoiceModel is forwarded unchanged as the query filter, while
                // the separate model instance only supplies the method.
                Ds = model.Salesbyprojectidgetsandgets(SalesInvoiceModel, dbName);
                // Rows map one-to-one to list entries in the order the query returns them; an
                // empty first table yields an empty JSON array.
                foreach (DataRow item in Ds.Tables[0].Rows)
                {
                    SalesInvoiceModel response = new SalesInvoiceModel();
                    // Numeric columns are read through ToString and Convert, so a DBNull becomes
                    // "" and throws FormatException, which is logged and rethrown.
                    response.BillSeriesId = Convert.ToInt32(item["BillSeriesId"].ToString());
                    response.BillSlNo = Convert.ToInt32(item["BillSlNo"].ToString());
                    response.InvDate = item["InvDate"].ToString();
                    // The result column CustoName is read into CustName, and FirstName below fills
                    // SalesMan; these result names must match the query output exactly or the
                    // indexer throws ArgumentException.
                    response.CustName = item["CustoName"].ToString();
                    response.CustAddress = item["CustAddress"].ToString();
                    response.SalesMan = item["FirstName"].ToString();
                    response.DeptId = Convert.ToInt32(item["DepartmentId"].ToString());
                    response.DepartmentName = item["DepartmentName"].ToString();
                    // Convert.ToDecimal on a string uses the current culture, so "1250.50" gives
                    // 1250.50m only where '.' is the decimal separator.
                    response.TotalTaxable = Convert.ToDecimal(item["TotalTaxable"].ToString());
                    response.GrandTotal = Convert.ToDecimal(item["GrandTotal"].ToString());
                    response.JobCode = item["JobCode"].ToString();
                    lst.Add(response);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A bare throw keeps the original stack trace; the client receives an error
                // response, not a JSON body.
                throw;
            }
            // Built directly instead of through the Json helper so that MaxJsonLength can be
            // raised for large lists; a new JsonResult keeps its default DenyGet behavior, which
            // suits a POST-only action.
            JsonResult JsonResult = new JsonResult();
            JsonResult.Data = lst;
            // Lifts the serialization cap so result lists longer than the serializer's default
            // limit can still be returned in full.
            JsonResult.MaxJsonLength = 86753090;
            return JsonResult;
        }

        /// <summary>
        /// Runs the model's cost-transaction query for the posted filter and returns the rows
        /// reusing SalesInvoiceModel properties as carriers for voucher data.
        /// </summary>
        [HttpPost]
        public ActionResult costtransactionbyprojectidgetsandgets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel model = new SalesInvoiceModel();
            List<SalesInvoiceModel> lst = new List<SalesInvoiceModel>();
            try
            {
                DataSet Ds = new DataSet();
                // The posted model again acts as the filter; only the first table of the result is
                // read.
                Ds = model.costtransactionbyprojectidgetsandgets(SalesInvoiceModel, dbName);
                foreach (DataRow item in Ds.Tables[0].Rows)
                {
                    SalesInvoiceModel response = new SalesInvoiceModel();
                    // Voucher columns are mapped onto invoice-named properties: VTypePrefix to
                    // BillDescription, VoucherNo to BillSlNo, VDate to InvDate and VDescription to
                    // CustName, so a client reads voucher data under those invoice names.
                    response.BillDescription = item["VTypePrefix"].ToString();
                    // VoucherNo must parse as a whole number; "" from a DBNull or a value beyond
                    // Int32 range throws and is rethrown after logging.
                    response.BillSlNo = Convert.ToInt32(item["VoucherNo"].ToString());
                    response.InvDate = item["VDate"].ToString();
                    response.CustName = item["VDescription"].ToString();
                    response.DeptId = Convert.ToInt32(item["DepartmentId"].ToString());
                    response.DepartmentName = item["DepartmentName"].ToString();
                    // BaseAmount is returned as TotalTaxable; GrandTotal is never set here, so it
                    // stays at the model's default in every entry.
                    response.TotalTaxable = Convert.ToDecimal(item["BaseAmount"].ToString());
                    response.JobCode = item["JobCode"].ToString();
                    lst.Add(response);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Rethrown after logging, so this action never returns a partial list.
                throw;
            }
            JsonResult JsonResult = new JsonResult();
            JsonResult.Data = lst;
            // Raised to the same cap as the sales query so both project lists can serialize long
            // result sets.
            JsonResult.MaxJsonLength = 86753090;
            return JsonResult;
        }
    }
}
