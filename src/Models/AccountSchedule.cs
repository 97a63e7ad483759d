using System;

namespace RENRALIN.Models
{
    public partial class AccountSchedule
    {
        public int AcntCode { get; set; }
        public string AcntDescription { get; set; }
        public int AcntId { get; set; }
        public int AcntSlno { get; set; }
    }
}
