/*
 * Reads and saves categories and tools with one model type for both tables. Reads are filtered
 * SELECTs through SqlHelper.Fill with the model bound as parameters, and saves go through
 * MasterRow.Save with a table, key and column list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class CategoryModel
    {
        public int category { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryDescription { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Code { get; set; }
        public int group { get; set; }
        public string GroupName { get; set; }
        public string OtherDetails { get; set; }
        public int Pcs { get; set; }
        public string Status { get; set; }
        public string ToolDesc { get; set; }
        public int ToolId { get; set; }
        public int ToolQty { get; set; }


        /// <summary>Live categories; CategoryId narrows to one (0 = all).</summary>
        public DataSet CategoryGetandGets(CategoryModel model, string dbName)
        {
            // Rows come ordered by CategoryName; only @CategoryId is used from the model.
            return SqlHelper.Fill(dbName, @"SELECT CategoryId, CategoryName, CategoryCode, CategoryDescription FROM Mst_Category
                WHERE DelFlag = 1 AND (@CategoryId = 0 OR CategoryId = @CategoryId) ORDER BY CategoryName", model);
        }

        /// <summary>Saves a category (new when CategoryId is 0); answers Status and CategoryId.</summary>
        public DataSet CategoryInsertandUpdate(CategoryModel model, string dbName)
        {
            return MasterRow.Save(dbName, "Mst_Category", "CategoryId", model.CategoryId, "CategoryCode, CategoryName, CategoryDescription", model);
        }

        /// <summary>Live tools with their category's and group's names; ToolId and category narrow (0 = all).</summary>
        public DataSet ToolsGetandGets(CategoryModel model, string dbName)
        {
            // The tool filters read ToolId and the lower-case category property, not CategoryId,
            // so a caller filtering tools by category must set category. A category or group with
            // no match comes back with a null name.
            return SqlHelper.Fill(dbName, @"SELECT t.ToolId, t.ToolCode, t.ToolDescription, t.ToolCategoryId, c.CategoryName, t.ToolGroupId,
                    g.GrpName, t.Pcs, t.ToolQty, t.OtherDetails
                FROM Mst_Tools t LEFT JOIN Mst_Category c ON c.CategoryId = t.ToolCategoryId LEFT JOIN Mst_GroupMain g ON g.GrpId = t.ToolGroupId
                WHERE t.DelFlag = 1 AND (@ToolId = 0 OR t.ToolId = @ToolId) AND (@category = 0 OR t.ToolCategoryId = @category)
                ORDER BY t.ToolCode", model);
        }

        /// <summary>Saves a tool (new when ToolId is 0); answers Status and ToolId.</summary>
        public DataSet ToolsInsertandUpdate(CategoryModel model, string dbName)
        {
            // A tool's values come from Code, ToolDesc, category and group, with the Mst_Tools
            // column on the left of each =. CategoryId and CategoryCode play no part in a tool
            // save.
            return MasterRow.Save(dbName, "Mst_Tools", "ToolId", model.ToolId,
                "ToolCode=Code, ToolDescription=ToolDesc, ToolCategoryId=category, ToolGroupId=group, Pcs, ToolQty, OtherDetails", model);
        }

    }
}
