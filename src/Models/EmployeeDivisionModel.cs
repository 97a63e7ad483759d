using System;

namespace RENRALIN.Models
{
    public partial class EmployeeDivisionModel
    {
        public string EmployeeDivisionCode { get; set; }
        public string EmployeeDivisionDescription { get; set; }
        public int EmployeeDivisionId { get; set; }
        public string EmployeeDivisionName { get; set; }
        public string Status { get; set; }
    }
}
