/*
 * Keeps a tax rate together with the ledger accounts and account ids used for sales, purchases and
 * their returns. It reads or saves the tax in Mst_Tax with one batch of SQL each, and the model's
 * properties supply the @ parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class TaxModel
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


        /// <summary>Live taxes with their accounts; TaxId 0 gives all. The rate is kept in TaxPercent.</summary>
        public DataSet TaxGetandGets(TaxModel model, string dbName)
        {
            // Several names differ between model and table. The rate is stored as TaxPercent, the
            // return accounts as TaxableAcntSalesReturn and TaxableAcntpurReturn, and the
            // description as Acc_Description. Those return accounts and Acc_Description come back
            // under their table names. The id columns come back as 0 instead of null.
            return SqlHelper.Fill(dbName, @"SELECT TaxId, TaxName, IFNULL(TaxPercent, 0) AS TaxRate,
                TaxableAccountSales, TaxableAccountpurchase, TaxAccountSales, TaxAccountpurchase, TaxableAcntSalesReturn, TaxableAcntpurReturn,
                IFNULL(SaleTaxableId, 0) AS SaleTaxableId, IFNULL(PurchaseTaxableId, 0) AS PurchaseTaxableId, IFNULL(SaleTaxId, 0) AS SaleTaxId,
                IFNULL(PurchaseTaxId, 0) AS PurchaseTaxId, IFNULL(SaleReturnTaxableId, 0) AS SaleReturnTaxableId,
                IFNULL(PurchaseReturnTaxableId, 0) AS PurchaseReturnTaxableId, Acc_Description
                FROM Mst_Tax WHERE DelFlag = 1 AND (@TaxId = 0 OR TaxId = @TaxId) ORDER BY TaxId", model);
        }

        /// <summary>Saves a tax (new when TaxId is 0, else updates it); answers Status and TaxId.</summary>
        public DataSet TaxInsertandUpdate(TaxModel model, string dbName)
        {
            // Both statements run in one batch, and TaxId picks the one that takes effect. The
            // INSERT's SELECT yields no row unless TaxId is 0, and the UPDATE touches only the row
            // with the given id. The final SELECT reads last_insert_rowid() right after the insert
            // in the same batch to report the new id. For TaxId 7 it answers Updated and 7. A
            // nonzero TaxId with no matching row changes nothing but still answers Updated.
            return SqlHelper.Fill(dbName, @"INSERT INTO Mst_Tax (TaxName, TaxPercent, TaxableAccountSales, TaxableAccountpurchase, TaxAccountSales,
                    TaxAccountpurchase, TaxableAcntSalesReturn, TaxableAcntpurReturn, SaleTaxableId, PurchaseTaxableId, SaleTaxId, PurchaseTaxId,
                    SaleReturnTaxableId, PurchaseReturnTaxableId, Acc_Description)
                SELECT @TaxName, @TaxRate, @TaxableAccountSales, @TaxableAccountpurchase, @TaxAccountSales, @TaxAccountpurchase,
                    @TaxableAccountSalesReturn, @TaxableAccountpurchaseReturn, @SaleTaxableId, @PurchaseTaxableId, @SaleTaxId, @PurchaseTaxId,
                    @SaleReturnTaxableId, @PurchaseReturnTaxableId, @Acc_Desc WHERE @TaxId = 0;
                UPDATE Mst_Tax SET TaxName = @TaxName, TaxPercent = @TaxRate, TaxableAccountSales = @TaxableAccountSales,
                    TaxableAccountpurchase = @TaxableAccountpurchase, TaxAccountSales = @TaxAccountSales, TaxAccountpurchase = @TaxAccountpurchase,
                    TaxableAcntSalesReturn = @TaxableAccountSalesReturn, TaxableAcntpurReturn = @TaxableAccountpurchaseReturn,
                    SaleTaxableId = @SaleTaxableId, PurchaseTaxableId = @PurchaseTaxableId, SaleTaxId = @SaleTaxId, PurchaseTaxId = @PurchaseTaxId,
                    SaleReturnTaxableId = @SaleReturnTaxableId, PurchaseReturnTaxableId = @PurchaseReturnTaxableId, Acc_Description = @Acc_Desc
                WHERE TaxId = @TaxId;
                SELECT CASE WHEN @TaxId = 0 THEN 'Inserted' ELSE 'Updated' END AS Status,
                    CASE WHEN @TaxId = 0 THEN last_insert_rowid() ELSE @TaxId END AS TaxId", model);
        }

    }
}
