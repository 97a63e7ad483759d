/*
 * Answers the stock report grid's posted page request: a StockQuery is configured from the
 * request, run against the database named by the dbName app setting, and its two counts and page
 * rows go back as JSON.
 */
using System.Configuration;
using System.Web.Mvc;
using RENRALIN.DataTablesServer;
using RENRALIN.DReports;

namespace RENRALIN.Controllers
{
    /// <summary>Serves the stock report grid from RENRALIN.DReports.StockQuery.</summary>
    public class StockReportController : Controller
    {
        [HttpPost]
        public ActionResult StockQuery(ABDataTableModel<string> model)
        {
            var query = new StockQuery();
            query.Configure(model);
            int total, filtered;
            var data = query.Execute(ConfigurationManager.AppSettings["dbName"], out total, out filtered);
            return Json(new { draw = model.draw, recordsTotal = total, recordsFiltered = filtered, data = data });
        }
    }
}
