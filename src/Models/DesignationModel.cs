using System;

namespace RENRALIN.Models
{
    public partial class DesignationModel
    {
        public string DesignationCode { get; set; }
        public string DesignationDescription { get; set; }
        public int DesignationId { get; set; }
        public string Status { get; set; }
    }
}
