/*
 * Reads live items from SQLite in one query and maps each row to an ABItemList, in item code
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class ABItemList
    {
        public int ItemId { get; set; }
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string UnitName { get; set; }
        public string GrpName { get; set; }
        public decimal SellingPrice { get; set; }
        public decimal Stock { get; set; }

        /// <summary>Every live item with its unit, group, selling price and stock over all locations.</summary>
        public static List<ABItemList> ItemGetAll(string dbName)
        {
            var list = new List<ABItemList>();
            var ds = SqlHelper.Fill(dbName,
                @"SELECT i.ItemId, i.ItemCode, i.[Description], u.UnitName, g.GrpName, IFNULL(i.SellingPrice, 0) AS SellingPrice,
                    (SELECT IFNULL(SUM(Stock_OpeningQty + Stock_InQty - Stock_OutQty), 0) FROM Inv_Stock WHERE Stock_Item_Id = i.ItemId) AS Stock
                  FROM Mst_Item i LEFT JOIN Mst_UnitMain u ON u.UnitId = i.UnitId LEFT JOIN Mst_GroupMain g ON g.GrpId = i.GroupId
                  WHERE i.DelFlag = 1 ORDER BY i.ItemCode");
            // Unit and group come through LEFT JOINs, so a missing one is DBNull and its ToString
            // gives an empty string. Price and stock are wrapped in IFNULL so Convert.ToDecimal
            // never sees DBNull.
            foreach (DataRow dr in ds.Tables[0].Rows)
                list.Add(new ABItemList
                {
                    ItemId = Convert.ToInt32(dr["ItemId"]),
                    ItemCode = dr["ItemCode"].ToString(),
                    Description = dr["Description"].ToString(),
                    UnitName = dr["UnitName"].ToString(),
                    GrpName = dr["GrpName"].ToString(),
                    SellingPrice = Convert.ToDecimal(dr["SellingPrice"]),
                    Stock = Convert.ToDecimal(dr["Stock"])
                });
            return list;
        }

    }
}
