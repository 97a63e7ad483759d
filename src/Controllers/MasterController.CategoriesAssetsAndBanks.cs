/*
 * Serves JSON endpoints that save and list master records: cost centers, documents, document
 * types, categories, tools, assets, garages, subcategories, banks, passports and departments.
 * Every action follows one pattern. It makes a fresh model instance and calls that model's data
 * method with the posted model and the controller's dbName. It then walks the rows of the first
 * returned table into new model objects and returns them as { Data, jsonstatus }.
 * Insert-and-update actions copy back only a Status text and a record id, while the get actions
 * copy the listing columns. Any exception is written to the console and turns jsonstatus false,
 * keeping the rows mapped so far.
 */
using RENRALIN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace RENRALIN.Controllers
{
    public partial class MasterController : Controller
    {
        /// <summary>
        /// Saves a cost center and returns the data layer's outcome. MVC binds the posted model
        /// from the request fields and it is passed on whole, so how its fields are used is settled
        /// inside CostCenterModel.CostCenterInsertandUpdate, not here.
        /// </summary>
        [HttpPost]
        public ActionResult CostCenterInsertandUpdate(CostCenterModel CostCenterModel)
        {
            // This fresh instance only serves to reach the data method. The posted model, not this
            // one, carries the values.
            CostCenterModel Cost = new CostCenterModel();
            // The list is declared outside the try so the catch can still return whatever rows
            // were mapped before a failure.
            List<CostCenterModel> data = new List<CostCenterModel>();
            // Everything from the data call to the last row mapping sits inside the try, so a
            // database error and a mapping error end the same way.
            try
            {
                // The empty DataSet is replaced by the call's result on the next line, so it only
                // gives the variable a starting value.
                DataSet dslist = new DataSet();
                // dbName goes with every data call in these actions unchanged; the controller does
                // not pick a database per request here.
                dslist = Cost.CostCenterInsertandUpdate(CostCenterModel, dbName);

                // Only Tables[0] is read, so any further result sets are ignored. If the data
                // layer returns no tables, the Tables[0] lookup throws and the catch below answers
                // with an empty Data list and jsonstatus false.
                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    // A new model per row keeps each JSON entry separate. Only Status and
                    // CostCenterId are set, so the other properties go out with whatever values
                    // the model's constructor leaves.
                    CostCenterModel list1 = new CostCenterModel();
                    // Status is copied as text and returned. The controller makes no decision from
                    // it, so interpreting it is left to the caller.
                    list1.Status = dr["Status"].ToString();
                    // The value goes through ToString before parsing. A DBNull column becomes an
                    // empty string, and Convert.ToInt32 throws FormatException on it. That aborts
                    // the loop, and the rows already added are sent back with jsonstatus false.
                    list1.CostCenterId = Convert.ToInt32(dr["CostCenterId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                // Only the message and stack trace go to standard output. The client receives no
                // error text, just jsonstatus false.
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                // Returning from the catch skips the success return below, so a failure never
                // reports jsonstatus true.
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            // AllowGet changes nothing here, because HttpPost already limits the action to POST.
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists cost centers. The posted model goes straight to the data method, which decides
        /// which rows come back. Each row becomes a model with id, name, code and description.
        /// </summary>
        [HttpPost]
        public ActionResult CostCenterGetandGets(CostCenterModel CostCenterModel)
        {
            CostCenterModel Cost = new CostCenterModel();
            List<CostCenterModel> data = new List<CostCenterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Cost.CostCenterGetandGets(CostCenterModel, dbName);

                // Rows are enumerated in the order the first table holds them, and Data keeps that
                // order.
                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    CostCenterModel list1 = new CostCenterModel();
                    list1.CostCenterId = Convert.ToInt32(dr["CostCenterId"].ToString());
                    // Text columns go through ToString, so a DBNull name, code or description
                    // reaches the client as an empty string rather than null.
                    list1.CostCenterName = dr["CostCenterName"].ToString();
                    list1.CostCenterCode = dr["CostCenterCode"].ToString();
                    list1.CostCenterDescription = dr["CostCenterDescription"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            // An empty first table gives Data as an empty array with jsonstatus true, which
            // differs from a failure only by the flag.
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a document record and returns its Status and DocumentId. This action reads no
        /// uploaded file from the request; it hands on only the bound ItemMasterModel.
        /// </summary>
        [HttpPost]
        public ActionResult DocumentUploadInsertandUpdate(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel Item = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Item.DocumentUploadInsertandUpdate(ItemMasterModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    ItemMasterModel list1 = new ItemMasterModel();
                    list1.Status = dr["Status"].ToString();
                    // Here the column and property share the name DocumentId, unlike some of the
                    // listing columns below.
                    list1.DocumentId = Convert.ToInt32(dr["DocumentId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists uploaded documents. The column names differ from the property names (Doc_RefNo to
        /// ReferenceNo, FileName to Filename), so a renamed column throws ArgumentException. The
        /// catch then returns an empty list with jsonstatus false.
        /// </summary>
        [HttpPost]
        public ActionResult DocumentUploadGetandGets(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel Item = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Item.DocumentUploadGetandGets(ItemMasterModel, dbName);
                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    ItemMasterModel list1 = new ItemMasterModel();
                    // DocumentId is the only integer parse in this row; the five text fields
                    // cannot make the loop fail once their columns exist.
                    list1.DocumentId = Convert.ToInt32(dr["DocumentId"].ToString());
                    list1.ReferenceNo = dr["Doc_RefNo"].ToString();
                    list1.DocumentType = dr["DocumentType"].ToString();
                    list1.Remarks = dr["Remarks"].ToString();
                    list1.Filename = dr["FileName"].ToString();
                    list1.NewFilename = dr["NewFileName"].ToString();                    
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists document upload types. Each row yields an id and a type name.
        /// </summary>
        [HttpPost]
        public ActionResult UploadTypeGetandGets(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel Item = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Item.UploadTypeGetandGets(ItemMasterModel, dbName);
                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    ItemMasterModel list1 = new ItemMasterModel();
                    // The TypeID column fills DocTypeId. If either name changes, this mapping must
                    // change with it, or the indexer throws and the catch returns an empty list.
                    list1.DocTypeId = Convert.ToInt32(dr["TypeID"].ToString());
                    list1.DocumentType = dr["DocumentType"].ToString();                    
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a category. It gives the same Status-and-id response as the other insert actions,
        /// with CategoryId as the id.
        /// </summary>
        [HttpPost]
        public ActionResult CategoryInsertandUpdate(CategoryModel CategoryModel)
        {
            CategoryModel Category = new CategoryModel();
            List<CategoryModel> data = new List<CategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Category.CategoryInsertandUpdate(CategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    CategoryModel list1 = new CategoryModel();
                    list1.Status = dr["Status"].ToString();
                    list1.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a tool through CategoryModel, so tool and category results share one model type.
        /// Only Status and ToolId are filled.
        /// </summary>
        [HttpPost]
        public ActionResult ToolsInsertandUpdate(CategoryModel CategoryModel)
        {
            CategoryModel Category = new CategoryModel();
            List<CategoryModel> data = new List<CategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Category.ToolsInsertandUpdate(CategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    CategoryModel list1 = new CategoryModel();
                    list1.Status = dr["Status"].ToString();
                    list1.ToolId = Convert.ToInt32(dr["ToolId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves an asset register entry. The response carries Status and AssetId from each row of
        /// the first table.
        /// </summary>
        [HttpPost]
        public ActionResult AssetRegisterInsertandUpdate(AssetRegisterModel AssetRegisterModel)
        {
            AssetRegisterModel AssetRegister = new AssetRegisterModel();
            List<AssetRegisterModel> data = new List<AssetRegisterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = AssetRegister.AssetRegisterInsertandUpdate(AssetRegisterModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    AssetRegisterModel list1 = new AssetRegisterModel();
                    list1.Status = dr["Status"].ToString();
                    list1.AssetId = Convert.ToInt32(dr["AssetId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a garage. The response carries Status and GarageId.
        /// </summary>
        [HttpPost]
        public ActionResult GarageInsertandUpdate(GarageMaster GarageMaster)
        {
            GarageMaster Garage = new GarageMaster();
            List<GarageMaster> data = new List<GarageMaster>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Garage.GarageInsertandUpdate(GarageMaster, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    GarageMaster list1 = new GarageMaster();
                    list1.Status = dr["Status"].ToString();
                    list1.GarageId = Convert.ToInt32(dr["GarageId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists categories with id, name, code and description. The mapping has the same shape as
        /// the cost center listing.
        /// </summary>
        [HttpPost]
        public ActionResult CategoryGetandGets(CategoryModel CategoryModel)
        {
            CategoryModel Category = new CategoryModel();
            List<CategoryModel> data = new List<CategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Category.CategoryGetandGets(CategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    CategoryModel list1 = new CategoryModel();
                    list1.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    list1.CategoryName = dr["CategoryName"].ToString();
                    list1.CategoryCode = dr["CategoryCode"].ToString();
                    list1.CategoryDescription = dr["CategoryDescription"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists tools through CategoryModel. Several columns land on properties with other names:
        /// ToolCode to Code, ToolDescription to ToolDesc, ToolCategoryId to category, ToolGroupId
        /// to group, and GrpName to GroupName.
        /// </summary>
        [HttpPost]
        public ActionResult ToolsGetandGets(CategoryModel CategoryModel)
        {
            CategoryModel Category = new CategoryModel();
            List<CategoryModel> data = new List<CategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Category.ToolsGetandGets(CategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    CategoryModel list1 = new CategoryModel();
                    list1.ToolId = Convert.ToInt32(dr["ToolId"].ToString());
                    list1.Code = dr["ToolCode"].ToString();
                    list1.ToolDesc = dr["ToolDescription"].ToString();
                    // Both the category id and the category name are sent, and the same holds for
                    // the group, so each tool row carries ids and display names together.
                    list1.category = Convert.ToInt32(dr["ToolCategoryId"].ToString());
                    list1.CategoryName = dr["CategoryName"].ToString();
                    list1.group = Convert.ToInt32(dr["ToolGroupId"].ToString());
                    list1.GroupName = dr["GrpName"].ToString();
                    // Pcs and ToolQty are parsed as int from their text, so they must come back as
                    // whole-number text. A value written as 3.00, or a DBNull, makes
                    // Convert.ToInt32 throw, and the response goes out with jsonstatus false.
                    list1.Pcs = Convert.ToInt32(dr["Pcs"].ToString());
                    list1.ToolQty = Convert.ToInt32(dr["ToolQty"].ToString());
                    list1.OtherDetails = dr["OtherDetails"].ToString();
                    
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists asset register entries with purchase, depreciation and account data. Each row goes
        /// through eight integer and three decimal parses, and any one of them failing stops the
        /// loop with the earlier rows kept.
        /// </summary>
        [HttpPost]
        public ActionResult AssetRegisterGetandGets(AssetRegisterModel AssetRegisterModel)
        {
            AssetRegisterModel AssetRegister = new AssetRegisterModel();
            List<AssetRegisterModel> data = new List<AssetRegisterModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = AssetRegister.AssetRegisterGetandGets(AssetRegisterModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    AssetRegisterModel list1 = new AssetRegisterModel();
                    list1.AssetId = Convert.ToInt32(dr["AssetId"].ToString());
                    list1.Code = dr["Code"].ToString();
                    list1.Description = dr["Description"].ToString();
                    list1.Serialno = dr["SerialNo"].ToString();
                    // The column is named GrupId and fills Group, while CategoryId fills Category.
                    list1.Group = Convert.ToInt32(dr["GrupId"].ToString());
                    list1.Category = Convert.ToInt32(dr["CategoryId"].ToString());
                    list1.CategoryName = dr["CategoryName"].ToString();
                    list1.GroupName = dr["GrpName"].ToString();
                    // For a numeric column, ToString and Convert.ToDecimal both use the current
                    // culture, so the text round-trips. Under a culture with a comma separator,
                    // 1250.5 becomes "1250,5" and parses back to 1250.5.
                    list1.Purvalue = Convert.ToDecimal(dr["PurchaseValue"].ToString());
                    // PurchaseDate is sent as whatever text ToString gives. For a date column that
                    // follows the current culture's date and time format, not a fixed pattern.
                    list1.Date = dr["PurchaseDate"].ToString();
                    list1.Manufacturer = dr["Manufacturer"].ToString();
                    list1.Depreciatedvalue = Convert.ToDecimal(dr["DepreciatedValue"].ToString());
                    list1.Depreciatedperc = Convert.ToDecimal(dr["DepreciatedPerc"].ToString());
                    list1.Location = Convert.ToInt32(dr["LocationId"].ToString());
                    // AccountDebit and AccountCredit take the AccountDebitId and AccountCreditId
                    // columns, while the AccountDebitId and AccountCreditId properties take
                    // DebitAccId and CreditAccId. Property and column names cross, so check both
                    // pairs when changing either side.
                    list1.AccountDebit = Convert.ToInt32(dr["AccountDebitId"].ToString());
                    list1.AccountCredit = Convert.ToInt32(dr["AccountCreditId"].ToString());
                    list1.AccountDebitId = Convert.ToInt32(dr["DebitAccId"].ToString());
                    list1.AccountCreditId = Convert.ToInt32(dr["CreditAccId"].ToString());
                    // DebitDesc and CreditDesc carry the text of the DebitAccount and
                    // CreditAccount columns, sent beside the numeric account fields.
                    list1.DebitDesc = dr["DebitAccount"].ToString();
                    list1.CreditDesc = dr["CreditAccount"].ToString();
                    list1.Year = dr["Year"].ToString();
                    list1.Make = dr["Make"].ToString();
                    list1.Comments = dr["Comments"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists garages. The Address column fills txt_address; the other names match their
        /// columns.
        /// </summary>
        [HttpPost]
        public ActionResult GarageGetandGets(GarageMaster GarageMaster)
        {
            GarageMaster Garage = new GarageMaster();
            List<GarageMaster> data = new List<GarageMaster>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Garage.GarageGetandGets(GarageMaster, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    GarageMaster list1 = new GarageMaster();
                    list1.GarageId = Convert.ToInt32(dr["GarageId"].ToString());
                    list1.GarageName = dr["GarageName"].ToString();
                    list1.txt_address = dr["Address"].ToString();
                    list1.PhoneNumber = dr["PhoneNumber"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Saves a subcategory. The response carries Status and SubCategoryId.
        /// </summary>
        [HttpPost]
        public ActionResult SubCategoryInsertandUpdate(SubCategoryModel SubCategoryModel)
        {
            SubCategoryModel SubCategory = new SubCategoryModel();
            List<SubCategoryModel> data = new List<SubCategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = SubCategory.SubCategoryInsertandUpdate(SubCategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    SubCategoryModel list1 = new SubCategoryModel();
                    list1.Status = dr["Status"].ToString();
                    list1.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists subcategories with their parent category. The CategoryName column fills CatName.
        /// </summary>
        [HttpPost]
        public ActionResult SubCategoryGetandGets(SubCategoryModel SubCategoryModel)
        {
            SubCategoryModel SubCategory = new SubCategoryModel();
            List<SubCategoryModel> data = new List<SubCategoryModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = SubCategory.SubCategoryGetandGets(SubCategoryModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    SubCategoryModel list1 = new SubCategoryModel();
                    list1.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    // The parent CategoryId is parsed as int as well, so a subcategory row whose
                    // CategoryId is DBNull ends the loop.
                    list1.CategoryId = Convert.ToInt32(dr["CategoryId"].ToString());
                    list1.CatName= dr["CategoryName"].ToString();
                    list1.SubCategoryName = dr["SubCategoryName"].ToString();
                    list1.SubCategoryDescription = dr["SubCategoryDescription"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists banks. BankId is the only parsed value and the other nine fields are text, so once
        /// all columns exist only a bad BankId can stop the loop.
        /// </summary>
        [HttpPost]
        public ActionResult BankGetandGets(BankModel BankModel)
        {
            BankModel Bank = new BankModel();
            List<BankModel> data = new List<BankModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Bank.BankGetandGets(BankModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    BankModel list1 = new BankModel();
                    list1.BankId = Convert.ToInt32(dr["BankId"].ToString());
                    list1.BankName = dr["BankName"].ToString();
                    list1.BankCode = dr["BankCode"].ToString();
                    // ZipCode and PhoneNo are copied as text, not parsed, so the column's
                    // characters reach the client unchanged.
                    list1.ZipCode = dr["ZipCode"].ToString();
                    list1.Branch = dr["Branch"].ToString();
                    list1.Address1 = dr["Address1"].ToString();
                    list1.Address2 = dr["Address2"].ToString();
                    list1.Address3 = dr["Address3"].ToString();
                    list1.PhoneNo = dr["PhoneNo"].ToString();
                    list1.Email = dr["Email"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a bank from the posted Bankmodel. The response carries Status and BankId.
        /// </summary>
        [HttpPost]
        public ActionResult BankInsertandUpdate(BankModel Bankmodel)
        {
            BankModel Bank = new BankModel();
            List<BankModel> data = new List<BankModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Bank.BankInsertandUpdate(Bankmodel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    BankModel list1 = new BankModel();
                    list1.Status = dr["Status"].ToString();
                    list1.BankId = Convert.ToInt32(dr["BankId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Lists passport and ID records linked to employees. Without an HttpPost attribute this
        /// action answers any HTTP verb, and AllowGet is what lets the JSON go out on a GET
        /// request.
        /// </summary>
        public ActionResult PassportGetandGets(PassportModel PassportModel)
        {
            PassportModel Passport = new PassportModel();
            List<PassportModel> data = new List<PassportModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Passport.PassportGetandGets(PassportModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    PassportModel list1 = new PassportModel();
                    list1.PassportId = Convert.ToInt32(dr["PassportId"].ToString());
                    // EmpId is parsed as int, while EmpCode and Name stay text, so only the two
                    // ids in this row can make the parse fail.
                    list1.EmpId = Convert.ToInt32(dr["EmpId"].ToString());
                    list1.EmpCode = dr["EmpCode"].ToString();
                    list1.Name = dr["Name"].ToString();
                    list1.PassportNo = dr["PassportNo"].ToString();
                    list1.Country = dr["Country"].ToString();
                    list1.CountryName = dr["CountryName"].ToString();
                    // IssuedOn and Expiry fill PassportIssued and PassportExpiry as text. For date
                    // columns the format follows the current culture.
                    list1.PassportIssued = dr["IssuedOn"].ToString();
                    list1.PassportExpiry = dr["Expiry"].ToString();
                    list1.Remarks = dr["Remarks"].ToString();
                    list1.IDType = dr["IDType"].ToString();
                    list1.Type = dr["Type"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves a passport record. The response carries Status and PassportId.
        /// </summary>
        [HttpPost]
        public ActionResult PassportInsertandUpdate(PassportModel PassportModel)
        {
            PassportModel Passport = new PassportModel();
            List<PassportModel> data = new List<PassportModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Passport.PassportInsertandUpdate(PassportModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    PassportModel list1 = new PassportModel();
                    list1.Status = dr["Status"].ToString();
                    list1.PassportId = Convert.ToInt32(dr["PassportId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Saves a department. The response carries Status and DepartmentId.
        /// </summary>
        [HttpPost]
        public ActionResult DepartmentInsertandUpdate(DepartmentModel DepartmentModel)
        {
            DepartmentModel Department = new DepartmentModel();
            List<DepartmentModel> data = new List<DepartmentModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Department.DepartmentInsertandUpdate(DepartmentModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    DepartmentModel list1 = new DepartmentModel();
                    list1.Status = dr["Status"].ToString();
                    list1.DepartmentId = Convert.ToInt32(dr["DepartmentId"].ToString());
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists departments with id, name, code and description, each read from the column of the
        /// same name.
        /// </summary>
        [HttpPost]
        public ActionResult DepartmentGetandGets(DepartmentModel DepartmentModel)
        {
            DepartmentModel Department = new DepartmentModel();
            List<DepartmentModel> data = new List<DepartmentModel>();
            try
            {
                DataSet dslist = new DataSet();
                dslist = Department.DepartmentGetandGets(DepartmentModel, dbName);

                foreach (DataRow dr in dslist.Tables[0].Rows)
                {
                    DepartmentModel list1 = new DepartmentModel();
                    list1.DepartmentId = Convert.ToInt32(dr["DepartmentId"].ToString());
                    list1.DepartmentName = dr["DepartmentName"].ToString();
                    list1.DepartmentCode = dr["DepartmentCode"].ToString();
                    list1.DepartmentDescription = dr["DepartmentDescription"].ToString();
                    data.Add(list1);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Message  :" + e.Message + "+" + e.StackTrace);
                return Json(new { Data = data, jsonstatus = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { Data = data, jsonstatus = true }, JsonRequestBehavior.AllowGet);
        }

    }
}
