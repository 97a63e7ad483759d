/*
 * Serves JSON actions for product multi prices, rates, location quantities, sub-lists, vehicles,
 * taxes, reminders, project jobs and multi prices, plus actions that save uploaded files and count
 * stored files. Each data action calls a method on a fresh model object, passing the posted model
 * and the controller's dbName. It then copies the rows of the first returned table into new model
 * objects and answers with a JSON object holding data and a success flag. The upload and count
 * actions build every target path from form fields through MapUploadPath, which keeps the path
 * inside the chosen ProjectImages folder.
 */
using RENRALIN.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Mvc;

namespace RENRALIN.Controllers
{
    public partial class MasterController : Controller
    {
        #region PurchaseReport

        /// <summary>
        /// Product multi prices insertandupdate.
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        [HttpPost]
        public JsonResult ProductMultiPriceInsertandUpdate(List<ItemMasterModel> ItemMasterModel)
        {
            // One shared object serves two roles: a scratch holder for each posted item's values,
            // and the target of the save call below. Its fields end up holding the last item's
            // values, but each row is added with the values current at that moment, so earlier
            // rows are not affected.
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {

                // The order of these six names fixes the column order of the table. The Rows.Add
                // call below fills columns by position, so both lists must change together.
                string[] TableHeader =
                 {
                             "ProductMultiPriceId",
                             "ItemId",
                             "MultiPriceId",
                             "Price",
                             "DelFlag",
                             "NoQty"
                    };
                // Builds the table from the header names; each posted item becomes one row of it.
                dt = Common.CreateTable(TableHeader);

                // A null list throws here and is caught below, so the caller gets success = false.
                foreach (var ItemMasterModelobj in ItemMasterModel)
                {
                    // Values are copied field by field from the posted item. Only these six fields
                    // reach the table; any other posted field is dropped.
                    ItemMasterModel1.ProductMultiPriceId = ItemMasterModelobj.ProductMultiPriceId;
                    ItemMasterModel1.ItemId = ItemMasterModelobj.ItemId;
                    ItemMasterModel1.MultiPriceId = ItemMasterModelobj.MultiPriceId;

                    ItemMasterModel1.Price = ItemMasterModelobj.Price;
                    ItemMasterModel1.DelFlag = ItemMasterModelobj.DelFlag;
                    ItemMasterModel1.NoQty = ItemMasterModelobj.NoQty;

                    // Values are matched to columns by position, not by name. For example,
                    // swapping Price and DelFlag here would store each flag in the Price column.
                    dt.Rows.Add(ItemMasterModel1.ProductMultiPriceId, ItemMasterModel1.ItemId, ItemMasterModel1.MultiPriceId, ItemMasterModel1.Price, ItemMasterModel1.DelFlag, ItemMasterModel1.NoQty);
                }
                // The whole table goes to the model in one call, so all posted items are saved
                // together rather than one request per item. An empty posted list still makes this
                // call, with a table of zero rows.
                ds = ItemMasterModel1.ProductMultiPriceInsertandUpdate(dt, dbName);
                // No column of the returned rows is read. One blank model is added per row, so the
                // client can only use the length of data, for example 3 rows returned gives 3
                // empty entries.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.ItemMasterModel DashBoardObj1 = new RENRALIN.Models.ItemMasterModel();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                // A failure is written to the console and the response reports success = false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Entries added to data before the failure are still sent back with success =
                // false.
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            // AllowGet changes nothing here, because HttpPost already limits the action to POST;
            // the same pattern is used by every JSON action here.
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// Product multi price get andgets.
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        [HttpPost]
        public ActionResult ProductMultiPriceGetandGets(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                // The posted model is handed on unchanged as the filter; this action only reshapes
                // the returned rows.
                ds = ItemMasterModel1.ProductMultiPriceGetandGets(ItemMasterModel, dbName);
                // Only the first table of the result is read. A null or non-numeric value in any
                // converted column throws, ends the loop, and the response reports success = false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel DashBoardObj1 = new ItemMasterModel();
                    // Each value goes through ToString and back. A database null becomes an empty
                    // string, which Convert.ToInt32 rejects with a FormatException. DelFlag is not
                    // read back, so it keeps its default in the response.
                    DashBoardObj1.ProductMultiPriceId = Convert.ToInt32(dr["ProductMultiPriceId"].ToString());
                    DashBoardObj1.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    DashBoardObj1.MultiPriceId = Convert.ToInt32(dr["MultiPriceId"].ToString());
                    DashBoardObj1.Price = Convert.ToDecimal(dr["Price"].ToString());
                    DashBoardObj1.NoQty = Convert.ToInt32(dr["NoQty"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // data may already hold the rows converted before the failing one, so the client
                // can receive a partial list with success = false.
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }

       


        [HttpPost]
        public ActionResult ProductRateGets(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                // Returns item and rate pairs for the filter in the posted model, read from the
                // first table only.
                ds = ItemMasterModel1.ProductRateGets(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel DashBoardObj1 = new ItemMasterModel();

                    DashBoardObj1.ItemId = Convert.ToInt32(dr["ItemId"].ToString());
                    // The Rate column is carried in the Price field, so the client reads the rate
                    // from Price.
                    DashBoardObj1.Price = Convert.ToDecimal(dr["Rate"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult LocationWiseProductQty(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel ItemMasterModel1 = new ItemMasterModel();
            List<ItemMasterModel> data = new List<ItemMasterModel>();
            try
            {
                DataSet ds = new DataSet();
                // Gives the quantity of the requested item per location, one entry per returned
                // row.
                ds = ItemMasterModel1.LocationWiseProductQty(ItemMasterModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemMasterModel DashBoardObj1 = new ItemMasterModel();

                    // Three fields are reused for other meanings. LocId holds locationid,
                    // OpeningQty holds Qty, and SbgrpName holds the location name, so the client
                    // must read these field names rather than location-named ones.
                    DashBoardObj1.LocId = Convert.ToInt32(dr["locationid"].ToString());
                    // Convert.ToDecimal on a string parses with the current culture, as ToString
                    // on the stored value does. The round trip therefore keeps the number, but an
                    // empty Qty throws.
                    DashBoardObj1.OpeningQty = Convert.ToDecimal(dr["Qty"].ToString());
                    DashBoardObj1.SbgrpName = dr["locationname"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Sub Area Get For Area.
        /// </summary>
        /// <param name="AreaMaster"></param>
        [HttpPost]
        public ActionResult SubAreaGetforArea(AreaMaster AreaMaster)
        {
            InvReportModel obj = new InvReportModel();
            List<AreaMaster> data = new List<AreaMaster>();
            try
            {
                DataSet ds = new DataSet();

                // The lookup runs on an InvReportModel even though the posted and returned type is
                // AreaMaster.
                ds = obj.SubAreaGetforArea(AreaMaster, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    AreaMaster DashBoardObj1 = new AreaMaster();
                    DashBoardObj1.AreaId = Convert.ToInt32(dr["AreaId"].ToString());
                    // The Name column is carried in AreaName.
                    DashBoardObj1.AreaName = dr["Name"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sub Group Get For Group.
        /// </summary>
        /// <param name="SubGroupMaster"></param>
        [HttpPost]
        public ActionResult SubGroupGetforGroup(RENRALIN.Models.SubGroupMaster SubGroupMaster)
        {
            RENRALIN.Models.ItemMasterModel obj = new ItemMasterModel();
            List<RENRALIN.Models.SubGroupMaster> data = new List<SubGroupMaster>();
            try
            {
                DataSet ds = new DataSet();
                
                // Group to sub-group lookup runs on an ItemMasterModel; only SbgrpId and SbgrpName
                // are read from each row.
                ds = obj.SubGroupGetforGroup(SubGroupMaster, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SubGroupMaster DashBoardObj1 = new SubGroupMaster();
                    DashBoardObj1.SbgrpId = Convert.ToInt32(dr["SbgrpId"].ToString());
                    DashBoardObj1.SbgrpName = dr["SbgrpName"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sub Category Get For Category.
        /// </summary>
        /// <param name="SubCategoryModel"></param>
        [HttpPost]
        public ActionResult SubCategoryGetforCategory(RENRALIN.Models.SubCategoryModel SubCategoryModel)
        {
            ItemMasterModel obj = new ItemMasterModel();
            List<RENRALIN.Models.SubCategoryModel> data = new List<RENRALIN.Models.SubCategoryModel>();
            try
            {
                DataSet ds = new DataSet();
                // Sub-categories for the posted category; a null SubCategoryId in any row ends the
                // list with success = false.
                ds = obj.SubCategoryGetforCategory(SubCategoryModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.SubCategoryModel DashBoardObj1 = new RENRALIN.Models.SubCategoryModel();
                    DashBoardObj1.SubCategoryId = Convert.ToInt32(dr["SubCategoryId"].ToString());
                    DashBoardObj1.SubCategoryName = dr["SubCategoryName"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);
        }

        #endregion


        #region Upload
        /// <summary>
        /// Uploads the multiple product image.
        /// </summary>
        [HttpPost]
        public void UploadMultipleProductImage()
        {
            // Request.Files enumerates the form keys of the uploaded files, and each key is used
            // to fetch its file.
            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);
                // Every file in the request takes the same ImageName form value. If the field is
                // absent, the null joins to an empty name, so the file is saved as ".png".
                string ImageName = Request.Form["ImageName"];
                // For example, UniqueId "A12" and ImageName "front" give
                // ProjectImages\Products\A12\front.png under the site folder. A missing UniqueId
                // adds no subfolder. This action does not create the A12 folder, so it must
                // already exist for SaveAs to succeed.
                string path = MapUploadPath("~/ProjectImages/Products/", Request.Form["UniqueId"], ImageName + ".png");
                // Since all files in the loop share one path, and HttpPostedFile.SaveAs replaces
                // an existing file, the last file saved is the one that remains.
                Request.Files[upload].SaveAs(path);
            }
        }



        /// <summary>
        /// Uploads the multiple work item image.
        /// </summary>
        [HttpPost]
        public void UploadMultipleworkImage()
        {
            // The folder is mapped and checked once before the loop, and created if needed.
            // Directory.CreateDirectory also creates any missing parent folders and does nothing
            // if the folder exists.
            string location = MapUploadPath("~/ProjectImages/WorkItem/", Request.Form["UniqueId"]);
            if (!Directory.Exists(location))
            {
                Directory.CreateDirectory(location);
            }

            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);
                string ImageName = Request.Form["ImageName"];
                // The path is mapped again per file with the same inputs. It resolves inside the
                // folder created above, so SaveAs has a folder to write into.
                string path = MapUploadPath("~/ProjectImages/WorkItem/", Request.Form["UniqueId"], ImageName + ".png");
                Request.Files[upload].SaveAs(path);
            }
        }

        /// <summary>
        /// Writes images into the Documents folder, the same folder the PDF upload uses, named
        /// ImageName plus ".png" under the UniqueId subfolder. This action carries no HttpPost
        /// attribute, so MVC lets any HTTP verb reach it.
        /// </summary>
        public void PassportUploadMultipleImage()
        {
            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);
                string ImageName = Request.Form["ImageName"];
                string path = MapUploadPath("~/ProjectImages/Documents/", Request.Form["UniqueId"], ImageName + ".png");
                Request.Files[upload].SaveAs(path);
            }
        }


        /// <summary>
        /// Counts the files in the product image folder for the posted UniqueId.
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        [HttpPost]
        public int CheckFolderLengthProduct(ItemMasterModel ItemMasterModel)
        {
            // The folder comes from the UniqueId form field; the posted model is not read.
            string location = MapUploadPath("~/ProjectImages/Products/", Request.Form["UniqueId"]);
            int FileCount = 0;
            try
            {
                // A missing folder gives 0 instead of an error. Directory.GetFiles without a
                // pattern counts only files directly in the folder, not in subfolders.
                if (Directory.Exists(location))
                {
                    // A failure while listing is rethrown rather than counted as 0; a path rejected
                    // by the containment check above ends the request with 400 before this try.
                    FileCount = Directory.GetFiles(location).Length;
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return FileCount;
        }

        [HttpPost]
        public void UploadMultipleDocumentPDF()
        {
            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);
                string ImageName = Request.Form["ImageName"];
                // PDFs share the Documents\UniqueId folder with the passport images.
                // CheckFolderLengthPassport therefore counts both kinds together, and a PDF and a
                // PNG with the same ImageName do not collide because their extensions differ.
                string path = MapUploadPath("~/ProjectImages/Documents/", Request.Form["UniqueId"], ImageName + ".pdf");
                Request.Files[upload].SaveAs(path);
            }
        }

        /// <summary>
        /// Counts the files in the documents folder for the posted UniqueId.
        /// </summary>
        /// <param name="PassportModel"></param>
        public int CheckFolderLengthPassport(PassportModel PassportModel)
        {
            // The posted PassportModel is not read; the count depends only on the UniqueId form
            // field. For example, 2 PNGs and 1 PDF in Documents\A12 give 3.
            string location = MapUploadPath("~/ProjectImages/Documents/", Request.Form["UniqueId"]);
            int FileCount = 0;
            try
            {
                if (Directory.Exists(location))
                {
                    FileCount = Directory.GetFiles(location).Length;
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;
            }
            return FileCount;
        }



        /// <summary>
        /// Uploads the multiple product image.
        /// </summary>
        [HttpPost]
        public void UploadMultipleProductImage1()
        {



            ItemMasterModel ItemMasterModel = new ItemMasterModel();

            // UploadMultipleProductImage on the model is called once here and again once per file
            // below. Each file's name comes from its own call, not from this first one.
            var oldFileName = ItemMasterModel.UploadMultipleProductImage(dbName);


            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);

                var UploadimageName = ItemMasterModel.UploadMultipleProductImage(dbName);
                // Unlike the other upload actions, this path is built with Server.MapPath
                // directly, with no UniqueId subfolder and no form fields. The file lands in the
                // Products root as the returned name plus ".png".
                string path = Path.Combine(Server.MapPath("~/ProjectImages/Products/"), UploadimageName + ".png");
                Request.Files[upload].SaveAs(path);

            }
        }
        #endregion



        /// <summary>
        /// Uploads the product image.
        /// </summary>
        [HttpPost]
        public void UploadProductImage()
        {
            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);
                string ImageName = Request.Form["ImageName"];
                // No UniqueId part is passed, so the image is saved directly in the Products root.
                // For example, ImageName "P7" gives Products\P7.png, which MapUploadPath still
                // checks stays inside that folder.
                string path = MapUploadPath("~/ProjectImages/Products/", ImageName + ".png");
                Request.Files[upload].SaveAs(path);
            }
        }

        /// <summary>
        /// Uploads the supplier image.
        /// </summary>
        public void UploadSupplierImage()
        {
            foreach (string upload in Request.Files)
            {
                string filename = Path.GetFileName(Request.Files[upload].FileName);

                string ImageName = Request.Form["ImageName"];
                // Supplier images go straight into the Supplier root folder, named from ImageName.
                // This action also has no HttpPost attribute, so any verb reaches it.
                string path = MapUploadPath("~/ProjectImages/Supplier/", ImageName + ".png");
                Request.Files[upload].SaveAs(path);
            }
        }

        /// <summary>
        /// Maps a path below the given upload folder and keeps it inside that folder.
        /// </summary>
        private string MapUploadPath(string virtualFolder, params string[] parts)
        {
            // The root is normalised and stripped of trailing separators, so the prefix test below
            // compares like with like. For example, "C:\site\ProjectImages\Products\" becomes
            // "C:\site\ProjectImages\Products".
            string root = Path.GetFullPath(Server.MapPath(virtualFolder)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = root;
            foreach (string part in parts)
            {
                // A null part becomes an empty string, which Path.Combine ignores. A rooted part
                // such as "D:\x" makes Path.Combine drop everything before it, and the check below
                // then rejects the result.
                full = Path.Combine(full, part ?? string.Empty);
            }
            // GetFullPath resolves "." and ".." segments. For example, parts "..", "x.png" turn
            // "...\Products\..\x.png" into "...\ProjectImages\x.png" before the check sees it.
            full = Path.GetFullPath(full);
            // The result passes only if it equals the root or starts with the root plus a
            // separator. The added separator stops a sibling such as "...\Products2\x.png" from
            // matching the prefix "...\Products". The comparison ignores case, as Windows paths
            // do.
            if (!full.Equals(root, StringComparison.OrdinalIgnoreCase) &&
                !full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                // The HttpException carries status 400 and is thrown before any file is written or
                // any folder created.
                throw new HttpException(400, "Invalid upload path.");
            }
            // The returned path is absolute. The root itself is allowed, which is what the count
            // and folder-creation actions ask for when UniqueId is empty.
            return full;
        }

        #region Vehicle

        /// <summary>
        /// Saves one vehicle and answers with Status and VehicleId for each returned row.
        /// </summary>
        /// <param name="VehicleModel"></param>
        [HttpPost]
        public ActionResult VehicleInsertandUpdate(VehicleModel VehicleModel)
        {
            VehicleModel VehicleModel1 = new VehicleModel();
            List<VehicleModel> data = new List<VehicleModel>();
            try
            {
                DataSet ds = new DataSet();
                // The posted vehicle is passed on as is; whether a row is inserted or updated is
                // decided by the model call, and each returned row supplies Status and VehicleId.
                ds = VehicleModel1.VehicleInsertandUpdate(VehicleModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    RENRALIN.Models.VehicleModel DashBoardObj1 = new RENRALIN.Models.VehicleModel();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    // A row without a numeric VehicleId ends the loop; the rows already read are
                    // still returned, with success = false.
                    DashBoardObj1.VehicleId = Convert.ToInt32(dr["VehicleId"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Lists vehicles for the filter in the posted model.
        /// </summary>
        /// <param name="VehicleModel"></param>
        [HttpPost]
        public ActionResult VehicleGetandGets(VehicleModel VehicleModel)
        {
            VehicleModel VehicleModel1 = new VehicleModel();
            List<VehicleModel> data = new List<VehicleModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = VehicleModel1.VehicleGetandGets(VehicleModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    VehicleModel DashBoardObj1 = new VehicleModel();
                    DashBoardObj1.VehicleId = Convert.ToInt32(dr["VehicleId"].ToString());
                    DashBoardObj1.RegistrationNumber = dr["RegistrationNumber"].ToString();
                    DashBoardObj1.Name = dr["Name"].ToString();
                    DashBoardObj1.VehicleStatus = dr["VehicleStatus"].ToString();
                    DashBoardObj1.FuelType = dr["FuelType"].ToString();
                    DashBoardObj1.Driver = dr["Driver"].ToString();
                    // Dates are passed on as the strings ToString gives for the stored values, so
                    // their format follows the server's current culture, not a fixed pattern.
                    DashBoardObj1.RegistrationDate = dr["RegistrationDate"].ToString();
                    DashBoardObj1.ExpiryDate = dr["ExpiryDate"].ToString();
                    DashBoardObj1.InsuranceType = dr["InsuranceType"].ToString();
                    DashBoardObj1.Validity = dr["Validity"].ToString();
                    DashBoardObj1.VehicleDescription = dr["VehicleDescription"].ToString();
                    // Every converted column must hold a value; a null DriverId or VehicleId in
                    // one row ends the loop and the response reports success = false.
                    DashBoardObj1.DriverId = Convert.ToInt32(dr["DriverId"].ToString());


                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }

        #endregion

        #region Tax

        /// <summary>
        /// Saves one tax and answers with Status and TaxId for each returned row.
        /// </summary>
        /// <param name="TaxModel"></param>
        [HttpPost]
        public ActionResult TaxInsertandUpdate(TaxModel TaxModel)
        {
            TaxModel TaxModel1 = new TaxModel();
            List<TaxModel> data = new List<TaxModel>();
            try
            {
                DataSet ds = new DataSet();
                // Each returned row gives a Status text and the TaxId, which the client can use to
                // tell a new tax's id.
                ds = TaxModel1.TaxInsertandUpdate(TaxModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TaxModel DashBoardObj1 = new TaxModel();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    DashBoardObj1.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Lists taxes with their sales and purchase accounts.
        /// </summary>
        /// <param name="TaxModel"></param>
        [HttpPost]
        public ActionResult TaxGetandGets(TaxModel TaxModel)
        {
            TaxModel TaxModel1 = new TaxModel();
            List<TaxModel> data = new List<TaxModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = TaxModel1.TaxGetandGets(TaxModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    TaxModel DashBoardObj1 = new TaxModel();
                    DashBoardObj1.TaxId = Convert.ToInt32(dr["TaxId"].ToString());
                    DashBoardObj1.TaxName = dr["TaxName"].ToString();
                    // TaxRate is parsed from its string form with the current culture; an empty
                    // rate throws and ends the list with success = false.
                    DashBoardObj1.TaxRate = Convert.ToDecimal(dr["TaxRate"].ToString());
                    DashBoardObj1.TaxableAccountSales = dr["TaxableAccountSales"].ToString();
                    DashBoardObj1.TaxableAccountpurchase = dr["TaxableAccountpurchase"].ToString();
                    DashBoardObj1.TaxAccountSales = dr["TaxAccountSales"].ToString();
                    DashBoardObj1.TaxAccountpurchase = dr["TaxAccountpurchase"].ToString();
                    // The column names differ from the field names here: TaxableAcntSalesReturn
                    // and TaxableAcntpurReturn fill the longer-named fields, and Acc_Description
                    // fills Acc_Desc below.
                    DashBoardObj1.TaxableAccountSalesReturn = dr["TaxableAcntSalesReturn"].ToString();
                    DashBoardObj1.TaxableAccountpurchaseReturn = dr["TaxableAcntpurReturn"].ToString();
                    // All six account ids must be present in every row; a tax with any of them
                    // null stops the list at that row.
                    DashBoardObj1.SaleTaxableId = Convert.ToInt32(dr["SaleTaxableId"].ToString());
                    DashBoardObj1.PurchaseTaxableId = Convert.ToInt32(dr["PurchaseTaxableId"].ToString());
                    DashBoardObj1.SaleTaxId = Convert.ToInt32(dr["SaleTaxId"].ToString());
                    DashBoardObj1.PurchaseTaxId = Convert.ToInt32(dr["PurchaseTaxId"].ToString());
                    DashBoardObj1.SaleReturnTaxableId = Convert.ToInt32(dr["SaleReturnTaxableId"].ToString());
                    DashBoardObj1.PurchaseReturnTaxableId = Convert.ToInt32(dr["PurchaseReturnTaxableId"].ToString());
                    DashBoardObj1.Acc_Desc = dr["Acc_Description"].ToString();

                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }
        #endregion

        #region Reminder

        /// <summary>
        /// Saves one reminder and answers with the Status of each returned row.
        /// </summary>
        /// <param name="ReminderModel"></param>
        [HttpPost]
        public ActionResult ReminderInsertandUpdate(ReminderModel ReminderModel)
        {
            ReminderModel ReminderModel1 = new ReminderModel();
            List<ReminderModel> data = new List<ReminderModel>();
            try
            {
                DataSet ds = new DataSet();
                // Only the Status column is read back; the reminder's id is not returned to the
                // client.
                ds = ReminderModel1.ReminderInsertandUpdate(ReminderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ReminderModel DashBoardObj1 = new ReminderModel();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Lists reminders for the filter in the posted model.
        /// </summary>
        /// <param name="ReminderModel"></param>
        [HttpPost]
        public ActionResult ReminderGetandGets(ReminderModel ReminderModel)
        {
            ReminderModel ReminderModel1 = new ReminderModel();
            List<ReminderModel> data = new List<ReminderModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = ReminderModel1.ReminderGetandGets(ReminderModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ReminderModel DashBoardObj1 = new ReminderModel();

                    DashBoardObj1.ReminderId = Convert.ToInt32(dr["ReminderId"].ToString());
                    // UserId is converted to a number while TaskId, Date and Time stay as text, so
                    // only a missing ReminderId or UserId makes the list fail.
                    DashBoardObj1.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    DashBoardObj1.TaskId = dr["TaskId"].ToString();
                    DashBoardObj1.UserName = dr["UserName"].ToString();
                    DashBoardObj1.Date = dr["Date"].ToString();
                    DashBoardObj1.Time = dr["Time"].ToString();
                    DashBoardObj1.Subject = dr["Subject"].ToString();
                    DashBoardObj1.TaskStatus = dr["TaskStatus"].ToString();
                    DashBoardObj1.ReminderMessage = dr["ReminderMessage"].ToString();

                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }
        #endregion


        #region ProjectJob

        /// <summary>
        /// Saves one project job and answers with Status and ProjectJobId for each returned row.
        /// </summary>
        /// <param name="ProjectJobModel"></param>
        [HttpPost]
        public ActionResult ProjectJobInsertandUpdate(ProjectJobModel ProjectJobModel)
        {
            ProjectJobModel ProjectJobModel1 = new ProjectJobModel();
            List<ProjectJobModel> data = new List<ProjectJobModel>();
            try
            {
                DataSet ds = new DataSet();
                // Returns Status and ProjectJobId per row, like the other save actions.
                ds = ProjectJobModel1.ProjectJobInsertandUpdate(ProjectJobModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ProjectJobModel DashBoardObj1 = new ProjectJobModel();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    DashBoardObj1.ProjectJobId = Convert.ToInt32(dr["ProjectJobId"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Lists project jobs for the filter in the posted model.
        /// </summary>
        /// <param name="ProjectJobModel"></param>
        [HttpPost]
        public ActionResult ProjectJobGetandGets(ProjectJobModel ProjectJobModel)
        {
            ProjectJobModel ProjectJobModel1 = new ProjectJobModel();
            List<ProjectJobModel> data = new List<ProjectJobModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = ProjectJobModel1.ProjectJobGetandGets(ProjectJobModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ProjectJobModel DashBoardObj1 = new ProjectJobModel();
                    DashBoardObj1.ProjectJobId = Convert.ToInt32(dr["ProjectJobId"].ToString());
                    DashBoardObj1.JobCode = dr["JobCode"].ToString();
                    DashBoardObj1.Description = dr["Description"].ToString();
                    // CustId, EstAmount, ProjectValue and Id must all hold values; a job with any
                    // of them null ends the list at that row.
                    DashBoardObj1.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    DashBoardObj1.CustName = dr["CustName"].ToString();
                    DashBoardObj1.EstAmount = Convert.ToDecimal(dr["EstAmount"].ToString());
                    DashBoardObj1.ProjectValue = Convert.ToDecimal(dr["ProjectValue"].ToString());
                    DashBoardObj1.Id = Convert.ToInt32(dr["Id"].ToString());
                    DashBoardObj1.FirstName = dr["FirstName"].ToString();
                    DashBoardObj1.JobNature = dr["JobNature"].ToString();
                    DashBoardObj1.LPO = dr["LPO"].ToString();
                    DashBoardObj1.StartDate = dr["StartDate"].ToString();
                    DashBoardObj1.EndDate = dr["EndDate"].ToString();
                    DashBoardObj1.JobGroup = dr["JobGroup"].ToString();
                    DashBoardObj1.Address1 = dr["Address1"].ToString();
                    DashBoardObj1.Address2 = dr["Address2"].ToString();
                    DashBoardObj1.Address3 = dr["Address3"].ToString();
                    DashBoardObj1.BOQ = dr["BOQ"].ToString();
                    DashBoardObj1.JobStatus = dr["JobStatus"].ToString();
                    DashBoardObj1.JobDetails = dr["JobDetails"].ToString();
                    DashBoardObj1.RetensionAccount = dr["RetensionAccount"].ToString();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    DashBoardObj1.Stage = dr["Stage"].ToString();
                    DashBoardObj1.SubContractor_1 = dr["SubContractor1"].ToString();
                    DashBoardObj1.SubContractor_2 = dr["SubContractor2"].ToString();
                    DashBoardObj1.SubContractor_3 = dr["SubContractor3"].ToString();
                    // The sub-contractor ids are kept as text, so empty ids pass through as empty
                    // strings.
                    DashBoardObj1.SubContractorId_1 = dr["SubContractorId_1"].ToString();
                    DashBoardObj1.SubContractorId_2 = dr["SubContractorId_2"].ToString();
                    DashBoardObj1.SubContractorId_3 = dr["SubContractorId_3"].ToString();
                    // Empty amounts are turned into "0" before parsing, so a job with no
                    // sub-contractor gives 0 instead of throwing. For example, a null
                    // SubContractorAmt_2 becomes "" and then 0, while "1500.50" parses to 1500.50
                    // under the current culture.
                    DashBoardObj1.SubContractorAmt_1 = Convert.ToDecimal(dr["SubContractorAmt_1"].ToString() == "" ? "0" : dr["SubContractorAmt_1"].ToString());
                    DashBoardObj1.SubContractorAmt_2 = Convert.ToDecimal(dr["SubContractorAmt_2"].ToString() == "" ? "0" : dr["SubContractorAmt_2"].ToString());
                    DashBoardObj1.SubContractorAmt_3 = Convert.ToDecimal(dr["SubContractorAmt_3"].ToString() == "" ? "0" : dr["SubContractorAmt_3"].ToString());
                    // The QuotNo column fills the field spelled Quotono.
                    DashBoardObj1.Quotono = dr["QuotNo"].ToString();
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }

        #endregion




        #region MultiPrice

        /// <summary>
        /// Saves one multi price and answers with Status and MultiPriceId for each returned row.
        /// </summary>
        /// <param name="MultiPriceModel"></param>
        [HttpPost]
        public ActionResult MultiPriceInsertandUpdate(MultiPriceModel MultiPriceModel)
        {
            MultiPriceModel MultiPriceModel1 = new MultiPriceModel();
            List<MultiPriceModel> data = new List<MultiPriceModel>();
            try
            {
                DataSet ds = new DataSet();
                // Saves the posted multi price and returns each row's Status and MultiPriceId.
                // MultiPriceId is the same key the product multi-price rows refer to.
                ds = MultiPriceModel1.MultiPriceInsertandUpdate(MultiPriceModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    MultiPriceModel DashBoardObj1 = new MultiPriceModel();
                    DashBoardObj1.Status = dr["Status"].ToString();
                    DashBoardObj1.MultiPriceId = Convert.ToInt32(dr["MultiPriceId"].ToString());
                    data.Add(DashBoardObj1);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = data, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { data = data, success = true }, JsonRequestBehavior.AllowGet);

        }
        #endregion

    }
}
