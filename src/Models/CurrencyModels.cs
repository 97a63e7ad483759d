using System;

namespace RENRALIN.Models
{
    public partial class CurrencyModels
    {
        public int BaseCurrencyId { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public int Id { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
    }
}
