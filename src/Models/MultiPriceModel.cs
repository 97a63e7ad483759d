using System;

namespace RENRALIN.Models
{
    public partial class MultiPriceModel
    {
        public int MultiPriceId { get; set; }
        public string Status { get; set; }
    }
}
