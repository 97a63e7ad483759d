/*
 * Serves POST endpoints for locations, employees, employee documents, images and employee
 * divisions. The data actions share one path: a new model object runs a query with the posted
 * model and dbName, each row of the first table in the returned DataSet is copied into a new model
 * object, and the list goes back as JSON with a success flag. The file actions build physical
 * paths under ProjectImages from posted form values. Each such path goes through EnsureUnder, and
 * a client-supplied extension goes through UploadType, before anything is saved or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web.UI;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RENRALIN.Models;
using System.Security.Cryptography;



using System.Data.OleDb;

namespace RENRALIN.Controllers
{
    public partial class MasterController : Controller
    {

        #region [Subindex]

        #region [Location]

        /// <summary>
        /// Returns locations as JSON. The NBFlag column feeds NegativeBillingFlag, and
        /// CurrentReading and PrevReading are copied as text without conversion.
        /// </summary>
        [HttpPost]
        public ActionResult LocationGetandGets(LocationModel LocationModel)
        {
            var LocationM = new LocationModel();
            List<LocationModel> lstloc = new List<LocationModel>();
            // Any failure jumps to the catch, which returns success false with the rows already
            // added, so the client can receive a partial list. A NULL in LocationId or NBFlag is
            // one such failure: DBNull prints as an empty string, and Convert.ToInt32 rejects it.
            try
            {
                DataSet ds = new DataSet();
                ds = LocationM.LocationGetandGets(LocationModel, dbName);
                // Only Tables[0] is read; any further tables in the DataSet are ignored.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LocationModel Loc = new LocationModel();
                    Loc.LocationId = Convert.ToInt32(dr["LocationId"].ToString());
                    Loc.LocationName = dr["LocationName"].ToString();
                    Loc.LocationCode = dr["LocationCode"].ToString();
                    Loc.LocationDescription = dr["LocationDescription"].ToString();
                    Loc.NegativeBillingFlag = Convert.ToInt32(dr["NBFlag"].ToString());
                    Loc.CurrentReading = dr["CurrentReading"].ToString();
                    Loc.PrevReading = dr["PrevReading"].ToString();
                    lstloc.Add(Loc);
                }
            }
            catch (Exception ex)
            {
                // The error is written only to the console; the caller sees nothing but success
                // false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstloc, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstloc, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same mapping as LocationGetandGets, but fed by the model's UserLocationGetandGets query.
        /// CurrentReading and PrevReading are not copied, so those properties keep the model's
        /// defaults in the JSON.
        /// </summary>
        [HttpPost]
        public ActionResult UserLocationGetandGets(LocationModel LocationModel)
        {
            var LocationM = new LocationModel();
            List<LocationModel> lstloc = new List<LocationModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = LocationM.UserLocationGetandGets(LocationModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LocationModel Loc = new LocationModel();
                    Loc.LocationId = Convert.ToInt32(dr["LocationId"].ToString());
                    Loc.LocationName = dr["LocationName"].ToString();
                    Loc.LocationCode = dr["LocationCode"].ToString();
                    Loc.LocationDescription = dr["LocationDescription"].ToString();
                    Loc.NegativeBillingFlag = Convert.ToInt32(dr["NBFlag"].ToString());
                    lstloc.Add(Loc);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstloc, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstloc, success = true }, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region [Employee]

        /// <summary>
        /// Lists increment types. The IncTypeId column feeds IncrementId; if that column is
        /// missing, the DataRow indexer throws and the response carries success false.
        /// </summary>
        [HttpPost]
        public ActionResult IncrementGetandGets(EmployeeModel EmployeeModel)
        {
            var empm = new EmployeeModel();
            List<EmployeeModel> lstInc = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = empm.IncrementGetandGets(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel Inc = new EmployeeModel();
                    Inc.IncrementId = Convert.ToInt32(dr["IncTypeId"].ToString());
                    Inc.IncrementType = dr["IncrementType"].ToString();
                    lstInc.Add(Inc);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstInc, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstInc, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves an employee through the model and echoes the Status and EmpId of each returned
        /// row. An empty result table yields an empty list with success true.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeInsertandUpdate(EmployeeModel EmployeeModel)
        {
            var EmployeeMaster = new EmployeeModel();
            List<EmployeeModel> lstEM = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmployeeMaster.EmployeeInsertandUpdate(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel EM = new EmployeeModel();
                    EM.Status = dr["Status"].ToString();
                    EM.EmpId = Convert.ToInt32(dr["EmpId"].ToString());
                    lstEM.Add(EM);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstEM, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { json = lstEM, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Handles the employee file record and returns Flag, Status, EmpId and StatusFlag per row.
        /// All three numeric columns must hold integer text, or the call reports success false.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeFileInsert(EmployeeModel EmployeeModel)
        {
            var EmployeeM = new EmployeeModel();
            List<EmployeeModel> lstEM = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmployeeM.EmployeeFileInsert(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel EM = new EmployeeModel();
                    EM.Flag = Convert.ToInt32(dr["Flag"].ToString());
                    EM.Status = dr["Status"].ToString();
                    EM.EmpId = Convert.ToInt32(dr["EmpId"].ToString());
                    EM.StatusFlag = Convert.ToInt32(dr["StatusFlag"].ToString());
                    lstEM.Add(EM);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstEM, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstEM, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Writes every uploaded file to ~/ProjectImages/Employee/{SlNo}/ under the name taken from
        /// the FileName form field; the uploaded file's own name does not decide the target. All
        /// files in one request share those form values, so they map to the same path and the last
        /// one written remains.
        /// </summary>
        [HttpPost]
        public void EmployeeFileUpload()
        {
            // Enumerating Request.Files yields form keys, and each file is looked up again by key.
            // If several files share one key, the lookup returns the first of them on each pass.
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["FileName"];
                string empId = Request.Form["SlNo"];
                string Ext = Request.Form["Extension"];
                string path = "";
                // A FileName containing EMPIMG (case-sensitive) is always saved as .png. Any other
                // name takes the Extension field, sent without a dot, which UploadType checks once
                // a dot is prepended. Example: FileName "EMPIMG" with SlNo "12" gives
                // Employee/12/EMPIMG.png, and "passport" with Extension "pdf" gives
                // Employee/12/passport.pdf if ".pdf" is listed.
                if (imageName.Contains("EMPIMG"))
                    path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Employee/" + empId + "/"), imageName + ".png");
                else
                    path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Employee/" + empId + "/"), imageName + UploadType("." + Ext));
                // EnsureUnder rejects with status 400 any result outside the Employee folder, for
                // example one produced by .. segments in SlNo or FileName. The employee folder
                // must already exist, because SaveAs does not create directories.
                path = EnsureUnder("~/ProjectImages/Employee/", path);
                Request.Files[file].SaveAs(path);
            }


        }

        /// <summary>
        /// Removes an employee document record through the model and returns Status and
        /// EmployeeDocumentId. This action does not touch the file system;
        /// RemoveExistingEmployeeDocument deletes files.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDocumentDelete(EmployeeModel EmployeeModel)
        {
            var EmployeeM = new EmployeeModel();
            List<EmployeeModel> lstEM = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmployeeM.EmployeeDocumentDelete(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel EM = new EmployeeModel();
                    EM.Status = dr["Status"].ToString();
                    EM.EmployeeDocumentId = Convert.ToInt32(dr["EmployeeDocumentId"].ToString());
                    lstEM.Add(EM);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstEM, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstEM, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Ensures ~/ProjectImages/{EmployeeFolder}/{EmpId}/ exists. Because EmployeeFolder chooses
        /// the subfolder, EnsureUnder can only keep the result inside ProjectImages as a whole.
        /// Example: EmployeeFolder "Employee" and EmpId 12 give ProjectImages/Employee/12, the
        /// folder EmployeeFileUpload writes into for SlNo 12.
        /// </summary>
        [HttpPost]
        public void CreateEmployeeFolderNew(EmployeeModel EmployeeModel)
        {
            // Path.Combine with a single argument returns it unchanged; the physical path comes
            // entirely from MapPath.
            string LocationFolder = Path.Combine(
                        Server.MapPath("~/ProjectImages/" + EmployeeModel.EmployeeFolder + "/" + EmployeeModel.EmpId +  "/"));
            LocationFolder = EnsureUnder("~/ProjectImages/", LocationFolder);
            // CreateDirectory also creates any missing parent folders along the path.
            if (!Directory.Exists(LocationFolder))
            {
                Directory.CreateDirectory(LocationFolder);
            }
        }

        /// <summary>
        /// Returns full employee records. Numeric columns go through Convert.ToInt32 or
        /// Convert.ToDecimal on their text, so a NULL in any of them (BasicSalary, a NomineeESO
        /// column, and so on) stops the loop and the response holds only earlier rows with success
        /// false. Text columns turn NULL into an empty string.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeGetandGets(EmployeeModel EmployeeModel)
        {
            var EmpM = new EmployeeModel();
            List<EmployeeModel> lstEmp = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmpM.EmployeeGetandGets(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel Emp = new EmployeeModel();
                    Emp.EmpId = Convert.ToInt32(dr["EmpId"].ToString());
                    Emp.EmpCode = dr["EmpCode"].ToString();
                    Emp.Name = dr["Name"].ToString();
                    Emp.CompanyId = dr["CompanyId"].ToString();
                    Emp.DepartmentId = dr["DepartmentId"].ToString();
                    Emp.DepartmentName = dr["DepartmentName"].ToString();
                    Emp.LocationId = dr["LocationId"].ToString();
                    Emp.DesignationId = dr["DesignationId"].ToString();
                    Emp.DesignationCode = dr["DesignationCode"].ToString();
                    Emp.Nationality = dr["Nationality"].ToString();
                    Emp.CountryName = dr["CountryName"].ToString();
                    // Date values are passed as the text of the column value; if the column is a
                    // date type, it arrives formatted by the server's current culture.
                    Emp.DateofJoin = dr["DateofJoin"].ToString();
                    Emp.BloodGroup = dr["BloodGroup"].ToString();
                    Emp.Email = dr["Email"].ToString();
                    Emp.Manager = dr["Manager"].ToString();
                    // The property is spelled MangerName and the column ManagerName; both must
                    // stay as they are for the mapping and the JSON to keep working.
                    Emp.MangerName = dr["ManagerName"].ToString();
                    Emp.WorkingHoursId = Convert.ToInt32(dr["WorkingHoursId"].ToString());
                    Emp.InsuranceCompanyName = dr["InsuranceCompanyName"].ToString();
                    Emp.Mobile = dr["Mobile"].ToString();
                    Emp.Others = dr["Others"].ToString();
                    // Convert.ToBoolean on text accepts "True" or "False" in any case, which is
                    // how a boolean column value prints. Text such as "1" would throw.
                    Emp.IsActive = Convert.ToBoolean(dr["IsActive"].ToString());
                    Emp.Gender = dr["Gender"].ToString();
                    Emp.DOB = dr["DOB"].ToString();
                    Emp.PCAddress1 = dr["PCAddress1"].ToString();
                    Emp.PCAddress2 = dr["PCAddress2"].ToString();
                    Emp.PCAddress3 = dr["PCAddress3"].ToString();
                    Emp.PCCountry = dr["PCCountry"].ToString();
                    Emp.PCEmail = dr["PCEmail"].ToString();
                    Emp.PCMobile = dr["PCMobile"].ToString();
                    Emp.LCAddress1 = dr["LCAddress1"].ToString();
                    Emp.LCAddress2 = dr["LCAddress2"].ToString();
                    Emp.LCAddress3 = dr["LCAddress3"].ToString();
                    Emp.LCCountry = dr["LCCountry"].ToString();
                    Emp.LCEmail = dr["LCEmail"].ToString();
                    Emp.LCMobile = dr["LCMobile"].ToString();
                    Emp.PassportId = dr["PassportId"].ToString();
                    Emp.NationalId = dr["NationalId"].ToString();
                    Emp.LabourNo = dr["LabourNo"].ToString();
                    Emp.InsuranceCompanyId = dr["InsuranceCompanyId"].ToString();
                    Emp.VISANo = dr["VISANo"].ToString();
                    Emp.DLNo = dr["DLNo"].ToString();
                    Emp.ContractTypeId = dr["ContractTypeId"].ToString();
                    Emp.FileNo = dr["FileNo"].ToString();
                    Emp.PayRollType = dr["PayRollType"].ToString();
                    Emp.SalaryAccount = Convert.ToInt32(dr["SalaryAccount"].ToString());
                    Emp.SalaryAccountCode = dr["SalaryAccountCode"].ToString();
                    Emp.AdvanceAccount = Convert.ToInt32(dr["AdvanceAccount"].ToString());
                    Emp.AdvanceAccountCode = dr["AdvanceAccountCode"].ToString();
                    Emp.BankAccount = dr["BankAccount"].ToString();
                    Emp.BankAccountName = dr["BankAccountName"].ToString();
                    // Convert.ToDecimal parses with the current culture, the same culture that
                    // produced the text, so decimal separators round-trip on one server.
                    Emp.BasicSalary = Convert.ToDecimal(dr["BasicSalary"].ToString());
                    Emp.DA = Convert.ToDecimal(dr["DA"].ToString());
                    Emp.TA = Convert.ToDecimal(dr["TA"].ToString());
                    Emp.NightAlowance = Convert.ToDecimal(dr["NightAlowance"].ToString());
                    Emp.EarningOthers = Convert.ToDecimal(dr["EarningOthers"].ToString());
                    Emp.TotalEarnings = Convert.ToDecimal(dr["TotalEarnings"].ToString());
                    Emp.PF = Convert.ToDecimal(dr["PF"].ToString());
                    Emp.Tax = Convert.ToDecimal(dr["Tax"].ToString());
                    Emp.HRA = Convert.ToDecimal(dr["HRA"].ToString());
                    Emp.ESI = Convert.ToDecimal(dr["ESI"].ToString());
                    Emp.Otherdeductions = Convert.ToDecimal(dr["Otherdeductions"].ToString());
                    Emp.TotalDeductions = Convert.ToDecimal(dr["TotalDeductions"].ToString());
                    Emp.TotalNetSalary = Convert.ToDecimal(dr["TotalNetSalary"].ToString());
                    Emp.VisaExpense = Convert.ToDecimal(dr["VisaExpense"].ToString());
                    Emp.SalaryAdvance = Convert.ToDecimal(dr["SalaryAdvance"].ToString());
                    Emp.OTRate = Convert.ToDecimal(dr["OTRate"].ToString());
                    Emp.OTSRate = Convert.ToDecimal(dr["OTSRate"].ToString());
                    Emp.IncrementFrom = dr["IncrementFrom"].ToString();
                    Emp.IncrementType = dr["IncrementType"].ToString();
                    Emp.IncrementAmount = Convert.ToDecimal(dr["IncrementAmount"].ToString());
                    Emp.IncrementAmountallow = Convert.ToDecimal(dr["IncrementAmountallow"].ToString());
                    // Emp_UserId and Emp_UserName feed EmployeeUser and EmployeeUserName; the id
                    // stays a string here.
                    Emp.EmployeeUser = dr["Emp_UserId"].ToString();
                    Emp.EmployeeUserName = dr["Emp_UserName"].ToString();
                    Emp.ContractType = dr["ContractType"].ToString();
                    Emp.WorkingHours = dr["WorkingHours"].ToString();
                    Emp.DesignationDescription = dr["DesignationDescription"].ToString();
                    Emp.CLCountryName= dr["CLCountryName"].ToString();
                    Emp.CPCountryName = dr["CPCountryName"].ToString();
                    Emp.NomineeName1 = dr["NomineeName1"].ToString();
                    Emp.NomineeName2 = dr["NomineeName2"].ToString();
                    Emp.NomineeName3 = dr["NomineeName3"].ToString();
                    Emp.NomineeName4 = dr["NomineeName4"].ToString();
                    Emp.NomineeName5 = dr["NomineeName5"].ToString();
                    Emp.NomineePhoneno1 = dr["NomineePhoneno1"].ToString();
                    Emp.NomineePhoneno2 = dr["NomineePhoneno2"].ToString();
                    Emp.NomineePhoneno3 = dr["NomineePhoneno3"].ToString();
                    Emp.NomineePhoneno4 = dr["NomineePhoneno4"].ToString();
                    Emp.NomineePhoneno5 = dr["NomineePhoneno5"].ToString();
                    Emp.NomineeRelation1 = dr["NomineeRelation1"].ToString();
                    Emp.NomineeRelation2 = dr["NomineeRelation2"].ToString();
                    Emp.NomineeRelation3 = dr["NomineeRelation3"].ToString();
                    Emp.NomineeRelation4 = dr["NomineeRelation4"].ToString();
                    Emp.NomineeRelation5 = dr["NomineeRelation5"].ToString();
                    Emp.NomineeESO1 = Convert.ToDecimal(dr["NomineeESO1"].ToString());
                    Emp.NomineeESO2 = Convert.ToDecimal(dr["NomineeESO2"].ToString());
                    Emp.NomineeESO3 = Convert.ToDecimal(dr["NomineeESO3"].ToString());
                    Emp.NomineeESO4 = Convert.ToDecimal(dr["NomineeESO4"].ToString());
                    Emp.NomineeESO5 = Convert.ToDecimal(dr["NomineeESO5"].ToString());
                    Emp.overtimeeligibility = dr["overtimeeligibility"].ToString();
                    Emp.probationperiod = Convert.ToInt32(dr["probationperiod"].ToString());
                    Emp.SalaryCostAccount= Convert.ToInt32(dr["SalaryCostAccount"].ToString());
                    Emp.SalaryCostAccountCode = dr["SalaryCostAccountCode"].ToString();
                    Emp.AdvanceDeductionAcc = dr["AdvanceDeductionAcc"].ToString();
                    // The column AdvancedeductionAccountCode, with this exact casing, feeds the
                    // property AdvanceDeductionAcccode.
                    Emp.AdvanceDeductionAcccode = dr["AdvancedeductionAccountCode"].ToString();
                    lstEmp.Add(Emp);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstEmp, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstEmp, success = true }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Lists employee documents. The EmployeeId column feeds EmpId and IDType feeds
        /// DocumentTypeName, while DocumentType must be integer text.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDocumentsView(EmployeeModel EmployeeModel)
        {
            var EmployeeMaster = new EmployeeModel();
            List<EmployeeModel> lstDoc = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmployeeMaster.EmployeeDocumentsView(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel Doc = new EmployeeModel();
                    Doc.EmployeeDocumentId = Convert.ToInt32(dr["EmployeeDocumentId"].ToString());
                    Doc.EmpId = Convert.ToInt32(dr["EmployeeId"].ToString());
                    Doc.DocumentType = Convert.ToInt32(dr["DocumentType"].ToString());
                    Doc.DocumentName = dr["DocumentName"].ToString();
                    Doc.FolderName = dr["FolderName"].ToString();
                    Doc.DocumentTypeName = dr["IDType"].ToString();
                    lstDoc.Add(Doc);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstDoc, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstDoc, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Copies only text columns, so NULL values become empty strings and cannot make this
        /// mapping fail. Failures here come from the query or a missing column.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDocumentGetandGets(EmployeeModel EmployeeModel)
        {
            var EmpM = new EmployeeModel();
            List<EmployeeModel> lstEmp = new List<EmployeeModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmpM.EmployeeDocumentGetandGets(EmployeeModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeModel Emp = new EmployeeModel();
                    Emp.PassportNo = dr["PassportNo"].ToString();
                    Emp.InsuranceCompanyId = dr["InsuranceCompanyId"].ToString();
                    Emp.Expiry = dr["Expiry"].ToString();
                    Emp.IssuedOn = dr["IssuedOn"].ToString();
                    Emp.Remarks = dr["Remarks"].ToString();
                    Emp.Type = dr["Type"].ToString();
                    Emp.Country = dr["Country"].ToString();
                    lstEmp.Add(Emp);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstEmp, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstEmp, success = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves uploads to ~/ProjectImages/Employee/{UniqueId}/{imageName}{ext}, where ext is the
        /// uploaded file's own extension after UploadType accepts it. Example: photo.JPG with
        /// imageName "p1" and UniqueId "12" gives Employee/12/p1.JPG if ".jpg" is listed, because
        /// the check ignores case but keeps the original casing.
        /// </summary>
        [HttpPost]
        public void UploadEmployeeImage()
        {
            // An HttpException from UploadType or EnsureUnder is not caught here, so the request
            // ends with status 400 and files saved earlier in this loop stay on disk.
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["imageName"];
                string Ext = UploadType(System.IO.Path.GetExtension(fileName));
                string path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Employee/" + Request.Form["UniqueId"] + "/"), imageName + Ext);
                path = EnsureUnder("~/ProjectImages/Employee/", path);
                Request.Files[file].SaveAs(path);
            }

        }

        /// <summary>
        /// Only ensures ~/ProjectImages/Employee/{DocumentId}/ exists; nothing is removed, unlike
        /// the folder actions below that empty an existing folder.
        /// </summary>
        [HttpPost]
        public void RemoveExistingEmployeeDocumentFolder(ItemMasterModel ItemMasterModel)
        {
            string LocationFolder = Path.Combine(
                        Server.MapPath("~/ProjectImages/Employee/" + ItemMasterModel.DocumentId + "/"));
            LocationFolder = EnsureUnder("~/ProjectImages/Employee/", LocationFolder);
            if (!Directory.Exists(LocationFolder))
            {
                Directory.CreateDirectory(LocationFolder);
            }
        }

        /// <summary>
        /// Deletes one file, Employee/{DocumentId}/{DocumentName}. File.Delete does nothing when
        /// the file is absent but throws if its folder is missing, and with no catch here that
        /// becomes an error response.
        /// </summary>
        [HttpPost]
        public void RemoveExistingEmployeeDocument(ItemMasterModel ItemMasterModel)
        {
            string DocumentPath = Path.Combine(
                        Server.MapPath("~/ProjectImages/Employee/" + ItemMasterModel.DocumentId + "/" + ItemMasterModel.DocumentName));
            // DocumentName may contain subfolders or .. segments. The delete proceeds only if the
            // normalized path stays inside the Employee folder.
            DocumentPath = EnsureUnder("~/ProjectImages/Employee/", DocumentPath);

            System.IO.File.Delete(DocumentPath);
        }



        /// <summary>
        /// Leaves ~/ProjectImages/Documents/{EmpId}/ existing and empty: a missing folder is
        /// created, and an existing one is cleared, deleted and created again.
        /// </summary>
        [HttpPost]
        public void RemoveExistingDocumentImageFolder(PassportModel PassportModel)
        {
            string LocationFolder = Path.Combine(
                        Server.MapPath("~/ProjectImages/Documents/" + PassportModel.EmpId + "/"));
            LocationFolder = EnsureUnder("~/ProjectImages/Documents/", LocationFolder);
            if (!Directory.Exists(LocationFolder))
            {
                Directory.CreateDirectory(LocationFolder);
            }
            else
            {
                DirectoryInfo Folder = new DirectoryInfo(LocationFolder);
                // Directory.Delete without the recursive flag fails on a non-empty folder, so
                // EmptyFolder must run first. The folder is then recreated so later uploads have a
                // target.
                EmptyFolder(Folder);
                Directory.Delete(LocationFolder);
                Directory.CreateDirectory(LocationFolder);
            }
        }

        /// <summary>
        /// Applies the same reset to ~/ProjectImages/Products/{ItemId}/, which
        /// UploadProductMultiImage writes into when UniqueId matches ItemId.
        /// </summary>
        [HttpPost]
        public void RemoveExistingItemImageFolder(ItemMasterModel ItemMasterModel)
        {
            string LocationFolder = Path.Combine(
                        Server.MapPath("~/ProjectImages/Products/" + ItemMasterModel.ItemId + "/"));
            LocationFolder = EnsureUnder("~/ProjectImages/Products/", LocationFolder);
            if (!Directory.Exists(LocationFolder))
            {
                Directory.CreateDirectory(LocationFolder);
            }
            else
            {
                DirectoryInfo Folder = new DirectoryInfo(LocationFolder);
                EmptyFolder(Folder);
                Directory.Delete(LocationFolder);
                Directory.CreateDirectory(LocationFolder);
            }
        }

        /// <summary>
        /// Applies the same reset to ~/ProjectImages/DocumentUploads/{DocumentId}/, the folder
        /// UploadDocuments writes into for a matching UniqueId.
        /// </summary>
        [HttpPost]
        public void RemoveExistingUploadDocumentFolder(ItemMasterModel ItemMasterModel)
        {
            string LocationFolder = Path.Combine(
                        Server.MapPath("~/ProjectImages/DocumentUploads/" + ItemMasterModel.DocumentId + "/"));
            LocationFolder = EnsureUnder("~/ProjectImages/DocumentUploads/", LocationFolder);
            if (!Directory.Exists(LocationFolder))
            {
                Directory.CreateDirectory(LocationFolder);
            }
            else
            {
                DirectoryInfo Folder = new DirectoryInfo(LocationFolder);
                EmptyFolder(Folder);
                Directory.Delete(LocationFolder);
                Directory.CreateDirectory(LocationFolder);
            }
        }

        /// <summary>
        /// Maps the base virtual path and normalizes it and the candidate with GetFullPath,
        /// resolving . and .. segments. The candidate must begin with the base folder. The
        /// normalized path is returned, and callers use that result for saving or deleting.
        /// </summary>
        private string EnsureUnder(string baseVirtualPath, string path)
        {
            char sep = Path.DirectorySeparatorChar;
            // Giving both sides exactly one trailing separator makes the test match whole folder
            // names. With root ...\Products\, a path in ...\ProductsOld\ fails, while the root
            // folder itself passes.
            string root = Path.GetFullPath(Server.MapPath(baseVirtualPath)).TrimEnd(sep) + sep;
            string full = Path.GetFullPath(path);
            // The comparison ignores case, matching how Windows treats paths. A mismatch throws
            // HttpException with status 400 instead of returning.
            if (!(full.TrimEnd(sep) + sep).StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new HttpException(400, "Invalid path.");
            return full;
        }

        /// <summary>
        /// Accepts an extension only if Common.UploadTypes contains it, ignoring case, and returns
        /// it unchanged. Callers pass it with a leading dot, as Path.GetExtension yields. A file
        /// with no extension passes an empty string, which is accepted only if listed.
        /// </summary>
        private static string UploadType(string ext)
        {
            if (!Common.UploadTypes.Contains(ext, StringComparer.OrdinalIgnoreCase))
                throw new HttpException(400, "Invalid file type.");
            return ext;
        }

        /// <summary>
        /// Deletes contents depth first: the files in this folder, then each subfolder once its own
        /// contents are gone, so every DirectoryInfo.Delete call meets an empty folder. The folder
        /// passed in is kept.
        /// </summary>
        private void EmptyFolder(DirectoryInfo directory)
        {
            foreach (FileInfo file in directory.GetFiles()) file.Delete();
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                EmptyFolder(subDirectory); subDirectory.Delete();
            }
        }

        /// <summary>
        /// Saves each upload as ~/ProjectImages/Products/{UniqueId}/{ImageName}.png; the name
        /// always ends in .png and no extension check is made. The form key here is ImageName with
        /// a capital I.
        /// </summary>
        [HttpPost]
        public void UploadProductMultiImage()
        {
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["ImageName"];
                string path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Products/" + Request.Form["UniqueId"] + "/"),imageName+".png");
                path = EnsureUnder("~/ProjectImages/Products/", path);
                Request.Files[file].SaveAs(path);
            }

        }

        /// <summary>
        /// Saves directly into ~/ProjectImages/Documents/ as {imageName}.png, not into a
        /// per-employee subfolder such as the one RemoveExistingDocumentImageFolder resets.
        /// EnsureUnder still limits where imageName can point.
        /// </summary>
        [HttpPost]
        public void UploaddocumenttImage()
        {
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["imageName"];
                string path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Documents/"), imageName + ".png");
                path = EnsureUnder("~/ProjectImages/Documents/", path);
                Request.Files[file].SaveAs(path);
            }

        }

        /// <summary>
        /// Saves to ~/ProjectImages/DocumentUploads/{UniqueId}/{imageName}{ext}, with the uploaded
        /// file's extension checked by UploadType. The target folder must exist, for instance after
        /// RemoveExistingUploadDocumentFolder.
        /// </summary>
        [HttpPost]
        public void UploadDocuments()
        {
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["imageName"];
                string Ext = UploadType(System.IO.Path.GetExtension(fileName));
                string path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/DocumentUploads/"+ Request.Form["UniqueId"] + "/"), imageName + Ext);
                path = EnsureUnder("~/ProjectImages/DocumentUploads/", path);
                Request.Files[file].SaveAs(path);
            }

        }

        /// <summary>
        /// Saves each upload as ~/ProjectImages/Customer/{imageName}.png, so a repeated imageName
        /// replaces the earlier file.
        /// </summary>
        [HttpPost]
        public void UploadCustomerImage()
        {
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["imageName"];
                string path = System.IO.Path.Combine(Server.MapPath("~/ProjectImages/Customer/"), imageName + ".png");
                path = EnsureUnder("~/ProjectImages/Customer/", path);
                Request.Files[file].SaveAs(path);
            }

        }

        /// <summary>
        /// Always writes ~/app-assets/img/CompanyLogo.png, replacing the current logo; with several
        /// files, the last one written stays. The path is built only from constants and is not
        /// passed through EnsureUnder.
        /// </summary>
        [HttpPost]
        public void UploadCompanyLogo()
        {
            foreach (string file in Request.Files)
            {
                var fileName = System.IO.Path.GetFileName(Request.Files[file].FileName);
                string imageName = Request.Form["imageName"];
                string path = System.IO.Path.Combine(Server.MapPath("~/app-assets/img/"), "CompanyLogo.png");
                Request.Files[file].SaveAs(path);
            }

        }

        #endregion


        #region [Employee Division]

        /// <summary>
        /// Saves an employee division and returns the Status and EmployeeDivisionId rows from the
        /// model, in the same JSON envelope as the employee actions.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDivisionInsertandUpdate(EmployeeDivisionModel EmployeeDivisionModel)
        {
            var EmployeeDivisionM = new EmployeeDivisionModel();
            List<EmployeeDivisionModel> lstDM = new List<EmployeeDivisionModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = EmployeeDivisionM.EmployeeDivisionInsertandUpdate(EmployeeDivisionModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeDivisionModel DM = new EmployeeDivisionModel();
                    DM.Status = dr["Status"].ToString();
                    DM.EmployeeDivisionId = Convert.ToInt32(dr["EmployeeDivisionId"].ToString());
                    lstDM.Add(DM);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { json = lstDM, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { json = lstDM, success = true }, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// Lists employee divisions with id, name, code and description. A NULL EmployeeDivisionId
        /// fails the conversion and returns success false with the rows read so far.
        /// </summary>
        [HttpPost]
        public ActionResult EmployeeDivisionGetandGets(EmployeeDivisionModel EmployeeDivisionModel)
        {  
            var dv = new EmployeeDivisionModel();
            List<EmployeeDivisionModel> lstdv = new List<EmployeeDivisionModel>();
            try
            {
                DataSet ds = new DataSet();
                ds = dv.EmployeeDivisionGetandGets(EmployeeDivisionModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    EmployeeDivisionModel dvs = new EmployeeDivisionModel();
                    dvs.EmployeeDivisionId = Convert.ToInt32(dr["EmployeeDivisionId"].ToString());
                    dvs.EmployeeDivisionName = dr["EmployeeDivisionName"].ToString();
                    dvs.EmployeeDivisionCode = dr["EmployeeDivisionCode"].ToString();
                    dvs.EmployeeDivisionDescription = dr["EmployeeDivisionDescription"].ToString();
                    lstdv.Add(dvs);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new {json = lstdv, success = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new {json = lstdv, success = true }, JsonRequestBehavior.AllowGet);
        }



        #endregion

        #endregion
    }
}
