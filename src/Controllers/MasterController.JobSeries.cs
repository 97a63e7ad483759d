/*
 * Reads the "dbName" setting into a field that the controller's actions pass to their models, and
 * exposes one POST action that gets job series rows from JobSeriesModel and maps them into a list.
 * The reply is JSON with lstJob and blnIsValidUser; any exception stops the mapping and returns
 * whatever rows were already mapped, flagged false.
 */
using RENRALIN.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Mvc;

namespace RENRALIN.Controllers
{
    public partial class MasterController : Controller
    {
        /// <summary>
        /// Read when each controller instance is built, so a missing "dbName" setting fails every
        /// request to this controller.
        /// </summary>
        string dbName = ConfigurationManager.AppSettings["dbName"].ToString();

        #region Series Code

        /// <summary>
        /// The reply uses the keys lstJob and blnIsValidUser rather than the data and success keys
        /// used by the price, tax and vehicle actions.
        /// </summary>
        [HttpPost]
        public ActionResult JobSeriesGetandGets(JobSeriesModel JobSeriesModel)
        {
            JobSeriesModel _JobSeriesModel = new JobSeriesModel();
            List<JobSeriesModel> _lstJobSeriesModel = new List<JobSeriesModel>();
            try
            {
                DataSet ds = new DataSet();
                // Only Tables[0] is read, so a result with no tables throws and is reported as
                // blnIsValidUser = false.
                ds = _JobSeriesModel.JobSeriesGetandGets(JobSeriesModel, dbName);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    var item = new JobSeriesModel();

                    // A DBNull id or DeptId becomes an empty string and throws FormatException
                    // here, which stops the loop; the reply then carries blnIsValidUser = false.
                    item.id = Convert.ToInt32(dr["id"].ToString());
                    // Text columns read null as an empty string, so a missing JobDescription or
                    // Prefix never fails a row.
                    item.JobDescription = dr["JobDescription"].ToString();
                    item.JobType = dr["JobType"].ToString();
                    item.Prefix = dr["Prefix"].ToString();
                    item.Terms = dr["Terms"].ToString();
                    item.StartingNo = dr["StartingNo"].ToString();
                    item.CurrentNo = dr["CurrentNo"].ToString();
                    item.DeptId = Convert.ToInt32(dr["DeptId"].ToString());
                   

                    _lstJobSeriesModel.Add(item);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Message  :" + ex.Message + "+" + ex.StackTrace);
                // Rows mapped before the failure are still sent, so a false flag can come with a
                // partial list.
                return Json(new { lstJob = _lstJobSeriesModel, blnIsValidUser = false }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { lstJob = _lstJobSeriesModel, blnIsValidUser = true }, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
