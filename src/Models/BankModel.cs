using System;

namespace RENRALIN.Models
{
    public partial class BankModel
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string BankCode { get; set; }
        public int BankId { get; set; }
        public string BankName { get; set; }
        public string Branch { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public string Status { get; set; }
        public string ZipCode { get; set; }
    }
}
