using System;

namespace RENRALIN.Models
{
    public partial class CustomerMaster
    {
        public int AccountType { get; set; }
        public int AreaId { get; set; }
        public decimal CreditLimit { get; set; }
        public int CurrencyId { get; set; }
        public string CurrencyType { get; set; }
        public string CustAccount { get; set; }
        public string CustCity1 { get; set; }
        public string CustCity2 { get; set; }
        public string Custcode { get; set; }
        public string CustContactName1 { get; set; }
        public string CustContactName2 { get; set; }
        public string CustContactName3 { get; set; }
        public string CustContactNo1 { get; set; }
        public string CustContactNo2 { get; set; }
        public string CustContactNo3 { get; set; }
        public string CustCountry1 { get; set; }
        public string CustCountry2 { get; set; }
        public string CustEmailId { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string CustNotes { get; set; }
        public string CustPin1 { get; set; }
        public string CustPin2 { get; set; }
        public string CustState1 { get; set; }
        public string CustState2 { get; set; }
        public int CustStatusId { get; set; }
        public string CustStreet1 { get; set; }
        public string CustStreet2 { get; set; }
        public int CustTermsId { get; set; }
        public string CustType { get; set; }
        public int DueDays { get; set; }
        public string EmailId { get; set; }
        public int IDCUST { get; set; }
        public int IDSUPP { get; set; }
        public int LinkCode { get; set; }
        public string MapId { get; set; }
        public decimal OpenBalance { get; set; }
        public string PhoneNumber { get; set; }
        public int PriceGroupId { get; set; }
        public string SalesMan { get; set; }
        public int SalesmanId { get; set; }
        public string Status { get; set; }
        public string SupplierCode { get; set; }
        public int supplierid { get; set; }
        public string SupplierName { get; set; }
        public string TRNNumber { get; set; }
    }
}
