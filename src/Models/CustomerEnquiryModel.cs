using System;

namespace RENRALIN.Models
{
    public partial class CustomerEnquiryModel
    {
        public decimal Amount { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public decimal AvgCost { get; set; }
        public int BelowCostFlag { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CustAddress { get; set; }
        public int CustEnquiryMainId { get; set; }
        public int CustEnquirySubId { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public int DeptId { get; set; }
        public string DocNumber { get; set; }
        public int EnquiryNo { get; set; }
        public decimal FCAmount { get; set; }
        public decimal FCGrandTotal { get; set; }
        public decimal FcProdDisc { get; set; }
        public decimal FcProdRate { get; set; }
        public decimal FCTaxableAmount { get; set; }
        public decimal FCTaxAmount { get; set; }
        public decimal FCTotalDiscount { get; set; }
        public decimal FCTotTax { get; set; }
        public decimal FCTotTaxable { get; set; }
        public decimal GrandTotal { get; set; }
        public string InvDate { get; set; }
        public int Location { get; set; }
        public string LOTNo { get; set; }
        public string PhoneNumber { get; set; }
        public decimal ProdDisc { get; set; }
        public int ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string Salesman { get; set; }
        public int SalesManId { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public string TRNNumber { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }
    }
}
