using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>
    /// A numbered document of lines with stock (sales invoice, sales return): header table, line table, id, series and
    /// number columns, bill type, the way its lines move stock (-1 out, +1 in), and the SQL of the quantity of its line s
    /// that live returns took back ("0" when nothing returns it).
    /// </summary>
    internal sealed class SalesDocument
    {
        readonly string main, sub, id, series, number, billType, kind, returned;
        readonly int direction;

        public SalesDocument(string main, string sub, string id, string series, string number, string billType, string kind, int direction, string returned = "0")
        {
            this.main = main; this.sub = sub; this.id = id; this.series = series; this.number = number;
            this.billType = billType; this.kind = kind; this.direction = direction; this.returned = returned;
        }

        /// <summary>
        /// Saves lines (each repeating the header) in one transaction: a new document numbered from the series when the
        /// number is 0, else replaces the live one (keeping its id and kind, its stock given back first, and the line ids of its
        /// items for the returns that point at them); moves each line's stock at its location (LocnId, else LocId) when its
        /// StockFlag (stockFlag for a new one) is 1, unless the line was taken from a delivery order line; answers with
        /// answerSql (@Status, @MainId, @Number, @Now). Throws (rolled back) when the document to update is not live, or,
        /// with mustExist, when the number is 0.
        /// </summary>
        public DataSet Save(DataTable lines, string dbName, string type, string answerSql, int stockFlag = 1, bool mustExist = false)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataRow head = lines.Rows[0];
                DataTable kept = null;
                int seriesId = Int(head[series]), no = Int(head[number]);
                object mainId = null;
                string status = "Saved";
                var header = new Dictionary<string, object>();
                if (no == 0 && mustExist) throw new InvalidOperationException(billType + " to update has no number");
                if (no == 0) no = StockLedger.NextNumber(db, seriesId, billType, out seriesId);
                else
                {
                    DataTable old = db.Run("SELECT * FROM " + main + " WHERE " + series + " = @seriesId AND "
                        + number + " = @no AND DelFlag = 1", new { seriesId, no }).Tables[0];
                    if (old.Rows.Count == 0) throw new InvalidOperationException(billType + " " + no + " not found");
                    DataRow was = old.Rows[0];
                    // Header fields that this screen's lines do not carry keep their saved values.
                    foreach (DataColumn column in old.Columns)
                        if (!lines.Columns.Contains(column.ColumnName)) header[column.ColumnName] = was[column];
                    mainId = was[id];
                    type = was[kind].ToString();
                    stockFlag = Int(was["StockFlag"]);
                    GiveBack(db, mainId);
                    kept = db.Run("SELECT rowid AS LineId, ProductId FROM " + sub + " WHERE " + id + " = @mainId ORDER BY rowid", new { mainId }).Tables[0];
                    db.Run("DELETE FROM " + sub + " WHERE " + id + " = @mainId; DELETE FROM " + main + " WHERE " + id + " = @mainId", new { mainId });
                    status = "Updated";
                }
                header[id] = mainId;
                header[series] = seriesId;
                header[number] = no;
                header[kind] = type;
                header["StockFlag"] = stockFlag;
                header["CreatedAt"] = Now();
                header["DelFlag"] = 1;
                mainId = Insert(db, main, head, header);
                foreach (DataRow line in lines.Rows)
                {
                    object loc = Int(line["LocnId"]) != 0 ? line["LocnId"] : head["LocId"];
                    var values = new Dictionary<string, object> { { id, mainId }, { series, seriesId }, { number, no }, { "LocnId", loc },
                        { "AvgCost", line["AverageCost"] }, { "DelFlag", 1 } };
                    if (line.Table.Columns.Contains("Salesubid")) values["SalesSubId"] = line["Salesubid"];
                    long lineId = Insert(db, sub, line, values);
                    DataRow same = kept?.Rows.Cast<DataRow>().FirstOrDefault(r => Int(r["ProductId"]) == Int(line["ProductId"]));
                    if (same != null)
                    {
                        db.Run("UPDATE " + sub + " SET rowid = @was WHERE rowid = @lineId", new { was = same["LineId"], lineId });
                        kept.Rows.Remove(same);
                    }
                    if (stockFlag == 1 && Moves(line))
                    {
                        decimal qty = Dec(line["ProdQty"]);
                        StockLedger.Move(db, line["ProductId"], loc, direction > 0 ? qty : 0, direction < 0 ? qty : 0);
                    }
                }
                return db.Run(answerSql, new { Status = status, MainId = mainId, Number = no, Now = Now() });
            });
        }

        /// <summary>Marks the live document seriesId/no (any series when seriesId is 0) and its lines DelFlag 0 and gives
        /// back the stock still out (less what live returns took back); answers its series and number as BillSeriesId, BillSlNo,
        /// and Status (status, or 'Not Found').</summary>
        public DataSet Drop(int seriesId, int no, string dbName, string status)
        {
            return SqlHelper.Batch(dbName, db =>
            {
                DataTable found = db.Run("SELECT " + id + ", " + series + " FROM " + main + " WHERE (@seriesId = 0 OR " + series + " = @seriesId) AND "
                    + number + " = @no AND DelFlag = 1", new { seriesId, no }).Tables[0];
                object mainId = found.Rows.Count == 0 ? null : found.Rows[0][0];
                if (mainId != null)
                {
                    seriesId = Int(found.Rows[0][1]);
                    GiveBack(db, mainId, true);
                    db.Run("UPDATE " + main + " SET DelFlag = 0 WHERE " + id + " = @mainId; UPDATE " + sub + " SET DelFlag = 0 WHERE " + id + " = @mainId", new { mainId });
                }
                return db.Run("SELECT @seriesId AS BillSeriesId, @no AS BillSlNo, @status AS Status",
                    new { seriesId, no, status = mainId == null ? "Not Found" : status });
            });
        }

        /// <summary>Undoes the stock moved by the live lines of a document (with lessReturned, less what returns took back).</summary>
        void GiveBack(SqlHelper db, object mainId, bool lessReturned = false)
        {
            foreach (DataRow line in db.Run("SELECT s.*, " + (lessReturned ? returned : "0") + " AS Returned FROM " + sub + " s JOIN " + main + " m ON m." + id + " = s." + id
                + " WHERE s." + id + " = @mainId AND m.StockFlag = 1 AND s.DelFlag = 1", new { mainId }).Tables[0].Rows)
            {
                if (!Moves(line)) continue;
                decimal qty = Dec(line["ProdQty"]) - Dec(line["Returned"]);
                StockLedger.Move(db, line["ProductId"], line["LocnId"], direction < 0 ? qty : 0, direction > 0 ? qty : 0);
            }
        }

        /// <summary>Whether a line moves stock: it has an item and was not taken from a delivery order line (which moved it).</summary>
        static bool Moves(DataRow line)
        {
            return Int(line["ProductId"]) != 0 && !(line.Table.Columns.Contains("DOrdSubId") && Int(line["DOrdSubId"]) != 0);
        }

        /// <summary>
        /// Inserts one row into table: each column takes the value named alike in values (or, failing that, in row's
        /// columns); a number column left empty gets 0; the key column only when values give it. Returns the row's id.
        /// </summary>
        public static long Insert(SqlHelper db, string table, DataRow row, object values)
        {
            var given = values as IDictionary<string, object> ?? new Dictionary<string, object>();
            if (!(values is IDictionary<string, object>))
                foreach (var p in values.GetType().GetProperties()) given[p.Name] = p.GetValue(values, null);
            var columns = new List<string>();
            var parameters = new Dictionary<string, object>();
            foreach (DataRow column in db.Run("PRAGMA table_info(" + table + ")").Tables[0].Rows)
            {
                string name = column["name"].ToString();
                object value;
                if (!given.TryGetValue(name, out value) && (column["pk"].ToString() != "0" || !row.Table.Columns.Contains(name))) continue;
                if (value == null && !given.ContainsKey(name)) value = row[name];
                if (value == null && column["pk"].ToString() != "0") continue;
                if (column["type"].ToString() != "TEXT" && string.IsNullOrEmpty(Convert.ToString(value))) value = 0;
                columns.Add(name);
                parameters[name] = value;
            }
            return Convert.ToInt64(db.Scalar("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (@"
                + string.Join(", @", columns) + "); SELECT last_insert_rowid()", parameters));
        }

        public static int Int(object value)
        {
            return (int)Dec(value);
        }

        public static decimal Dec(object value)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
