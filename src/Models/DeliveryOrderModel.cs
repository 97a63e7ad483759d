using System;

namespace RENRALIN.Models
{
    public partial class DeliveryOrderModel
    {
        public decimal Amount { get; set; }
        public string Area { get; set; }
        public int AreaId { get; set; }
        public string Attention { get; set; }
        public decimal AvgCost { get; set; }
        public int BelowCostFlag { get; set; }
        public int BillSeriesId { get; set; }
        public int BillSlNo { get; set; }
        public string Bin_A { get; set; }
        public string Bin_B { get; set; }
        public string Bin_C { get; set; }
        public string Bin_D { get; set; }
        public string Bin_E { get; set; }
        public string Bin_F { get; set; }
        public string Bin_G { get; set; }
        public string Bin_H { get; set; }
        public string Currency { get; set; }
        public int CurrencyId { get; set; }
        public decimal CurrencyRate { get; set; }
        public string CurrentReading { get; set; }
        public string CustAddress { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string DelFlag { get; set; }
        public int DeliveryOrderMainId { get; set; }
        public int DeliveryOrderNo { get; set; }
        public int DeliveryOrderSubId { get; set; }
        public int DeptId { get; set; }
        public int DriverId { get; set; }
        public string ExpectedDate { get; set; }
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
        public string JobCode { get; set; }
        public string Location { get; set; }
        public int LocId { get; set; }
        public int LocnId { get; set; }
        public string LOTNo { get; set; }
        public string LPONumber { get; set; }
        public int OrderNo { get; set; }
        public string PayType { get; set; }
        public string PhoneNumber { get; set; }
        public string PrevReading { get; set; }
        public decimal ProdDisc { get; set; }
        public decimal ProdQty { get; set; }
        public decimal ProdRate { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescr { get; set; }
        public int ProductId { get; set; }
        public string QtnNo { get; set; }
        public string Remarks { get; set; }
        public string RoundFCGrandTotal { get; set; }
        public string RoundGrandTotal { get; set; }
        public string SalesMan { get; set; }
        public int SalesManId { get; set; }
        public string SalesNo { get; set; }
        public int SalesOrderSubId { get; set; }
        public string SaleSubId { get; set; }
        public string SordSubId { get; set; }
        public string Status { get; set; }
        public decimal TaxableAmount { get; set; }
        public decimal TaxAmount { get; set; }
        public int TaxId { get; set; }
        public decimal TaxPercent { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalTax { get; set; }
        public decimal TotalTaxable { get; set; }
        public int UnitId { get; set; }
        public string UnitName { get; set; }
        public int UserId { get; set; }
        public int VehicleId { get; set; }
    }
}
