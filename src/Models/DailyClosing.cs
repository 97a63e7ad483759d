using System;

namespace RENRALIN.Models
{
    public partial class DailyClosing
    {
        public decimal AEDTOTAL { get; set; }
        public string CollectedBy { get; set; }
        public int CurId { get; set; }
        public string Date { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public decimal Denom { get; set; }
        public string DeptId { get; set; }
        public decimal OMRTOTAL { get; set; }
        public string Pdc { get; set; }
        public int Qty { get; set; }
        public string Remarks { get; set; }
        public decimal SAUDITOTAL { get; set; }
        public string Status { get; set; }
        public decimal Total { get; set; }
        public decimal TotalAed { get; set; }
        public int TRNO { get; set; }
        public decimal USDTOTAL { get; set; }
        public string UserId { get; set; }
    }
}
