/*
 * Saves and reads cash counts per denomination. DailyCashCheckInsertandUpdate replaces a period's
 * cash check for a department and user. DailyClosingInsertandUpdate keeps a closing as one
 * Inv_DailyClosingMain row with its Inv_DailyClosingSub denomination rows, linked by TRNO.
 * DailyCashCollectionGetandGets puts those rows beside the day's cash invoice totals. Each save
 * runs inside SqlHelper.Batch and takes its header values from the first DataTable row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class DailyClosing
    {
        /// <summary>
        /// Filled by the read: the day's cash invoices in AED, summed from RoundFCGrandTotal.
        /// OMRTOTAL, USDTOTAL and SAUDITOTAL work the same way for their currencies.
        /// </summary>
        public decimal AEDTOTAL { get; set; }
        public string CollectedBy { get; set; }
        public int CurId { get; set; }
        public string Date { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public decimal Denom { get; set; }
        /// <summary>
        /// Kept as a string, because the read treats both '' and '0' as all departments. UserId
        /// works the same way.
        /// </summary>
        public string DeptId { get; set; }
        public decimal OMRTOTAL { get; set; }
        public string Pdc { get; set; }
        public int Qty { get; set; }
        public string Remarks { get; set; }
        public decimal SAUDITOTAL { get; set; }
        public string Status { get; set; }
        public decimal Total { get; set; }
        public decimal TotalAed { get; set; }
        /// <summary>
        /// The closing number. 0 on save asks for a new closing, and 0 on read lists every closing.
        /// </summary>
        public int TRNO { get; set; }
        public decimal USDTOTAL { get; set; }
        public string UserId { get; set; }


        /// <summary>
        /// Saves a check of the cash of a period (one row per denomination); a check saved before for the
        /// same period, department and user is replaced. Answers Status 'Saved' or 'Updated'.
        /// </summary>
        public DataSet DailyCashCheckInsertandUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                // The first row supplies the period, department and user. An empty table fails
                // here, before anything is deleted.
                DataRow head = model.Rows[0];
                // The count and the delete run as one call, and the count is taken before the
                // delete. So old above 0 means an earlier check was replaced.
                long old = Convert.ToInt64(db.Scalar(@"SELECT COUNT(*) FROM Inv_DailyCashCheck
                    WHERE DateFrom = @DateFrom AND DateTo = @DateTo AND DeptId = @DeptId AND UserId = @UserId;
                    DELETE FROM Inv_DailyCashCheck WHERE DateFrom = @DateFrom AND DateTo = @DateTo AND DeptId = @DeptId AND UserId = @UserId", head));
                // Each row is inserted with its own header values as well as its denomination,
                // quantity and totals.
                foreach (DataRow row in model.Rows)
                    db.Run(@"INSERT INTO Inv_DailyCashCheck (DateFrom, DateTo, UserId, Remarks, Status, DeptId, CurId, Denom, Qty, Total, TotalAed, Pdc)
                        VALUES (@DateFrom, @DateTo, @UserId, @Remarks, @Status, @DeptId, @CurId, @Denom, @Qty, @Total, @TotalAed, @Pdc)", row);
                // Example: if two rows were saved for the period before, old is 2 and the answer
                // is 'Updated'; if none were, it is 'Saved'.
                return db.Run("SELECT @Status AS Status", new { Status = old > 0 ? "Updated" : "Saved" });
            });
        }

        /// <summary>
        /// The daily closing of a day (Date; DeptId, UserId and TRNO narrow it), one row per denomination
        /// counted, each with the day's cash invoices totalled per currency (AEDTOTAL, OMRTOTAL, USDTOTAL,
        /// SAUDITOTAL); a single row with TRNO 0 when nothing was counted yet.
        /// </summary>
        public DataSet DailyCashCollectionGetandGets(DailyClosing model, string dbName)
        {
            // inv sums without GROUP BY, so it always yields exactly one row, with IFNULL turning
            // no match into 0. The LEFT JOIN ON 1 = 1 repeats those totals on every closing row,
            // or leaves one row of zeros when no closing matches. Example: cash invoices of 100
            // AED and 50 AED give AEDTOTAL 150 on every row. Currency codes compare in upper case,
            // and SAR and SAUDI both count as SAUDITOTAL.
            return SqlHelper.Fill(dbName, @"
                WITH inv AS (
                    SELECT IFNULL(SUM(CASE WHEN UPPER(c.CurrencyCode) = 'AED' THEN s.RoundFCGrandTotal END), 0) AS AEDTOTAL,
                           IFNULL(SUM(CASE WHEN UPPER(c.CurrencyCode) = 'OMR' THEN s.RoundFCGrandTotal END), 0) AS OMRTOTAL,
                           IFNULL(SUM(CASE WHEN UPPER(c.CurrencyCode) = 'USD' THEN s.RoundFCGrandTotal END), 0) AS USDTOTAL,
                           IFNULL(SUM(CASE WHEN UPPER(c.CurrencyCode) IN ('SAR', 'SAUDI') THEN s.RoundFCGrandTotal END), 0) AS SAUDITOTAL
                    FROM Inv_SalesMain s LEFT JOIN Mst_Currency c ON c.Id = s.CurrencyId
                    WHERE s.DelFlag = 1 AND UPPER(s.PayType) = 'CASH'
                      AND (IFNULL(@Date, '') = '' OR date(s.InvDate) = date(@Date))
                      AND (IFNULL(@DeptId, '') IN ('', '0') OR s.DeptId = @DeptId)
                      AND (IFNULL(@UserId, '') IN ('', '0') OR s.UserId = @UserId)),
                cl AS (
                    SELECT m.TRNO, d.CurId, d.Denom, d.Qty, d.Total, d.TotalAed, d.DailyClosingSubId
                    FROM Inv_DailyClosingMain m JOIN Inv_DailyClosingSub d ON d.TRNO = m.TRNO
                    WHERE m.DelFlag = 1 AND (@TRNO = 0 OR m.TRNO = @TRNO)
                      AND (IFNULL(@Date, '') = '' OR date(m.Date) = date(@Date))
                      AND (IFNULL(@DeptId, '') IN ('', '0') OR m.DeptId = @DeptId)
                      AND (IFNULL(@UserId, '') IN ('', '0') OR m.UserId = @UserId))
                SELECT IFNULL(cl.TRNO, 0) AS TRNO, IFNULL(cl.CurId, 0) AS CurId, IFNULL(cl.Denom, 0) AS Denom, IFNULL(cl.Qty, 0) AS Qty,
                       IFNULL(cl.Total, 0) AS Total, IFNULL(cl.TotalAed, 0) AS TotalAedCONV, inv.AEDTOTAL, inv.OMRTOTAL, inv.USDTOTAL, inv.SAUDITOTAL
                FROM inv LEFT JOIN cl ON 1 = 1
                ORDER BY cl.TRNO, cl.DailyClosingSubId", model);
        }

        /// <summary>
        /// Saves a daily closing (header fields repeated on each denomination row): a new one when TRNO is 0,
        /// else replaces that closing's rows. Answers Status 'Saved' or 'Updated' and the TRNO.
        /// </summary>
        public DataSet DailyClosingInsertandUpdate(DataTable model, string dbName)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = model.Rows[0];
                // Converting through decimal first also accepts a TRNO held as a number with
                // decimals, such as 5.0.
                long trno = Convert.ToInt64(Convert.ToDecimal(head["TRNO"]));
                // For a new closing, SQLite's last_insert_rowid() gives the TRNO just issued. An
                // existing closing has its header rewritten and all its old denomination rows
                // deleted before the new ones go in.
                if (trno == 0)
                    trno = Convert.ToInt64(db.Scalar(@"INSERT INTO Inv_DailyClosingMain (Date, UserId, CollectedBy, Pdc, DeptId)
                        VALUES (@Date, @UserId, @CollectedBy, @Pdc, @DeptId); SELECT last_insert_rowid()", head));
                else
                    db.Run(@"UPDATE Inv_DailyClosingMain SET Date = @Date, UserId = @UserId, CollectedBy = @CollectedBy, Pdc = @Pdc, DeptId = @DeptId
                        WHERE TRNO = @TRNO; DELETE FROM Inv_DailyClosingSub WHERE TRNO = @TRNO", head);
                // trno is passed next to each row, so the lines of a new closing get the number
                // just issued rather than the 0 the rows carry.
                foreach (DataRow row in model.Rows)
                    db.Run(@"INSERT INTO Inv_DailyClosingSub (TRNO, CurId, Denom, Qty, Total, TotalAed)
                        VALUES (@TRNO, @CurId, @Denom, @Qty, @Total, @TotalAed)", row, new { TRNO = trno });
                // The answer reads head["TRNO"] again, because trno no longer shows whether the
                // closing was new: for example, a row TRNO of 0 answers 'Saved' with the new
                // number.
                return db.Run("SELECT @Status AS Status, @TRNO AS TRNO",
                    new { Status = Convert.ToDecimal(head["TRNO"]) == 0 ? "Saved" : "Updated", TRNO = trno });
            });
        }

    }
}
