using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class MultiPriceModel
    {
        public int MultiPriceId { get; set; }
        public string Status { get; set; }


        /// <summary>Adds a price level when MultiPriceId is 0, else answers the given one (it has no other field to change); answers Status and MultiPriceId.</summary>
        public DataSet MultiPriceInsertandUpdate(MultiPriceModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"INSERT INTO Mst_MultiPrice (DelFlag) SELECT 1 WHERE @MultiPriceId = 0;
                SELECT CASE WHEN @MultiPriceId = 0 THEN 'Inserted' ELSE 'Updated' END AS Status,
                    CASE WHEN @MultiPriceId = 0 THEN last_insert_rowid() ELSE @MultiPriceId END AS MultiPriceId", model);
        }

    }
}
