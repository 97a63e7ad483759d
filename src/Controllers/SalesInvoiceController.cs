/*
 * Serves the sales screens of the web app. Each parameterless action returns its view, and the
 * POST actions exchange JSON with those pages. The product searches pass the posted
 * ItemMasterModel filter and dbName to a search method on ItemMasterModel. They read the first
 * result table row by row into fresh ItemMasterModel objects and return them as a JSON array.
 * SalesInsertandUpdate does the reverse: it flattens the posted invoice lines into one DataTable,
 * hands it to SalesInvoiceModel, and maps the rows that come back into a JSON reply with a success
 * flag. The searches log and rethrow on failure, while the save turns any failure into Status
 * false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;
using RENRALIN.Models;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {
        // GET: SalesInvoice
        public ActionResult Index()
        {
            // Returns the view named after the action, with no model attached.
            return View();
        }
        /// <summary>
        /// Like Index, each action from here to NonInvSales only returns its own view without a
        /// model, so nothing is read from the database on the server here.
        /// </summary>
        public ActionResult CustomerEnquiry()
        {
            return View();
        }
        public ActionResult QuotationEntry()
        {
            return View();
        }
        public ActionResult SalesOrder()
        {
            return View();
        }
        public ActionResult DeliveryOrder()
        {
            return View();
        }
        public ActionResult SalesReturn()
        {
            return View();
        }
        public ActionResult SalesInvoiceMobile()
        {
            return View();
        }
        public ActionResult SalesReturnMobile()
        {
            return View();
        }
        public ActionResult SalesInvoicePress()
        {
            return View();
        }
        public ActionResult SalesOrderPress()
        {
            return View();
        }
        public ActionResult SalesInvoiceUsedCar()
        {
            return View();
        }
        public ActionResult SalesScrap()
        {
            return View();
        }
        public ActionResult QuotationEntryNew()
        {
            return View();
        }
        public ActionResult CustomerEnquiryNew()
        {
            return View();
        }
        public ActionResult SalesOrderNew()
        {
            return View();
        }
        public ActionResult DeliveryOrderNew()
        {
            return View();
        }
        public ActionResult SalesReturnNew()
        {
            return View();
        }
        public ActionResult DailyCashUpdation()
        {
            return View();
        }
        public ActionResult DailyCollectionCheckList()
        {
            return View();
        }
        public ActionResult SalesInvoiceGasTrading()
        {
            return View();
        }
        public ActionResult DeliveryOrderGasTrading()
        {
            return View();
        }
        public ActionResult SalesInvoiceRentCar()
        {
            return View();
        }
        public ActionResult PackingList()
        {
            return View();
        }
        public ActionResult ExportSalesDocStatus()
        {
            return View();
        }
        public ActionResult GMSInvoice()
        {
            return View();
        }
        public ActionResult GMDOrder()
        {
            return View();
        }
        public ActionResult NonInvSales()
        {
            return View();
        }

        /// <summary>
        /// Maps every row of the first result table to an item with unit, tax, price, stock, group,
        /// category, cost, lot and bin fields. Each numeric column goes through ToString and then
        /// Convert, so a database null becomes an empty string and throws a FormatException, which
        /// fails the whole search.
        /// </summary>
        [HttpPost]
        public ActionResult ProductSearchSales(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel master = new ItemMasterModel();
            List<ItemMasterModel> ItemData = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                // The empty DataSet is replaced by the model's result. Only Tables[0] is read, so
                // the result must contain at least one table, and any further tables are ignored.
                ds = master.ProductSearchSales(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel TestList = new ItemMasterModel();
                    TestList.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    TestList.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    TestList.UnitName = dr["UnitName"].ToString();
                    TestList.VatId = Convert.ToInt32(dr["VatId"].ToString());
                    // The tax percentage comes from the TaxRate column, while VatId holds the
                    // tax's id.
                    TestList.VatPer = Convert.ToDecimal(dr["TaxRate"].ToString());
                    TestList.ItemCode = dr["ItemCode"].ToString();
                    TestList.Description = dr["Description"].ToString();
                    TestList.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    // Three stock figures are kept apart: Stock_TotLoseQty goes to stocktotloseqty
                    // here, Stock_OpeningQty to OpeningQty, and Stock_Qty to TotQty further down.
                    TestList.stocktotloseqty = Convert.ToDecimal(dr["Stock_TotLoseQty"].ToString());
                    TestList.GrpId = Convert.ToInt32(dr["GroupId"].ToString());
                    TestList.GrpName = dr["GrpName"].ToString();
                    TestList.SbgrpId = Convert.ToInt32(dr["SubGroupId"].ToString());
                    TestList.SbgrpName = dr["SbgrpName"].ToString();
                    TestList.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    TestList.CategoryName = dr["CategoryName"].ToString();
                    TestList.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    TestList.SubCategoryName = dr["SubCategoryName"].ToString();
                    TestList.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());  
                    TestList.OpeningQty = Convert.ToDecimal(dr["Stock_OpeningQty"].ToString());
                    TestList.SerialNo = dr["SerialNo"].ToString();
                    TestList.Otherdescription = dr["Otherdescription"].ToString();
                    TestList.MRP = Convert.ToDecimal(dr["MrpRate"].ToString());
                    TestList.LOTNo = dr["LOTNo"].ToString();
                    TestList.TotQty = Convert.ToDecimal(dr["Stock_Qty"].ToString());
                    TestList.Bin_A = dr["BinA"].ToString();
                    TestList.Bin_B = dr["BinB"].ToString();
                    TestList.Bin_C = dr["BinC"].ToString();
                    TestList.Bin_D = dr["BinD"].ToString();
                    TestList.Bin_E = dr["BinE"].ToString();
                    TestList.Bin_F = dr["BinF"].ToString();
                    TestList.Bin_G = dr["BinG"].ToString();
                    TestList.Bin_H = dr["BinH"].ToString();
                    // MultiPriceId is filled from the BelowCostFlag column, not from a price id
                    // column, so any page reading MultiPriceId is reading that flag.
                    TestList.MultiPriceId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    TestList.Model1 = dr["Model1"].ToString();
                    ItemData.Add(TestList);
                }

            }
            catch (Exception ex)
            {
                // The message and stack trace go to the console, and then throw; rethrows the same
                // exception with its stack intact. The caller therefore gets an error response
                // rather than a JSON list.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            // When no rows match, the list is empty and the reply is an empty JSON array.
            return Json(ItemData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same mapping as ProductSearchSales, but it calls the rent car search and also reads
        /// SellingPrice_1 and SellingPrice_2 into SellingPrice1 and SellingPrice2. It does not fill
        /// Model1, which keeps the default value of a new ItemMasterModel.
        /// </summary>
        [HttpPost]
        public ActionResult ProductSearchRentCarSales(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel master = new ItemMasterModel();
            List<ItemMasterModel> ItemData = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = master.ProductSearchRentCarSales(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel TestList = new ItemMasterModel();
                    TestList.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    TestList.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    TestList.UnitName = dr["UnitName"].ToString();
                    TestList.VatId = Convert.ToInt32(dr["VatId"].ToString());
                    TestList.VatPer = Convert.ToDecimal(dr["TaxRate"].ToString());
                    TestList.ItemCode = dr["ItemCode"].ToString();
                    TestList.Description = dr["Description"].ToString();
                    TestList.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    TestList.SellingPrice1 = Convert.ToDecimal(dr["SellingPrice_1"].ToString());
                    TestList.SellingPrice2 = Convert.ToDecimal(dr["SellingPrice_2"].ToString());
                    TestList.stocktotloseqty = Convert.ToDecimal(dr["Stock_TotLoseQty"].ToString());
                    TestList.GrpId = Convert.ToInt32(dr["GroupId"].ToString());
                    TestList.GrpName = dr["GrpName"].ToString();
                    TestList.SbgrpId = Convert.ToInt32(dr["SubGroupId"].ToString());
                    TestList.SbgrpName = dr["SbgrpName"].ToString();
                    TestList.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    TestList.CategoryName = dr["CategoryName"].ToString();
                    TestList.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    TestList.SubCategoryName = dr["SubCategoryName"].ToString();
                    TestList.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    TestList.OpeningQty = Convert.ToDecimal(dr["Stock_OpeningQty"].ToString());
                    TestList.SerialNo = dr["SerialNo"].ToString();
                    TestList.Otherdescription = dr["Otherdescription"].ToString();
                    TestList.MRP = Convert.ToDecimal(dr["MrpRate"].ToString());
                    TestList.LOTNo = dr["LOTNo"].ToString();
                    TestList.TotQty = Convert.ToDecimal(dr["Stock_Qty"].ToString());
                    TestList.Bin_A = dr["BinA"].ToString();
                    TestList.Bin_B = dr["BinB"].ToString();
                    TestList.Bin_C = dr["BinC"].ToString();
                    TestList.Bin_D = dr["BinD"].ToString();
                    TestList.Bin_E = dr["BinE"].ToString();
                    TestList.Bin_F = dr["BinF"].ToString();
                    TestList.Bin_G = dr["BinG"].ToString();
                    TestList.Bin_H = dr["BinH"].ToString();
                    TestList.MultiPriceId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    ItemData.Add(TestList);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(ItemData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns only ItemId and ItemCode for each row; every other property keeps its default.
        /// </summary>
        [HttpPost]
        public ActionResult AutomobileProductSearchSales(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel master = new ItemMasterModel();
            List<ItemMasterModel> ItemData = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = master.AutomobileProductSearchSales(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel TestList = new ItemMasterModel();
                    TestList.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    // ItemCode carries the AutomobileItems column, not an item code column.
                    TestList.ItemCode = dr["AutomobileItems"].ToString();
                    
                    ItemData.Add(TestList);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(ItemData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lighter search for the mobile screen: each result carries only ItemId, ItemCode,
        /// Description and IMEI_Number.
        /// </summary>
        [HttpPost]
        public ActionResult ProductSearchSalesMobile(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel master = new ItemMasterModel();
            List<ItemMasterModel> ItemData = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = master.ProductSearchSalesMobile(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel TestList = new ItemMasterModel();
                    TestList.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    TestList.ItemCode = dr["ItemCode"].ToString();
                    TestList.Description = dr["Description"].ToString();
                    TestList.IMEI_Number = dr["IMEI_Number"].ToString();
                    ItemData.Add(TestList);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return Json(ItemData, JsonRequestBehavior.AllowGet);
        }
       
        /// <summary>
        /// Each posted element is one invoice line, and it also repeats the header values such as
        /// customer, dates, currency and totals. All lines are sent to the model together in one
        /// table, and the reply pairs the returned rows with a Status flag.
        /// </summary>
        [HttpPost]
        public JsonResult SalesInsertandUpdate(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            // A single SalesInvoiceModel serves as scratch space: every line overwrites its
            // properties before its values are copied into a new table row. Rows.Add stores the
            // values, so reusing the object does not change rows already added.
            SalesInvoiceModel Master = new SalesInvoiceModel();
            DataSet ds = new DataSet();

            DataTable dt_ItemTable = new DataTable();
            List<SalesInvoiceModel> SaveSalesInvoiceList = new List<SalesInvoiceModel>();
            try
            {
                // The table's column order must match the argument order of the Rows.Add call
                // below, because values are placed by position, not by name. A new field needs an
                // entry here and in that call at the same place. AverageCost is filled from
                // AvgCost and BalanceAmt from Balance.
                string[] arr_Columns = {"ProductId", "ProductCode", "ProductDescr", "BillSeriesId", "BillSlNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount"
                    , "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount", "LocnId", "BatchSNo", "Batch", "PayType", "LPONumber", "CustId", "CustName"
                    , "CustAddress", "InvDate", "InvTerms", "DueDate", "LocId", "SalesManId", "AreaId", "CurrencyId", "CurrencyRate", "JobNumber", "GrandTotal", "RoundGrandTotal", "FCGrandTotal"
                    , "RoundFCGrandTotal", "TotalDiscount", "FCTotalDiscount", "TotalTaxable", "FCTotTaxable", "TotalTax", "FCTotTax", "Remarks", "DeptId", "UserId", "DelFlag"
                    , "EnquiryNo", "QuotationNo", "OrderNo", "DeliveryOrderNo", "BillDiscount", "AverageCost", "TotalCost", "SOSubId", "DOrdSubId", "FcBillDiscount", "Taxable0", "Tax0"
                    , "Taxable5", "Tax5","Taxable12","Tax12","Taxable18","Tax18","Taxable28","Tax28","TaxId1","TaxId2","TaxId3","TaxId4","TaxId5","CashAdvance","GarageName","GaragePhone"
                    , "CustPhnNew","ChassisNo","Variable1","Variable2","CashAmount","CreditCard","BalanceAmt","NewValues"};
                dt_ItemTable = Common.CreateTable(arr_Columns);

                // If no list is bound, this loop throws a NullReferenceException and the catch
                // answers Status false. An empty list sends an empty table to the model.
                foreach (var row in SalesInvoiceModel)
                {
                    Master.ProductId = row.ProductId;
                    Master.ProductCode = row.ProductCode;
                    Master.ProductDescr = row.ProductDescr;
                    Master.BillSeriesId = row.BillSeriesId;
                    Master.BillSlNo = row.BillSlNo;
                    Master.UnitId = row.UnitId;
                    Master.UnitName = row.UnitName;
                    Master.ProdQty = row.ProdQty;
                    Master.ProdRate = row.ProdRate;
                    Master.FcProdRate = row.FcProdRate;
                    Master.ProdDisc = row.ProdDisc;
                    Master.FcProdDisc = row.FcProdDisc;
                    Master.TaxableAmount = row.TaxableAmount;
                    Master.FCTaxableAmount = row.FCTaxableAmount;
                    Master.TaxId = row.TaxId;
                    Master.TaxPercent = row.TaxPercent;
                    Master.TaxAmount = row.TaxAmount;
                    Master.FCTaxAmount = row.FCTaxAmount;
                    Master.Amount = row.Amount;
                    Master.FCAmount = row.FCAmount;
                    Master.LocnId = row.LocnId;
                    Master.BatchSNo = row.BatchSNo;
                    Master.Batch = row.Batch;
                    Master.PayType = row.PayType;
                    Master.LPONumber = row.LPONumber;
                    Master.CustId = row.CustId;
                    Master.CustName = row.CustName;
                    Master.CustAddress = row.CustAddress;
                    Master.InvDate = row.InvDate;
                    Master.InvTerms = row.InvTerms;
                    Master.DueDate = row.DueDate;
                    Master.LocId = row.LocId;
                    Master.SalesManId = row.SalesManId;
                    Master.AreaId = row.AreaId;
                    Master.CurrencyId = row.CurrencyId;
                    Master.CurrencyRate = row.CurrencyRate;
                    Master.JobNumber = row.JobNumber;
                    Master.GrandTotal = row.GrandTotal;
                    Master.RoundGrandTotal = row.RoundGrandTotal;
                    Master.FCGrandTotal = row.FCGrandTotal;
                    Master.RoundFCGrandTotal = row.RoundFCGrandTotal;
                    Master.TotalDiscount = row.TotalDiscount;
                    Master.FCTotalDiscount = row.FCTotalDiscount;
                    Master.TotalTaxable = row.TotalTaxable;
                    Master.FCTotTaxable = row.FCTotTaxable;
                    Master.TotalTax = row.TotalTax;
                    Master.FCTotTax = row.FCTotTax;
                    Master.Remarks = row.Remarks;
                    Master.DeptId = row.DeptId;
                    Master.UserId = row.UserId;
                    Master.DelFlag = row.DelFlag;
                    Master.EnquiryNo = row.EnquiryNo;
                    Master.QuotationNo = row.QuotationNo;
                    Master.OrderNo = row.OrderNo;
                    Master.DeliveryOrderNo = row.DeliveryOrderNo;
                    Master.BillDiscount = row.BillDiscount;
                    Master.AvgCost = row.AvgCost;
                    Master.TotalCost = row.TotalCost;
                    Master.SOSubId = row.SOSubId;
                    Master.DOrdSubId = row.DOrdSubId;
                    Master.FcBillDiscount = row.FcBillDiscount;
                    Master.Taxable0 = row.Taxable0;
                    Master.Tax0 = row.Tax0;
                    Master.Taxable5 = row.Taxable5;
                    Master.Tax5 = row.Tax5;
                    Master.Taxable12 = row.Taxable12;
                    Master.Tax12 = row.Tax12;
                    Master.Taxable18 = row.Taxable18;
                    Master.Tax18 = row.Tax18;
                    Master.Taxable28 = row.Taxable28;
                    Master.Tax28 = row.Tax28;
                    Master.TaxId1 = row.TaxId1;
                    Master.TaxId2 = row.TaxId2;
                    Master.TaxId3 = row.TaxId3;
                    Master.TaxId4 = row.TaxId4;
                    Master.TaxId5 = row.TaxId5;
                    Master.CashAdvance = row.CashAdvance;
                    Master.GarageName = row.GarageName;
                    Master.GaragePhone = row.GaragePhone;
                    Master.CustPhnNew = row.CustPhnNew;
                    Master.ChassisNo = row.ChassisNo;
                    Master.Variable1 = row.Variable1;
                    Master.Variable2 = row.Variable2;
                    Master.CashAmount = row.CashAmount;
                    Master.CreditCard = row.CreditCard;
                    Master.Balance = row.Balance;
                    Master.NewValues = row.NewValues;
                    // The argument list follows arr_Columns one for one. For example, the eighth
                    // value, ProdQty, lands in the eighth column, ProdQty. A missing or extra
                    // argument shifts every later value into the wrong column, or makes Rows.Add
                    // throw when there are more values than columns.
                    dt_ItemTable.Rows.Add(Master.ProductId, Master.ProductCode, Master.ProductDescr ,Master.BillSeriesId, Master.BillSlNo, Master.UnitId, Master.UnitName, Master.ProdQty, Master.ProdRate, Master.FcProdRate, Master.ProdDisc, Master.FcProdDisc, Master.TaxableAmount,
                        Master.FCTaxableAmount, Master.TaxId, Master.TaxPercent, Master.TaxAmount, Master.FCTaxAmount, Master.Amount, Master.FCAmount, Master.LocnId, Master.BatchSNo, Master.Batch, Master.PayType, Master.LPONumber, Master.CustId, Master.CustName,
                        Master.CustAddress, Master.InvDate, Master.InvTerms, Master.DueDate, Master.LocId, Master.SalesManId, Master.AreaId, Master.CurrencyId, Master.CurrencyRate, Master.JobNumber, Master.GrandTotal, Master.RoundGrandTotal, Master.FCGrandTotal,
                        Master.RoundFCGrandTotal, Master.TotalDiscount, Master.FCTotalDiscount, Master.TotalTaxable, Master.FCTotTaxable, Master.TotalTax, Master.FCTotTax, Master.Remarks, Master.DeptId, Master.UserId, Master.DelFlag,
                        Master.EnquiryNo, Master.QuotationNo, Master.OrderNo, Master.DeliveryOrderNo, Master.BillDiscount, Master.AvgCost, Master.TotalCost, Master.SOSubId, Master.DOrdSubId, Master.FcBillDiscount, Master.Taxable0, Master.Tax0,
                        Master.Taxable5, Master.Tax5, Master.Taxable12,Master.Tax12,Master.Taxable18,Master.Tax18,Master.Taxable28,Master.Tax28,Master.TaxId1,Master.TaxId2,Master.TaxId3,Master.TaxId4,Master.TaxId5
                        ,Master.CashAdvance,Master.GarageName, Master.GaragePhone,Master.CustPhnNew,Master.ChassisNo,Master.Variable1,Master.Variable2,Master.CashAmount,Master.CreditCard,Master.Balance,Master.NewValues);
                }

                // The whole invoice is saved with a single call, using dbName to pick the
                // database. Only the first table of the result is read back.
                ds = Master.SalesInsertandUpdate(dt_ItemTable, dbName);

                // Each returned row becomes one reply entry with Status, serial number, product
                // code and description, quantity, location name and time. BillSrlNo must parse as
                // an int and TotalQty as a decimal, or the catch below answers Status false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Save = new SalesInvoiceModel();
                    Save.Status = dr["Status"].ToString();
                    Save.BillSlNo = Convert.ToInt32(dr["BillSrlNo"].ToString());
                    Save.ProductCode = dr["ProductCode"].ToString();
                    Save.ProductDescr = dr["ProductDescr"].ToString();
                    // ProdQty carries the returned TotalQty column, and the next two lines take
                    // LocationName into LocnName and CurrentTime into CurrentDate as plain text.
                    Save.ProdQty = Convert.ToDecimal(dr["TotalQty"].ToString());
                    Save.LocnName = dr["LocationName"].ToString();
                    Save.CurrentDate = dr["CurrentTime"].ToString();
                    SaveSalesInvoiceList.Add(Save);
                }

            }
            catch (Exception ex)
            {
                // Any failure is written to the console and is not rethrown. The client still gets
                // JSON with Status false, and states holds whatever result rows were mapped before
                // the error, often none.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { states = SaveSalesInvoiceList, Status = false }, JsonRequestBehavior.AllowGet);
            }
            // On success states lists the mapped result rows and Status is true. The key is
            // spelled states in lower case next to Status, and the page must read those exact
            // names.
            return Json(new { states = SaveSalesInvoiceList, Status = true }, JsonRequestBehavior.AllowGet);
        }

    }
}
