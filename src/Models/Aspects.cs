/*
 * Reads employee time sheet rows for a period through SqlHelper.Fill, with the model's properties
 * bound as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class Aspects
    {
        public string Break1In { get; set; }
        public string Break1Out { get; set; }
        public string Break2In { get; set; }
        public string Break2out { get; set; }
        public string EmpCode { get; set; }
        public long EmpID { get; set; }
        public string EmpName { get; set; }
        public string FromDate { get; set; }
        public string Intime { get; set; }
        public string Lunchbreakin { get; set; }
        public string LunchbreakOut { get; set; }
        public string outtime { get; set; }
        public string overtime { get; set; }
        public string Todate { get; set; }


        /// <summary>Time sheet rows with the employee's code and name, narrowed by EmpID and by the period FromDate..Todate.</summary>
        public DataSet AspectsGetandGets(Aspects model, string dbName)
        {
            // EmpID 0 skips the employee test, and a null or empty date skips that bound. date()
            // keeps only the date part; text it cannot read as a date yields NULL, which drops the
            // row. The LEFT JOIN keeps time sheet rows whose employee is absent, with null code
            // and name.
            return SqlHelper.Fill(dbName,
                @"SELECT t.EmpID, e.EmpCode, e.Name, t.Intime, t.outtime, t.FromDate, t.Todate, t.Break1In, t.Break1Out, t.Break2In,
                    t.Break2out, t.Lunchbreakin, t.LunchbreakOut, t.overtime
                  FROM Emp_TimeSheet t LEFT JOIN Mst_Employee e ON e.EmpId = t.EmpID
                  WHERE (@EmpID = 0 OR t.EmpID = @EmpID) AND (IFNULL(@FromDate, '') = '' OR date(t.FromDate) >= date(@FromDate))
                    AND (IFNULL(@Todate, '') = '' OR date(t.Todate) <= date(@Todate))
                  ORDER BY t.FromDate, e.Name", model);
        }

    }
}
