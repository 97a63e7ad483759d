using System;

namespace RENRALIN.Models
{
    public partial class BillSeriesModel
    {
        public string BillDescription { get; set; }
        public string BillType { get; set; }
        public string CurrentNo { get; set; }
        public int DeptId { get; set; }
        public int id { get; set; }
        public string Prefix { get; set; }
        public string StartingNo { get; set; }
        public string Terms { get; set; }
    }
}
