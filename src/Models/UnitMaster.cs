using System;

namespace RENRALIN.Models
{
    public partial class UnitMaster
    {
        public string Status { get; set; }
        public string UnitDescription { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
    }
}
