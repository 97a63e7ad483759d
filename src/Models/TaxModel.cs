using System;

namespace RENRALIN.Models
{
    public partial class TaxModel
    {
        public string Acc_Desc { get; set; }
        public int PurchaseReturnTaxableId { get; set; }
        public int PurchaseTaxableId { get; set; }
        public int PurchaseTaxId { get; set; }
        public int SaleReturnTaxableId { get; set; }
        public int SaleTaxableId { get; set; }
        public int SaleTaxId { get; set; }
        public string Status { get; set; }
        public string TaxableAccountpurchase { get; set; }
        public string TaxableAccountpurchaseReturn { get; set; }
        public string TaxableAccountSales { get; set; }
        public string TaxableAccountSalesReturn { get; set; }
        public string TaxAccountpurchase { get; set; }
        public string TaxAccountSales { get; set; }
        public int TaxId { get; set; }
        public string TaxName { get; set; }
        public decimal TaxRate { get; set; }
    }
}
