using System;

namespace RENRALIN.Models
{
    public partial class SubCategoryModel
    {
        public int CategoryId { get; set; }
        public string CatName { get; set; }
        public string Status { get; set; }
        public string SubCategoryDescription { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
    }
}
