/*
 * Two POST actions take a list of invoice line models, turn each item into one row of a DataTable
 * whose columns follow a fixed name list, and pass that table with dbName to a method on the
 * model. SalesGasTradingInsertandUpdate receives the table in the first action and
 * SalesInvoiceGasTradingUpdate in the second. Each action then reads the first table of the
 * returned DataSet into new models that carry status, serial number, product, total quantity,
 * location name and time. Both return that list in a JSON object with a success flag, which is
 * false whenever any step inside the try throws. The two actions share no state: each request
 * builds its own table and result list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        /// <summary>
        /// Insert-or-update entry point, one posted element per invoice line. The table has no
        /// separate header record, so customer, dates, currency and totals are columns of every
        /// row. A failure does not produce an error status: the catch returns a normal JSON result
        /// with success = false, so callers have to read that flag.
        /// </summary>
        [HttpPost]
        public JsonResult SalesGasTradingInsertandUpdate(List<RENRALIN.Models.SalesInvoiceModel> SalesInvoiceModel)
        {
            // A single model instance serves as a scratch buffer for all items. Each pass
            // overwrites every copied property before Rows.Add, so a row reflects only the current
            // item. After the loop the instance still holds the last item's values when its
            // SalesGasTradingInsertandUpdate method is called.
            RENRALIN.Models.SalesInvoiceModel objSalesInvoice = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dtSalesInvoice = new DataTable();
            // Declared outside the try so the catch can return whatever was added before a
            // failure. For example, if the third returned row has a blank BillSrlNo, the response
            // holds two entries and success = false.
            List<RENRALIN.Models.SalesInvoiceModel> lstSalesInvoiceModel = new List<RENRALIN.Models.SalesInvoiceModel>();

            // One try covers table building, the downstream call and reading the result. A null
            // input list, a result DataSet with no tables, a missing column name or a bad number
            // conversion therefore all end in the same success = false response.
            try
            {

                // Column names in the exact order the row values are added below. Rows.Add fills
                // columns by position, not by name, so inserting, removing or reordering a name
                // here needs the same change at the same position in the Rows.Add call. The list
                // has 86 names, and some differ from the property that fills them, such as
                // AverageCost and BalanceAmt.
                string[] values = { "ProductId",
                                    "ProductCode",
                                    "ProductDescr",
                                    "BillSeriesId",
                                    "BillSlNo",
                                    "UnitId",
                                    "UnitName",
                                    "ProdQty",
                                    "ProdRate",
                                    "FcProdRate",
                                    "ProdDisc",
                                    "FcProdDisc",
                                    "TaxableAmount",
                                    "FCTaxableAmount",
                                    "TaxId",
                                    "TaxPercent",
                                    "TaxAmount",
                                    "FCTaxAmount",
                                    "Amount",
                                    "FCAmount",
                                    "LocnId",
                                    "BatchSNo",
                                    "Batch",
                                    "PayType",
                                    "LPONumber",
                                    "CustId",
                                    "CustName",
                                    "CustAddress",
                                    "InvDate",
                                    "InvTerms",
                                    "DueDate",
                                    "LocId",
                                    "SalesManId",
                                    "AreaId",
                                    "CurrencyId",
                                    "CurrencyRate",
                                    "JobNumber",
                                    "GrandTotal",
                                    "RoundGrandTotal",
                                    "FCGrandTotal",
                                    "RoundFCGrandTotal",
                                    "TotalDiscount",
                                    "FCTotalDiscount",
                                    "TotalTaxable",
                                    "FCTotTaxable",
                                    "TotalTax",
                                    "FCTotTax",
                                    "Remarks",
                                    "DeptId",
                                    "UserId",
                                    "DelFlag",
                                    "EnquiryNo",
                                    "QuotationNo",
                                    "OrderNo",
                                    "DeliveryOrderNo",
                                    "BillDiscount",
                                    "AverageCost",
                                    "TotalCost",
                                    "SOSubId",
                                    "DOrdSubId",
                                    "FcBillDiscount",
                                    "Taxable0",
                                    "Tax0",
                                    "Taxable5",
                                    "Tax5",
                                    "Taxable12",
                                    "Tax12",
                                    "Taxable18",
                                    "Tax18",
                                    "Taxable28",
                                    "Tax28",
                                    "TaxId1",
                                    "TaxId2",
                                    "TaxId3",
                                    "TaxId4",
                                    "TaxId5",
                                    "CashAdvance",
                                    "GarageName",
                                    "GaragePhone",
                                    "FractionQty",
                                    "CalcQty",
                                    "CashAmount",
                                    "CreditCard",
                                    "BalanceAmt",
                                    "NewValues",
                                    "CsDONumber"
                                };

                // Common.CreateTable builds the empty table from these names. Whatever column
                // types it assigns decide which values Rows.Add below accepts.
                dtSalesInvoice = Common.CreateTable(values);


                // Adds one table row per posted item, in list order. An empty list still reaches
                // the downstream call as a table with no rows. A null list throws here and is
                // reported as success = false with an empty list.
                foreach (RENRALIN.Models.SalesInvoiceModel dt in SalesInvoiceModel)
                {
                    // Each bound property is copied across unchanged, with no conversion,
                    // defaulting or validation. A field the client omitted reaches the table as
                    // whatever unset value the bound model holds.
                    objSalesInvoice.ProductId = dt.ProductId;
                    objSalesInvoice.ProductCode = dt.ProductCode;
                    objSalesInvoice.ProductDescr = dt.ProductDescr;
                    objSalesInvoice.BillSeriesId = dt.BillSeriesId;
                    objSalesInvoice.BillSlNo = dt.BillSlNo;
                    objSalesInvoice.UnitId = dt.UnitId;
                    objSalesInvoice.UnitName = dt.UnitName;
                    objSalesInvoice.ProdQty = dt.ProdQty;
                    objSalesInvoice.ProdRate = dt.ProdRate;
                    objSalesInvoice.FcProdRate = dt.FcProdRate;
                    objSalesInvoice.ProdDisc = dt.ProdDisc;
                    objSalesInvoice.FcProdDisc = dt.FcProdDisc;
                    objSalesInvoice.TaxableAmount = dt.TaxableAmount;
                    objSalesInvoice.FCTaxableAmount = dt.FCTaxableAmount;
                    objSalesInvoice.TaxId = dt.TaxId;
                    objSalesInvoice.TaxPercent = dt.TaxPercent;
                    objSalesInvoice.TaxAmount = dt.TaxAmount;
                    objSalesInvoice.FCTaxAmount = dt.FCTaxAmount;
                    objSalesInvoice.Amount = dt.Amount;
                    objSalesInvoice.FCAmount = dt.FCAmount;
                    objSalesInvoice.LocnId = dt.LocnId;
                    objSalesInvoice.BatchSNo = dt.BatchSNo;
                    objSalesInvoice.Batch = dt.Batch;
                    objSalesInvoice.PayType = dt.PayType;
                    objSalesInvoice.LPONumber = dt.LPONumber;
                    objSalesInvoice.CustId = dt.CustId;
                    objSalesInvoice.CustName = dt.CustName;
                    objSalesInvoice.CustAddress = dt.CustAddress;
                    // InvDate and DueDate are passed through as bound. This action does not
                    // compare them or derive one from the other using InvTerms.
                    objSalesInvoice.InvDate = dt.InvDate;
                    objSalesInvoice.InvTerms = dt.InvTerms;
                    objSalesInvoice.DueDate = dt.DueDate;
                    objSalesInvoice.LocId = dt.LocId;
                    objSalesInvoice.SalesManId = dt.SalesManId;
                    objSalesInvoice.AreaId = dt.AreaId;
                    objSalesInvoice.CurrencyId = dt.CurrencyId;
                    objSalesInvoice.CurrencyRate = dt.CurrencyRate;
                    objSalesInvoice.JobNumber = dt.JobNumber;
                    // The rounded and unrounded totals, in both the base and FC amounts, are taken
                    // as posted. Nothing here recomputes them from the line amounts or
                    // CurrencyRate.
                    objSalesInvoice.GrandTotal = dt.GrandTotal;
                    objSalesInvoice.RoundGrandTotal = dt.RoundGrandTotal;
                    objSalesInvoice.FCGrandTotal = dt.FCGrandTotal;
                    objSalesInvoice.RoundFCGrandTotal = dt.RoundFCGrandTotal;
                    objSalesInvoice.TotalDiscount = dt.TotalDiscount;
                    objSalesInvoice.FCTotalDiscount = dt.FCTotalDiscount;
                    objSalesInvoice.TotalTaxable = dt.TotalTaxable;
                    objSalesInvoice.FCTotTaxable = dt.FCTotTaxable;
                    objSalesInvoice.TotalTax = dt.TotalTax;
                    objSalesInvoice.FCTotTax = dt.FCTotTax;
                    objSalesInvoice.Remarks = dt.Remarks;
                    objSalesInvoice.DeptId = dt.DeptId;
                    objSalesInvoice.UserId = dt.UserId;
                    objSalesInvoice.DelFlag = dt.DelFlag;
                    objSalesInvoice.EnquiryNo = dt.EnquiryNo;
                    objSalesInvoice.QuotationNo = dt.QuotationNo;
                    objSalesInvoice.OrderNo = dt.OrderNo;
                    objSalesInvoice.DeliveryOrderNo = dt.DeliveryOrderNo;
                    objSalesInvoice.BillDiscount = dt.BillDiscount;
                    // AvgCost feeds the column named AverageCost. The match comes only from its
                    // position in the Rows.Add call, not from the name.
                    objSalesInvoice.AvgCost = dt.AvgCost;
                    objSalesInvoice.TotalCost = dt.TotalCost;
                    objSalesInvoice.SOSubId = dt.SOSubId;
                    objSalesInvoice.DOrdSubId = dt.DOrdSubId;
                    objSalesInvoice.FcBillDiscount = dt.FcBillDiscount;
                    // The Taxable/Tax pairs per rate bucket and TaxId1 to TaxId5 are copied as
                    // posted. This action does not check them against TotalTaxable or TotalTax.
                    objSalesInvoice.Taxable0 = dt.Taxable0;
                    objSalesInvoice.Tax0 = dt.Tax0;
                    objSalesInvoice.Taxable5 = dt.Taxable5;
                    objSalesInvoice.Tax5 = dt.Tax5;
                    objSalesInvoice.Taxable12 = dt.Taxable12;
                    objSalesInvoice.Tax12 = dt.Tax12;
                    objSalesInvoice.Taxable18 = dt.Taxable18;
                    objSalesInvoice.Tax18 = dt.Tax18;
                    objSalesInvoice.Taxable28 = dt.Taxable28;
                    objSalesInvoice.Tax28 = dt.Tax28;
                    objSalesInvoice.TaxId1 = dt.TaxId1;
                    objSalesInvoice.TaxId2 = dt.TaxId2;
                    objSalesInvoice.TaxId3 = dt.TaxId3;
                    objSalesInvoice.TaxId4 = dt.TaxId4;
                    objSalesInvoice.TaxId5 = dt.TaxId5;
                    objSalesInvoice.CashAdvance = dt.CashAdvance;
                    objSalesInvoice.GarageName = dt.GarageName;
                    objSalesInvoice.GaragePhone = dt.GaragePhone;
                    objSalesInvoice.FractionQty = dt.FractionQty;
                    objSalesInvoice.CalcQty = dt.CalcQty;
                    objSalesInvoice.CashAmount = dt.CashAmount;
                    objSalesInvoice.CreditCard = dt.CreditCard;
                    // Balance lands in the BalanceAmt column purely by position, like AvgCost
                    // above.
                    objSalesInvoice.Balance = dt.Balance;
                    objSalesInvoice.NewValues = dt.NewValues;
                    objSalesInvoice.CsDONumber = dt.CsDONumber;

                    // Rows.Add takes its arguments as an object array and puts the nth argument
                    // into the nth column of values. Passing more values than columns makes
                    // DataTable throw. The new row holds the values as they are at this call, so
                    // overwriting the scratch model on the next pass leaves earlier rows
                    // unchanged.
                    dtSalesInvoice.Rows.Add(objSalesInvoice.ProductId,
                                            objSalesInvoice.ProductCode,
                                            objSalesInvoice.ProductDescr,
                                            objSalesInvoice.BillSeriesId,
                                            objSalesInvoice.BillSlNo,
                                            objSalesInvoice.UnitId,
                                            objSalesInvoice.UnitName,
                                            objSalesInvoice.ProdQty,
                                            objSalesInvoice.ProdRate,
                                            objSalesInvoice.FcProdRate,
                                            objSalesInvoice.ProdDisc,
                                            objSalesInvoice.FcProdDisc,
                                            objSalesInvoice.TaxableAmount,
                                            objSalesInvoice.FCTaxableAmount,
                                            objSalesInvoice.TaxId,
                                            objSalesInvoice.TaxPercent,
                                            objSalesInvoice.TaxAmount,
                                            objSalesInvoice.FCTaxAmount,
                                            objSalesInvoice.Amount,
                                            objSalesInvoice.FCAmount,
                                            objSalesInvoice.LocnId,
                                            objSalesInvoice.BatchSNo,
                                            objSalesInvoice.Batch,
                                            objSalesInvoice.PayType,
                                            objSalesInvoice.LPONumber,
                                            objSalesInvoice.CustId,
                                            objSalesInvoice.CustName,
                                            objSalesInvoice.CustAddress,
                                            objSalesInvoice.InvDate,
                                            objSalesInvoice.InvTerms,
                                            objSalesInvoice.DueDate,
                                            objSalesInvoice.LocId,
                                            objSalesInvoice.SalesManId,
                                            objSalesInvoice.AreaId,
                                            objSalesInvoice.CurrencyId,
                                            objSalesInvoice.CurrencyRate,
                                            objSalesInvoice.JobNumber,
                                            objSalesInvoice.GrandTotal,
                                            objSalesInvoice.RoundGrandTotal,
                                            objSalesInvoice.FCGrandTotal,
                                            objSalesInvoice.RoundFCGrandTotal,
                                            objSalesInvoice.TotalDiscount,
                                            objSalesInvoice.FCTotalDiscount,
                                            objSalesInvoice.TotalTaxable,
                                            objSalesInvoice.FCTotTaxable,
                                            objSalesInvoice.TotalTax,
                                            objSalesInvoice.FCTotTax,
                                            objSalesInvoice.Remarks,
                                            objSalesInvoice.DeptId,
                                            objSalesInvoice.UserId,
                                            objSalesInvoice.DelFlag,
                                            objSalesInvoice.EnquiryNo,
                                            objSalesInvoice.QuotationNo,
                                            objSalesInvoice.OrderNo,
                                            objSalesInvoice.DeliveryOrderNo,
                                            objSalesInvoice.BillDiscount,
                                            objSalesInvoice.AvgCost,
                                            objSalesInvoice.TotalCost,
                                            objSalesInvoice.SOSubId,
                                            objSalesInvoice.DOrdSubId,
                                            objSalesInvoice.FcBillDiscount,
                                            objSalesInvoice.Taxable0,
                                            objSalesInvoice.Tax0,
                                            objSalesInvoice.Taxable5,
                                            objSalesInvoice.Tax5,
                                            objSalesInvoice.Taxable12,
                                            objSalesInvoice.Tax12,
                                            objSalesInvoice.Taxable18,
                                            objSalesInvoice.Tax18,
                                            objSalesInvoice.Taxable28,
                                            objSalesInvoice.Tax28,
                                            objSalesInvoice.TaxId1,
                                            objSalesInvoice.TaxId2,
                                            objSalesInvoice.TaxId3,
                                            objSalesInvoice.TaxId4,
                                            objSalesInvoice.TaxId5,
                                            objSalesInvoice.CashAdvance,
                                            objSalesInvoice.GarageName,
                                            objSalesInvoice.GaragePhone,
                                            objSalesInvoice.FractionQty,
                                            objSalesInvoice.CalcQty,
                                            objSalesInvoice.CashAmount,
                                            objSalesInvoice.CreditCard,
                                            objSalesInvoice.Balance,
                                            objSalesInvoice.NewValues,
                                            objSalesInvoice.CsDONumber);
                }

                // All posted lines go to the model method together in one call, together with
                // dbName. This call is the only place where the two actions differ: here the table
                // goes to SalesGasTradingInsertandUpdate, and the returned DataSet is read below.
                ds = objSalesInvoice.SalesGasTradingInsertandUpdate(dtSalesInvoice, dbName);

                // Only Tables[0] is read, and an empty DataSet throws IndexOutOfRangeException,
                // which the catch handles. The names read here, such as BillSrlNo and TotalQty,
                // differ from the input columns BillSlNo and ProdQty. They must match the returned
                // table, because reading a column that is not there throws.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A fresh model is created for each returned row, so list entries are
                    // independent of each other and of the scratch model used for input.
                    RENRALIN.Models.SalesInvoiceModel objSalesInvoiceModel = new RENRALIN.Models.SalesInvoiceModel();
                    // ToString on a DBNull gives an empty string, so a null Status arrives at the
                    // client as "" rather than null.
                    objSalesInvoiceModel.Status = dr["Status"].ToString();
                    // The value goes through a string before parsing. A DBNull becomes "", and
                    // Convert.ToInt32 throws FormatException, which ends the loop and returns only
                    // the entries read so far. A value such as 42 becomes 42, and one beyond the
                    // Int32 range throws OverflowException.
                    objSalesInvoiceModel.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    objSalesInvoiceModel.ProductCode = dr["ProductCode"].ToString();
                    objSalesInvoiceModel.ProductDescr = dr["ProductDescr"].ToString();
                    // TotalQty also goes through ToString and Convert.ToDecimal. Both steps use
                    // the server's current culture, so a numeric 12.5 comes back as 12.5. A DBNull
                    // throws as with BillSrlNo.
                    objSalesInvoiceModel.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    // LocnName is set only on the way out. Each returned entry carries just these
                    // seven fields, and every other property stays at the model's defaults.
                    objSalesInvoiceModel.LocnName = dr["LocationName"].ToString();
                    // CurrentTime is kept as text, in whatever form ToString gives for the
                    // column's type under the server culture.
                    objSalesInvoiceModel.CurrentDate = dr["CurrentTime"].ToString();
                    lstSalesInvoiceModel.Add(objSalesInvoiceModel);
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are written to standard output and nothing is
                // rethrown. The client learns of the failure only through success = false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The anonymous object's first property takes its name from the local variable, so
                // the JSON key is lstSalesInvoiceModel. Renaming the variable changes what the
                // client receives. On failure the list may be empty or partly filled.
                return Json(new { lstSalesInvoiceModel, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Reached only when every step succeeded. The list can still be empty if the returned
            // table had no rows.
            return Json(new { lstSalesInvoiceModel, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same flow as the insert-or-update action above but hands the table to
        /// SalesInvoiceGasTradingUpdate. The column list, row mapping, result reading and JSON
        /// shape are separate copies of that action's code. A change made in one action does not
        /// reach the other, and the client sees the same contract from both only while they are
        /// edited together.
        /// </summary>
        [HttpPost]
        public JsonResult SalesInvoiceGasTradingUpdate(List<RENRALIN.Models.SalesInvoiceModel> SalesInvoiceModel)
        {
            // The scratch model is reused across all items, as in the first action. After the loop
            // it holds the last item and is the object whose SalesInvoiceGasTradingUpdate method
            // is called.
            RENRALIN.Models.SalesInvoiceModel objSalesInvoice = new RENRALIN.Models.SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dtSalesInvoice = new DataTable();
            // Filled only from rows of the returned table. Because it is declared before the try,
            // a partial list survives into the failure response.
            List<RENRALIN.Models.SalesInvoiceModel> lstSalesInvoiceModel = new List<RENRALIN.Models.SalesInvoiceModel>();

            // Null input, a missing result table or a failed conversion all fall through to the
            // single catch and give success = false.
            try
            {

                // These names must stay position-aligned with the Rows.Add call further down. This
                // array is independent of the identical one in the insert action, so adding a
                // column there does not add it here.
                string[] values = { "ProductId",
                                    "ProductCode",
                                    "ProductDescr",
                                    "BillSeriesId",
                                    "BillSlNo",
                                    "UnitId",
                                    "UnitName",
                                    "ProdQty",
                                    "ProdRate",
                                    "FcProdRate",
                                    "ProdDisc",
                                    "FcProdDisc",
                                    "TaxableAmount",
                                    "FCTaxableAmount",
                                    "TaxId",
                                    "TaxPercent",
                                    "TaxAmount",
                                    "FCTaxAmount",
                                    "Amount",
                                    "FCAmount",
                                    "LocnId",
                                    "BatchSNo",
                                    "Batch",
                                    "PayType",
                                    "LPONumber",
                                    "CustId",
                                    "CustName",
                                    "CustAddress",
                                    "InvDate",
                                    "InvTerms",
                                    "DueDate",
                                    "LocId",
                                    "SalesManId",
                                    "AreaId",
                                    "CurrencyId",
                                    "CurrencyRate",
                                    "JobNumber",
                                    "GrandTotal",
                                    "RoundGrandTotal",
                                    "FCGrandTotal",
                                    "RoundFCGrandTotal",
                                    "TotalDiscount",
                                    "FCTotalDiscount",
                                    "TotalTaxable",
                                    "FCTotTaxable",
                                    "TotalTax",
                                    "FCTotTax",
                                    "Remarks",
                                    "DeptId",
                                    "UserId",
                                    "DelFlag",
                                    "EnquiryNo",
                                    "QuotationNo",
                                    "OrderNo",
                                    "DeliveryOrderNo",
                                    "BillDiscount",
                                    "AverageCost",
                                    "TotalCost",
                                    "SOSubId",
                                    "DOrdSubId",
                                    "FcBillDiscount",
                                    "Taxable0",
                                    "Tax0",
                                    "Taxable5",
                                    "Tax5",
                                    "Taxable12",
                                    "Tax12",
                                    "Taxable18",
                                    "Tax18",
                                    "Taxable28",
                                    "Tax28",
                                    "TaxId1",
                                    "TaxId2",
                                    "TaxId3",
                                    "TaxId4",
                                    "TaxId5",
                                    "CashAdvance",
                                    "GarageName",
                                    "GaragePhone",
                                    "FractionQty",
                                    "CalcQty",
                                    "CashAmount",
                                    "CreditCard",
                                    "BalanceAmt",
                                    "NewValues",
                                    "CsDONumber"
                                };

                // The empty table is built by the same helper as in the first action, so column
                // types follow whatever Common.CreateTable assigns.
                dtSalesInvoice = Common.CreateTable(values);


                // Adds one row per posted item, keeping list order. An empty list sends a table
                // with no rows to the update call.
                foreach (RENRALIN.Models.SalesInvoiceModel dt in SalesInvoiceModel)
                {
                    // Properties are copied without change, so the posted values reach the table
                    // exactly as bound.
                    objSalesInvoice.ProductId = dt.ProductId;
                    objSalesInvoice.ProductCode = dt.ProductCode;
                    objSalesInvoice.ProductDescr = dt.ProductDescr;
                    objSalesInvoice.BillSeriesId = dt.BillSeriesId;
                    objSalesInvoice.BillSlNo = dt.BillSlNo;
                    objSalesInvoice.UnitId = dt.UnitId;
                    objSalesInvoice.UnitName = dt.UnitName;
                    objSalesInvoice.ProdQty = dt.ProdQty;
                    objSalesInvoice.ProdRate = dt.ProdRate;
                    objSalesInvoice.FcProdRate = dt.FcProdRate;
                    objSalesInvoice.ProdDisc = dt.ProdDisc;
                    objSalesInvoice.FcProdDisc = dt.FcProdDisc;
                    objSalesInvoice.TaxableAmount = dt.TaxableAmount;
                    objSalesInvoice.FCTaxableAmount = dt.FCTaxableAmount;
                    objSalesInvoice.TaxId = dt.TaxId;
                    objSalesInvoice.TaxPercent = dt.TaxPercent;
                    objSalesInvoice.TaxAmount = dt.TaxAmount;
                    objSalesInvoice.FCTaxAmount = dt.FCTaxAmount;
                    objSalesInvoice.Amount = dt.Amount;
                    objSalesInvoice.FCAmount = dt.FCAmount;
                    objSalesInvoice.LocnId = dt.LocnId;
                    objSalesInvoice.BatchSNo = dt.BatchSNo;
                    objSalesInvoice.Batch = dt.Batch;
                    objSalesInvoice.PayType = dt.PayType;
                    objSalesInvoice.LPONumber = dt.LPONumber;
                    objSalesInvoice.CustId = dt.CustId;
                    objSalesInvoice.CustName = dt.CustName;
                    objSalesInvoice.CustAddress = dt.CustAddress;
                    objSalesInvoice.InvDate = dt.InvDate;
                    objSalesInvoice.InvTerms = dt.InvTerms;
                    objSalesInvoice.DueDate = dt.DueDate;
                    objSalesInvoice.LocId = dt.LocId;
                    objSalesInvoice.SalesManId = dt.SalesManId;
                    objSalesInvoice.AreaId = dt.AreaId;
                    objSalesInvoice.CurrencyId = dt.CurrencyId;
                    objSalesInvoice.CurrencyRate = dt.CurrencyRate;
                    objSalesInvoice.JobNumber = dt.JobNumber;
                    objSalesInvoice.GrandTotal = dt.GrandTotal;
                    objSalesInvoice.RoundGrandTotal = dt.RoundGrandTotal;
                    objSalesInvoice.FCGrandTotal = dt.FCGrandTotal;
                    objSalesInvoice.RoundFCGrandTotal = dt.RoundFCGrandTotal;
                    objSalesInvoice.TotalDiscount = dt.TotalDiscount;
                    objSalesInvoice.FCTotalDiscount = dt.FCTotalDiscount;
                    objSalesInvoice.TotalTaxable = dt.TotalTaxable;
                    objSalesInvoice.FCTotTaxable = dt.FCTotTaxable;
                    objSalesInvoice.TotalTax = dt.TotalTax;
                    objSalesInvoice.FCTotTax = dt.FCTotTax;
                    objSalesInvoice.Remarks = dt.Remarks;
                    objSalesInvoice.DeptId = dt.DeptId;
                    objSalesInvoice.UserId = dt.UserId;
                    objSalesInvoice.DelFlag = dt.DelFlag;
                    objSalesInvoice.EnquiryNo = dt.EnquiryNo;
                    objSalesInvoice.QuotationNo = dt.QuotationNo;
                    objSalesInvoice.OrderNo = dt.OrderNo;
                    objSalesInvoice.DeliveryOrderNo = dt.DeliveryOrderNo;
                    objSalesInvoice.BillDiscount = dt.BillDiscount;
                    // As in the first action, AvgCost fills the AverageCost column by position.
                    objSalesInvoice.AvgCost = dt.AvgCost;
                    objSalesInvoice.TotalCost = dt.TotalCost;
                    objSalesInvoice.SOSubId = dt.SOSubId;
                    objSalesInvoice.DOrdSubId = dt.DOrdSubId;
                    objSalesInvoice.FcBillDiscount = dt.FcBillDiscount;
                    objSalesInvoice.Taxable0 = dt.Taxable0;
                    objSalesInvoice.Tax0 = dt.Tax0;
                    objSalesInvoice.Taxable5 = dt.Taxable5;
                    objSalesInvoice.Tax5 = dt.Tax5;
                    objSalesInvoice.Taxable12 = dt.Taxable12;
                    objSalesInvoice.Tax12 = dt.Tax12;
                    objSalesInvoice.Taxable18 = dt.Taxable18;
                    objSalesInvoice.Tax18 = dt.Tax18;
                    objSalesInvoice.Taxable28 = dt.Taxable28;
                    objSalesInvoice.Tax28 = dt.Tax28;
                    objSalesInvoice.TaxId1 = dt.TaxId1;
                    objSalesInvoice.TaxId2 = dt.TaxId2;
                    objSalesInvoice.TaxId3 = dt.TaxId3;
                    objSalesInvoice.TaxId4 = dt.TaxId4;
                    objSalesInvoice.TaxId5 = dt.TaxId5;
                    objSalesInvoice.CashAdvance = dt.CashAdvance;
                    objSalesInvoice.GarageName = dt.GarageName;
                    objSalesInvoice.GaragePhone = dt.GaragePhone;
                    objSalesInvoice.FractionQty = dt.FractionQty;
                    objSalesInvoice.CalcQty = dt.CalcQty;
                    objSalesInvoice.CashAmount = dt.CashAmount;
                    objSalesInvoice.CreditCard = dt.CreditCard;
                    // Balance fills BalanceAmt by position, so moving either name out of step
                    // shifts every later column.
                    objSalesInvoice.Balance = dt.Balance;
                    objSalesInvoice.NewValues = dt.NewValues;
                    objSalesInvoice.CsDONumber = dt.CsDONumber;

                    // The nth argument goes into the nth column, 86 in all. If the argument order
                    // and the name array drift apart, values land in the wrong columns, or
                    // DataTable throws if there are more values than columns.
                    dtSalesInvoice.Rows.Add(objSalesInvoice.ProductId,
                                            objSalesInvoice.ProductCode,
                                            objSalesInvoice.ProductDescr,
                                            objSalesInvoice.BillSeriesId,
                                            objSalesInvoice.BillSlNo,
                                            objSalesInvoice.UnitId,
                                            objSalesInvoice.UnitName,
                                            objSalesInvoice.ProdQty,
                                            objSalesInvoice.ProdRate,
                                            objSalesInvoice.FcProdRate,
                                            objSalesInvoice.ProdDisc,
                                            objSalesInvoice.FcProdDisc,
                                            objSalesInvoice.TaxableAmount,
                                            objSalesInvoice.FCTaxableAmount,
                                            objSalesInvoice.TaxId,
                                            objSalesInvoice.TaxPercent,
                                            objSalesInvoice.TaxAmount,
                                            objSalesInvoice.FCTaxAmount,
                                            objSalesInvoice.Amount,
                                            objSalesInvoice.FCAmount,
                                            objSalesInvoice.LocnId,
                                            objSalesInvoice.BatchSNo,
                                            objSalesInvoice.Batch,
                                            objSalesInvoice.PayType,
                                            objSalesInvoice.LPONumber,
                                            objSalesInvoice.CustId,
                                            objSalesInvoice.CustName,
                                            objSalesInvoice.CustAddress,
                                            objSalesInvoice.InvDate,
                                            objSalesInvoice.InvTerms,
                                            objSalesInvoice.DueDate,
                                            objSalesInvoice.LocId,
                                            objSalesInvoice.SalesManId,
                                            objSalesInvoice.AreaId,
                                            objSalesInvoice.CurrencyId,
                                            objSalesInvoice.CurrencyRate,
                                            objSalesInvoice.JobNumber,
                                            objSalesInvoice.GrandTotal,
                                            objSalesInvoice.RoundGrandTotal,
                                            objSalesInvoice.FCGrandTotal,
                                            objSalesInvoice.RoundFCGrandTotal,
                                            objSalesInvoice.TotalDiscount,
                                            objSalesInvoice.FCTotalDiscount,
                                            objSalesInvoice.TotalTaxable,
                                            objSalesInvoice.FCTotTaxable,
                                            objSalesInvoice.TotalTax,
                                            objSalesInvoice.FCTotTax,
                                            objSalesInvoice.Remarks,
                                            objSalesInvoice.DeptId,
                                            objSalesInvoice.UserId,
                                            objSalesInvoice.DelFlag,
                                            objSalesInvoice.EnquiryNo,
                                            objSalesInvoice.QuotationNo,
                                            objSalesInvoice.OrderNo,
                                            objSalesInvoice.DeliveryOrderNo,
                                            objSalesInvoice.BillDiscount,
                                            objSalesInvoice.AvgCost,
                                            objSalesInvoice.TotalCost,
                                            objSalesInvoice.SOSubId,
                                            objSalesInvoice.DOrdSubId,
                                            objSalesInvoice.FcBillDiscount,
                                            objSalesInvoice.Taxable0,
                                            objSalesInvoice.Tax0,
                                            objSalesInvoice.Taxable5,
                                            objSalesInvoice.Tax5,
                                            objSalesInvoice.Taxable12,
                                            objSalesInvoice.Tax12,
                                            objSalesInvoice.Taxable18,
                                            objSalesInvoice.Tax18,
                                            objSalesInvoice.Taxable28,
                                            objSalesInvoice.Tax28,
                                            objSalesInvoice.TaxId1,
                                            objSalesInvoice.TaxId2,
                                            objSalesInvoice.TaxId3,
                                            objSalesInvoice.TaxId4,
                                            objSalesInvoice.TaxId5,
                                            objSalesInvoice.CashAdvance,
                                            objSalesInvoice.GarageName,
                                            objSalesInvoice.GaragePhone,
                                            objSalesInvoice.FractionQty,
                                            objSalesInvoice.CalcQty,
                                            objSalesInvoice.CashAmount,
                                            objSalesInvoice.CreditCard,
                                            objSalesInvoice.Balance,
                                            objSalesInvoice.NewValues,
                                            objSalesInvoice.CsDONumber);
                }

                // The update path: the table and dbName go to SalesInvoiceGasTradingUpdate in a
                // single call, and the returned DataSet's first table drives the response.
                ds = objSalesInvoice.SalesInvoiceGasTradingUpdate(dtSalesInvoice, dbName);

                // Reads the same seven columns as the first action, so the update method's result
                // must use the names Status, BillSrlNo, ProductCode, ProductDescr, TotalQty,
                // LocationName and CurrentTime.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SalesInvoiceModel objSalesInvoiceModel = new RENRALIN.Models.SalesInvoiceModel();
                    objSalesInvoiceModel.Status = dr["Status"].ToString();
                    // A blank or DBNull BillSrlNo turns into "" and throws FormatException,
                    // stopping the loop with the entries read so far.
                    objSalesInvoiceModel.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    objSalesInvoiceModel.ProductCode = dr["ProductCode"].ToString();
                    objSalesInvoiceModel.ProductDescr = dr["ProductDescr"].ToString();
                    // The culture-dependent string round trip is the same as above. A DBNull
                    // TotalQty throws and ends the loop.
                    objSalesInvoiceModel.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    objSalesInvoiceModel.LocnName = dr["LocationName"].ToString();
                    objSalesInvoiceModel.CurrentDate = dr["CurrentTime"].ToString();
                    lstSalesInvoiceModel.Add(objSalesInvoiceModel);
                }
            }
            catch (Exception ex)
            {
                // The error goes only to standard output, and the caller sees just success =
                // false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The JSON key is taken from the local variable's name, matching the first action.
                // Entries added before the failure are still sent.
                return Json(new { lstSalesInvoiceModel, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Success means every returned row converted. The list may still be empty when the
            // update method returned no rows.
            return Json(new { lstSalesInvoiceModel, success = true }, JsonRequestBehavior.AllowGet);
        }

    }
}
