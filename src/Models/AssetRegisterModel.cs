using System;

namespace RENRALIN.Models
{
    public partial class AssetRegisterModel
    {
        public int AccountCredit { get; set; }
        public int AccountCreditId { get; set; }
        public int AccountDebit { get; set; }
        public int AccountDebitId { get; set; }
        public int AssetId { get; set; }
        public int Category { get; set; }
        public string CategoryName { get; set; }
        public string Code { get; set; }
        public string Comments { get; set; }
        public string CreditDesc { get; set; }
        public string Date { get; set; }
        public string DebitDesc { get; set; }
        public decimal Depreciatedperc { get; set; }
        public decimal Depreciatedvalue { get; set; }
        public string Description { get; set; }
        public int Group { get; set; }
        public string GroupName { get; set; }
        public int Location { get; set; }
        public string Make { get; set; }
        public string Manufacturer { get; set; }
        public decimal Purvalue { get; set; }
        public string Serialno { get; set; }
        public string Status { get; set; }
        public string Year { get; set; }
    }
}
