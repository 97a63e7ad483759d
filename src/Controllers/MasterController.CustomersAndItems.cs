/*
 * Turns database rows for customers, account schedules, items, item units, timesheets, user
 * departments and per-location quantities into JSON for the MVC client, and turns posted lists
 * into DataTables for bulk saves. Each read action creates a blank model only to call its data
 * method with the posted filter model and dbName, then maps Tables[0] row by row into fresh model
 * objects by column name. Each bulk-save action copies every posted model into one reused
 * instance, appends a positional row to a table from Common.CreateTable, and passes the whole
 * table in a single model call. Most actions return an anonymous object holding the list plus a
 * success flag; three return a bare list with a raised length limit instead.
 */
using System;
using System.Collections.Generic;
using RENRALIN.Models;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using System.Net.Mail;
using System.Runtime.Serialization.Json;
using System.Resources;

namespace RENRALIN.Controllers
    
{
    public partial class MasterController : Controller
    {
        //Customer
        //Customer Get and Gets
        [HttpPost]
        public ActionResult CustomerGetandGets(RENRALIN.Models.CustomerMaster CustomerMaster)
        {
            
            // Returns every customer row the model call yields for the posted CustomerMaster
            // filter; this instance only provides the data method and is never returned.
            CustomerMaster CustomerMasterModel = new CustomerMaster();

            // The list is declared outside the try so the catch can still return the rows mapped
            // before a failure, paired with success = false.
            List<CustomerMaster> CustomerLstModel = new List<CustomerMaster> { };
            try
            {
                DataSet ds = new DataSet();
                // dbName is passed through to the model, which picks the database and runs the
                // query; only Tables[0] of the returned set is read.
                ds = CustomerMasterModel.CustomerGetandGets(CustomerMaster, dbName);
                // Each cell is read through ToString and then converted, so a DBNull becomes an
                // empty string and Convert.ToInt32 or Convert.ToDecimal throws FormatException.
                // For example, a NULL CreditLimit on the third row stops the loop with two
                // customers in the list and success = false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerMaster item = new CustomerMaster();
                    item.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    item.AccountType = Convert.ToInt32(dr["AccountType"].ToString());
                    item.CustAccount = dr["CustAccount"].ToString();
                    item.CustName = dr["CustName"].ToString();
                    // The decimal is written to text and parsed back in the current culture, so a
                    // value such as 1250.50 round-trips as long as both steps use the same
                    // culture.
                    item.OpenBalance = Convert.ToDecimal(dr["OpenBalance"].ToString());
                    item.DueDays = Convert.ToInt32(dr["DueDays"].ToString());
                    item.CreditLimit = Convert.ToDecimal(dr["CreditLimit"].ToString());
                    item.CustTermsId = Convert.ToInt32(dr["CustTermsId"].ToString());
                    item.TRNNumber = dr["TRNNumber"].ToString();
                    item.SalesmanId = Convert.ToInt32(dr["SalesmanId"].ToString());
                    item.PriceGroupId = Convert.ToInt32(dr["PriceGroupId"].ToString());
                    item.CurrencyId = Convert.ToInt32(dr["CurrencyId"].ToString());
                    item.CustStatusId = Convert.ToInt32(dr["CustStatusId"].ToString());
                    item.CustStreet1 = dr["CustStreet1"].ToString();
                    item.CustStreet2 = dr["CustStreet2"].ToString();
                    item.CustCity1 = dr["CustCity1"].ToString();
                    item.CustCity2 = dr["CustCity2"].ToString();
                    item.CustState1 = dr["CustState1"].ToString();
                    item.CustState2 = dr["CustState2"].ToString();
                    item.CustPin1 = dr["CustPin1"].ToString();
                    item.CustPin2 = dr["CustPin2"].ToString();
                    item.CustCountry1 = dr["CustCountry1"].ToString();
                    item.CustCountry2 = dr["CustCountry2"].ToString();
                    item.CustNotes = dr["CustNotes"].ToString();
                    item.CustContactName1 = dr["CustContactName1"].ToString();
                    item.CustContactNo1 = dr["CustContactNo1"].ToString();
                    item.CustContactName2 = dr["CustContactName2"].ToString();
                    item.CustContactNo2 = dr["CustContactNo2"].ToString();
                    item.CustContactName3 = dr["CustContactName3"].ToString();
                    item.CustContactNo3 = dr["CustContactNo3"].ToString();
                    // SalesMan and CurrencyType come from the FirstName and CurrencyName columns,
                    // so the query must return them alongside the customer columns; a missing
                    // column throws ArgumentException and falls into the catch.
                    item.SalesMan = dr["FirstName"].ToString();
                    item.CurrencyType = dr["CurrencyName"].ToString();

                    item.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    item.CustEmailId = dr["ContactEmailId"].ToString();
                    item.EmailId = dr["EmailId"].ToString();
                    item.MapId = dr["MapId"].ToString();
                    item.PhoneNumber = dr["PhoneNumber"].ToString();
                    CustomerLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                // Errors are written to console output only; the client learns of them solely
                // through the success flag.
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // The anonymous type serializes with property names taken from the variable names,
                // so the client reads CustomerLstModel and success; renaming the local changes the
                // JSON key.
                return (Json(new { CustomerLstModel, success = false }, JsonRequestBehavior.AllowGet));
            }
            return (Json(new { CustomerLstModel, success = true }, JsonRequestBehavior.AllowGet));
         

        }

        /// <summary>
        /// Returns a slimmer customer list for the dashboard as a bare JSON array with no success
        /// flag, because failures are rethrown rather than reported in the body.
        /// </summary>
        [HttpPost]
        public ActionResult DashBoardCustInfoGets(RENRALIN.Models.CustomerMaster oModel)
        {

            CustomerMaster CustomerMasterModel = new CustomerMaster();

            List<CustomerMaster> CustomerLstModel = new List<CustomerMaster> { };
            try
            {
                DataSet ds = new DataSet();
                // Same filter model and dbName pattern as the full customer read, but through the
                // dashboard-specific model method and a smaller column set.
                ds = CustomerMasterModel.DashBoardCustInfoGets(oModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerMaster item = new CustomerMaster();
                    item.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    item.CustAccount = dr["CustAccount"].ToString();
                    item.CustName = dr["CustName"].ToString();
                    item.TRNNumber = dr["TRNNumber"].ToString();
                    item.CustStreet1 = dr["CustStreet1"].ToString();
                    item.CustCity1 = dr["CustCity1"].ToString();
                    item.CustState1 = dr["CustState1"].ToString();
                    item.CustCountry1 = dr["CustCountry1"].ToString();
                    item.CustPin1 = dr["CustPin1"].ToString();
                    item.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    item.CustEmailId = dr["ContactEmailId"].ToString();
                    item.PhoneNumber = dr["PhoneNumber"].ToString();
                    // Status is filled from a column called Name and CustType from Acc_Id as text,
                    // so the query must return both names.
                    item.Status = dr["Name"].ToString();
                    item.CustType = dr["Acc_Id"].ToString();
                    CustomerLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // Rethrowing keeps the original stack trace and lets the MVC pipeline produce the
                // error response, so the partially mapped list is discarded.
                throw;
            }
            // A JsonResult is built by hand here so MaxJsonLength can be set; the Json helper used
            // elsewhere keeps the serializer's default limit.
            JsonResult obj_jr = new JsonResult();
            obj_jr.Data = CustomerLstModel;
            // Raising the limit lets large customer lists serialize instead of failing with a
            // length error.
            obj_jr.MaxJsonLength = 86753090;
            return (obj_jr);
        }

        //AccountSchedule
        //AccountSchedule Get and Gets
        [HttpPost]
        public ActionResult AcntGetandGets(RENRALIN.Models.AccountSchedule AccountSchedule)
        {

            // Loads account schedule rows (id, description, code and serial number) for the posted
            // AccountSchedule filter.
            AccountSchedule AccountScheduleModel = new AccountSchedule();

            List<AccountSchedule> AcntLstModel = new List<AccountSchedule> { };
            try
            {
                DataSet ds = new DataSet();
                ds = AccountScheduleModel.AcntGetandGets(AccountSchedule, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    AccountSchedule item = new AccountSchedule();
                    item.AcntId = Convert.ToInt32(dr["AcntId"].ToString());
                    item.AcntDescription = dr["AcntDescription"].ToString();
                    // AcntCode is converted to an int, so a non-numeric code such as one with
                    // letters throws FormatException and the call returns success = false.
                    item.AcntCode = Convert.ToInt32(dr["AcntCode"].ToString());
                    // The source column is AcntSlNo with a capital N, while the property is
                    // AcntSlno.
                    item.AcntSlno = Convert.ToInt32(dr["AcntSlNo"].ToString());
                    AcntLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // On failure the schedules mapped before the bad row are still returned, with
                // success = false.
                return (Json(new { AcntLstModel, success = false }, JsonRequestBehavior.AllowGet));
            }
            return (Json(new { AcntLstModel, success = true }, JsonRequestBehavior.AllowGet));
        }
        /// <summary>
        /// Saves one item through the model and returns the Status and ItemId rows it reports, so
        /// the client can pick up the id of a newly inserted item.
        /// </summary>
        [HttpPost]
        public ActionResult ItemInsertandUpdate(RENRALIN.Models.ItemMasterModel ItemMasterModel)
        {
          
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();

            List<ItemMasterModel> ItemMasterModelLstModel = new List<ItemMasterModel> { };
            try
            {
                DataSet ds = new DataSet();
                // The posted model itself is handed to the data method; ItemMasterModel1 only
                // serves as the object the method is called on.
                ds = ItemMasterModel1.ItemInsertandUpdate(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel item = new ItemMasterModel();
                    // Each result row must carry a Status text and an integer ItemId; a NULL
                    // ItemId throws and the response becomes success = false.
                    item.Status = dr["Status"].ToString();
                    item.ItemId = Convert.ToInt32(dr["ItemId"].ToString());

                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return (Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet));
            }
            return (Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet));
        }

        //Item Get and Gets
        [HttpPost]
        public ActionResult ItemGetandGets(RENRALIN.Models.ItemMasterModel ItemMasterModel)
        {

            // Returns the full item catalogue row by row, joined with group, subgroup, category,
            // unit and tax names, as a bare JSON array.
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();

            List<ItemMasterModel> ItemMasterModelLstModel = new List<ItemMasterModel> { };
            try
            {
                DataSet ds = new DataSet();
                // The posted ItemMasterModel acts as the filter; the model method decides whether
                // one item or many come back.
                ds = ItemMasterModel1.ItemGetandGets(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel item = new ItemMasterModel();
                    item.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    // GroupId and SubGroupId columns feed GrpId and SbgrpId, while the display
                    // names come from separate GrpName and SbgrpName columns.
                    item.GrpId = Convert.ToInt32(dr["GroupId"].ToString());
                    item.GrpName = dr["GrpName"].ToString();
                    item.SbgrpId = Convert.ToInt32(dr["SubGroupId"].ToString());
                    item.SbgrpName = dr["SbgrpName"].ToString();
                    item.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    item.CategoryName = dr["CategoryName"].ToString();
                    item.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    item.SubCategoryName = dr["SubCategoryName"].ToString();
                    item.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    item.UnitName = dr["UnitName"].ToString();
                    item.VatId = Convert.ToInt32(dr["VatId"].ToString());
                    // Tax details are read from TaxName and TaxRate into VatCode and VatPer, so a
                    // TaxRate such as 5.00 arrives as the decimal 5.00.
                    item.VatCode = dr["TaxName"].ToString();
                    item.VatPer = Convert.ToDecimal(dr["TaxRate"].ToString());
                    item.ItemCode = dr["ItemCode"].ToString();
                    item.Description = dr["Description"].ToString();
                    item.Active = Convert.ToInt32(dr["Active"].ToString());
                    item.OpeningQty = Convert.ToDecimal(dr["OpenQty"].ToString());
                    item.OpeningCost = Convert.ToDecimal(dr["OpeningCost"].ToString());
                    item.LPCost = Convert.ToDecimal(dr["LPCost"].ToString());
                    item.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    item.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    // StockIn takes the column named stock; it is a decimal, so fractional
                    // quantities such as 2.5 are kept.
                    item.StockIn = Convert.ToDecimal(dr["stock"].ToString());

                    item.Model1 = dr["Model1"].ToString();
                    item.Model2 = dr["Model2"].ToString();
                    item.Model3 = dr["Model3"].ToString();
                    item.MaxQty = Convert.ToDecimal(dr["MaxQty"].ToString());
                    item.MinQty = Convert.ToDecimal(dr["MinQty"].ToString());
                    item.Bin_A = dr["BinA"].ToString();
                    item.Bin_B = dr["BinB"].ToString();
                    item.Bin_C = dr["BinC"].ToString();
                    item.Bin_D = dr["BinD"].ToString();
                    item.Bin_E = dr["BinE"].ToString();
                    item.Bin_F = dr["BinF"].ToString();
                    item.Bin_G = dr["BinG"].ToString();
                    item.Bin_H = dr["BinH"].ToString();
                    // Size, Weight, Length, Width, Thickness and Density are all parsed as
                    // decimals, so a NULL in any of them ends the whole request with an exception.
                    item.Size = Convert.ToDecimal(dr["Size"].ToString());
                    item.Weight = Convert.ToDecimal(dr["Weight"].ToString());
                    item.Length = Convert.ToDecimal(dr["Length"].ToString());
                    item.Width = Convert.ToDecimal(dr["Width"].ToString());
                    item.Thickness = Convert.ToDecimal(dr["Thickness"].ToString());
                    item.Density = Convert.ToDecimal(dr["Density"].ToString()); 
                    item.Specification = dr["Specification"].ToString();
                    item.Hsncode = dr["HsnCode"].ToString();
                    item.MRP =Convert.ToDecimal(dr["MrpRate"].ToString());
                    item.SellingPrice1 = Convert.ToDecimal(dr["SellingPrice_1"].ToString());
                    item.SellingPrice2 = Convert.ToDecimal(dr["SellingPrice_2"].ToString());
                    item.Otherdescription = dr["Otherdescription"].ToString();

                    item.modelm1 = dr["modelm1"].ToString();
                    item.modelm2 = dr["modelm2"].ToString();
                    item.modelm3 = dr["modelm3"].ToString();
                    item.modelm4 = dr["modelm4"].ToString();
                    item.modelm5 = dr["modelm5"].ToString();
                    // MultiPriceId is filled from the BelowCostFlag column and must parse as an
                    // int.
                    item.MultiPriceId = Convert.ToInt32(dr["BelowCostFlag"].ToString());

                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // Unlike the enveloped actions, a mapping or query failure here is rethrown, so
                // the client gets an error response rather than a partial list.
                throw;
            }
            // Hand-built JsonResult with a raised MaxJsonLength, since a full catalogue can exceed
            // the default serializer limit.
            JsonResult obj_jr = new JsonResult();
            obj_jr.Data = ItemMasterModelLstModel;
            obj_jr.MaxJsonLength = 86753090;
            return (obj_jr);
        }

        /// <summary>
        /// Matches a posted list of spreadsheet rows against stored items in one database call and
        /// returns one result per matched row, each carrying its SlNumber so the client can line
        /// results up with its input.
        /// </summary>
        [HttpPost]
        public JsonResult ItemDetailsGetforExcelImport(List<ItemMasterModel> ItemMasterModel)
        {

            // One instance is reused for every posted row; its fields are overwritten each pass,
            // and after the loop it holds the last row's values.
            RENRALIN.Models.ItemMasterModel ItemMasterModel1 = new RENRALIN.Models.ItemMasterModel();
            DataSet ds = new DataSet();
            DataTable itemtable = new DataTable();
            List<RENRALIN.Models.ItemMasterModel> ItemMasterModelLstModel = new List<RENRALIN.Models.ItemMasterModel> { };
            try
            {
               
                // Common.CreateTable builds the table from these column names in this order, and
                // Rows.Add below fills cells by position, so the value order must follow this
                // list.
                itemtable =Common.CreateTable("Model", "groupNm", "subGroupNm", "Description", "Qty", "UnitPrice", "SlNumber");
              
                // A null posted list makes foreach throw, which the catch turns into an empty list
                // with success = false; an empty list sends an empty table.
                foreach (RENRALIN.Models.ItemMasterModel Model in ItemMasterModel)
                {

                    ItemMasterModel1.Description = Model.Description;
                    ItemMasterModel1.Model = Model.Model;
                    ItemMasterModel1.Vehicle = Model.Vehicle; 
                    ItemMasterModel1.Brand = Model.Brand;
                    ItemMasterModel1.MinQty = Model.MinQty;
                    ItemMasterModel1.UnitPrice=Model.UnitPrice;
                    ItemMasterModel1.SlNumber = Model.SlNumber;
                    ItemMasterModel1.LocationId = Model.LocationId;
                    // Values go in by position: Model into Model, Vehicle into groupNm, Brand into
                    // subGroupNm, then Description, MinQty as Qty, UnitPrice and SlNumber.
                    // Rows.Add stores the values, so reusing ItemMasterModel1 does not change
                    // earlier rows.
                    itemtable.Rows.Add(ItemMasterModel1.Model, ItemMasterModel1.Vehicle, ItemMasterModel1.Brand, ItemMasterModel1.Description, ItemMasterModel1.MinQty,ItemMasterModel1.UnitPrice,ItemMasterModel1.SlNumber);
                }
                // LocationId is taken from the shared instance, so the whole batch is looked up
                // with the last posted row's location; with three rows at locations 1, 1 and 4,
                // location 4 is used. After an empty list it keeps its starting value.
                ds = ItemMasterModel1.ItemDetailsGetforExcelImport(itemtable, ItemMasterModel1.LocationId, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.ItemMasterModel item = new RENRALIN.Models.ItemMasterModel();
                    item.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    item.UnitId =  Convert.ToInt32(dr["UnitId"].ToString());
                    item.VatId = Convert.ToInt32(dr["VatId"].ToString());
                    item.GrpId = Convert.ToInt32(dr["GrpId"].ToString());
                    item.SbgrpId = Convert.ToInt32(dr["SbgrpId"].ToString());
                    item.ItemCode = dr["ItemCode"].ToString();
                    item.Model = dr["Model"].ToString();
                    item.Description = dr["Description"].ToString();
                    item.SellingPrice = Convert.ToDecimal(dr["SellingPrice"].ToString());
                    item.Bin_A = dr["BinA"].ToString();
                    item.Bin_B = dr["BinB"].ToString();
                    item.Bin_C = dr["BinC"].ToString();
                    item.Bin_D = dr["BinD"].ToString();
                    item.Bin_E = dr["BinE"].ToString();
                    item.Bin_F = dr["BinF"].ToString();
                    item.Bin_G = dr["BinG"].ToString();
                    item.Bin_H = dr["BinH"].ToString();
                    item.MRP = Convert.ToDecimal(dr["MrpRate"].ToString());
                    item.Otherdescription = dr["Otherdescription"].ToString();
                    item.AvgCost = Convert.ToDecimal(dr["AvgCost"].ToString());
                    item.MinQty = Convert.ToDecimal(dr["MinQty"].ToString());
                    // StockIn here comes from Curr_Stock_Qty, a different column from the stock
                    // column read by the catalogue query.
                    item.StockIn = Convert.ToDecimal(dr["Curr_Stock_Qty"].ToString());
                    item.Status = dr["Status"].ToString();
                    item.SlNumber = Convert.ToInt32(dr["SlNumber"].ToString());
                    item.MultiPriceId = Convert.ToInt32(dr["BelowCostFlag"].ToString());
                    // The cell is passed to Convert.ToBoolean without ToString, so a bit column
                    // converts directly, while a DBNull throws InvalidCastException.
                    item.isSelect = Convert.ToBoolean(dr["isSelect"]);
                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                // Returns whatever rows were mapped before the failure, under the key
                // ItemMasterModelLstModel, with success = false.
                return Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns a list of items from the static ABItemList.ItemGetAll as a bare JSON array with
        /// a raised length limit; there is no try/catch, so any failure propagates to the MVC
        /// pipeline.
        /// </summary>
        [HttpPost]
        public ActionResult ItemGetAll(int dummy)
        {
            List<ABItemList> itemMasterView = ABItemList.ItemGetAll(dbName);
            JsonResult obj_jr = new JsonResult();
            obj_jr.Data = itemMasterView;
            obj_jr.MaxJsonLength = 86753090;
            return (obj_jr);
        }

        //Multi Unit GetandGets
        [HttpPost]
        public ActionResult MultiUnitGetandGets(RENRALIN.Models.ItemMasterModel ItemMasterModel)
        {

            // Lists the alternative units defined for items, each with its conversion fraction and
            // unit price.
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();

            List<ItemMasterModel> ItemMasterModelLstModel = new List<ItemMasterModel> { };
            try
            {
                DataSet ds = new DataSet();
                ds = ItemMasterModel1.MultiUnitGetandGets(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel item = new ItemMasterModel();
                    item.MultiUnitId = Convert.ToInt32(dr["MultiUnitId"].ToString());
                    // The item id comes from a column named ProductId, not ItemId.
                    item.ItemId = Convert.ToInt32(dr["ProductId"].ToString());
                    item.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    // Fraction is a decimal, so a unit holding 12 base units reads 12 and a half
                    // unit reads 0.5.
                    item.Fraction = Convert.ToDecimal(dr["Fraction"].ToString());
                    item.UnitPrice = Convert.ToDecimal(dr["UnitPrice"].ToString());
                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return (Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet));
            }
            return (Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet));
        }

        //TimeSheet
        [HttpPost]
        public ActionResult AspectsGetandGets(RENRALIN.Models.Aspects AspectsModel)
        {
            // Reads timesheet rows for the posted Aspects filter, keeping every time and date
            // field as the text the database returns.
            Aspects AspectsModel1 = new Aspects();
          
            List<Aspects> AspectsInLstModel = new List<Aspects> { };
            try
            {
                DataSet ds = new DataSet();
                
                ds = AspectsModel1.AspectsGetandGets(AspectsModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    Aspects item = new Aspects();
                    // EmpID is parsed as a 64-bit integer, unlike the 32-bit ids used elsewhere in
                    // this controller.
                    item.EmpID = Convert.ToInt64(dr["EmpID"].ToString());
                    item.EmpCode = dr["EmpCode"].ToString();
                    item.EmpName = dr["Name"].ToString();
                    // Times and dates are kept as the text form of each cell with no parsing, so a
                    // NULL becomes an empty string instead of throwing.
                    item.Intime = dr["Intime"].ToString();
                    item.outtime = dr["outtime"].ToString();
                    item.FromDate = dr["FromDate"].ToString();
                    item.Todate = dr["Todate"].ToString();
                    item.Break1In =dr["Break1In"].ToString();
                    item.Break1Out = dr["Break1Out"].ToString();
                    item.Break2In = dr["Break2In"].ToString();
                    item.Break2out = dr["Break2out"].ToString();
                    item.Lunchbreakin = dr["Lunchbreakin"].ToString();
                    item.LunchbreakOut = dr["LunchbreakOut"].ToString();
                    item.overtime= dr["overtime"].ToString();
                    AspectsInLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return (Json(new { AspectsInLstModel, success = false }, JsonRequestBehavior.AllowGet));
            }
            return (Json(new { AspectsInLstModel, success = true }, JsonRequestBehavior.AllowGet));


        }

        /// <summary>
        /// Saves a batch of timesheet entries in one call by packing the posted list into a
        /// twelve-column table; the response list stays empty, so the client relies on the success
        /// flag.
        /// </summary>
        [HttpPost]
        public JsonResult Aspectsinsertandupdate(List<Aspects> AspectsdataModel)
        {

            Aspects Aspectsmodel = new Aspects();
            DataSet ds = new DataSet();
            DataTable aspectstable = new DataTable();
            List<Aspects> OutModelLstModel = new List<Aspects> { };
            try
            {
                // Column order here must match the value order in Rows.Add below, with EmpID first
                // and overtime last.
                aspectstable = Common.CreateTable("EmpID", "FromDate", "Todate", "Intime", "outtime", "Break1In", "Break1Out", "Break2In", "Break2out","Lunchbreakin","LunchbreakOut","overtime");
              
                // A null list throws inside the try and the action returns success = false before
                // any database call.
                foreach (Aspects Model in AspectsdataModel)
                {
                    Aspectsmodel.EmpID = Model.EmpID;
                    Aspectsmodel.FromDate = Model.FromDate;
                    Aspectsmodel.Todate = Model.Todate;
                    Aspectsmodel.Intime = Model.Intime;
                    Aspectsmodel.outtime = Model.outtime;
                    Aspectsmodel.Break1In = Model.Break1In;
                    Aspectsmodel.Break1Out = Model.Break1Out;
                    Aspectsmodel.Break2In = Model.Break2In;
                    Aspectsmodel.Break2out = Model.Break2out;
                    Aspectsmodel.Lunchbreakin = Model.Lunchbreakin;
                    Aspectsmodel.LunchbreakOut = Model.LunchbreakOut;
                    Aspectsmodel.overtime = Model.overtime;
                  
                    // Rows.Add copies the current values, so overwriting Aspectsmodel on the next
                    // pass leaves the rows already added unchanged.
                    aspectstable.Rows.Add(Aspectsmodel.EmpID, Aspectsmodel.FromDate, Aspectsmodel.Todate, Aspectsmodel.Intime, Aspectsmodel.outtime, Aspectsmodel.Break1In, Aspectsmodel.Break1Out, Aspectsmodel.Break2In, Aspectsmodel.Break2out,Aspectsmodel.Lunchbreakin,Aspectsmodel.LunchbreakOut,Aspectsmodel.overtime);
                }
                ItemMasterModel ItemMasterModelobj = new ItemMasterModel();
                // The timesheet table is passed to the data method on an ItemMasterModel instance,
                // not on Aspects.
                ds = ItemMasterModelobj.Aspectsinsertandupdate(aspectstable, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel item = new ItemMasterModel();
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { OutModelLstModel, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { OutModelLstModel, success = true }, JsonRequestBehavior.AllowGet);
        }

        // userreg mutlidept
        [HttpPost]
        public JsonResult UserMultiDeptInsert(List<ItemMasterModel> ItemMasterModel)
        {
            // Sends a posted list of user and department assignments as one table so several
            // departments, divisions and locations can be stored for users in one call.
            RENRALIN.Models.ItemMasterModel ItemMasterModel1 = new RENRALIN.Models.ItemMasterModel();
            DataSet ds = new DataSet();
            DataTable deptTable = new DataTable();
            List<RENRALIN.Models.ItemMasterModel> ItemMasterModelLstModel = new List<RENRALIN.Models.ItemMasterModel> { };
            try
            {
                // Four columns in the order UserId, DeptId, DivId, LocId; each posted model
                // becomes exactly one row, and duplicates are passed on unchanged.
                deptTable = Common.CreateTable("UserId", "DeptId","DivId", "LocId");
               
                foreach (RENRALIN.Models.ItemMasterModel Model in ItemMasterModel)
                {

                    ItemMasterModel1.UserId = Model.UserId;
                    ItemMasterModel1.DeptId = Model.DeptId;
                    ItemMasterModel1.DivId = Model.DivId;
                    ItemMasterModel1.LocId = Model.LocId;
                    deptTable.Rows.Add(ItemMasterModel1.UserId, ItemMasterModel1.DeptId,ItemMasterModel1.DivId,ItemMasterModel1.LocId);
                }
                // The single database call receives the whole table together with dbName.
                ds = ItemMasterModel1.UserMultiDeptInsert(deptTable, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.ItemMasterModel item = new RENRALIN.Models.ItemMasterModel();
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet);
            }
            // The returned list stays empty, so success is the only result the client can read.
            return Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Sends per-item, per-location quantities as one table and replies with one entry per row
        /// the database returns.
        /// </summary>
        [HttpPost]
        public JsonResult LocationWiseQuantityUpdate(List<ItemMasterModel> ItemMasterModel)
        {
            RENRALIN.Models.ItemMasterModel ItemMasterModel1 = new RENRALIN.Models.ItemMasterModel();
            DataSet ds = new DataSet();
            DataTable qtyTable = new DataTable();
            List<RENRALIN.Models.ItemMasterModel> ItemMasterModelLstModel = new List<RENRALIN.Models.ItemMasterModel> { };
            try
            {
                // The Qty column is filled from OpeningQty and the Dept column from DeptId,
                // matched by position in Rows.Add.
                qtyTable = Common.CreateTable("ItemId", "LocId", "Qty", "Dept");
              
                foreach (RENRALIN.Models.ItemMasterModel Model in ItemMasterModel)
                {

                    ItemMasterModel1.LocId = Model.LocId;
                    ItemMasterModel1.ItemId = Model.ItemId;
                    ItemMasterModel1.OpeningQty = Model.OpeningQty;
                    ItemMasterModel1.DeptId = Model.DeptId;
                    // Each row is ItemId, LocId, OpeningQty, DeptId; two posted rows for the same
                    // item and location both go through as separate rows.
                    qtyTable.Rows.Add(ItemMasterModel1.ItemId, ItemMasterModel1.LocId, ItemMasterModel1.OpeningQty,ItemMasterModel1.DeptId);
                }
                ds = ItemMasterModel1.LocationWiseQuantityUpdate(qtyTable, dbName);

                // Each returned row adds one blank model, so the length of the reply equals the
                // number of result rows; no column values are copied.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.ItemMasterModel item = new RENRALIN.Models.ItemMasterModel();
                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves an item's alternative units in one batch, each row carrying its own MultiUnitId
        /// and DelFlag as posted.
        /// </summary>
        [HttpPost]
        public JsonResult MultiUnitInsertandUpdate(List<ItemMasterModel> ItemMasterModel)
        {

            RENRALIN.Models.ItemMasterModel ItemMasterModel1 = new RENRALIN.Models.ItemMasterModel();
            DataSet ds = new DataSet();
            DataTable multiUnitTable = new DataTable();
            List<RENRALIN.Models.ItemMasterModel> ItemMasterModelLstModel = new List<RENRALIN.Models.ItemMasterModel> { };
            try
            {
                // Six columns in this order; the Unit cell takes the Unit property, while UnitId
                // is not sent.
                multiUnitTable = Common.CreateTable("MultiUnitId", "ItemId", "Unit", "Fraction", "UnitPrice", "DelFlag");
            
                foreach (RENRALIN.Models.ItemMasterModel Model in ItemMasterModel)
                {

                    ItemMasterModel1.MultiUnitId = Model.MultiUnitId;
                    ItemMasterModel1.ItemId = Model.ItemId;
                    ItemMasterModel1.Unit = Model.Unit;
                    ItemMasterModel1.Fraction = Model.Fraction;
                    ItemMasterModel1.UnitPrice = Model.UnitPrice;
                    ItemMasterModel1.DelFlag = Model.DelFlag;
                    // Values are copied by position from the reused instance, so the order must
                    // stay MultiUnitId, ItemId, Unit, Fraction, UnitPrice, DelFlag.
                    multiUnitTable.Rows.Add(ItemMasterModel1.MultiUnitId, ItemMasterModel1.ItemId, ItemMasterModel1.Unit, ItemMasterModel1.Fraction, ItemMasterModel1.UnitPrice, ItemMasterModel1.DelFlag);
                }
                // The whole batch goes to the database in one call; a failure there is caught and
                // reported as success = false.
                ds = ItemMasterModel1.MultiUnitInsertandUpdate(multiUnitTable, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.ItemMasterModel item = new RENRALIN.Models.ItemMasterModel();
                    ItemMasterModelLstModel.Add(item);
                }
            }

            catch (Exception Ex)
            {
                System.Console.WriteLine("Message  :" + Ex.Message + "+" + Ex.StackTrace);
                return Json(new { ItemMasterModelLstModel, success = false }, JsonRequestBehavior.AllowGet);
            }
            // The list holds one blank entry per returned row, so the client can count results but
            // gets no field values from them.
            return Json(new { ItemMasterModelLstModel, success = true }, JsonRequestBehavior.AllowGet);

        }
    }
}
