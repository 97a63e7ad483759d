/*
 * Reads and saves salesman master rows in the database named by dbName. The model's own properties
 * supply the query parameters, so @Id and @UserId come from its Id and UserId. Reads go through
 * SqlHelper.Fill and return only rows with DelFlag = 1. Saves go through MasterRow.Save, keyed on
 * the Id column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SalesModels
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Code { get; set; }
        public string ContactNumber { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// Serves two roles: on reads, 0 drops the Id filter; on save, 0 means a new salesman is
        /// inserted.
        /// </summary>
        public int Id { get; set; }
        public string Image { get; set; }
        public string LastName { get; set; }
        public int SalesmanId { get; set; }
        public string Status { get; set; }
        public decimal TargetAmount { get; set; }
        public int UserId { get; set; }


        /// <summary>Live salesmen, narrowed by Id and UserId.</summary>
        public DataSet SalesmanGetandGets(SalesModels model, string dbName)
        {
            // A filter of 0 is skipped. For example, Id 0 with UserId 5 returns every live
            // salesman of user 5, ordered by Id.
            return SqlHelper.Fill(dbName,
                @"SELECT Id, Code, FirstName, LastName, TargetAmount, Image, ContactNumber, Address1, Address2, Address3, UserId
                  FROM Mst_Salesman WHERE DelFlag = 1 AND (@Id = 0 OR Id = @Id) AND (@UserId = 0 OR UserId = @UserId) ORDER BY Id", model);
        }

        /// <summary>Saves a salesman: inserts when Id is 0, updates otherwise; answers Status and SmId.</summary>
        public DataSet SalesmanInsertandUpdate(SalesModels model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Salesman", "Id", model.Id,
                "Code, FirstName, LastName, TargetAmount, Image, ContactNumber, Address1, Address2, Address3, UserId", model, "SmId", "Saved");
        }

        /// <summary>Id and first name of the live salesmen of the user UserId (all when 0).</summary>
        public DataSet UserSalesmanGetandGets(SalesModels model, string dbName)
        {
            // UserId 0 returns every live salesman, ordered by first name rather than by Id.
            return SqlHelper.Fill(dbName,
                "SELECT Id, FirstName FROM Mst_Salesman WHERE DelFlag = 1 AND (@UserId = 0 OR UserId = @UserId) ORDER BY FirstName", model);
        }

    }
}
