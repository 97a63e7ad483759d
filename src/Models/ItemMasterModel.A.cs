using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ItemMasterModel
    {
        const string ProjectStage = @"CASE WHEN JobStatus = 'Completed' THEN 'Completed'
            WHEN date(StartDate) > date('now') THEN 'Upcoming' ELSE 'Pending' END";

        const string Todo = @"Mst_Reminder WHERE DelFlag = 1 AND COALESCE(TaskStatus, '') <> 'Completed'
            AND (COALESCE(@UserId, '') IN ('', '0') OR UserId = @UserId)";

        /// <summary>Counts of the live project jobs: completed, pending (started, not completed) and upcoming (starting later).</summary>
        public DataSet GetourprojectsGets(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT COUNT(CASE WHEN Stage = 'Completed' THEN 1 END) AS Completed,
                    COUNT(CASE WHEN Stage = 'Pending' THEN 1 END) AS Pending, COUNT(CASE WHEN Stage = 'Upcoming' THEN 1 END) AS upcomming
                FROM (SELECT " + ProjectStage + " AS Stage FROM Mst_ProjectJob WHERE DelFlag = 1)", model);
        }

        /// <summary>The live project jobs with dates and stage (Completed, Pending, Upcoming); Status narrows to one stage (empty = all).</summary>
        public DataSet GetourprojectsList(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT * FROM (SELECT Description AS ProjectName, StartDate, EndDate, " + ProjectStage + @" AS ProjectStatus
                    FROM Mst_ProjectJob WHERE DelFlag = 1)
                WHERE COALESCE(@Status, '') = '' OR ProjectStatus = @Status ORDER BY StartDate", model);
        }

        /// <summary>
        /// The pending items one by one: uncleared post-dated cheques (TypeId 1 received, 2 issued) and open
        /// reminders (TypeId 3, of UserId when given); DocTypeId narrows to one type (0 = all).
        /// </summary>
        public DataSet PDCTODOReminderDetailed(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT ChequeNo AS Number, ChequeDate AS Date, Bank, COALESCE(Amount, 0) AS Amount, PartyName AS Name,
                    CASE TypeId WHEN 1 THEN 'PDC Received' ELSE 'PDC Issued' END AS TypeName, TypeId
                FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND (@DocTypeId = 0 OR TypeId = @DocTypeId)
                UNION ALL
                SELECT CAST(ReminderId AS TEXT), [Date], '', 0, Subject, 'To Do', 3 FROM " + Todo + @" AND @DocTypeId IN (0, 3)
                ORDER BY 7, 2", model);
        }

        /// <summary>How many items are pending of each type: PDCs received (TypeId 1), PDCs issued (2), open reminders (3, of UserId when given).</summary>
        public DataSet PDCandToDoReminder(ItemMasterModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT 'PDC Received' AS PendingName,
                    (SELECT COUNT(*) FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND TypeId = 1) AS TotalPendingNo, 1 AS TypeId
                UNION ALL SELECT 'PDC Issued', (SELECT COUNT(*) FROM Inv_PDC WHERE DelFlag = 1 AND Cleared = 0 AND TypeId = 2), 2
                UNION ALL SELECT 'To Do', (SELECT COUNT(*) FROM " + Todo + "), 3", model);
        }
    }
}
