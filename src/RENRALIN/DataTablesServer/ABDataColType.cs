using System;
using System.Data.SqlTypes;
using System.Web;
using Microsoft.AspNet.Identity;
using System.Security.Principal;
using System.Web.SessionState;
using Microsoft.AspNet.Identity.EntityFramework;
using Newtonsoft;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace RENRALIN.DataTablesServer
{
    /// <summary>
    /// Column data type used by server-side table search, sort and paging; None means unclassified.
    /// </summary>
    public enum ABDataColType { None, String, Numeric };
}
