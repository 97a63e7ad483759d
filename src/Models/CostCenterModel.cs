using System;

namespace RENRALIN.Models
{
    public partial class CostCenterModel
    {
        public string CostCenterCode { get; set; }
        public string CostCenterDescription { get; set; }
        public int CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public string Status { get; set; }
    }
}
