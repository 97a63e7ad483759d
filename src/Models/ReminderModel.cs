using System;

namespace RENRALIN.Models
{
    public partial class ReminderModel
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
    }
}
