using System;

namespace RENRALIN.Models
{
    public partial class ProjectJobModel
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public decimal BalanceInvoice { get; set; }
        public string BOQ { get; set; }
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string Description { get; set; }
        public string EndDate { get; set; }
        public decimal EstAmount { get; set; }
        public string FirstName { get; set; }
        public int Id { get; set; }
        public string JobCode { get; set; }
        public string JobDetails { get; set; }
        public string JobGroup { get; set; }
        public string JobNature { get; set; }
        public string JobStatus { get; set; }
        public decimal LessInvoiced { get; set; }
        public string LPO { get; set; }
        public int ProjectJobId { get; set; }
        public decimal ProjectValue { get; set; }
        public string Quotono { get; set; }
        public string RetensionAccount { get; set; }
        public string Stage { get; set; }
        public string StartDate { get; set; }
        public string Status { get; set; }
        public string SubContractor_1 { get; set; }
        public string SubContractor_2 { get; set; }
        public string SubContractor_3 { get; set; }
        public decimal SubContractorAmt_1 { get; set; }
        public decimal SubContractorAmt_2 { get; set; }
        public decimal SubContractorAmt_3 { get; set; }
        public string SubContractorId_1 { get; set; }
        public string SubContractorId_2 { get; set; }
        public string SubContractorId_3 { get; set; }
    }
}
