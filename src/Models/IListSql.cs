using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>SQL pieces shared by the document lists and dashboards.</summary>
    internal static class IListSql
    {
        /// <summary>Names of a document header m's customer, series, location, department, salesman and user (joined by Joins).</summary>
        public const string Names = @"IFNULL(NULLIF(m.CustName, ''), IFNULL(c.CustName, '')) AS CustoName, IFNULL(b.BillDescription, '') AS BillDescription,
            IFNULL(l.LocationName, '') AS LocationName, IFNULL(d.DepartmentName, '') AS DepartmentName, IFNULL(sm.FirstName, '') AS FirstName,
            IFNULL(u.UserName, '') AS UserName";

        public const string Joins = @" LEFT JOIN Mst_Customer c ON c.CustId = m.CustId LEFT JOIN Mst_BillSeries b ON b.id = m.BillSeriesId
            LEFT JOIN Mst_Location l ON l.LocationId = m.LocId LEFT JOIN Mst_Department d ON d.DepartmentId = m.DeptId
            LEFT JOIN Mst_Salesman sm ON sm.Id = m.SalesManId LEFT JOIN Mst_Users u ON u.UserId = m.UserId ";

        public const string Bins = @"IFNULL(i.BinA, '') AS BinA, IFNULL(i.BinB, '') AS BinB, IFNULL(i.BinC, '') AS BinC, IFNULL(i.BinD, '') AS BinD,
            IFNULL(i.BinE, '') AS BinE, IFNULL(i.BinF, '') AS BinF, IFNULL(i.BinG, '') AS BinG, IFNULL(i.BinH, '') AS BinH";

        /// <summary>Quantity of invoice line s taken back by live returns.</summary>
        public const string Returned = @"IFNULL((SELECT SUM(r.ProdQty) FROM Inv_SalesReturnSub r JOIN Inv_SalesReturnMain rm
            ON rm.SalesReturnMainId = r.SalesReturnMainId WHERE r.SalesSubId = s.SalesSubId AND r.DelFlag = 1 AND rm.DelFlag = 1), 0)";

        /// <summary>
        /// Live headers of table, one row each, newest first: numbers (select list), series description (seriesCol), location
        /// (locCol, as LocId and Location), names, the common header figures, and extra columns; joins after the standard
        /// ones; narrowed by period (InvDate from, DueDate to; empty = open), customer, department and location (LocId).
        /// tail goes after the filters (e.g. GROUP BY).
        /// </summary>
        public static DataSet Fill(string dbName, string table, string numbers, string seriesCol, string locCol, string extra, string joins,
            object model, string tail = "")
        {
            string sql = "SELECT " + numbers + @", IFNULL(m.BillSeriesId, 0) AS BillSeriesId, m.InvDate, IFNULL(m.CustAddress, '') AS CustAddress,
                IFNULL(m.LocId, 0) AS LocId, IFNULL(m.LocId, 0) AS Location, IFNULL(m.DeptId, 0) AS DeptId, IFNULL(m.UserId, 0) AS UserId,
                IFNULL(m.FCGrandTotal, 0) AS FCGrandTotal, IFNULL(m.SalesManId, 0) AS SalesmanId, " + Names + extra + " FROM " + table + " m"
                + Joins + joins + @" WHERE m.DelFlag = 1 AND (IFNULL(@InvDate, '') = '' OR date(m.InvDate) >= date(@InvDate))
                AND (IFNULL(@DueDate, '') = '' OR date(m.InvDate) <= date(@DueDate)) AND (@CustId = 0 OR m.CustId = @CustId)
                AND (@DeptId = 0 OR m.DeptId = @DeptId) AND (@LocId = 0 OR m.LocId = @LocId) " + tail;
            if (tail == "") sql += " ORDER BY m.rowid DESC";
            sql = sql.Replace("m.BillSeriesId", "m." + seriesCol).Replace("m.LocId", "m." + locCol);
            return SqlHelper.Fill(dbName, sql, new { DueDate = "" }, model);
        }
    }
}
