/*
 * Reads and saves the rows of Mst_Reminder: the read joins each live reminder to its user's name
 * and narrows it by id, user and day, while the save hands the model's fields to MasterRow.Save
 * under ReminderId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class ReminderModel
    {
        public string Date { get; set; }
        public int ReminderId { get; set; }
        public string ReminderMessage { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string TaskId { get; set; }
        public string TaskStatus { get; set; }
        public string Time { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }


        /// <summary>Live reminders with their user's name; ReminderId, UserId (0 = all) and Date (empty = all) narrow.</summary>
        public DataSet ReminderGetandGets(ReminderModel model, string dbName)
        {
            // COALESCE gives a reminder with no user UserId 0 and UserName ''. Both sides of the
            // Date test go through date(), so a stored value that carries a time still matches its
            // day. Rows come out by date, then by time.
            return SqlHelper.Fill(dbName, @"SELECT r.ReminderId, COALESCE(r.UserId, 0) AS UserId, r.TaskId, COALESCE(u.UserName, '') AS UserName,
                    r.[Date] AS Date, r.[Time] AS Time, r.Subject, r.TaskStatus, r.ReminderMessage
                FROM Mst_Reminder r LEFT JOIN Mst_Users u ON u.UserId = r.UserId
                WHERE r.DelFlag = 1 AND (@ReminderId = 0 OR r.ReminderId = @ReminderId) AND (@UserId = 0 OR r.UserId = @UserId)
                  AND (COALESCE(@Date, '') = '' OR date(r.[Date]) = date(@Date))
                ORDER BY r.[Date], r.[Time]", model);
        }

        /// <summary>Saves a reminder (new when ReminderId is 0); answers Status.</summary>
        public DataSet ReminderInsertandUpdate(ReminderModel model, string dbName)
        {
            // Date and Time are bracketed here as in the read query, and each is paired with the
            // model property of the same name.
            return MasterRow.Save(dbName, "Mst_Reminder", "ReminderId", model.ReminderId,
                "UserId, TaskId, [Date]=Date, [Time]=Time, Subject, TaskStatus, ReminderMessage", model, "ReminderId", "Saved");
        }

    }
}
