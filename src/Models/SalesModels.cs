using System;

namespace RENRALIN.Models
{
    public partial class SalesModels
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Code { get; set; }
        public string ContactNumber { get; set; }
        public string FirstName { get; set; }
        public int Id { get; set; }
        public string Image { get; set; }
        public string LastName { get; set; }
        public int SalesmanId { get; set; }
        public string Status { get; set; }
        public decimal TargetAmount { get; set; }
        public int UserId { get; set; }
    }
}
