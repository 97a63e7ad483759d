using System;

namespace RENRALIN.Models
{
    public partial class GroupMaster
    {
        public string Format { get; set; }
        public string GrpCode { get; set; }
        public string GrpDescription { get; set; }
        public int GrpId { get; set; }
        public string GrpName { get; set; }
        public string Prefix { get; set; }
        public string Status { get; set; }
    }
}
