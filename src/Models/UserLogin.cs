/*
 * Reports login sessions from Inv_UserLoginHistory, joined to Mst_Users for name and employee
 * code. It gives either one row per session or one summed row per user and day. Both queries
 * append the same Filter text, so the UserId and AtendanceDate rules match in each.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class UserLogin
    {
        public string AtendanceDate { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string TotalWorkHrs { get; set; }
        public string UserId { get; set; }


        /// <summary>
        /// An empty or "0" UserId turns off the user filter, and an empty date turns off the date
        /// filter. The dates are compared through date(), so a stored '2024-03-01 08:00' still
        /// matches the day '2024-03-01'.
        /// </summary>
        const string Filter = @"FROM Inv_UserLoginHistory h LEFT JOIN Mst_Users u ON u.UserId = h.UserId
            WHERE (COALESCE(@UserId, '') IN ('', '0') OR h.UserId = @UserId)
              AND (COALESCE(@AtendanceDate, '') = '' OR date(h.AtendanceDate) = date(@AtendanceDate))";

        /// <summary>
        /// One row per user and day: first login, last logout and the hours of all its sessions;
        /// UserId and AtendanceDate narrow (empty = all).
        /// </summary>
        public DataSet UserLoginDetailsGet(UserLogin model, string dbName)
        {
            // A julianday difference is in days, so multiplying by 24 gives hours. SUM skips open
            // sessions whose OutTime is null. For example, 08:00–12:00 gives 4 and 13:00–17:30
            // gives 4.5, so the day shows 8.50.
            return SqlHelper.Fill(dbName, @"SELECT h.UserId, COALESCE(u.Name, '') AS Name, COALESCE(u.EmpCode, '') AS EmpCode,
                    h.AtendanceDate, MIN(h.InTime) AS InTime, COALESCE(MAX(h.OutTime), '') AS OutTime,
                    printf('%.2f', COALESCE(SUM((julianday(h.OutTime) - julianday(h.InTime)) * 24), 0)) AS TotalWorkingHrs
                " + Filter + @"
                GROUP BY h.UserId, h.AtendanceDate ORDER BY h.AtendanceDate DESC, Name", model);
        }

        /// <summary>Every login session, newest first, with its hours; UserId and AtendanceDate narrow (empty = all).</summary>
        public DataSet UserLoginHistoryGet(UserLogin model, string dbName)
        {
            // A session with a null OutTime is still open. It gets empty strings for both OutTime
            // and hours, instead of a number.
            return SqlHelper.Fill(dbName, @"SELECT h.UserId, COALESCE(u.Name, '') AS Name, COALESCE(u.EmpCode, '') AS EmpCode,
                    h.AtendanceDate, h.InTime, COALESCE(h.OutTime, '') AS OutTime,
                    CASE WHEN h.OutTime IS NULL THEN '' ELSE printf('%.2f', (julianday(h.OutTime) - julianday(h.InTime)) * 24) END AS TotalWorkingHrs
                " + Filter + @"
                ORDER BY h.AtendanceDate DESC, h.InTime DESC", model);
        }

    }
}
