using System;

namespace RENRALIN.Models
{
    public partial class CategoryModel
    {
        public int category { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Code { get; set; }
        public int group { get; set; }
        public string GroupName { get; set; }
        public string OtherDetails { get; set; }
        public int Pcs { get; set; }
        public string Status { get; set; }
        public string ToolDesc { get; set; }
        public int ToolId { get; set; }
        public int ToolQty { get; set; }
    }
}
