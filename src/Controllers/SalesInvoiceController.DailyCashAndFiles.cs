/*
 * Serves the sales invoice controller's JSON actions for daily cash closing, cash checks, mobile
 * invoice posting, product lookup and invoice attachment records, plus two actions that work on
 * the file system. The batch actions copy each posted item into a DataTable whose columns come
 * from Common.CreateTable. They hand that table and dbName to a model method, then map the first
 * table of the returned DataSet back into new model objects. Read actions pass the bound model
 * straight to the model method and map result rows the same way. SalesInvoiceFolderCreate makes
 * the directory that SalesFileUpload writes into, and both check every request-built path with
 * IsWithinFolder first. Each action that calls the model logs an exception to the console and
 * rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        /// <summary>
        /// Sends the posted closing lines as one batch. Each line becomes a table row, the whole
        /// table goes to the model in a single call, and each row of the first result table comes
        /// back as a Status and TRNO pair. An empty list still makes the model call, with a table
        /// that has no rows. A null list makes the foreach throw, and the catch logs and rethrows
        /// that exception.
        /// </summary>
        [HttpPost]
        public JsonResult DailyClosingInsertandUpdate(List<DailyClosing> DailyClosing)
        {
            // DC is one scratch object reused for every item, and it is also the object whose
            // DailyClosingInsertandUpdate is called after the loop. Reusing it is harmless because
            // dt.Rows.Add stores the values it is given, so later overwrites of DC do not change
            // rows already added.
            DailyClosing DC = new DailyClosing();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<DailyClosing> Status = new List<DailyClosing>();
            try
            {
                // Rows.Add fills columns by position, so the order of these names must match the
                // order of the values passed to Rows.Add below. Changing one order without the
                // other puts each value under the wrong column.
                dt = Common.CreateTable("TRNO","Date","UserId","CollectedBy","Pdc","DeptId","CurId","Denom","Qty","Total","TotalAed");
                foreach(var s in DailyClosing)
                {
                   DC.TRNO = s.TRNO;
                   DC.Date = s.Date;
                   DC.UserId = s.UserId;
                   DC.CollectedBy = s.CollectedBy;
                   DC.Pdc = s.Pdc;
                   DC.DeptId = s.DeptId;
                   DC.CurId = s.CurId;
                   DC.Denom = s.Denom;
                   DC.Qty = s.Qty;
                   DC.Total = s.Total;
                   DC.TotalAed = s.TotalAed;
                   dt.Rows.Add(DC.TRNO, DC.Date, DC.UserId, DC.CollectedBy, DC.Pdc,
                               DC.DeptId, DC.CurId, DC.Denom, DC.Qty, DC.Total, DC.TotalAed);
                }
                // Only Tables[0] of the returned set is read. If the set has no tables, this
                // indexer throws and the exception goes through the catch.
                ds = DC.DailyClosingInsertandUpdate(dt, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A new object is made for each result row, unlike the shared DC above,
                    // because each one is kept in the returned list.
                    DailyClosing Dclo = new DailyClosing();
                    Dclo.Status = dr["Status"].ToString();
                    // TRNO is parsed from text. A DBNull value turns into an empty string, and
                    // Convert.ToInt32 then throws FormatException, so every result row must carry
                    // a number here.
                    Dclo.TRNO = Convert.ToInt32(dr["TRNO"].ToString());
                    Status.Add(Dclo);
                }
            }
            catch (Exception ex)
            {
                // Writes the message and stack trace to the console. The bare throw then rethrows
                // the same exception with its stack intact, so the caller gets an error response
                // instead of the JSON below.
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            // The JSON wraps the list under value with isError set to true. AllowGet only affects
            // GET requests, and the HttpPost attribute keeps those from reaching this action.
            return Json(new { value = Status, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Reads the cash collection for the criteria bound into DailyClosing and returns one
        /// object per row of the first result table.
        /// </summary>
        [HttpPost]
        public ActionResult DailyCashCollectionGetandGets(DailyClosing DailyClosing) 
        {
            DailyClosing DC = new DailyClosing();
            List<DailyClosing> CollectionList = new List<DailyClosing>();
            try
            {
                DataSet ds = new DataSet();
                // The bound model is passed on as it is, so the filter values come straight from
                // the request body.
                ds = DC.DailyCashCollectionGetandGets(DailyClosing, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DailyClosing Dclo = new DailyClosing();
                    Dclo.TRNO = Convert.ToInt32(dr["TRNO"].ToString());
                    Dclo.CurId = Convert.ToInt32(dr["CurId"].ToString());
                    // ToString and Convert.ToDecimal both use the current culture, so a value such
                    // as 12.50 round-trips even where the decimal separator is a comma.
                    Dclo.Denom = Convert.ToDecimal(dr["Denom"].ToString());
                    Dclo.Qty = Convert.ToInt32(dr["Qty"].ToString());
                    Dclo.Total = Convert.ToDecimal(dr["Total"].ToString());
                    // TotalAed is filled from the TotalAedCONV column, not from a column named
                    // TotalAed, so renaming either side of this pair breaks the mapping.
                    Dclo.TotalAed = Convert.ToDecimal(dr["TotalAedCONV"].ToString());
                    // These four total columns are copied onto every row object exactly as the row
                    // holds them.
                    Dclo.AEDTOTAL = Convert.ToDecimal(dr["AEDTOTAL"].ToString());
                    Dclo.OMRTOTAL = Convert.ToDecimal(dr["OMRTOTAL"].ToString());
                    Dclo.USDTOTAL = Convert.ToDecimal(dr["USDTOTAL"].ToString());
                    Dclo.SAUDITOTAL = Convert.ToDecimal(dr["SAUDITOTAL"].ToString());
                    CollectionList.Add(Dclo);
                } 
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(new { value = CollectionList, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same batch pattern as DailyClosingInsertandUpdate. Here each row carries a
        /// date range, remarks and a status, and the result gives back only a Status string per
        /// row.
        /// </summary>
        [HttpPost]
        public JsonResult DailyCashCheckInsertandUpdate(List<DailyClosing> DailyClosing)
        {
            DailyClosing DC = new DailyClosing();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<DailyClosing> Status = new List<DailyClosing>();
            try
            {
                // The table has twelve columns in this order, and the Rows.Add call below must
                // list the same twelve values in the same order.
                dt = Common.CreateTable("DateFrom", "DateTo", "UserId", "Remarks", "Status", "DeptId", "CurId", "Denom", "Qty", "Total", "TotalAed", "Pdc");
                foreach (var s in DailyClosing)
                {
                    DC.DateFrom = s.DateFrom;
                    DC.DateTo = s.DateTo;
                    DC.UserId = s.UserId;
                    DC.Remarks = s.Remarks;
                    DC.Status = s.Status;
                    DC.DeptId = s.DeptId;
                    DC.CurId = s.CurId;
                    DC.Denom = s.Denom;
                    DC.Qty = s.Qty;
                    DC.Total = s.Total;
                    DC.TotalAed = s.TotalAed;
                    DC.Pdc = s.Pdc;
                    dt.Rows.Add(DC.DateFrom, DC.DateTo, DC.UserId, DC.Remarks, DC.Status,
                                DC.DeptId, DC.CurId, DC.Denom, DC.Qty, DC.Total, DC.TotalAed, DC.Pdc);
                }
                ds = DC.DailyCashCheckInsertandUpdate(dt, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DailyClosing Dclo = new DailyClosing();
                    // Only Status is read back, so the returned objects leave TRNO and every other
                    // property at their defaults.
                    Dclo.Status = dr["Status"].ToString();
                    Status.Add(Dclo);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(new { value = Status, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Posts an invoice as one table. Each row carries both line fields and invoice-level
        /// fields such as customer, dates, currency and totals, all taken from the same posted
        /// item. The model call returns rows that give a status, bill serial number, product, total
        /// quantity and location name.
        /// </summary>
        [HttpPost]
        public JsonResult MobileSalesInvoiceUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            SalesInvoiceModel OM = new SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<SalesInvoiceModel> Status = new List<SalesInvoiceModel>();
            try
            {
                // Seventy-seven columns, matched by position to the 77 values in the Rows.Add call
                // below. Column names need not equal property names; for example, the AverageCost
                // column takes OM.AvgCost. Only the positions must line up.
                dt = Common.CreateTable("ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate",
                                        "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId",
                                        "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName", "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId",
                                        "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal", "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount",
                                        "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag", "EnquiryNo", "QuotationNo", "OrderNo",
                                        "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount",
                                        "Taxable0", "Tax0", "Taxable5", "Tax5", "Taxable12", "Tax12", "Taxable18", "Tax18", "Taxable28",
                                        "Tax28","TaxId1","TaxId2","TaxId3","TaxId4","TaxId5",
                                        "ImeiNo");
                foreach(var s in SalesInvoiceModel)
                {
                    OM.ProductId = s.ProductId;
                    OM.ProductCode = s.ProductCode;
                    OM.ProductDescr = s.ProductDescr;
                    OM.BillSeriesId = s.BillSeriesId;
                    OM.BillSlNo = s.BillSlNo;
                    OM.UnitId = s.UnitId;
                    OM.UnitName = s.UnitName;
                    OM.ProdQty = s.ProdQty;
                    OM.ProdRate = s.ProdRate;
                    OM.FcProdRate = s.FcProdRate;
                    OM.ProdDisc = s.ProdDisc;
                    OM.FcProdDisc = s.FcProdDisc;
                    OM.TaxableAmount = s.TaxableAmount;
                    OM.FCTaxableAmount = s.FCTaxableAmount;
                    OM.TaxId = s.TaxId;
                    OM.TaxPercent = s.TaxPercent;
                    OM.TaxAmount = s.TaxAmount;
                    OM.FCTaxAmount = s.FCTaxAmount;
                    OM.Amount = s.Amount;
                    OM.FCAmount = s.FCAmount;
                    OM.LocnId = s.LocnId;
                    OM.BatchSNo = s.BatchSNo;
                    OM.Batch = s.Batch;
                    OM.PayType = s.PayType;
                    OM.LPONumber = s.LPONumber;
                    OM.CustId = s.CustId;
                    OM.CustName = s.CustName;
                    OM.CustAddress = s.CustAddress;
                    OM.InvDate = s.InvDate;
                    OM.InvTerms = s.InvTerms;
                    OM.DueDate = s.DueDate;
                    OM.LocId = s.LocId;
                    OM.SalesManId = s.SalesManId;
                    OM.AreaId = s.AreaId;
                    OM.CurrencyId = s.CurrencyId;
                    OM.CurrencyRate = s.CurrencyRate;
                    OM.JobNumber = s.JobNumber;
                    OM.GrandTotal = s.GrandTotal;
                    OM.RoundGrandTotal = s.RoundGrandTotal;
                    OM.FCGrandTotal = s.FCGrandTotal;
                    OM.RoundFCGrandTotal = s.RoundFCGrandTotal;
                    OM.TotalDiscount = s.TotalDiscount;
                    OM.FCTotalDiscount = s.FCTotalDiscount;
                    OM.TotalTaxable = s.TotalTaxable;
                    OM.FCTotTaxable = s.FCTotTaxable;
                    OM.TotalTax = s.TotalTax;
                    OM.FCTotTax = s.FCTotTax;
                    OM.Remarks = s.Remarks;
                    OM.DeptId = s.DeptId;
                    OM.UserId = s.UserId;
                    OM.DelFlag = s.DelFlag;
                    OM.EnquiryNo = s.EnquiryNo;
                    OM.QuotationNo = s.QuotationNo;
                    OM.OrderNo = s.OrderNo;
                    OM.DeliveryOrderNo = s.DeliveryOrderNo;
                    OM.BillDiscount = s.BillDiscount;
                    // The property is AvgCost while the table column is AverageCost, so only the
                    // position in Rows.Add ties them together.
                    OM.AvgCost = s.AvgCost;
                    OM.TotalCost = s.TotalCost;
                    OM.SOSubId = s.SOSubId;
                    OM.DOrdSubId = s.DOrdSubId;
                    OM.FcBillDiscount = s.FcBillDiscount;
                    OM.Taxable0 = s.Taxable0;
                    OM.Tax0 = s.Tax0;
                    OM.Taxable5 = s.Taxable5;
                    OM.Tax5 = s.Tax5;
                    OM.Taxable12 = s.Taxable12;
                    OM.Tax12 = s.Tax12;
                    OM.Taxable18 = s.Taxable18;
                    OM.Tax18 = s.Tax18;
                    OM.Taxable28 = s.Taxable28;
                    OM.Tax28 = s.Tax28;
                    OM.TaxId1 = s.TaxId1;
                    OM.TaxId2 = s.TaxId2;
                    OM.TaxId3 = s.TaxId3;
                    OM.TaxId4 = s.TaxId4;
                    OM.TaxId5 = s.TaxId5;
                    OM.ImeiNo = s.ImeiNo;
                    dt.Rows.Add(OM.ProductId, OM.ProductCode, OM.ProductDescr, OM.BillSeriesId, OM.BillSlNo, OM.UnitId, OM.UnitName, OM.ProdQty, OM.ProdRate, OM.FcProdRate,
                                OM.ProdDisc, OM.FcProdDisc, OM.TaxableAmount, OM.FCTaxableAmount, OM.TaxId, OM.TaxPercent, OM.TaxAmount, OM.FCTaxAmount, OM.Amount,
                                OM.FCAmount, OM.LocnId, OM.BatchSNo, OM.Batch, OM.PayType, OM.LPONumber, OM.CustId, OM.CustName, OM.CustAddress,
                                OM.InvDate, OM.InvTerms, OM.DueDate, OM.LocId, OM.SalesManId, OM.AreaId, OM.CurrencyId, OM.CurrencyRate,
                                OM.JobNumber, OM.GrandTotal, OM.RoundGrandTotal, OM.FCGrandTotal, OM.RoundFCGrandTotal, OM.TotalDiscount, OM.FCTotalDiscount,
                                OM.TotalTaxable, OM.FCTotTaxable, OM.TotalTax, OM.FCTotTax, OM.Remarks, OM.DeptId, OM.UserId, OM.DelFlag, OM.EnquiryNo, OM.QuotationNo,
                                OM.OrderNo, OM.DeliveryOrderNo, OM.BillDiscount, OM.AvgCost, OM.TotalCost, OM.SOSubId, OM.DOrdSubId, OM.FcBillDiscount,
                                OM.Taxable0, OM.Tax0, OM.Taxable5, OM.Tax5, OM.Taxable12, OM.Tax12, OM.Taxable18, OM.Tax18, OM.Taxable28, OM.Tax28,
                                OM.TaxId1,OM.TaxId2,OM.TaxId3,OM.TaxId4,OM.TaxId5,
                                OM.ImeiNo);
                }
                // The returned rows are mapped without reference to the posted list, so their
                // count and order are whatever the model returns.
                ds = OM.MobileSalesInvoiceUpdate(dt, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel OM1 = new SalesInvoiceModel();
                    OM1.Status = dr["Status"].ToString();
                    // The BillSrlNo column is parsed into BillSlNo, and TotalQty lands in ProdQty.
                    // ProdQty in the response therefore holds the returned total, not a posted
                    // quantity.
                    OM1.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    OM1.ProductCode = dr["ProductCode"].ToString();
                    OM1.ProductDescr = dr["ProductDescr"].ToString();
                    OM1.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    OM1.LocnName = dr["LocationName"].ToString();
                    Status.Add(OM1);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(new { value = Status, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// This action has no HttpPost attribute, so GET requests reach it too, which is why
        /// AllowGet on the return matters here. Unlike the other actions, it returns the bare list,
        /// not an object with value and isError.
        /// </summary>
        public ActionResult MIProductSearch(ItemMasterModel ItemMasterModel) 
        {
            ItemMasterModel st = new ItemMasterModel();
            List<ItemMasterModel> ProductList = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = st.MIProductSearch(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel I = new ItemMasterModel();
                    // Every Convert call here throws if its column is DBNull, because
                    // DBNull.ToString() gives an empty string. A column name missing from the
                    // result makes the row indexer throw ArgumentException. Either way, one bad
                    // row aborts the whole search.
                    I.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    I.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    I.UnitName = dr["UnitName"].ToString();
                    I.VatId = Convert.ToInt32(dr["VatId"].ToString());
                    I.VatPer = Convert.ToDecimal(dr["TaxRate"].ToString());
                    I.ItemCode = dr["ItemCode"].ToString();
                    I.Description = dr["Description"].ToString();
                    I.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    I.stocktotloseqty = Convert.ToDecimal(dr["Stock_TotLoseQty"].ToString());
                    I.GrpId = Convert.ToInt32(dr["GroupId"].ToString());
                    I.GrpName = dr["GrpName"].ToString();
                    I.SbgrpId = Convert.ToInt32(dr["SubGroupId"].ToString());
                    I.SbgrpName = dr["SbgrpName"].ToString();
                    I.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    I.CategoryName = dr["CategoryName"].ToString();
                    I.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    I.SubCategoryName = dr["SubCategoryName"].ToString();
                    I.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    I.OpeningQty = Convert.ToDecimal(dr["Stock_OpeningQty"].ToString());
                    I.SerialNo = dr["SerialNo"].ToString();
                    I.Otherdescription = dr["Otherdescription"].ToString();
                    I.MRP = Convert.ToDecimal(dr["MrpRate"].ToString());
                    I.LOTNo = dr["LOTNo"].ToString();
                    I.TotQty = Convert.ToDecimal(dr["Stock_Qty"].ToString());
                    I.Bin_A = dr["BinA"].ToString();
                    I.Bin_B = dr["BinB"].ToString();
                    I.Bin_C = dr["BinC"].ToString();
                    I.Bin_D = dr["BinD"].ToString();
                    I.Bin_E = dr["BinE"].ToString();
                    I.Bin_F = dr["BinF"].ToString();
                    I.Bin_G = dr["BinG"].ToString();
                    I.Bin_H = dr["BinH"].ToString();
                    // MultiPriceId is filled from the BelowCostFlag column, parsed as an integer.
                    I.MultiPriceId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    I.BOQNo = dr["BOQSlNo"].ToString();
                    I.BOQSubId = dr["BOQSubId"].ToString();
                    // BOQQty is parsed with Convert.ToInt32, so the column text must be a whole
                    // number; text such as 2.50 throws FormatException.
                    I.BOQQty = Convert.ToInt32(dr["BOQQty"].ToString());
                    I.BOQRate = Convert.ToDecimal(dr["BOQAmt"].ToString());
                    ProductList.Add(I);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(ProductList, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds ~/ProjectImages/{SalesFolder}/{BillSeriesId}/{BillSlNo}/ from the posted model
        /// and creates that directory if it is missing. For SalesFolder SalesInvoiceDocs,
        /// BillSeriesId 3 and BillSlNo 45, the result is ~/ProjectImages/SalesInvoiceDocs/3/45/,
        /// the folder SalesFileUpload writes into. The action returns nothing either way.
        /// </summary>
        [HttpPost]
        public void SalesInvoiceFolderCreate(SalesInvoiceModel SalesInvoiceModel)
        {
            // Path.Combine with a single argument returns it unchanged; the actual joining is the
            // string concatenation passed to MapPath.
            String saledocs = System.IO.Path.Combine(this.Server.MapPath("~/ProjectImages/" + SalesInvoiceModel.SalesFolder + "/" + SalesInvoiceModel.BillSeriesId + "/" + SalesInvoiceModel.BillSlNo +"/"));

            // A folder or id containing .. segments can resolve to a place outside ProjectImages,
            // and such a request returns without creating anything.
            if (!IsWithinFolder(this.Server.MapPath("~/ProjectImages/"), saledocs))
            {
                return;
            }

            if (!Directory.Exists(saledocs))
            {
                // CreateDirectory also creates any missing parent folders, so the SalesFolder and
                // BillSeriesId levels appear in this one call.
                Directory.CreateDirectory(saledocs);
            }
        }
        /// <summary>
        /// Saves each uploaded file of the request under
        /// ProjectImages/SalesInvoiceDocs/{BillSeriesId}/{BillSlNo}/. It names the file from the
        /// FileName and Extension form fields, not from the uploaded file's own name.
        /// </summary>
        [HttpPost]
        public void SalesFileUpload()
        {
            // Enumerating Request.Files yields the form keys, so Request.Files[file] looks up each
            // posted file by its key.
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                var filenames = Request.Form["FileName"];
                var BillSeriesId = Request.Form["BillSeriesId"];
                var BillSlNo = Request.Form["BillSlNo"];
                var ext = Request.Form["Extension"];

                // With FileName report, Extension pdf, BillSeriesId 3 and BillSlNo 45, the target
                // is ...\SalesInvoiceDocs\3\45\report.pdf. SaveAs does not create that directory,
                // so SalesInvoiceFolderCreate must have made it beforehand.
                var stringPath = System.IO.Path.Combine(this.Server.MapPath("~/ProjectImages/SalesInvoiceDocs/" + BillSeriesId + "/" + BillSlNo + "/"), filenames + "." + ext);

                // A file is skipped, with no error returned, when its path leaves SalesInvoiceDocs
                // or its extension is not in Common.UploadTypes. The remaining files are still
                // saved.
                if (!IsWithinFolder(this.Server.MapPath("~/ProjectImages/SalesInvoiceDocs/"), stringPath) || !IsAllowedUpload(stringPath))
                {
                    continue;
                }

                // SaveAs replaces any existing file at the same path.
                Request.Files[file].SaveAs(stringPath);
            }
        }

        /// <summary>
        /// Returns true only when path, once fully resolved, lies inside baseFolder.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            // Trimming and then appending one separator makes the prefix test match whole folder
            // names. With base C:\site\ProjectImages, the path C:\site\ProjectImages2\a.pdf fails
            // because it does not start with C:\site\ProjectImages\.
            string root = System.IO.Path.GetFullPath(baseFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(path);
            // OrdinalIgnoreCase matches Windows file-system behavior, where PROJECTIMAGES and
            // ProjectImages name the same folder.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsAllowedUpload(string path)
        {
            // GetExtension returns the extension with its leading dot, and ToLowerInvariant folds
            // case, so report.PDF is looked up as .pdf. Common.UploadTypes entries therefore need
            // to be lowercase and include the dot to match.
            return Array.IndexOf(Common.UploadTypes, System.IO.Path.GetExtension(path).ToLowerInvariant()) >= 0;
        }
        /// <summary>
        /// Hands the posted file record to the model. For each result row it returns the Flag
        /// column, parsed into DelFlag, and a Status string.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoceFileInsert(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel st = new SalesInvoiceModel();
            List<SalesInvoiceModel> returnValue = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = st.SalesInvoceFileInsert(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM1 = new SalesInvoiceModel();
                    SIM1.DelFlag = Convert.ToInt32(dr["Flag"].ToString());
                    SIM1.Status = dr["Status"].ToString();
                    returnValue.Add(SIM1);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            return Json(new { value = returnValue, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists file records for the posted invoice. Columns prefixed with S map onto unprefixed
        /// properties, and SFileId goes to PFileId.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvocieFileGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel st = new SalesInvoiceModel();
            List<SalesInvoiceModel> returnValue = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = st.SalesInvocieFileGets(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM1 = new SalesInvoiceModel();
                    SIM1.PFileId = Convert.ToInt32(dr["SFileId"].ToString());
                    SIM1.FileName = dr["FileName"].ToString();
                    SIM1.BillSlNo = Convert.ToInt32(dr["SBillNo"].ToString());
                    SIM1.BillSeriesId = Convert.ToInt32(dr["SBillSeries"].ToString());
                    SIM1.DeptId = Convert.ToInt32(dr["SDeptId"].ToString());
                    SIM1.Extension = dr["Extension"].ToString();
                    // DelFlag receives FolderFileName parsed as an integer, so that column must
                    // hold numeric text or the whole list fails.
                    SIM1.DelFlag = Convert.ToInt32(dr["FolderFileName"].ToString());
                    returnValue.Add(SIM1);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            return Json(new { value = returnValue, isError = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the posted model to the model's delete method and returns only the Status text of
        /// each result row; this action itself touches no file on disk.
        /// </summary>
        [HttpPost]
        public ActionResult SalesInvoceFileDelete(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel st = new SalesInvoiceModel();
            List<SalesInvoiceModel> returnValue = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = st.SalesInvoceFileDelete(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel SIM1 = new SalesInvoiceModel();
                    SIM1.Status = dr["Status"].ToString();
                    returnValue.Add(SIM1);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            return Json(new { value = returnValue, isError = true }, JsonRequestBehavior.AllowGet);
        }
    }
}
