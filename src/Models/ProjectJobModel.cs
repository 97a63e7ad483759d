/*
 * Lists and saves project jobs in Mst_ProjectJob. Both list queries share one filter on live rows,
 * job and customer. JobEstimateGets totals live sales invoices per job to show what is billed and
 * what is left, and ProjectJobGetandGets joins customer, salesman and sub-contractor names. Saving
 * goes through MasterRow.Save, which inserts when ProjectJobId is 0 and otherwise updates that
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class ProjectJobModel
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
        /// <summary>
        /// Id holds the salesman: the list query joins it to Mst_Salesman.Id and returns that
        /// salesman's FirstName.
        /// </summary>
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
        /// <summary>
        /// These name properties are not saved; the list looks names up in Mst_Customer by
        /// SubContractorId_n and returns them as SubContractor1 to SubContractor3.
        /// </summary>
        public string SubContractor_1 { get; set; }
        public string SubContractor_2 { get; set; }
        public string SubContractor_3 { get; set; }
        public decimal SubContractorAmt_1 { get; set; }
        public decimal SubContractorAmt_2 { get; set; }
        public decimal SubContractorAmt_3 { get; set; }
        public string SubContractorId_1 { get; set; }
        public string SubContractorId_2 { get; set; }
        public string SubContractorId_3 { get; set; }


        /// <summary>
        /// Only live rows (DelFlag 1); a ProjectJobId or CustId of 0 drops that condition, so both
        /// 0 lists every live job.
        /// </summary>
        const string JobFilter = "p.DelFlag = 1 AND (@ProjectJobId = 0 OR p.ProjectJobId = @ProjectJobId) AND (@CustId = 0 OR p.CustId = @CustId)";

        /// <summary>
        /// Each project job's estimate and value, what its live sales invoices (JobNumber) have billed, and the
        /// balance still to invoice; ProjectJobId and CustId narrow (0 = all).
        /// </summary>
        public DataSet JobEstimateGets(ProjectJobModel model, string dbName)
        {
            // Invoices are summed per JobNumber before the join, so each job yields one row;
            // ProjectValue 1000 with live invoices of 300 and 200 gives LessInvoiced 500 and
            // BalanceInvoice 500, and a job with no invoice shows 0 billed.
            return SqlHelper.Fill(dbName, @"SELECT p.ProjectJobId, p.JobCode, p.Description, COALESCE(p.EstAmount, 0) AS EstAmount,
                    COALESCE(p.ProjectValue, 0) AS ProjectValue, COALESCE(i.Invoiced, 0) AS LessInvoiced,
                    COALESCE(p.ProjectValue, 0) - COALESCE(i.Invoiced, 0) AS BalanceInvoice
                FROM Mst_ProjectJob p
                LEFT JOIN (SELECT JobNumber, SUM(GrandTotal) AS Invoiced FROM Inv_SalesMain WHERE DelFlag = 1 GROUP BY JobNumber) i
                    ON i.JobNumber = p.ProjectJobId
                WHERE " + JobFilter + " ORDER BY p.JobCode", model);
        }

        /// <summary>Live project jobs with customer, salesman and sub-contractor names; ProjectJobId and CustId narrow (0 = all).</summary>
        public DataSet ProjectJobGetandGets(ProjectJobModel model, string dbName)
        {
            // Every join is LEFT, so a job with a missing customer, salesman or sub-contractor
            // still appears with an empty name.
            return SqlHelper.Fill(dbName, @"SELECT p.ProjectJobId, p.JobCode, p.Description, COALESCE(p.CustId, 0) AS CustId, COALESCE(c.CustName, '') AS CustName,
                    COALESCE(p.EstAmount, 0) AS EstAmount, COALESCE(p.ProjectValue, 0) AS ProjectValue, COALESCE(p.Id, 0) AS Id,
                    COALESCE(s.FirstName, '') AS FirstName, p.JobNature, p.LPO, p.StartDate, p.EndDate, p.JobGroup, p.Address1, p.Address2,
                    p.Address3, p.BOQ, p.JobStatus, p.JobDetails, p.RetensionAccount, p.Status, p.Stage,
                    COALESCE(s1.CustName, '') AS SubContractor1, COALESCE(s2.CustName, '') AS SubContractor2, COALESCE(s3.CustName, '') AS SubContractor3,
                    p.SubContractorId_1, p.SubContractorId_2, p.SubContractorId_3, p.SubContractorAmt_1, p.SubContractorAmt_2, p.SubContractorAmt_3, p.QuotNo
                FROM Mst_ProjectJob p
                LEFT JOIN Mst_Customer c ON c.CustId = p.CustId
                LEFT JOIN Mst_Salesman s ON s.Id = p.Id
                LEFT JOIN Mst_Customer s1 ON s1.CustId = p.SubContractorId_1
                LEFT JOIN Mst_Customer s2 ON s2.CustId = p.SubContractorId_2
                LEFT JOIN Mst_Customer s3 ON s3.CustId = p.SubContractorId_3
                WHERE " + JobFilter + " ORDER BY p.JobCode", model);
        }

        /// <summary>Saves a project job (new when ProjectJobId is 0); answers Status and ProjectJobId.</summary>
        public DataSet ProjectJobInsertandUpdate(ProjectJobModel model, string dbName)
        {
            // Model properties match columns by name except QuotNo, taken from Quotono; the last
            // two arguments name the answered id ProjectJobId and make an insert answer 'Saved'.
            return MasterRow.Save(dbName, "Mst_ProjectJob", "ProjectJobId", model.ProjectJobId,
                "JobCode, Description, CustId, EstAmount, ProjectValue, Id, JobNature, LPO, StartDate, EndDate, JobGroup, Address1, Address2, Address3, "
                + "BOQ, JobStatus, JobDetails, RetensionAccount, Status, Stage, SubContractorId_1, SubContractorId_2, SubContractorId_3, "
                + "SubContractorAmt_1, SubContractorAmt_2, SubContractorAmt_3, QuotNo=Quotono", model, "ProjectJobId", "Saved");
        }


        /// <summary>Live project jobs for the sales job popup, narrowed by customer and job code or description (part).</summary>
        public DataSet JobSearchSales(ProjectJobModel model, string dbName)
        {
            // Code and description are joined with a space and searched for the JobCode text, so
            // it can match either; a null JobCode becomes '%%', matching every job of the
            // customer.
            return SqlHelper.Fill(dbName, @"SELECT ProjectJobId, JobCode, Description, IFNULL(BOQ, '') AS BOQ, IFNULL(EstAmount, 0) AS EstAmount
                FROM Mst_ProjectJob WHERE DelFlag = 1 AND (@CustId = 0 OR CustId = @CustId)
                AND (IFNULL(JobCode, '') || ' ' || IFNULL(Description, '')) LIKE '%' || IFNULL(@JobCode, '') || '%' ORDER BY JobCode", model);
        }

    }
}
