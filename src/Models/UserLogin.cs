using System;

namespace RENRALIN.Models
{
    public partial class UserLogin
    {
        public string AtendanceDate { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string TotalWorkHrs { get; set; }
        public string UserId { get; set; }
    }
}
