using System;

namespace RENRALIN.Models
{
    public partial class SubGroupMaster
    {
        public int GroupId { get; set; }
        public string GrpNames { get; set; }
        public string SbgrpDescription { get; set; }
        public int SbgrpId { get; set; }
        public string SbgrpName { get; set; }
        public string Status { get; set; }
    }
}
