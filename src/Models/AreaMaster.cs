using System;

namespace RENRALIN.Models
{
    public partial class AreaMaster
    {
        public string Address { get; set; }
        public string AreaCode { get; set; }
        public int AreaGrpId { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public int DefaultArea { get; set; }
        public string DelFlag { get; set; }
        public string Description { get; set; }
        public int DriverId { get; set; }
        public string DriverName { get; set; }
        public string GroupName { get; set; }
        public string LicenceNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string Status { get; set; }
        public string UserId { get; set; }
    }
}
