using System;

namespace RENRALIN.Models
{
    public partial class CompanyModel
    {
        public string BusinessType { get; set; }
        public int BusinessTypeId { get; set; }
    }
}
