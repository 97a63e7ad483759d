using System;

namespace RENRALIN.Models
{
    public partial class LocationModel
    {
        public string CurrentReading { get; set; }
        public string LocationCode { get; set; }
        public string LocationDescription { get; set; }
        public int LocationId { get; set; }
        public string LocationName { get; set; }
        public int NegativeBillingFlag { get; set; }
        public string PrevReading { get; set; }
        public string Status { get; set; }
    }
}
