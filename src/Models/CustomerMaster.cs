/*
 * Keeps customers and suppliers together in Mst_Customer and links a customer to a supplier
 * through Mst_CustSupLink. The reads share one column list and one filter, so CustomerGetandGets
 * and DashBoardCustInfoGets narrow rows the same way. Saves of a party go through MasterRow.Save,
 * keyed on CustId. The link methods write Mst_CustSupLink directly and join Mst_Customer twice,
 * once for each side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>
    /// One model serves both the customer form and the link form. CustId is the customer in either
    /// case, and supplierid and LinkCode only matter to the link methods.
    /// </summary>
    public class CustomerMaster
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
        /// <summary>
        /// Saved into the column ContactEmailId, which the reads return under that name.
        /// </summary>
        public string CustEmailId { get; set; }
        /// <summary>
        /// 0 asks for a new row on save and means all customers in every filter.
        /// </summary>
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
        /// <summary>
        /// Filled by the link read with the customer's own CustId, so it equals the CUSTID column
        /// of the same row.
        /// </summary>
        public int IDCUST { get; set; }
        /// <summary>
        /// Filled by the link read with the supplier's CustId from Mst_Customer, so it equals
        /// SUPPID.
        /// </summary>
        public int IDSUPP { get; set; }
        /// <summary>
        /// The link's CustSupLink_Id. It picks the row to change in CustomerSupplierLinkingUpdate,
        /// and 0 lists all links.
        /// </summary>
        public int LinkCode { get; set; }
        public string MapId { get; set; }
        public decimal OpenBalance { get; set; }
        public string PhoneNumber { get; set; }
        public int PriceGroupId { get; set; }
        public string SalesMan { get; set; }
        public int SalesmanId { get; set; }
        public string Status { get; set; }
        public string SupplierCode { get; set; }
        /// <summary>
        /// The supplier's CustId in Mst_Customer, stored as SuppId of the link.
        /// </summary>
        public int supplierid { get; set; }
        public string SupplierName { get; set; }
        public string TRNNumber { get; set; }


        /// <summary>
        /// Shared by the full read and the dashboard read. ContactEmailId keeps its column name
        /// here, not CustEmailId.
        /// </summary>
        const string CustomerColumns = @"c.CustId, c.AccountType, c.CustAccount, c.CustName, c.TRNNumber, c.CustStreet1, c.CustCity1,
            c.CustState1, c.CustCountry1, c.CustPin1, c.AreaId, c.ContactEmailId, c.PhoneNumber";

        /// <summary>Live rows, narrowed by CustId, AccountType, AreaId and SalesmanId (0 means all).</summary>
        const string Filter = @"c.DelFlag = 1 AND (@CustId = 0 OR c.CustId = @CustId) AND (@AccountType = 0 OR c.AccountType = @AccountType)
            AND (@AreaId = 0 OR c.AreaId = @AreaId) AND (@SalesmanId = 0 OR c.SalesmanId = @SalesmanId)";

        /// <summary>Live customers (and suppliers) with their salesman's and currency's names, narrowed by CustId, AccountType, AreaId and SalesmanId.</summary>
        public DataSet CustomerGetandGets(CustomerMaster model, string dbName)
        {
            // The LEFT JOINs keep customers with no salesman or currency. For them, FirstName and
            // CurrencyName come back null.
            return SqlHelper.Fill(dbName,
                @"SELECT " + CustomerColumns + @", c.OpenBalance, c.DueDays, c.CreditLimit, c.CustTermsId, c.SalesmanId, c.PriceGroupId,
                    c.CurrencyId, c.CustStatusId, c.CustStreet2, c.CustCity2, c.CustState2, c.CustPin2, c.CustCountry2, c.CustNotes,
                    c.CustContactName1, c.CustContactNo1, c.CustContactName2, c.CustContactNo2, c.CustContactName3, c.CustContactNo3,
                    c.EmailId, c.MapId, s.FirstName, cu.CurrencyName
                  FROM Mst_Customer c LEFT JOIN Mst_Salesman s ON s.Id = c.SalesmanId LEFT JOIN Mst_Currency cu ON cu.Id = c.CurrencyId
                  WHERE " + Filter + " ORDER BY c.CustId", model);
        }

        /// <summary>Saves a customer (or supplier): inserts when CustId is 0, updates otherwise; answers Status and CustId.</summary>
        public DataSet CustomerInsertandUpdate(CustomerMaster model, string dbName)
        {
            // ContactEmailId=CustEmailId fills the column ContactEmailId from the property
            // CustEmailId; every other name is both column and property.
            return MasterRow.Save(dbName, "Mst_Customer", "CustId", model.CustId,
                @"AccountType, CustAccount, CustName, OpenBalance, DueDays, CreditLimit, CustTermsId, TRNNumber, SalesmanId, PriceGroupId,
                CurrencyId, CustStatusId, CustStreet1, CustStreet2, CustCity1, CustCity2, CustState1, CustState2, CustPin1, CustPin2,
                CustCountry1, CustCountry2, CustNotes, CustContactName1, CustContactNo1, CustContactName2, CustContactNo2, CustContactName3,
                CustContactNo3, AreaId, ContactEmailId=CustEmailId, EmailId, MapId, PhoneNumber", model, null, "Saved");
        }

        /// <summary>Links the customer CustId to the supplier supplierid; answers Status.</summary>
        public DataSet CustomerSupplierLinking(CustomerMaster model, string dbName)
        {
            // The SELECT after the INSERT is what gives the caller a Status row. Nothing here
            // checks whether the same pair is already linked.
            return SqlHelper.Fill(dbName,
                "INSERT INTO Mst_CustSupLink (CustId, SuppId) VALUES (@CustId, @supplierid); SELECT 'Saved' AS Status", model);
        }

        /// <summary>Live customer-supplier links with both parties' names and codes, narrowed by LinkCode, CustId and supplierid.</summary>
        public DataSet CustomerSupplierLinkingGetandGets(CustomerMaster model, string dbName)
        {
            // Mst_Customer is joined as c for the customer side and as s for the supplier side.
            // The inner joins drop any link whose customer or supplier row is missing. CUSTID and
            // IDCUST carry the same value, as do SUPPID and IDSUPP.
            return SqlHelper.Fill(dbName,
                @"SELECT l.CustSupLink_Id, s.CustName AS SUPPLIER, c.CustName AS CUSTOMER, c.CustAccount AS CUSTCODE, s.CustAccount AS SUPCODE,
                    l.CustId AS CUSTID, l.SuppId AS SUPPID, c.CustId AS IDCUST, s.CustId AS IDSUPP
                  FROM Mst_CustSupLink l JOIN Mst_Customer c ON c.CustId = l.CustId JOIN Mst_Customer s ON s.CustId = l.SuppId
                  WHERE l.DelFlag = 1 AND (@LinkCode = 0 OR l.CustSupLink_Id = @LinkCode) AND (@CustId = 0 OR l.CustId = @CustId)
                    AND (@supplierid = 0 OR l.SuppId = @supplierid)
                  ORDER BY l.CustSupLink_Id", model);
        }

        /// <summary>Changes the customer and supplier of the link LinkCode; answers Status.</summary>
        public DataSet CustomerSupplierLinkingUpdate(CustomerMaster model, string dbName)
        {
            // Answers 'Updated' even when no link has the id LinkCode and nothing changed.
            return SqlHelper.Fill(dbName,
                @"UPDATE Mst_CustSupLink SET CustId = @CustId, SuppId = @supplierid WHERE CustSupLink_Id = @LinkCode;
                  SELECT 'Updated' AS Status", model);
        }

        /// <summary>Customer cards of the dashboard: address, contact, status name (Name) and account type (Acc_Id), with the same filters as CustomerGetandGets.</summary>
        public DataSet DashBoardCustInfoGets(CustomerMaster model, string dbName)
        {
            // A customer with no status row still appears, with Name as an empty string. Rows are
            // sorted by customer name, not by id.
            return SqlHelper.Fill(dbName,
                "SELECT " + CustomerColumns + @", IFNULL(st.Name, '') AS Name, c.AccountType AS Acc_Id
                  FROM Mst_Customer c LEFT JOIN Mst_CustStatus st ON st.CustStatusId = c.CustStatusId
                  WHERE " + Filter + " ORDER BY c.CustName", model);
        }

    }
}
