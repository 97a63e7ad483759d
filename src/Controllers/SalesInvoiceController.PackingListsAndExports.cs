/*
 * Exposes JSON actions that read and save packing lists, export-document statuses, customer sales
 * keys and invoice print counts. Each action hands its posted model, or a DataTable built from a
 * posted list, to the method of the same name on a new DeliveryOrderModel, SalesInvoiceModel or
 * SalesReturnModel, together with dbName. It then copies every row of the first returned table
 * into new model objects for the response. The actions share no state beyond dbName and can be
 * called in any order. Some catch errors and answer with success set to false; others log and
 * rethrow, so the client gets an error response instead of JSON.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data;
using RENRALIN.Models;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;

namespace RENRALIN.Controllers
{
    public partial class SalesInvoiceController : Controller
    {

        /// <summary>
        /// Saves a posted batch of packing-list lines in one call. Each line becomes one row of a
        /// flat DataTable, so header values such as CustId, GrandTotal and Remarks travel on every
        /// line row. The whole table goes to the model's PackingListInsertandUpdate, and each
        /// returned row yields a Status and DeliveryOrderNo in lpm, sent with a success flag.
        /// </summary>
        [HttpPost]

        public JsonResult PackingListInsertandUpdate(List<DeliveryOrderModel> DeliveryOrderModel)
        {
            // One scratch model is reused for every line. Rows.Add copies its current values into
            // the new row, so overwriting the model on the next pass leaves earlier rows intact.
            // After the loop, the same object performs the save call.
            DeliveryOrderModel DeliveryorderSave = new DeliveryOrderModel();
            DataSet ds = new DataSet();
            DataTable itemtab = new DataTable();
            List<DeliveryOrderModel> lpm = new List<DeliveryOrderModel>();
            try
            {
                // The column names pair by position with the Rows.Add arguments below. To add,
                // remove or reorder a column, change both lists in the same order, or values land
                // under the wrong column name.
                itemtab = Common.CreateTable(new string[] { "ProductId", "ProductCode", "ProductDescr", "DeliveryOrderNo", "UnitId", "UnitName", "ProdQty", "ProdRate", "FcProdRate", "ProdDisc", "FcProdDisc", "TaxableAmount", "FCTaxableAmount", "TaxId", "TaxPercent", "TaxAmount", "FCTaxAmount", "Amount", "FCAmount","LocnId","PayType","LPONumber","CustId","CustName","CustAddress","InvDate","VehicleId","ExpectedDate","LocId","SalesManId","AreaId","CurrencyId","CurrencyRate","DriverId","GrandTotal","RoundGrandTotal","FCGrandTotal","RoundFCGrandTotal","TotalDiscount","FCTotalDiscount","TotalTaxable","FCTotTaxable","TotalTax","FCTotTax","Remarks", "DeptId", "UserId", "DelFlag", "QtnNo", "OrderNo", "SalesNo", "BillSeriesId", "SaleSubId", "SordSubId" });

                // An empty list still reaches the model, as a table with zero rows. A null list
                // throws here, and the catch returns success false with an empty lpm.
                foreach (var item in DeliveryOrderModel)
                {
                    DeliveryorderSave.ProductId = item.ProductId;
                    DeliveryorderSave.ProductCode = item.ProductCode;
                    DeliveryorderSave.ProductDescr = item.ProductDescr;
                    DeliveryorderSave.DeliveryOrderNo = item.DeliveryOrderNo;
                    DeliveryorderSave.UnitId = item.UnitId;
                    DeliveryorderSave.UnitName = item.UnitName;
                    DeliveryorderSave.ProdQty = item.ProdQty;
                    DeliveryorderSave.ProdRate = item.ProdRate;
                    DeliveryorderSave.FcProdRate = item.FcProdRate;
                    DeliveryorderSave.ProdDisc = item.ProdDisc;
                    DeliveryorderSave.FcProdDisc = item.FcProdDisc;
                    DeliveryorderSave.TaxableAmount = item.TaxableAmount;
                    DeliveryorderSave.FCTaxableAmount = item.FCTaxableAmount;
                    DeliveryorderSave.TaxId = item.TaxId;
                    DeliveryorderSave.TaxPercent = item.TaxPercent;
                    DeliveryorderSave.TaxAmount = item.TaxAmount;
                    DeliveryorderSave.FCTaxAmount = item.FCTaxAmount;
                    DeliveryorderSave.Amount = item.Amount;
                    DeliveryorderSave.FCAmount = item.FCAmount;
                    DeliveryorderSave.LocnId = item.LocnId;
                    DeliveryorderSave.PayType = item.PayType;
                    DeliveryorderSave.LPONumber = item.LPONumber;
                    DeliveryorderSave.CustId = item.CustId;
                    DeliveryorderSave.CustName = item.CustName;
                    DeliveryorderSave.CustAddress = item.CustAddress;
                    DeliveryorderSave.InvDate = item.InvDate;
                    DeliveryorderSave.VehicleId = item.VehicleId;
                    DeliveryorderSave.ExpectedDate = item.ExpectedDate;
                    DeliveryorderSave.LocId = item.LocId;
                    DeliveryorderSave.SalesManId = item.SalesManId;
                    DeliveryorderSave.AreaId = item.AreaId;
                    DeliveryorderSave.CurrencyId = item.CurrencyId;
                    DeliveryorderSave.CurrencyRate = item.CurrencyRate;
                    DeliveryorderSave.DriverId = item.DriverId;
                    DeliveryorderSave.GrandTotal = item.GrandTotal;
                    DeliveryorderSave.RoundGrandTotal = item.RoundGrandTotal;
                    DeliveryorderSave.FCGrandTotal = item.FCGrandTotal;
                    DeliveryorderSave.RoundFCGrandTotal = item.RoundFCGrandTotal;
                    DeliveryorderSave.TotalDiscount = item.TotalDiscount;
                    DeliveryorderSave.FCTotalDiscount = item.FCTotalDiscount;
                    DeliveryorderSave.TotalTaxable = item.TotalTaxable;
                    DeliveryorderSave.FCTotTaxable = item.FCTotTaxable;
                    DeliveryorderSave.TotalTax = item.TotalTax;
                    DeliveryorderSave.FCTotTax = item.FCTotTax;
                    DeliveryorderSave.Remarks = item.Remarks;
                    DeliveryorderSave.DeptId = item.DeptId;
                    DeliveryorderSave.UserId = item.UserId;
                    DeliveryorderSave.DelFlag = item.DelFlag;
                    DeliveryorderSave.QtnNo = item.QtnNo;
                    DeliveryorderSave.OrderNo = item.OrderNo;
                    DeliveryorderSave.SalesNo = item.SalesNo;
                    DeliveryorderSave.BillSeriesId = item.BillSeriesId;
                    DeliveryorderSave.SaleSubId = item.SaleSubId;
                    DeliveryorderSave.SordSubId = item.SordSubId;
                    // The argument order follows the column array. For example, the seventh
                    // argument is ProdQty and lands in the seventh column, ProdQty; the
                    // twenty-third is CustId and lands in CustId.
                    itemtab.Rows.Add(DeliveryorderSave.ProductId, DeliveryorderSave.ProductCode, DeliveryorderSave.ProductDescr, DeliveryorderSave.DeliveryOrderNo, DeliveryorderSave.UnitId, DeliveryorderSave.UnitName, DeliveryorderSave.ProdQty, DeliveryorderSave.ProdRate, DeliveryorderSave.FcProdRate, DeliveryorderSave.ProdDisc, DeliveryorderSave.FcProdDisc, DeliveryorderSave.TaxableAmount, DeliveryorderSave.FCTaxableAmount, DeliveryorderSave.TaxId, DeliveryorderSave.TaxPercent, DeliveryorderSave.TaxAmount, DeliveryorderSave.FCTaxAmount, DeliveryorderSave.Amount, DeliveryorderSave.FCAmount, DeliveryorderSave.LocnId, DeliveryorderSave.PayType, DeliveryorderSave.LPONumber, DeliveryorderSave.CustId, DeliveryorderSave.CustName, DeliveryorderSave.CustAddress, DeliveryorderSave.InvDate, DeliveryorderSave.VehicleId, DeliveryorderSave.ExpectedDate, DeliveryorderSave.LocId, DeliveryorderSave.SalesManId, DeliveryorderSave.AreaId, DeliveryorderSave.CurrencyId, DeliveryorderSave.CurrencyRate, DeliveryorderSave.DriverId, DeliveryorderSave.GrandTotal, DeliveryorderSave.RoundGrandTotal, DeliveryorderSave.FCGrandTotal, DeliveryorderSave.RoundFCGrandTotal, DeliveryorderSave.TotalDiscount, DeliveryorderSave.FCTotalDiscount, DeliveryorderSave.TotalTaxable, DeliveryorderSave.FCTotTaxable, DeliveryorderSave.TotalTax, DeliveryorderSave.FCTotTax, DeliveryorderSave.Remarks, DeliveryorderSave.DeptId, DeliveryorderSave.UserId, DeliveryorderSave.DelFlag, DeliveryorderSave.QtnNo, DeliveryorderSave.OrderNo, DeliveryorderSave.SalesNo, DeliveryorderSave.BillSeriesId, DeliveryorderSave.SaleSubId, DeliveryorderSave.SordSubId);



                }
                // The whole batch is saved in a single call, after all rows are built. The first
                // table of the returned DataSet must have Status and DeliveryOrderNo columns for
                // the mapping below.
                ds = DeliveryorderSave.PackingListInsertandUpdate(itemtab, dbName);

                // Only Tables[0] is read; any further tables in the DataSet are ignored.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel Save = new DeliveryOrderModel();
                    Save.Status = dr["Status"].ToString();
                    // The value goes through ToString and Convert.ToInt32. A NULL becomes an empty
                    // string, which, like non-numeric text, throws FormatException, and the caller
                    // then gets success false.
                    Save.DeliveryOrderNo = Convert.ToInt32(dr["DeliveryOrderNo"].ToString());
                    lpm.Add(Save);
                }
            }

            catch (Exception ex)
            {
                // The error is only written to console output. By this point lpm may already hold
                // rows mapped before the failure, and those are returned alongside success false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { lpm, success = false }, JsonRequestBehavior.DenyGet);
            }

            // On success, lpm holds one entry per row the model returned, which need not equal the
            // number of posted lines.
            return Json(new { lpm, success = true }, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Passes the posted model to the model's PackingListNoSearch. It returns a plain JSON
        /// array of number, date, customer and department, not the object with a success flag that
        /// the save action uses.
        /// </summary>
        [HttpPost]

        public ActionResult PackingListNoSearch(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();
            List<DeliveryOrderModel> lst = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                // A fresh DeliveryOrderModel performs the query, and the posted model is passed to
                // it as the argument.
                ds = DeliveryOrder.PackingListNoSearch(DeliveryOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel Items = new DeliveryOrderModel();
                    // The PackingListNo column is sent to the client as DeliveryOrderNo, and
                    // CustoName as CustName.
                    Items.DeliveryOrderNo = Convert.ToInt32(dr["PackingListNo"].ToString());
                    Items.InvDate = dr["InvDate"].ToString();
                    Items.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    Items.CustName = dr["CustoName"].ToString();
                    Items.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    lst.Add(Items);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Rethrowing after logging means any failure, including a NULL in an integer
                // column, surfaces as a server error rather than as an empty list.
                throw;
            }


            return Json(lst, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Each returned row carries both header fields and one product line's fields. The client
        /// therefore sees the header values repeated on every entry of lst, wrapped with a success
        /// flag.
        /// </summary>
        [HttpPost]

        public ActionResult PackingListGetandGets(DeliveryOrderModel DeliveryOrderModel)
             {
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();
            List<DeliveryOrderModel> lst = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                // Every integer and decimal field is parsed from the column's string form. Each of
                // these columns must be non-null and numeric in every row, or the call returns
                // success false with only the rows mapped so far.
                ds = DeliveryOrder.PackingListGetandGets(DeliveryOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel Items = new DeliveryOrderModel();
                    Items.DeliveryOrderNo = Convert.ToInt32(dr["PackingListNo"].ToString());
                    Items.DeliveryOrderMainId = Convert.ToInt32(dr["PackingListMainId"].ToString());
                    Items.PayType = dr["PayType"].ToString();
                    Items.LPONumber = dr["LPONumber"].ToString();
                    Items.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    Items.CustAddress = dr["CustAddress"].ToString();
                    Items.CustName = dr["CustoName"].ToString();
                    Items.InvDate = dr["InvDate"].ToString();
                    Items.VehicleId = Convert.ToInt32(dr["VehicleId"].ToString());
                    Items.ExpectedDate = dr["ExpectedDate"].ToString();
                    Items.LocId = Convert.ToInt32(dr["LocId"].ToString());
                    Items.SalesManId = Convert.ToInt32(dr["SalesManId"].ToString());
                    Items.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    Items.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    Items.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    Items.DriverId = Convert.ToInt32(dr["DriverId"].ToString());
                    Items.GrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    Items.FCGrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    Items.Remarks = dr["Remarks"].ToString();
                    Items.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    Items.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    Items.ProductId = Convert.ToInt32(dr["ProductId"].ToString());
                    Items.ProductCode = dr["ProductCode"].ToString();
                    Items.ProductDescr = dr["ProductDescr"].ToString();
                    Items.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    Items.ProdQty = Convert.ToDecimal(dr["ProdQty"].ToString());
                    // Several columns are sent under other property names: NetWt as ProdRate,
                    // GrossWt as ProdDisc and MeasureQty as TaxableAmount. Client code must read
                    // these values from those properties.
                    Items.ProdRate = Convert.ToDecimal(dr["NetWt"].ToString());
                    Items.ProdDisc = Convert.ToDecimal(dr["GrossWt"].ToString());
                    Items.TaxableAmount = Convert.ToDecimal(dr["MeasureQty"].ToString());
                    Items.LocnId = Convert.ToInt32(dr["LocnId"].ToString());
                    Items.SaleSubId = dr["SaleSubId"].ToString();
                    // Likewise, SalesSereiesNo arrives as BillSeriesId, SalesNo as BillSlNo,
                    // Deliveryqtysinv as BelowCostFlag and CartNo as UnitName. Above,
                    // PackingListMainId arrives as DeliveryOrderMainId.
                    Items.BillSeriesId = Convert.ToInt32(dr["SalesSereiesNo"].ToString());
                    Items.BillSlNo = Convert.ToInt32(dr["SalesNo"].ToString());
                    Items.BelowCostFlag = Convert.ToInt32(dr["Deliveryqtysinv"].ToString());
                    Items.UnitName = dr["CartNo"].ToString();
                    lst.Add(Items);
                  
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Unlike the search action, a failure here is reported in the body, with success
                // false, rather than rethrown.
                return Json(new { lst, success = false }, JsonRequestBehavior.DenyGet);
            }


            return Json(new { lst, success = true }, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Maps each row returned by the model's PackingListView into a summary entry. It returns
        /// the bare list through a hand-built JsonResult with a raised length limit.
        /// </summary>
        [HttpPost]

        public ActionResult PackingListView(DeliveryOrderModel DeliveryOrderModel)
        {
            DeliveryOrderModel DeliveryOrder = new DeliveryOrderModel();
            List<DeliveryOrderModel> lst = new List<DeliveryOrderModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = DeliveryOrder.PackingListView(DeliveryOrderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DeliveryOrderModel Items = new DeliveryOrderModel();
                    Items.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    Items.InvDate = dr["InvDate"].ToString();
                    Items.CustName = dr["CustoName"].ToString();
                    Items.CustAddress = dr["CustAddress"].ToString();
                    // Columns are sent under other properties here too: LocId fills LocnId,
                    // LocationName fills Location, DepartmentName fills Remarks, GrandTotal fills
                    // FCGrandTotal, FirstName fills SalesMan and UserName fills UnitName.
                    Items.LocnId = Convert.ToInt32(dr["LocId"].ToString());
                    Items.Location = dr["LocationName"].ToString();
                    Items.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    Items.Remarks = dr["DepartmentName"].ToString();
                    Items.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    Items.FCGrandTotal = Convert.ToDecimal(dr["GrandTotal"].ToString());
                    Items.SalesManId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    Items.SalesMan = dr["FirstName"].ToString();
                    Items.UnitName = dr["UserName"].ToString();
                    lst.Add(Items);
                 
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }

            // Building the JsonResult by hand allows MaxJsonLength to be raised above the
            // serializer's default, so a long list is not rejected during serialization.
            // JsonRequestBehavior stays at its default of DenyGet.
            JsonResult result = new JsonResult();
            result.Data = lst;
            result.MaxJsonLength = 86753090;

            return result;
        }

        /// <summary>
        /// Maps each row returned by the model's ExportSalesDocStatusGets into a SalesInvoiceModel.
        /// The action has no verb attribute, so routing accepts any method, but the hand-built
        /// JsonResult keeps DenyGet and only answers non-GET requests with data.
        /// </summary>
        public ActionResult ExportSalesDocStatusGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> lst = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = SalesInvoice.ExportSalesDocStatusGets(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Items = new SalesInvoiceModel();
                    Items.BillDescription = dr["BillDescription"].ToString();
                    Items.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    Items.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    Items.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    Items.InvDate = dr["InvDate"].ToString();
                    Items.CustName = dr["CustName"].ToString();
                    Items.CustAddress = dr["CustAddress"].ToString();
                    // FCGrandTotal is sent as GrandTotal, ExportStatus as Variable1, ChassisNumber
                    // as ChassisNo, CustPhnNoNew as CustPhnNew and ExportDoc as Status.
                    Items.GrandTotal = Convert.ToDecimal(dr["FCGrandTotal"].ToString());
                    Items.Variable1 = dr["ExportStatus"].ToString();
                    Items.ChassisNo = dr["ChassisNumber"].ToString();
                    Items.CustPhnNew = dr["CustPhnNoNew"].ToString();
                    Items.PayType = dr["PayType"].ToString();
                    Items.Status = dr["ExportDoc"].ToString();
                    lst.Add(Items);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // As in the other rethrowing actions, any failure produces an error response
                // instead of JSON.
                throw;
            }

            JsonResult result = new JsonResult();
            result.Data = lst;
            result.MaxJsonLength = 86753090;

            return result;
        }


        /// <summary>
        /// Saves a posted list of BillSeriesId, BillSlNo and Status values in one call. It follows
        /// the same flow as the packing-list save: build a table, make one model call, then collect
        /// each returned row's Status into lpm with a success flag.
        /// </summary>
        [HttpPost]

        public JsonResult ExportSalesDocsSave(List<SalesInvoiceModel> SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoiceSave = new SalesInvoiceModel();
            DataSet ds = new DataSet();
            DataTable itemtab = new DataTable();
            List<SalesInvoiceModel> lpm = new List<SalesInvoiceModel>();
            try
            {
                // Three columns, filled in the same order by the Rows.Add call below.
                itemtab = Common.CreateTable(new string[] { "BillSeriesId","BillSlNo","Status" });

                foreach (var item in SalesInvoiceModel)
                {
                    SalesInvoiceSave.BillSeriesId = item.BillSeriesId;
                    SalesInvoiceSave.BillSlNo = item.BillSlNo;
                    SalesInvoiceSave.Status = item.Status;

                    // For example, a posted item with BillSeriesId 2 and BillSlNo 150 becomes the
                    // row 2, 150 followed by its Status, in that column order.
                    itemtab.Rows.Add(SalesInvoiceSave.BillSeriesId, SalesInvoiceSave.BillSlNo, SalesInvoiceSave.Status);

                }
                ds = SalesInvoiceSave.ExportSalesDocsSave(itemtab, dbName);

                // The returned rows must carry a Status column. Their count need not match the
                // number of posted items.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Save = new SalesInvoiceModel();
                    Save.Status = dr["Status"].ToString();
                    lpm.Add(Save);
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Same failure handling as the packing-list save: the error is logged to console,
                // any entries already mapped stay in lpm, and success is false.
                return Json(new { lpm, success = false }, JsonRequestBehavior.DenyGet);
            }

            return Json(new { lpm, success = true }, JsonRequestBehavior.DenyGet);
        }



        /// <summary>
        /// Returns the bill series, bill number, customer and department keys of the rows the
        /// model's CustomerSalesGetandGets returns for the posted model, wrapped with a success
        /// flag.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerSalesGetandGets(SalesInvoiceModel SalesInvoiceModel)
        {
            SalesInvoiceModel SalesInvoice = new SalesInvoiceModel();
            List<SalesInvoiceModel> lst = new List<SalesInvoiceModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = SalesInvoice.CustomerSalesGetandGets(SalesInvoiceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesInvoiceModel Items = new SalesInvoiceModel();
                    Items.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    Items.BillSlNo = Convert.ToInt32(dr["BillSlNo"].ToString());
                    Items.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    Items.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    lst.Add(Items);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A failed conversion of any key column ends the loop and returns success false,
                // instead of throwing.
                return Json(new { lst, success = false }, JsonRequestBehavior.DenyGet);
            }


            return Json(new { lst, success = true }, JsonRequestBehavior.DenyGet);
        }

        /// <summary>
        /// Passes one posted SalesReturnModel to the model's Inv_PrintCountInsert and returns the
        /// Status of each returned row as a bare list. Errors are logged and rethrown.
        /// </summary>
        [HttpPost]

        public ActionResult Inv_PrintCountInsert(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel SalesReturn = new SalesReturnModel();
            List<SalesReturnModel> lst = new List<SalesReturnModel>();
            try
            {
                DataSet ds = new DataSet();
                // The insert's outcome is read only from the Status column of the returned table.
                // An empty table yields an empty list, not an error.
                ds = SalesReturn.Inv_PrintCountInsert(SalesReturnModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesReturnModel Items = new SalesReturnModel();
                    Items.Status = dr["Status"].ToString();
                    lst.Add(Items);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }


            JsonResult result = new JsonResult();
            result.Data = lst;
            result.MaxJsonLength = 86753090;

            return result;

        }

        /// <summary>
        /// Reads print-count records for the posted model and returns them as a bare list, with the
        /// same raised length limit and a rethrow on failure.
        /// </summary>
        [HttpPost]

        public ActionResult Inv_PrintCountGets(SalesReturnModel SalesReturnModel)
        {
            SalesReturnModel SalesReturn = new SalesReturnModel();
            List<SalesReturnModel> lst = new List<SalesReturnModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = SalesReturn.Inv_PrintCountGets(SalesReturnModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesReturnModel Items = new SalesReturnModel();
                    // The Id column is sent as AreaId and BillNo as BillSlNo. Id, BillSeriesId,
                    // BillNo, DeptId and UserId must all parse as integers.
                    Items.AreaId = Convert.ToInt32(dr["Id"].ToString());
                    Items.BillSeriesId = Convert.ToInt32(dr["BillSeriesId"].ToString());
                    Items.BillSlNo = Convert.ToInt32(dr["BillNo"].ToString());
                    Items.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                    Items.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    // Print is passed through as a string, so a NULL value arrives as an empty
                    // string rather than failing.
                    Items.Print = dr["Print"].ToString();
                    lst.Add(Items);

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }


            JsonResult result = new JsonResult();
            result.Data = lst;
            result.MaxJsonLength = 86753090;

            return result;

        }

    }


}
