using System;

namespace RENRALIN.Models
{
    public partial class PassportModel
    {
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string EmpCode { get; set; }
        public int EmpId { get; set; }
        public string IDType { get; set; }
        public string Name { get; set; }
        public string PassportExpiry { get; set; }
        public int PassportId { get; set; }
        public string PassportIssued { get; set; }
        public string PassportNo { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }
}
