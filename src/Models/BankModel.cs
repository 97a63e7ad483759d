/*
 * Reads and saves banks: the read binds the model through SqlHelper.Fill, and the save passes the
 * Mst_Bank key and column list to MasterRow.Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class BankModel
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string BankCode { get; set; }
        public int BankId { get; set; }
        public string BankName { get; set; }
        public string Branch { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public string Status { get; set; }
        public string ZipCode { get; set; }


        /// <summary>Live banks; BankId narrows to one (0 = all).</summary>
        public DataSet BankGetandGets(BankModel model, string dbName)
        {
            // Rows come ordered by BankName. The model's other properties are bound too, but this
            // text does not use them.
            return SqlHelper.Fill(dbName, @"SELECT BankId, BankName, BankCode, ZipCode, Branch, Address1, Address2, Address3, PhoneNo, Email
                FROM Mst_Bank WHERE DelFlag = 1 AND (@BankId = 0 OR BankId = @BankId) ORDER BY BankName", model);
        }

        /// <summary>Saves a bank (new when BankId is 0); answers Status and BankId.</summary>
        public DataSet BankInsertandUpdate(BankModel model, string dbName)
        {
            // Each listed name is both a Mst_Bank column and a property of this model, so no =
            // pairs are needed; Status is not in the list.
            return MasterRow.Save(dbName, "Mst_Bank", "BankId", model.BankId,
                "BankName, BankCode, ZipCode, Branch, Address1, Address2, Address3, PhoneNo, Email", model);
        }

    }
}
