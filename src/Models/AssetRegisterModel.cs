/*
 * Reads and saves fixed asset records. The read is one filtered SELECT through SqlHelper.Fill. The
 * save hands MasterRow.Save the table, key column, key value and a column list, with the model as
 * the source of values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class AssetRegisterModel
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


        /// <summary>Live fixed assets with their group's and category's names; AssetId, Category and Location narrow (0 = all).</summary>
        public DataSet AssetRegisterGetandGets(AssetRegisterModel model, string dbName)
        {
            // Of the model's properties only AssetId, Category and Location filter, matched
            // against AssetId, CategoryId and LocationId. Results come back under column names
            // such as GrupId and PurchaseValue, not the model's property names, and a group or
            // category with no match gives a null name through the LEFT JOINs.
            return SqlHelper.Fill(dbName, @"SELECT a.AssetId, a.Code, a.Description, a.SerialNo, a.GrupId, a.CategoryId, c.CategoryName, g.GrpName,
                    a.PurchaseValue, a.PurchaseDate, a.Manufacturer, a.DepreciatedValue, a.DepreciatedPerc, a.LocationId, a.AccountDebitId,
                    a.AccountCreditId, a.DebitAccId, a.CreditAccId, a.DebitAccount, a.CreditAccount, a.Year, a.Make, a.Comments
                FROM Mst_AssetRegister a LEFT JOIN Mst_Category c ON c.CategoryId = a.CategoryId LEFT JOIN Mst_GroupMain g ON g.GrpId = a.GrupId
                WHERE a.DelFlag = 1 AND (@AssetId = 0 OR a.AssetId = @AssetId) AND (@Category = 0 OR a.CategoryId = @Category)
                    AND (@Location = 0 OR a.LocationId = @Location) ORDER BY a.Code", model);
        }

        /// <summary>Saves a fixed asset (new when AssetId is 0); answers Status and AssetId.</summary>
        public DataSet AssetRegisterInsertandUpdate(AssetRegisterModel model, string dbName)
        {
            // In the column list, the left of each = is a column read back by
            // AssetRegisterGetandGets and the right is a property of this model; a bare name
            // serves as both. The debit and credit pairs cross: column AccountDebitId takes
            // property AccountDebit while DebitAccId takes AccountDebitId, and the credit columns
            // pair the same way.
            return MasterRow.Save(dbName, "Mst_AssetRegister", "AssetId", model.AssetId,
                "Code, Description, SerialNo=Serialno, GrupId=Group, CategoryId=Category, PurchaseValue=Purvalue, PurchaseDate=Date, Manufacturer, "
                + "DepreciatedValue=Depreciatedvalue, DepreciatedPerc=Depreciatedperc, LocationId=Location, AccountDebitId=AccountDebit, "
                + "AccountCreditId=AccountCredit, DebitAccId=AccountDebitId, CreditAccId=AccountCreditId, DebitAccount=DebitDesc, "
                + "CreditAccount=CreditDesc, Year, Make, Comments", model);
        }

    }
}
