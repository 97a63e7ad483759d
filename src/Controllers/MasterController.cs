/*
 * Serves the master-data screens: parameterless GET actions return views, and the rest take a
 * model bound from the request. Each data action hands that model, with the class's dbName, to a
 * same-named method on a fresh model instance, then maps the first table of the returned DataSet
 * into a list of models. Save actions for links, drivers, area groups, areas, locations and
 * character groups read back a Status column, and most also read the row key. Most actions wrap
 * the list as { data, status } and report failure through status false. The dashboard actions
 * instead rethrow errors and return the bare list with a raised MaxJsonLength.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;


using RENRALIN.Models;
using System.Data;

using System.Net.Mail;

using System.Data.SqlClient;
using System.Threading.Tasks;


namespace RENRALIN.Controllers
{
    /// <summary>
    /// actions for master records like employee, customer, supplier and bank
    /// </summary>
    public partial class MasterController : Controller
    {

        #region "Page Views"
        /// <summary>
        /// Each action in this region returns the view that matches its name and passes no model,
        /// so no database data reaches the page through these calls.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult SalesManDashBoard()
        {
            return View();
        }
        public ActionResult SalesCustMapping()
        {
            return View();
        }
        public ActionResult NewItemImport()
        {
            return View();
        }
        public ActionResult ecommerce()
        {
            return View();
        }
        public ActionResult DocumentUploads()
        {
            return View();
        }
        public ActionResult UsedcarsDashBoard()
        {
            return View();
        }
        public ActionResult Area()
        {
            return View();
        }

        public ActionResult AccountHead()
        {
            return View();
        }
        public ActionResult AccountHead_twolevel()
        {
            return View();
        }
        public ActionResult ProjectJob()
        {
            return View();
        }
        public ActionResult Reminder()
        {
            return View();
        }
        public ActionResult Task()
        {
            return View();
        }
        public ActionResult Vehicle()

        {
            return View();
        }

        public ActionResult Tax()

        {
            return View();
        }
        public ActionResult CustomerSupplierLinking()
        {
            return View();
        }
        /// <summary>
        /// MVC sends a POST for CustomerSupplierLinking to this overload rather than the
        /// parameterless one, because an action with a method-selector attribute wins over one
        /// without. A GET can only reach the view overload.
        /// </summary>
        [HttpPost]
        public ActionResult CustomerSupplierLinking(CustomerMaster CustomerMaster)
        {
            // This instance only serves as the receiver for the data call. The bound argument
            // CustomerMaster carries the request values.
            CustomerMaster _CustomerMaster = new CustomerMaster();
            List<CustomerMaster> _lstCustomerMaster = new List<CustomerMaster>();
            try
            {
                DataSet _dsCustomerMaster = new DataSet();
                _dsCustomerMaster = _CustomerMaster.CustomerSupplierLinking(CustomerMaster, dbName);
                // Only the first result table is read. If the DataSet has no tables, Tables[0]
                // throws and the catch answers with status false. An empty table gives an empty
                // list with status true.
                foreach (DataRow _DataRow in _dsCustomerMaster.Tables[0].Rows)
                {
                    CustomerMaster objCustomerMaster = new CustomerMaster();
                    objCustomerMaster.Status = _DataRow["Status"].ToString();
                    _lstCustomerMaster.Add(objCustomerMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // The list returned on failure holds the rows mapped before the exception, so a
                // client must check status before using data. If the first row fails, the list is
                // empty.
                return Json(new { data = _lstCustomerMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            // AllowGet matters only for GET requests, so it has no effect on this POST-only
            // action.
            return Json(new { data = _lstCustomerMaster, status = true }, JsonRequestBehavior.AllowGet);
        }




        [HttpPost]
        public ActionResult CustomerSupplierLinkingUpdate(CustomerMaster CustomerMaster)
        {
            CustomerMaster _CustomerMaster = new CustomerMaster();
            List<CustomerMaster> _lstCustomerMaster = new List<CustomerMaster>();
            try
            {
                DataSet _dsCustomerMaster = new DataSet();
                // This has the same shape as the linking insert above but calls the update method.
                // The result is again read only for its Status column.
                _dsCustomerMaster = _CustomerMaster.CustomerSupplierLinkingUpdate(CustomerMaster, dbName);
                foreach (DataRow _DataRow in _dsCustomerMaster.Tables[0].Rows)
                {
                    CustomerMaster objCustomerMaster = new CustomerMaster();
                    objCustomerMaster.Status = _DataRow["Status"].ToString();
                    _lstCustomerMaster.Add(objCustomerMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstCustomerMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstCustomerMaster, status = true }, JsonRequestBehavior.AllowGet);
        }



        /// <summary>
        /// Without [HttpPost] this action also answers GET, so the JSON is built with AllowGet.
        /// Under the default DenyGet, MVC refuses to return JSON to a GET request.
        /// </summary>
        public ActionResult JobEstimateGets(ProjectJobModel ProjectJobModel)
        {
            ProjectJobModel _ProjectJobModel = new ProjectJobModel();
            List<ProjectJobModel> _lstProjectJobModel = new List<ProjectJobModel>();
            try
            {
                DataSet _dsProjectJobModel = new DataSet();
                _dsProjectJobModel = _ProjectJobModel.JobEstimateGets(ProjectJobModel, dbName);
                foreach (DataRow _DataRow in _dsProjectJobModel.Tables[0].Rows)
                {
                    ProjectJobModel objProjectJobModel = new ProjectJobModel();
                    // All five numeric fields must be non-null in every row. A null in any throws,
                    // and the rows from that one on are dropped.
                    objProjectJobModel.ProjectJobId = Convert.ToInt32(_DataRow["ProjectJobId"].ToString());
                    objProjectJobModel.JobCode = _DataRow["JobCode"].ToString();
                    objProjectJobModel.Description = _DataRow["Description"].ToString();
                    // The controller copies these decimals as they are and computes none of them.
                    // For example, ProjectValue 1000, LessInvoiced 400 and BalanceInvoice 600
                    // reach the client unchanged, and nothing checks that they add up.
                    objProjectJobModel.EstAmount = Convert.ToDecimal(_DataRow["EstAmount"].ToString());
                    objProjectJobModel.ProjectValue = Convert.ToDecimal(_DataRow["ProjectValue"].ToString());
                    objProjectJobModel.LessInvoiced = Convert.ToDecimal(_DataRow["LessInvoiced"].ToString());
                    objProjectJobModel.BalanceInvoice = Convert.ToDecimal(_DataRow["BalanceInvoice"].ToString());
                    _lstProjectJobModel.Add(objProjectJobModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstProjectJobModel, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstProjectJobModel, status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Like JobEstimateGets, this action is also reachable by GET. Each row pairs one customer
        /// with one supplier: names and codes are copied as text, and five id columns are parsed as
        /// integers.
        /// </summary>
        public ActionResult CustomerSupplierLinkingGetandGets(CustomerMaster CustomerMaster)
        {
            CustomerMaster _CustomerMaster = new CustomerMaster();
            List<CustomerMaster> _lstCustomerMaster = new List<CustomerMaster>();
            try
            {
                DataSet _dsCustomerMaster = new DataSet();
                _dsCustomerMaster = _CustomerMaster.CustomerSupplierLinkingGetandGets(CustomerMaster, dbName);
                foreach (DataRow _DataRow in _dsCustomerMaster.Tables[0].Rows)
                {
                    CustomerMaster objCustomerMaster = new CustomerMaster();
                    objCustomerMaster.SupplierName = _DataRow["SUPPLIER"].ToString();
                    objCustomerMaster.CustName = _DataRow["CUSTOMER"].ToString();
                    objCustomerMaster.Custcode = _DataRow["CUSTCODE"].ToString();
                    objCustomerMaster.SupplierCode = _DataRow["SUPCODE"].ToString();
                    // LinkCode holds the CustSupLink_Id key of the link row, which identifies the
                    // pairing itself rather than either party.
                    objCustomerMaster.LinkCode = Convert.ToInt32(_DataRow["CustSupLink_Id"].ToString());
                    // CUSTID and IDCUST are separate columns mapped to separate properties, CustId
                    // and IDCUST. The same holds for SUPPID and IDSUPP, so the client receives all
                    // four ids.
                    objCustomerMaster.CustId = Convert.ToInt32(_DataRow["CUSTID"].ToString());
                    objCustomerMaster.supplierid = Convert.ToInt32(_DataRow["SUPPID"].ToString());
                    objCustomerMaster.IDCUST = Convert.ToInt32(_DataRow["IDCUST"].ToString());
                    objCustomerMaster.IDSUPP = Convert.ToInt32(_DataRow["IDSUPP"].ToString());
                    _lstCustomerMaster.Add(objCustomerMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A null in any of the five id columns throws. The response then carries the pairs
                // mapped before that row, with status false.
                return Json(new { data = _lstCustomerMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstCustomerMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult VoucherType()
        {
            return View();
        }
        public ActionResult MultiPrice()
        {
            return View();
        }
        public ActionResult ProjectJobDashboard()
        {
            return View();
        }

        public ActionResult AreaGroup()
        {
            return View();
        }
        public ActionResult Department()
        {
            return View();
        }
        public ActionResult Product()
        {
            return View();
        }
        public ActionResult Location()
        {
            return View();
        }
        public ActionResult EmployeeDivision()
        {
            return View();
        }
        public ActionResult InsuranceCompany()
        {
            return View();
        }
        public ActionResult CostCenter()
        {
            return View();
        }
        public ActionResult Category()
        {
            return View();
        }
        public ActionResult SubCategory()
        {
            return View();
        }
        public ActionResult Employee()
        {
            return View();
        }
        public ActionResult Designation()
        {
            return View();
        }
        public ActionResult Employee2()
        {
            return View();
        }
        public ActionResult Passport()
        {
            return View();
        }
        public ActionResult Bank()
        {
            return View();
        }
        public ActionResult SalesMan()
        {
            return View();
        }
        public ActionResult Currency()
        {
            return View();
        }
        public ActionResult Branch()
        {
            return View();
        }
        public ActionResult ToolMaster()
        {
            return View();
        }
        public ActionResult GroupMaster()
        {
            return View();
        }
        public ActionResult SubGroupMaster()
        {
            return View();
        }
        public ActionResult Supplier()
        {
            return View();
        }
        public ActionResult GarageMaster()
        {
            return View();
        }
        public ActionResult CustomerMaster()
        {
            return View();
        }
        public ActionResult Unit()
        {
            return View();
        }
        public ActionResult PayrollDashboard()
        {
            return View();
        }
        public ActionResult ItemMaster(string from)
        {
            return View();
        }
        public ActionResult UsedCarsItemMaster(string from)
        {
            return View();
        }
        public ActionResult ItemMasterScrap(string from)
        {
            return View();
        }
        public ActionResult Users()
        {
            return View();
        }
        public ActionResult Voucher()
        {
            return View();
        }
        public ActionResult Terms()
        {
            return View();
        }
        public ActionResult LogReport()
        {
            return View();
        }
        public ActionResult ItemAccessories()
        {
            return View();
        }
        public ActionResult DriverMaster()
        {
            return View();
        }
        public ActionResult EmployeeDashboard()
        {
            return View();
        }
        public ActionResult UserDashboard()
        {
            return View();
        }
        public ActionResult ItemSupplier()
        {
            return View();
        }

        #endregion

        #region "DashBoard"


        /// <summary>
        /// gets the our projects summary
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetourprojectsGets(ItemMasterModel ItemMasterModel)
        {
            // Unlike the status-wrapped actions, the dashboard actions rethrow after logging. A
            // failure therefore reaches the client as an error response, not as a status flag.
            ItemMasterModel _ItemMasterModel = new ItemMasterModel();
            List<ItemMasterModel> _lstItemMasterModel = new List<ItemMasterModel>();
            try
            {
                DataSet _dsItemMasterModel = new DataSet();
                _dsItemMasterModel = _ItemMasterModel.GetourprojectsGets(ItemMasterModel, dbName);
                foreach (DataRow _DataRow in _dsItemMasterModel.Tables[0].Rows)
                {
                    ItemMasterModel objItemMasterModel = new ItemMasterModel();
                    // The three summary columns land in properties named for other uses. Completed
                    // goes to PendingName, Pending to PendingQty and upcomming to DocTypeId, and
                    // the JSON keys are those property names.
                    objItemMasterModel.PendingName = _DataRow["Completed"].ToString();
                    // A DBNull cell becomes an empty string through ToString, and Convert.ToInt32
                    // of an empty string throws a FormatException. The catch below then ends the
                    // loop and fails the request, so no partial list is returned.
                    objItemMasterModel.PendingQty = Convert.ToInt32(_DataRow["Pending"].ToString());
                    objItemMasterModel.DocTypeId = Convert.ToInt32(_DataRow["upcomming"].ToString());
                    _lstItemMasterModel.Add(objItemMasterModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // A bare throw keeps the original stack trace while still ending the request with
                // the exception.
                throw;

            }
            // A JsonResult built directly keeps the default JsonRequestBehavior, which denies GET.
            // The [HttpPost] attribute means only POST requests arrive here.
            JsonResult result = new JsonResult();
            result.Data = _lstItemMasterModel;
            // This raises the serializer's cap on output length above its default, so a long list
            // serializes instead of failing with a length error.
            result.MaxJsonLength = 86753090;
            return result;
        }

        /// <summary>
        /// gets the our projects list
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetourprojectsList(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel _ItemMasterModel = new ItemMasterModel();
            List<ItemMasterModel> _lstItemMasterModel = new List<ItemMasterModel>();
            try
            {
                DataSet _dsItemMasterModel = new DataSet();
                // These values pass through ToString. If the columns hold dates, they reach the
                // client as text formatted by the server's current culture, not as JSON dates.
                _dsItemMasterModel = _ItemMasterModel.GetourprojectsList(ItemMasterModel, dbName);
                foreach (DataRow _DataRow in _dsItemMasterModel.Tables[0].Rows)
                {
                    ItemMasterModel objItemMasterModel = new ItemMasterModel();
                    objItemMasterModel.ProjectName = _DataRow["ProjectName"].ToString();
                    objItemMasterModel.StartDate = _DataRow["StartDate"].ToString();
                    objItemMasterModel.EndDate = _DataRow["EndDate"].ToString();
                    objItemMasterModel.Status = _DataRow["ProjectStatus"].ToString();
                    _lstItemMasterModel.Add(objItemMasterModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;

            }
            JsonResult result = new JsonResult();
            // Like the other dashboard actions, this returns the bare list, not a { data, status }
            // wrapper, so the script must read the array at the top level.
            result.Data = _lstItemMasterModel;
            result.MaxJsonLength = 86753090;
            return result;
        }


        /// <summary>
        /// this action result is for the PDC and to-do reminder
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PDCandToDoReminder(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel _ItemMasterModel = new ItemMasterModel();
            List<ItemMasterModel> _lstItemMasterModel = new List<ItemMasterModel>();
            try
            {
                DataSet _dsPDCandToDoReminder = new DataSet();
                _dsPDCandToDoReminder = _ItemMasterModel.PDCandToDoReminder(ItemMasterModel, dbName);
                foreach (DataRow _DataRow in _dsPDCandToDoReminder.Tables[0].Rows)
                {
                    ItemMasterModel objItemMasterModel = new ItemMasterModel();
                    // TotalPendingNo goes to PendingQty and TypeId goes to DocTypeId.
                    // GetourprojectsGets fills these same properties from other columns, so both
                    // dashboard summaries share one JSON shape.
                    objItemMasterModel.PendingName = _DataRow["PendingName"].ToString();
                    // If TotalPendingNo or TypeId is null, the conversion throws and the request
                    // fails.
                    objItemMasterModel.PendingQty = Convert.ToInt32(_DataRow["TotalPendingNo"].ToString());
                    objItemMasterModel.DocTypeId = Convert.ToInt32(_DataRow["TypeId"].ToString());
                    _lstItemMasterModel.Add(objItemMasterModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;

            }
            JsonResult result = new JsonResult();
            result.Data = _lstItemMasterModel;
            result.MaxJsonLength = 86753090;
            return result;
        }

        /// <summary>
        /// this action result is for the PDC and to-do reminder detailed view
        /// </summary>
        /// <param name="ItemMasterModel"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PDCTODOReminderDetailed(ItemMasterModel ItemMasterModel)
        {
            ItemMasterModel _ItemMasterModel = new ItemMasterModel();
            List<ItemMasterModel> _lstItemMasterModel = new List<ItemMasterModel>();
            try
            {
                DataSet _dsPDCandToDoReminder = new DataSet();
                // Each row becomes one detailed reminder line. Here the TypeId column goes to
                // DocumentId, while the summary action puts the same column into DocTypeId.
                _dsPDCandToDoReminder = _ItemMasterModel.PDCTODOReminderDetailed(ItemMasterModel, dbName);
                foreach (DataRow _DataRow in _dsPDCandToDoReminder.Tables[0].Rows)
                {
                    ItemMasterModel objItemMasterModel = new ItemMasterModel();
                    objItemMasterModel.Number = _DataRow["Number"].ToString();
                    // Date is sent as text from ToString. If the column holds a date, it is
                    // formatted by the server's current culture.
                    objItemMasterModel.Date = _DataRow["Date"].ToString();
                    objItemMasterModel.Bank = _DataRow["Bank"].ToString();
                    // Convert.ToDecimal on a string parses with the server's current culture. A
                    // value already turned to text by ToString round-trips in the same culture,
                    // but a null Amount throws and fails the request.
                    objItemMasterModel.Amount = Convert.ToDecimal(_DataRow["Amount"].ToString());
                    objItemMasterModel.Name = _DataRow["Name"].ToString();
                    objItemMasterModel.TypeName = _DataRow["TypeName"].ToString();
                    objItemMasterModel.DocumentId = Convert.ToInt32(_DataRow["TypeId"].ToString());
                    _lstItemMasterModel.Add(objItemMasterModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                throw;

            }
            JsonResult result = new JsonResult();
            result.Data = _lstItemMasterModel;
            result.MaxJsonLength = 86753090;
            return result;
        }
        #endregion

        /// <summary>
        /// this action result is for CharGroupCreation
        /// </summary>
        /// <param name="AreaMaster"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult CharGroupCreation(List<AreaMaster> AreaMaster)
        {
            RENRALIN.Models.AreaMaster _AreaMaster = new RENRALIN.Models.AreaMaster();
            DataSet _dsAreaMaster = new DataSet();
            DataTable grpTable = new DataTable();
            List<RENRALIN.Models.AreaMaster> _lstAreaMaster = new List<RENRALIN.Models.AreaMaster>();
            try
            {
                // The column order UserID, GroupName, Flag must match the values added below,
                // because Rows.Add with an object array fills columns by position.
                grpTable = Common.CreateTable(new string[] { "UserID", "GroupName", "Flag" });
                // A null list from model binding makes this foreach throw. The catch then returns
                // an empty list with status false. An empty list sends a table with no rows.
                foreach (RENRALIN.Models.AreaMaster _AreaMasters in AreaMaster)
                {
                    // Each list entry becomes one row, in list order, and DelFlag goes into the
                    // Flag column. For example, two entries give a two-row table.
                    grpTable.Rows.Add(new Object[]
                {_AreaMasters.UserId,_AreaMasters.GroupName,_AreaMasters.DelFlag
                });
                }

                // The whole table goes to the model in a single call, so the controller makes one
                // data call for all groups instead of one per group.
                _dsAreaMaster = _AreaMaster.CharGroupCreation(grpTable, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    RENRALIN.Models.AreaMaster objAreaMaster = new RENRALIN.Models.AreaMaster();
                    // One Status text is collected per result row and passed on without being
                    // checked.
                    objAreaMaster.Status = _DataRow["Status"].ToString();
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            // Status true here means only that no exception was thrown. What the save did is told
            // by the Status texts inside data.
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }
        #region "Driver Master"

        /// <summary>
        /// this action result is for Users Getand Getschat
        /// </summary>
        [HttpPost]
        public ActionResult UsersGetandGetschat(UsersModel UsersModel)
        {
            UsersModel _UsersModel = new UsersModel();
            List<UsersModel> _lstUsersModel = new List<UsersModel>();
            try
            {
                DataSet _dsUsersModel = new DataSet();
                _dsUsersModel = _UsersModel.UsersGetandGetschat(UsersModel, dbName);
                foreach (DataRow _DataRow in _dsUsersModel.Tables[0].Rows)
                {
                    UsersModel objUsersModel = new UsersModel();
                    // UserId is parsed as an integer, so a null UserId throws. The response then
                    // carries the users mapped so far, with status false.
                    objUsersModel.UserId = Convert.ToInt32(_DataRow["UserId"].ToString());
                    objUsersModel.Name = _DataRow["Name"].ToString();
                    // UserRole is filled from the row's status column, so the client reads that
                    // value under the key UserRole.
                    objUsersModel.UserRole = _DataRow["status"].ToString();
                    _lstUsersModel.Add(objUsersModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstUsersModel, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstUsersModel, status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// this action result is for inserting and updating the driver master
        /// </summary>
        /// <param name="AreaMaster"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DriverMasterInsertandUpdate(AreaMaster AreaMaster)
        {
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.DriverMasterInsertandUpdate(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    objAreaMaster.Status = _DataRow["Status"].ToString();
                    // DriverId is returned alongside Status. A null DriverId throws, and the
                    // response carries the rows mapped so far with status false.
                    objAreaMaster.DriverId = Convert.ToInt32(_DataRow["DriverId"].ToString());
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// this action result is for getting the drivers
        /// </summary>
        /// <param name="AreaMaster"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult DrivereGetsandGets(AreaMaster AreaMaster)
        {
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.DrivereGetsandGets(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    // Only DriverId is parsed here. The other four fields are copied as text, so a
                    // null in them becomes an empty string rather than an error.
                    objAreaMaster.DriverId = Convert.ToInt32(_DataRow["DriverId"].ToString());
                    objAreaMaster.DriverName = _DataRow["DriverName"].ToString();
                    objAreaMaster.Address = _DataRow["Address"].ToString();
                    objAreaMaster.PhoneNumber = _DataRow["PhoneNumber"].ToString();
                    objAreaMaster.LicenceNumber = _DataRow["LicenceNumber"].ToString();
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region User Login
        /// <summary>
        /// this action result is to get the User login history
        /// </summary>
        /// <param name="UserLogin"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UserLoginHistoryGet(UserLogin UserLogin)
        {
            UserLogin _UserLogin = new UserLogin();
            List<UserLogin> _lstUserLogin = new List<UserLogin>();
            try
            {
                DataSet _dsUserLogin = new DataSet();
                _dsUserLogin = _UserLogin.UserLoginHistoryGet(UserLogin, dbName);
                foreach (DataRow _DataRow in _dsUserLogin.Tables[0].Rows)
                {
                    UserLogin objUserLogin = new UserLogin();
                    // UserId stays a string here, unlike UsersModel.UserId, so it passes through
                    // without parsing and cannot fail the request.
                    objUserLogin.UserId = _DataRow["UserId"].ToString();
                    objUserLogin.EmpName = _DataRow["Name"].ToString();
                    objUserLogin.EmpCode = _DataRow["EmpCode"].ToString();
                    // Date and time values are copied as text through ToString, so their format
                    // depends on the server culture if the columns hold dates or times.
                    objUserLogin.AtendanceDate = _DataRow["AtendanceDate"].ToString();
                    objUserLogin.InTime = _DataRow["InTime"].ToString();
                    objUserLogin.OutTime = _DataRow["OutTime"].ToString();
                    objUserLogin.TotalWorkHrs = _DataRow["TotalWorkingHrs"].ToString();

                    _lstUserLogin.Add(objUserLogin);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstUserLogin, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstUserLogin, status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// this action result is for UserLoginDetails
        /// </summary>
        [HttpPost]
        public ActionResult UserLoginDetailsGet(UserLogin UserLogin)
        {
            UserLogin _UserLogin = new UserLogin();
            List<UserLogin> _lstUserLogin = new List<UserLogin>();
            try
            {
                DataSet _dsUserLogin = new DataSet();
                // This maps the same seven columns as the history action, and only the model
                // method differs. A change to the column list must be made in both actions.
                _dsUserLogin = _UserLogin.UserLoginDetailsGet(UserLogin, dbName);
                foreach (DataRow _DataRow in _dsUserLogin.Tables[0].Rows)
                {
                    UserLogin objUserLogin = new UserLogin();
                    objUserLogin.UserId = _DataRow["UserId"].ToString();
                    objUserLogin.EmpName = _DataRow["Name"].ToString();
                    objUserLogin.EmpCode = _DataRow["EmpCode"].ToString();
                    objUserLogin.AtendanceDate = _DataRow["AtendanceDate"].ToString();
                    objUserLogin.InTime = _DataRow["InTime"].ToString();
                    objUserLogin.OutTime = _DataRow["OutTime"].ToString();
                    objUserLogin.TotalWorkHrs = _DataRow["TotalWorkingHrs"].ToString();

                    _lstUserLogin.Add(objUserLogin);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstUserLogin, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstUserLogin, status = true }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// this action result is for inserting and updating the Area Group Details
        /// </summary>
        [HttpPost]
        public ActionResult AreaGroupInsertandUpdate(AreaMaster AreaMaster)
        {
            // This follows the same save pattern as DriverMasterInsertandUpdate, reading the group
            // key back from the ArgrpId column into AreaGrpId.
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.AreaGroupInsertandUpdate(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    objAreaMaster.Status = _DataRow["Status"].ToString();
                    // A status row without an ArgrpId value throws here, and the client then
                    // receives an empty list with status false.
                    objAreaMaster.AreaGrpId = Convert.ToInt32(_DataRow["ArgrpId"].ToString());
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult AreaGroupGetandGets(AreaMaster AreaMaster)
        {
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.AreaGroupGetandGets(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    // The Name and Code columns map to AreaName and AreaCode, the same properties
                    // the area list fills, so group rows and area rows share one JSON shape.
                    objAreaMaster.AreaGrpId = Convert.ToInt32(_DataRow["AreaGrpId"].ToString());
                    objAreaMaster.AreaName = _DataRow["Name"].ToString();
                    objAreaMaster.AreaCode = _DataRow["Code"].ToString();
                    objAreaMaster.Description = _DataRow["Description"].ToString();
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult AreaGetandGets(AreaMaster AreaMaster)
        {
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.AreaGetandGets(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    objAreaMaster.AreaId = Convert.ToInt32(_DataRow["AreaId"].ToString());
                    objAreaMaster.AreaName = _DataRow["Name"].ToString();
                    objAreaMaster.AreaCode = _DataRow["Code"].ToString();
                    objAreaMaster.Description = _DataRow["Description"].ToString();
                    objAreaMaster.GroupName = _DataRow["GroupName"].ToString();
                    // An area with no group comes back with AreaGrpId 0 from the model's SELECT.
                    objAreaMaster.AreaGrpId = Convert.ToInt32(_DataRow["AreaGrpId"].ToString());
                    // DefaultArea is read from the column spelled DeafultArea. The DataRow indexer
                    // throws when a named column is absent, so renaming either side fails every
                    // request with status false.
                    objAreaMaster.DefaultArea = Convert.ToInt32(_DataRow["DeafultArea"].ToString());
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult BusinessTypeGetandGets(CompanyModel CompanyModel)
        {
            CompanyModel _CompanyModel = new CompanyModel();
            List<CompanyModel> _lstCompanyModel = new List<CompanyModel>();
            try
            {
                DataSet _dsCompanyModel = new DataSet();
                // This returns pairs of BusinessTypeId and BusinessType name. A null id throws and
                // ends the list with status false.
                _dsCompanyModel = _CompanyModel.BusinessTypeGetandGets(CompanyModel, dbName);
                foreach (DataRow _DataRow in _dsCompanyModel.Tables[0].Rows)
                {
                    CompanyModel objCompanyModel = new CompanyModel();
                    objCompanyModel.BusinessTypeId = Convert.ToInt32(_DataRow["BusinessTypeId"].ToString());
                    objCompanyModel.BusinessType = _DataRow["BusinessType"].ToString();
                    _lstCompanyModel.Add(objCompanyModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstCompanyModel, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstCompanyModel, status = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult AreaInsertandUpdate(AreaMaster AreaMaster)
        {
            AreaMaster _AreaMaster = new AreaMaster();
            List<AreaMaster> _lstAreaMaster = new List<AreaMaster>();
            try
            {
                DataSet _dsAreaMaster = new DataSet();
                _dsAreaMaster = _AreaMaster.AreaInsertandUpdate(AreaMaster, dbName);
                foreach (DataRow _DataRow in _dsAreaMaster.Tables[0].Rows)
                {
                    AreaMaster objAreaMaster = new AreaMaster();
                    objAreaMaster.Status = _DataRow["Status"].ToString();
                    // The save reads the key from ArId, while AreaGetandGets reads AreaId, and
                    // both end up in the AreaId property. A change to either column name affects
                    // only its own action.
                    objAreaMaster.AreaId = Convert.ToInt32(_DataRow["ArId"].ToString());
                    _lstAreaMaster.Add(objAreaMaster);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstAreaMaster, status = false }, JsonRequestBehavior.AllowGet);

            }
            return Json(new { data = _lstAreaMaster, status = true }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult LocationInsertandUpdate(LocationModel LocationModel)
        {
            LocationModel _LocationModel = new LocationModel();
            List<LocationModel> _lstLocationModel = new List<LocationModel>();
            try
            {
                DataSet _dsLocationModel = new DataSet();
                // This follows the same save pattern as the area action, reading the new or
                // updated location key from the LoId column.
                _dsLocationModel = _LocationModel.LocationInsertandUpdate(LocationModel, dbName);
                foreach (DataRow _DataRow in _dsLocationModel.Tables[0].Rows)
                {
                    LocationModel objLocationModel = new LocationModel();
                    objLocationModel.Status = _DataRow["Status"].ToString();
                    // A null LoId throws, and the client gets an empty list with status false.
                    objLocationModel.LocationId = Convert.ToInt32(_DataRow["LoId"].ToString());
                    _lstLocationModel.Add(objLocationModel);
                }


            }

            catch (Exception ex)

            {

                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                return Json(new { data = _lstLocationModel, status = false }, JsonRequestBehavior.AllowGet);

            }
            // Status true means only that mapping finished without an exception. The per-row
            // Status text is passed to the client unchecked.
            return Json(new { data = _lstLocationModel, status = true }, JsonRequestBehavior.AllowGet);
        }


        #endregion
    }
}
