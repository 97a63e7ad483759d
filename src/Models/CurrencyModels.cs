/*
 * Reads and saves currencies in Mst_Currency. Reads go through SqlHelper.Fill with the model's Id
 * as the filter, and saves go through MasterRow.Save, keyed on Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class CurrencyModels
    {
        /// <summary>
        /// Stored in the column BaseCurrency. The read returns it under that column name, not as
        /// BaseCurrencyId.
        /// </summary>
        public int BaseCurrencyId { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencyName { get; set; }
        public decimal CurrencyRate { get; set; }
        public int Id { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }


        /// <summary>Live currencies, narrowed by Id.</summary>
        public DataSet CurrencyGetandGets(CurrencyModels model, string dbName)
        {
            // Id 0 lists all live currencies in Id order. CurrencyRate comes back as stored;
            // nothing here converts it.
            return SqlHelper.Fill(dbName,
                @"SELECT Id, CurrencyCode, CurrencyName, CurrencyRate, Remarks, BaseCurrency FROM Mst_Currency
                  WHERE DelFlag = 1 AND (@Id = 0 OR Id = @Id) ORDER BY Id", model);
        }

        /// <summary>Saves a currency: inserts when Id is 0, updates otherwise; answers Status and CurrencyId.</summary>
        public DataSet CurrencyInsertandUpdate(CurrencyModels model, string dbName)
        {
            // The entry BaseCurrency=BaseCurrencyId writes the model's BaseCurrencyId into the
            // differently named column BaseCurrency.
            return MasterRow.Save(dbName, "Mst_Currency", "Id", model.Id,
                "CurrencyCode, CurrencyName, CurrencyRate, Remarks, BaseCurrency=BaseCurrencyId", model, "CurrencyId", "Saved");
        }

    }
}
