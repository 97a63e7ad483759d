/*
 * Declares a three-member enumeration whose values are None, String and Numeric.
 */
using System;
using System.Data.SqlTypes;
using System.Web;
using System.Security.Principal;
using System.Web.SessionState;
using Newtonsoft;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace RENRALIN.DataTablesServer
{
    /// <summary>
    /// None equals zero, so it is the default value.
    /// </summary>
    public enum ABDataColType { None, String, Numeric };
}
