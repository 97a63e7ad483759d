using System;

namespace RENRALIN.Models
{
    public partial class DepartmentModel
    {
        public string Account { get; set; }
        public string Code { get; set; }
        public string DepartmentCode { get; set; }
        public string DepartmentDescription { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public string ResourceId { get; set; }
        public string Status { get; set; }
        public string User { get; set; }
        public string UserId { get; set; }
    }
}
