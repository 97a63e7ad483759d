/*
 * Saves or fetches master records (resources, user departments, custodians, currencies, salesmen,
 * branches, groups, subgroups, designations, units and customers) and returns them as JSON. Each
 * action makes a fresh model instance and calls that instance's method of the same name, passing
 * the posted model and the controller's dbName; the call returns a DataSet. The action then walks
 * the rows of the first table, copies selected columns into new model objects, and collects them
 * in a list. Every action except ResourceAutocomplete wraps that list with a success flag. On an
 * exception it writes the message and stack trace to the console and returns the rows copied so
 * far with success = false.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

using System.Web.Security;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;

using RENRALIN.Models;

#endregion

namespace RENRALIN.Controllers
{
    public partial class MasterController : Controller
    {
        #region RESOURCE

        /// <summary>
        /// Saves a resource through the model, then echoes back the Status text and the ResourceId
        /// for each returned row. ResourceId stays a string, so unlike the other save actions no
        /// numeric conversion can fail while the rows are copied.
        /// </summary>
        [HttpPost]
        public ActionResult ResourceInsertandUpdate(DepartmentModel DepartmentModel)
        {
            // This instance only receives the data call. The posted DepartmentModel is what
            // travels to the data layer as the argument, and this object's own fields are never
            // read.
            DepartmentModel DepartmentModel1 = new DepartmentModel();
            // The list is created before the try so that the catch block can still return the rows
            // copied before a failure.
            List<DepartmentModel> DepartmentModelList = new List<DepartmentModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DepartmentModel1.ResourceInsertandUpdate(DepartmentModel, dbName);

                // Only the first table of the DataSet is read, and any further tables are ignored.
                // A DataSet with no tables makes Tables[0] throw, and control goes to the catch
                // block.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DepartmentModel DepartmentModel2 = new DepartmentModel();
                    DepartmentModel2.Status = dr["Status"].ToString();
                    // Columns are looked up by name on each row. If the result set lacks a column,
                    // the indexer throws ArgumentException and the loop ends in the catch block.
                    DepartmentModel2.ResourceId = dr["ResourceId"].ToString();
                    DepartmentModelList.Add(DepartmentModel2);
                }
            }
            catch (Exception ex)
            {
                // On any exception, the response reports success = false.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The list returned here holds the rows copied before the exception. For example,
                // if the third row fails, the client receives two rows alongside success = false.
                return Json(new { DepartmentModelList = DepartmentModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Serialised as { DepartmentModelList: [...], success: true }. An empty first table
            // still gives success = true with an empty list, so the flag alone does not show that
            // anything was saved or found.
            return Json(new
            {

                DepartmentModelList = DepartmentModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Fetches resource rows and copies five columns into each DepartmentModel. ResourceCode
        /// goes into Code and AccountDescription into Description, so the JSON uses those property
        /// names, not the column names.
        /// </summary>
        [HttpPost]
        public ActionResult ResourceGetandGets(DepartmentModel DepartmentModel)
        {
            DepartmentModel DepartmentModel1 = new DepartmentModel();
            List<DepartmentModel> DepartmentModelList = new List<DepartmentModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DepartmentModel1.ResourceGetandGets(DepartmentModel, dbName);

                // Every field copied here is a string, and a DBNull column becomes an empty string
                // rather than an error. Failures therefore come from the data call itself or from
                // a missing table or column.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DepartmentModel DepartmentModel2 = new DepartmentModel();
                    DepartmentModel2.ResourceId = dr["ResourceId"].ToString();
                    DepartmentModel2.Code = dr["ResourceCode"].ToString();
                    DepartmentModel2.Account = dr["Account"].ToString();
                    DepartmentModel2.Description = dr["AccountDescription"].ToString();
                    DepartmentModel2.Notes = dr["Notes"].ToString();
                    DepartmentModelList.Add(DepartmentModel2);
                }
            }
            catch (Exception ex)
            {
                // Console output is the only record of the failure. The JSON carries no message,
                // just the flag and the partial list.
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { DepartmentModelList = DepartmentModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                DepartmentModelList = DepartmentModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the same five resource fields as ResourceGetandGets, but serialised as a bare
        /// JSON array with no wrapper object and no success flag.
        /// </summary>
        [HttpPost]
        public ActionResult ResourceAutocomplete(DepartmentModel DepartmentModel)
        {
            DepartmentModel DepartmentModel1 = new DepartmentModel();
            List<DepartmentModel> DepartmentModelList = new List<DepartmentModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DepartmentModel1.ResourceAutocomplete(DepartmentModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DepartmentModel DepartmentModel2 = new DepartmentModel();
                    DepartmentModel2.ResourceId = dr["ResourceId"].ToString();
                    DepartmentModel2.Code = dr["ResourceCode"].ToString();
                    DepartmentModel2.Account = dr["Account"].ToString();
                    DepartmentModel2.Description = dr["AccountDescription"].ToString();
                    DepartmentModel2.Notes = dr["Notes"].ToString();
                    DepartmentModelList.Add(DepartmentModel2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The exception is rethrown after logging instead of being turned into JSON, so it
                // propagates out of the action. Any rows already copied are discarded.
                throw;
            }

            // For example, two matching rows serialise as [{...},{...}], and no rows give an empty
            // array [].
            return Json(DepartmentModelList, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region USER DEPARTMENT

        /// <summary>
        /// Returns department-to-user assignments. DepartmentId is converted to an int, the
        /// UserName column is stored in User, and UserId is kept as a string.
        /// </summary>
        [HttpPost]
        public ActionResult UserDepartmentGetandGets(DepartmentModel DepartmentModel)
        {
            DepartmentModel DepartmentModel1 = new DepartmentModel();
            List<DepartmentModel> DepartmentModelList = new List<DepartmentModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DepartmentModel1.UserDepartmentGetandGets(DepartmentModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DepartmentModel DepartmentModel2 = new DepartmentModel();
                    // Convert.ToInt32 on the string form of a DBNull value receives an empty
                    // string and throws FormatException. Control then jumps to the catch block,
                    // and the response reports success = false.
                    DepartmentModel2.DepartmentId = Convert.ToInt32(dr["DepartmentId"].ToString());
                    DepartmentModel2.DepartmentName = dr["DepartmentName"].ToString();
                    DepartmentModel2.User = dr["UserName"].ToString();
                    DepartmentModel2.UserId = dr["UserId"].ToString();
                    DepartmentModelList.Add(DepartmentModel2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // For example, if the second row's DepartmentId is DBNull, the response carries
                // only the first row, with success = false.
                return Json(new { DepartmentModelList = DepartmentModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                DepartmentModelList = DepartmentModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Reuses DepartmentModel to carry custodian rows. EmpId goes into DepartmentId, Name into
        /// DepartmentName and EmpCode into Code, so the JSON presents employee data under
        /// department field names.
        /// </summary>
        [HttpPost]
        public ActionResult CustodianGetandGets(DepartmentModel DepartmentModel)
        {
            DepartmentModel DepartmentModel1 = new DepartmentModel();
            List<DepartmentModel> DepartmentModelList = new List<DepartmentModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DepartmentModel1.CustodianGetandGets(DepartmentModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DepartmentModel DepartmentModel2 = new DepartmentModel();
                    // A non-numeric or null EmpId ends the loop through the catch block, and the
                    // response reports success = false.
                    DepartmentModel2.DepartmentId = Convert.ToInt32(dr["EmpId"].ToString());
                    DepartmentModel2.DepartmentName = dr["Name"].ToString();
                    DepartmentModel2.Code = dr["EmpCode"].ToString();
                    DepartmentModelList.Add(DepartmentModel2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { DepartmentModelList = DepartmentModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                DepartmentModelList = DepartmentModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion


        #region CURRENCY

        /// <summary>
        /// Saves a currency and returns, per row, the Status text and the CurrencyId column
        /// converted into the Id property.
        /// </summary>
        [HttpPost]
        public ActionResult CurrencyInsertandUpdate(CurrencyModels CurrencyModels)
        {
            CurrencyModels CurrencyModels1 = new CurrencyModels();
            List<CurrencyModels> CurrencyModelsList = new List<CurrencyModels>();

            try
            {
                DataSet ds = new DataSet();
                ds = CurrencyModels1.CurrencyInsertandUpdate(CurrencyModels, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CurrencyModels CurrencyModels2 = new CurrencyModels();
                    CurrencyModels2.Status = dr["Status"].ToString();
                    // A DBNull CurrencyId turns into an empty string, and Convert.ToInt32 then
                    // throws FormatException. The response reports success = false even though the
                    // data call had already completed.
                    CurrencyModels2.Id = Convert.ToInt32(dr["CurrencyId"].ToString());
                    CurrencyModelsList.Add(CurrencyModels2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { CurrencyModelsList = CurrencyModelsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                CurrencyModelsList = CurrencyModelsList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns full currency rows. The rate is converted to a decimal, and the Id and
        /// BaseCurrency columns are converted to ints.
        /// </summary>
        [HttpPost]
        public ActionResult CurrencyGetandGets(CurrencyModels CurrencyModels)
        {
            CurrencyModels CurrencyModels1 = new CurrencyModels();
            List<CurrencyModels> CurrencyModelsList = new List<CurrencyModels>();

            try
            {
                DataSet ds = new DataSet();
                ds = CurrencyModels1.CurrencyGetandGets(CurrencyModels, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CurrencyModels CurrencyModels2 = new CurrencyModels();
                    CurrencyModels2.Id = Convert.ToInt32(dr["Id"].ToString());
                    CurrencyModels2.CurrencyCode = dr["CurrencyCode"].ToString();
                    CurrencyModels2.CurrencyName = dr["CurrencyName"].ToString();
                    // The value's ToString and Convert.ToDecimal both use the current culture, so
                    // a rate such as 3.75 round-trips through the string. A DBNull rate yields an
                    // empty string and throws FormatException, which ends the loop.
                    CurrencyModels2.CurrencyRate = Convert.ToDecimal(dr["CurrencyRate"].ToString());
                    CurrencyModels2.Remarks = dr["Remarks"].ToString();
                    // Reads the column named BaseCurrency, not BaseCurrencyId. A row with no base
                    // currency fails the whole response through the catch block.
                    CurrencyModels2.BaseCurrencyId = Convert.ToInt32(dr["BaseCurrency"].ToString());
                    CurrencyModelsList.Add(CurrencyModels2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { CurrencyModelsList = CurrencyModelsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                CurrencyModelsList = CurrencyModelsList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion


        #region SALESMAN

        /// <summary>
        /// Saves a salesman and returns the Status text with the SmId column stored in the Id
        /// property.
        /// </summary>
        [HttpPost]
        public ActionResult SalesmanInsertandUpdate(SalesModels SalesModels)
        {
            SalesModels SalesModels1 = new SalesModels();
            List<SalesModels> SalesModelsList = new List<SalesModels>();

            try
            {
                DataSet ds = new DataSet();
                ds = SalesModels1.SalesmanInsertandUpdate(SalesModels, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesModels SalesModels2 = new SalesModels();
                    SalesModels2.Status = dr["Status"].ToString();
                    // SmId must be numeric in every row. If it is not, the catch block returns the
                    // rows already read with success = false.
                    SalesModels2.Id = Convert.ToInt32(dr["SmId"].ToString());
                    SalesModelsList.Add(SalesModels2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { SalesModelsList = SalesModelsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                SalesModelsList = SalesModelsList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns full salesman rows. TargetAmount, Id and UserId must all be convertible, or the
        /// response reports success = false.
        /// </summary>
        [HttpPost]
        public ActionResult SalesmanGetandGets(SalesModels SalesModels)
        {
            SalesModels SalesModels1 = new SalesModels();
            List<SalesModels> SalesModelsList = new List<SalesModels>();

            try
            {
                DataSet ds = new DataSet();
                ds = SalesModels1.SalesmanGetandGets(SalesModels, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesModels SalesModels2 = new SalesModels();
                    SalesModels2.Id = Convert.ToInt32(dr["Id"].ToString());
                    SalesModels2.Code = dr["Code"].ToString();
                    SalesModels2.FirstName = dr["FirstName"].ToString();
                    SalesModels2.LastName = dr["LastName"].ToString();
                    // TargetAmount goes through the same culture-dependent string round trip as
                    // the currency rate. An empty or DBNull amount throws here.
                    SalesModels2.TargetAmount = Convert.ToDecimal(dr["TargetAmount"].ToString());
                    // Image is copied as the column's string form, and nothing here loads or
                    // checks its content.
                    SalesModels2.Image = dr["Image"].ToString();
                    SalesModels2.ContactNumber = dr["ContactNumber"].ToString();
                    SalesModels2.Address1 = dr["Address1"].ToString();
                    SalesModels2.Address2 = dr["Address2"].ToString();
                    // The column is looked up as address3. When no exact-case match exists,
                    // DataRow name lookup falls back to a case-insensitive match, so a column
                    // named Address3 also resolves.
                    SalesModels2.Address3 = dr["address3"].ToString();
                    // UserId is converted after all the other columns of the row. A bad UserId
                    // therefore discards this half-built row, because it is never added to the
                    // list.
                    SalesModels2.UserId = Convert.ToInt32(dr["UserId"].ToString());
                    SalesModelsList.Add(SalesModels2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { SalesModelsList = SalesModelsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                SalesModelsList = SalesModelsList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns only the salesman id and first name. The Id column is stored in SalesmanId, and
        /// the Id property is never assigned here.
        /// </summary>
        [HttpPost]
        public ActionResult UserSalesmanGetandGets(SalesModels SalesModels)
        {
            SalesModels SalesModels1 = new SalesModels();
            List<SalesModels> SalesModelsList = new List<SalesModels>();

            try
            {
                DataSet ds = new DataSet();
                ds = SalesModels1.UserSalesmanGetandGets(SalesModels, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SalesModels SalesModels2 = new SalesModels();
                    SalesModels2.SalesmanId = Convert.ToInt32(dr["Id"].ToString());
                    SalesModels2.FirstName = dr["FirstName"].ToString();
                    SalesModelsList.Add(SalesModels2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { SalesModelsList = SalesModelsList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                SalesModelsList = SalesModelsList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region BRANCH 

        /// <summary>
        /// Saves a branch and returns only the Status text per row. No id comes back, so no
        /// conversion can fail while the rows are copied.
        /// </summary>
        [HttpPost]
        public ActionResult BranchInsertandUpdate(BranchMaster BranchMaster)
        {
            BranchMaster BranchMaster1 = new BranchMaster();
            List<BranchMaster> BranchMasterList = new List<BranchMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = BranchMaster1.BranchInsertandUpdate(BranchMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    BranchMaster BranchMaster2 = new BranchMaster();
                    BranchMaster2.Status = dr["Status"].ToString();                    
                    BranchMasterList.Add(BranchMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { BranchMasterList = BranchMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                BranchMasterList = BranchMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the full branch record. BrnchId is the only converted value, so apart from a
        /// missing column it is the only field whose bad data can fail the loop.
        /// </summary>
        [HttpPost]
        public ActionResult BranchGetandGets(BranchMaster BranchMaster)
        {
            BranchMaster BranchMaster1 = new BranchMaster();
            List<BranchMaster> BranchMasterList = new List<BranchMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = BranchMaster1.BranchGetandGets(BranchMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    BranchMaster BranchMaster2 = new BranchMaster();
                    BranchMaster2.BrnchId = Convert.ToInt32(dr["BrnchId"].ToString());
                    BranchMaster2.BrnchName = dr["BrnchName"].ToString();
                    BranchMaster2.BrnchCode = dr["BrnchCode"].ToString();
                    BranchMaster2.BrnchDescription = dr["BrnchDescription"].ToString();
                    BranchMaster2.BrnchAddress1 = dr["BrnchAddress1"].ToString();
                    BranchMaster2.BrnchAddress2 = dr["BrnchAddress2"].ToString();
                    BranchMaster2.BrnchAddress3 = dr["BrnchAddress3"].ToString();
                    BranchMaster2.BrnchContactNo = dr["BrnchContactNo"].ToString();
                    BranchMaster2.BrnchMobileNo = dr["BrnchMobileNo"].ToString();
                    BranchMaster2.BrnchEmail = dr["BrnchEmail"].ToString();
                    BranchMasterList.Add(BranchMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { BranchMasterList = BranchMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                BranchMasterList = BranchMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion


        #region GROUP 

        /// <summary>
        /// Saves one group and returns Status with GrpId.
        /// </summary>
        [HttpPost]
        public ActionResult GroupInsertandUpdate(GroupMaster GroupMaster)
        {
            GroupMaster GroupMaster1 = new GroupMaster();
            List<GroupMaster> GroupMasterList = new List<GroupMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = GroupMaster1.GroupInsertandUpdate(GroupMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    GroupMaster GroupMaster2 = new GroupMaster();
                    GroupMaster2.Status = dr["Status"].ToString();
                    // After a save, a non-numeric or null GrpId sends control to the catch block.
                    // The client then sees success = false even though the data call has returned.
                    GroupMaster2.GrpId = Convert.ToInt32(dr["GrpId"].ToString());
                    GroupMasterList.Add(GroupMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { GroupMasterList = GroupMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                GroupMasterList = GroupMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns group rows, with Format and Prefix copied as plain strings. GrpId is the only
        /// converted column.
        /// </summary>
        [HttpPost]
        public ActionResult GroupGetandGets(GroupMaster GroupMaster)
        {

            GroupMaster GroupMaster1 = new GroupMaster();
            List<GroupMaster> GroupMasterList = new List<GroupMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = GroupMaster1.GroupGetandGets(GroupMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    GroupMaster GroupMaster2 = new GroupMaster();
                    GroupMaster2.GrpId = Convert.ToInt32(dr["GrpId"].ToString());
                    GroupMaster2.GrpName = dr["GrpName"].ToString();
                    GroupMaster2.GrpCode = dr["GrpCode"].ToString();
                    GroupMaster2.GrpDescription = dr["GrpDescription"].ToString();
                    GroupMaster2.Format = dr["Format"].ToString();
                    GroupMaster2.Prefix = dr["Prefix"].ToString();
                    GroupMasterList.Add(GroupMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { GroupMasterList = GroupMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                GroupMasterList = GroupMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Reads the GroupId and GroupName columns and maps them onto the GrpId and GrpName
        /// properties. Its JSON matches GroupGetandGets for those two fields, and the other group
        /// properties are never assigned.
        /// </summary>
        [HttpPost]
        public ActionResult AutomobileGroupGetandGets(GroupMaster GroupMaster)
        {

            GroupMaster GroupMaster1 = new GroupMaster();
            List<GroupMaster> GroupMasterList = new List<GroupMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = GroupMaster1.AutomobileGroupGetandGets(GroupMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    GroupMaster GroupMaster2 = new GroupMaster();
                    GroupMaster2.GrpId = Convert.ToInt32(dr["GroupId"].ToString());
                    GroupMaster2.GrpName = dr["GroupName"].ToString();                    
                    GroupMasterList.Add(GroupMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { GroupMasterList = GroupMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                GroupMasterList = GroupMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region SUB GROUP

        /// <summary>
        /// Saves one subgroup and returns Status with SbgrpId and its GroupId.
        /// </summary>
        [HttpPost]
        public ActionResult SubGroupInsertandUpdate(SubGroupMaster SubGroupMaster)
        {
            SubGroupMaster SubGroupMaster1 = new SubGroupMaster();
            List<SubGroupMaster> SubGroupMasterList = new List<SubGroupMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = SubGroupMaster1.SubGroupInsertandUpdate(SubGroupMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SubGroupMaster SubGroupMaster2 = new SubGroupMaster();
                    SubGroupMaster2.Status = dr["Status"].ToString();
                    // Both ids must convert for every row. A row whose SbgrpId or GroupId is
                    // DBNull ends the loop with success = false.
                    SubGroupMaster2.SbgrpId = Convert.ToInt32(dr["SbgrpId"].ToString());
                    SubGroupMaster2.GroupId = Convert.ToInt32(dr["GroupId"].ToString());
                    SubGroupMasterList.Add(SubGroupMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { SubGroupMasterList = SubGroupMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                SubGroupMasterList = SubGroupMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns subgroups with their parent GroupId and the group's name. GrpName is stored in
        /// the GrpNames property, so the JSON key is GrpNames.
        /// </summary>
        [HttpPost]
        public ActionResult SubGroupGetandGets(SubGroupMaster SubGroupMaster)
        {
            SubGroupMaster SubGroupMaster1 = new SubGroupMaster();
            List<SubGroupMaster> SubGroupMasterList = new List<SubGroupMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = SubGroupMaster1.SubGroupGetandGets(SubGroupMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SubGroupMaster SubGroupMaster2 = new SubGroupMaster();
                    SubGroupMaster2.SbgrpId = Convert.ToInt32(dr["SbgrpId"].ToString());
                    SubGroupMaster2.GroupId = Convert.ToInt32(dr["GroupId"].ToString());
                    SubGroupMaster2.GrpNames = dr["GrpName"].ToString();
                    SubGroupMaster2.SbgrpName = dr["SbgrpName"].ToString();
                    SubGroupMaster2.SbgrpDescription = dr["SbgrpDescription"].ToString();
                    SubGroupMasterList.Add(SubGroupMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { SubGroupMasterList = SubGroupMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                SubGroupMasterList = SubGroupMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region DESIGNATION
        /// <summary>
        /// Saves a designation and returns the Status text with DesignationId for each returned
        /// row.
        /// </summary>
        [HttpPost]
        public ActionResult DesignationInsertandUpdate(DesignationModel DesignationModel)
        {
            DesignationModel DesignationModel1 = new DesignationModel();
            List<DesignationModel> DesignationModelList = new List<DesignationModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DesignationModel1.DesignationInsertandUpdate(DesignationModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DesignationModel DesignationModel2 = new DesignationModel();
                    DesignationModel2.Status = dr["Status"].ToString();
                    // DesignationId must be numeric. A DBNull id after the save yields success =
                    // false, together with any rows copied before it.
                    DesignationModel2.DesignationId = Convert.ToInt32(dr["DesignationId"].ToString());
                    DesignationModelList.Add(DesignationModel2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { DesignationModelList = DesignationModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                DesignationModelList = DesignationModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns designation id, code and description. A non-numeric DesignationId makes the
        /// response report success = false.
        /// </summary>
        [HttpPost]
        public ActionResult DesignationGetandGets(DesignationModel DesignationModel)
        {
            DesignationModel DesignationModel1 = new DesignationModel();
            List<DesignationModel> DesignationModelList = new List<DesignationModel>();

            try
            {
                DataSet ds = new DataSet();
                ds = DesignationModel1.DesignationGetandGets(DesignationModel, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DesignationModel DesignationModel2 = new DesignationModel();
                    DesignationModel2.DesignationId = Convert.ToInt32(dr["DesignationId"].ToString());
                    DesignationModel2.DesignationCode = dr["DesignationCode"].ToString();
                    DesignationModel2.DesignationDescription = dr["DesignationDescription"].ToString();
                    DesignationModelList.Add(DesignationModel2);                    
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { DesignationModelList = DesignationModelList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                DesignationModelList = DesignationModelList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region UNIT
        /// <summary>
        /// Saves a unit and returns the Status text with UnitId for each returned row.
        /// </summary>
        [HttpPost]
        public ActionResult UnitInsertandUpdate(UnitMaster UnitMaster)
        {
            UnitMaster UnitMaster1 = new UnitMaster();
            List<UnitMaster> UnitMasterList = new List<UnitMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = UnitMaster1.UnitInsertandUpdate(UnitMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    UnitMaster UnitMaster2 = new UnitMaster();
                    UnitMaster2.Status = dr["Status"].ToString();
                    // A UnitId that is empty or not an integer throws FormatException here, and
                    // control goes to the catch block.
                    UnitMaster2.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    UnitMasterList.Add(UnitMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { UnitMasterList = UnitMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                UnitMasterList = UnitMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the unit id, name and description. UnitId is the only converted value, and the
        /// name and description pass through as strings.
        /// </summary>
        [HttpPost]
        public ActionResult UnitGetandGets(UnitMaster UnitMaster)
        {
            UnitMaster UnitMaster1 = new UnitMaster();
            List<UnitMaster> UnitMasterList = new List<UnitMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = UnitMaster1.UnitGetandGets(UnitMaster, dbName);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    UnitMaster UnitMaster2 = new UnitMaster();
                    UnitMaster2.UnitId = Convert.ToInt32(dr["UnitId"].ToString());
                    UnitMaster2.UnitName = dr["UnitName"].ToString();
                    UnitMaster2.UnitDescription = dr["UnitDescription"].ToString();
                    UnitMasterList.Add(UnitMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { UnitMasterList = UnitMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            return Json(new
            {

                UnitMasterList = UnitMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region CUSTOMER MASTER

        /// <summary>
        /// Saves a customer and returns the Status text with CustId for each returned row.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerInsertandUpdate(CustomerMaster CustomerMaster)
        {
            CustomerMaster CustomerMaster1 = new CustomerMaster();
            List<CustomerMaster> CustomerMasterList = new List<CustomerMaster>();

            try
            {
                DataSet ds = new DataSet();
                ds = CustomerMaster1.CustomerInsertandUpdate(CustomerMaster, dbName);


                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    CustomerMaster CustomerMaster2 = new CustomerMaster();
                    CustomerMaster2.Status = dr["Status"].ToString();
                    // CustId must convert to an int in every row. A failure returns the rows
                    // copied so far with success = false.
                    CustomerMaster2.CustId = Convert.ToInt32(dr["CustId"].ToString());
                    CustomerMasterList.Add(CustomerMaster2);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { CustomerMasterList = CustomerMasterList, success = false }, JsonRequestBehavior.AllowGet);
            }

            // Every action except ResourceAutocomplete names its list key after its model type, as
            // with CustomerMasterList here. Clients must read a different property for each
            // endpoint.
            return Json(new
            {

                CustomerMasterList = CustomerMasterList,
                success = true
            }, JsonRequestBehavior.AllowGet);

        }


        #endregion
    }
}
