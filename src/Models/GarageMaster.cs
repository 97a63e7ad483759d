using System;

namespace RENRALIN.Models
{
    public partial class GarageMaster
    {
        public int GarageId { get; set; }
        public string GarageName { get; set; }
        public string PhoneNumber { get; set; }
        public string Status { get; set; }
        public string txt_address { get; set; }
    }
}
