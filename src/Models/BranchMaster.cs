using System;

namespace RENRALIN.Models
{
    public partial class BranchMaster
    {
        public string BrnchAddress1 { get; set; }
        public string BrnchAddress2 { get; set; }
        public string BrnchAddress3 { get; set; }
        public string BrnchCode { get; set; }
        public string BrnchContactNo { get; set; }
        public string BrnchDescription { get; set; }
        public string BrnchEmail { get; set; }
        public int BrnchId { get; set; }
        public string BrnchMobileNo { get; set; }
        public string BrnchName { get; set; }
        public string Status { get; set; }
    }
}
