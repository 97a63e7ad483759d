/*
 * Holds one sub-category's fields and is itself the parameter object for its SQL, since the @
 * parameters carry the names of its properties. Reads go through SqlHelper.Fill, and saves go
 * through MasterRow.Save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class SubCategoryModel
    {
        public int CategoryId { get; set; }
        public string CatName { get; set; }
        public string Status { get; set; }
        public string SubCategoryDescription { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }


        /// <summary>Live sub-categories with their category's name; SubCategoryId and CategoryId narrow (0 = all).</summary>
        public DataSet SubCategoryGetandGets(SubCategoryModel model, string dbName)
        {
            // The LEFT JOIN keeps sub-categories whose category is null or missing. Those rows
            // come back with CategoryId 0 and a null CategoryName. Each filter is skipped when its
            // value is 0, so SubCategoryId 5 with CategoryId 0 returns only row 5, and only if it
            // is live.
            return SqlHelper.Fill(dbName, @"SELECT s.SubCategoryId, IFNULL(s.CategoryId, 0) AS CategoryId, c.CategoryName, s.SubCategoryName,
                    s.SubCategoryDescription
                FROM Mst_SubCategory s LEFT JOIN Mst_Category c ON c.CategoryId = s.CategoryId
                WHERE s.DelFlag = 1 AND (@SubCategoryId = 0 OR s.SubCategoryId = @SubCategoryId)
                    AND (@CategoryId = 0 OR s.CategoryId = @CategoryId) ORDER BY s.SubCategoryName", model);
        }

        /// <summary>Saves a sub-category (new when SubCategoryId is 0); answers Status and SubCategoryId.</summary>
        public DataSet SubCategoryInsertandUpdate(SubCategoryModel model, string dbName)
        {
            // The column list names what is written from the model. The SubCategoryId passed in
            // decides between insert and update.
            return MasterRow.Save(dbName, "Mst_SubCategory", "SubCategoryId", model.SubCategoryId,
                "CategoryId, SubCategoryName, SubCategoryDescription", model);
        }

    }
}
