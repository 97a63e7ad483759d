using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>
    /// Saves documents of lines (each line repeating the header): header and lines in one transaction, numbered from the
    /// series when new (insertValues: further header values of a new document); an update replaces the lines of the live
    /// document of that number (throws, rolled back, when there is none). Each line keeps its location (LocnId, else the
    /// header's LocId); the stock the old lines took is given back and the new lines' taken out (for invoices only when
    /// StockFlag is 1). Answers per line Status ('Saved' or 'Updated'), the number, the item and the stock left at its
    /// location (TotalQty, LocationName), and CurrentTime.
    /// </summary>
    internal static class DocumentStore
    {
        public static DataSet Save(string dbName, DataTable lines, DocumentTables t, bool update, object insertValues)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = lines.Rows[0];
                foreach (DataRow row in lines.Rows)
                {
                    foreach (string c in t.Zero)
                        if (lines.Columns.Contains(c) && row[c].ToString() == "") row[c] = "0";
                    if (Convert.ToDecimal(row["LocnId"]) == 0) row["LocnId"] = row["LocId"];
                }
                var values = new Dictionary<string, object>();
                long id;
                int no;
                if (update)
                {
                    object found = db.Scalar("SELECT " + t.MainId + " FROM " + t.Main + " WHERE DelFlag = 1 AND " + t.No + " = @" + t.InputNo
                        + (t.InputSeries == null ? "" : " AND " + t.Series + " = @" + t.InputSeries), head);
                    if (found == null) throw new InvalidOperationException("No live " + t.Main + " numbered " + head[t.InputNo]);
                    id = Convert.ToInt64(found);
                    no = Convert.ToInt32(Convert.ToDecimal(head[t.InputNo]));
                    MoveLines(db, t, id, true);
                    db.Run("DELETE FROM " + t.Sub + " WHERE " + t.MainId + " = @id; UPDATE " + t.Main + " SET "
                        + string.Join(", ", Present(t.MainCols, lines, values).Select(c => Column(c) + " = @" + Param(c))) + " WHERE " + t.MainId + " = @id",
                        head, new Dictionary<string, object> { { "id", id } });
                }
                else
                {
                    foreach (var p in insertValues.GetType().GetProperties()) values[p.Name] = p.GetValue(insertValues, null);
                    int seriesId;
                    no = StockLedger.NextNumber(db, t.InputSeries == null ? null : head[t.InputSeries], t.BillType, out seriesId);
                    values[t.InputNo] = no;
                    values[t.InputSeries ?? t.Series] = seriesId;
                    string[] mainCols = Present(t.MainCols, lines, values);
                    id = Convert.ToInt64(db.Scalar("INSERT INTO " + t.Main + " (" + string.Join(", ", mainCols.Select(Column)) + ") VALUES ("
                        + string.Join(", ", mainCols.Select(c => "@" + Param(c))) + "); SELECT last_insert_rowid()", head, values));
                }
                values[t.InputNo] = no;
                values[t.MainId] = id;
                string[] subCols = Present(t.SubCols, lines, values).Concat(new[] { t.MainId }).ToArray();
                string insertLine = "INSERT INTO " + t.Sub + " (" + string.Join(", ", subCols.Select(Column)) + ") VALUES ("
                    + string.Join(", ", subCols.Select(c => "@" + Param(c))) + ")";
                foreach (DataRow row in lines.Rows) db.Run(insertLine, row, values);
                MoveLines(db, t, id, false);
                return db.Run("SELECT @Status AS Status, @No AS " + t.Result + @", s.ProductCode, s.ProductDescr,
                        IFNULL(k.Stock_OpeningQty + k.Stock_InQty - k.Stock_OutQty, 0) AS TotalQty, IFNULL(l.LocationName, '') AS LocationName,
                        datetime('now', 'localtime') AS CurrentTime
                    FROM " + t.Sub + @" s LEFT JOIN Inv_Stock k ON k.Stock_Item_Id = s.ProductId AND k.Stock_deptId = s.LocnId
                    LEFT JOIN Mst_Location l ON l.LocationId = s.LocnId
                    WHERE s." + t.MainId + " = @id ORDER BY s.rowid", new { Status = update ? "Updated" : "Saved", No = no, id });
            });
        }

        const string Location = "CASE WHEN IFNULL(s.LocnId, 0) <> 0 THEN s.LocnId ELSE m.LocId END";

        /// <summary>Takes the stock of a saved document's lines out, or gives it back.</summary>
        public static void MoveLines(SqlHelper db, DocumentTables t, long id, bool giveBack)
        {
            DataSet lines = db.Run("SELECT s.ProductId, " + Location + " AS Loc, s.ProdQty FROM " + t.Sub + " s JOIN " + t.Main + " m ON m."
                + t.MainId + " = s." + t.MainId + " WHERE m." + t.MainId + " = @id AND s.ProductId <> 0 AND " + t.MovedWhen, new { id });
            foreach (DataRow line in lines.Tables[0].Rows)
            {
                decimal qty = Convert.ToDecimal(line["ProdQty"]);
                StockLedger.Move(db, line["ProductId"], line["Loc"], giveBack ? qty : 0, giveBack ? 0 : qty);
            }
        }

        static string[] Present(string[] cols, DataTable lines, Dictionary<string, object> values)
        {
            return cols.Where(c => lines.Columns.Contains(Param(c)) || values.ContainsKey(Param(c))).ToArray();
        }

        static string Column(string spec) { return spec.Split('=')[0]; }
        static string Param(string spec) { return spec.Split('=').Last(); }
    }
}
