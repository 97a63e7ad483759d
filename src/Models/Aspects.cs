using System;

namespace RENRALIN.Models
{
    public partial class Aspects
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
    }
}
