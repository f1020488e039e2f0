// Stands in for the Jet/ACE Excel and Text (CSV) drivers behind OLE DB: "select * from [Sheet1$]" on a workbook
// (read with NPOI, .xls and .xlsx) or "select * from [file.csv]" on a folder gives a DataTable whose column names
// are the first row (HDR=YES); the sheet list for OleDbSchemaGuid.Tables is named and sorted as Jet does.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    /// <summary>
    /// Reads workbooks with NPOI and CSV files by its own parser, then types each column from its
    /// values. Unlike the Jet and ACE drivers, which run full SQL, it looks only at the name after
    /// FROM: a WHERE clause makes it throw NotSupportedException, and a column list is ignored, so
    /// every column comes back. The first row always becomes the column names, even where the
    /// Extended Properties say HDR=NO, which the real drivers honour by naming the columns F1, F2
    /// and so on.
    /// </summary>
    internal static class JetExcel
    {
        static IWorkbook Open(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return WorkbookFactory.Create(stream);
        }

        internal static DataTable Tables(string path)
        {
            var table = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) table.Columns.Add(c);
            IWorkbook book = Open(path);
            var names = Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i) + "$")
                .Select(n => Regex.IsMatch(n, @"^\w+\$$") ? n : "'" + n + "'").OrderBy(n => n.Trim('\''), StringComparer.OrdinalIgnoreCase);
            foreach (string name in names) table.Rows.Add(null, null, name, "TABLE");
            book.Close();
            return table;
        }

        internal static DataTable Select(OleDbConnection connection, string sql)
        {
            Match m = Regex.Match(sql, @"\bfrom\s+\[?([^\]]+?)\]?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new NotSupportedException("Only SELECT * FROM [sheet] is supported: " + sql);
            string name = m.Groups[1].Value.Trim().Trim('\'');
            bool text = connection.Setting("Extended Properties").TrimStart().StartsWith("Text", StringComparison.OrdinalIgnoreCase);
            return ToTable(text ? ReadCsv(Path.Combine(connection.DataSource, name.Replace('#', '.'))) : ReadSheet(connection.DataSource, name.TrimEnd('$')));
        }

        static List<object[]> ReadSheet(string path, string name)
        {
            IWorkbook book = Open(path);
            try
            {
                ISheet sheet = book.GetSheet(name) ?? throw new ArgumentException("'" + name + "$' is not a valid name: no such sheet in " + path);
                var rows = new List<object[]>();
                int first = int.MaxValue;
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    if (sheet.GetRow(r) is IRow row && row.FirstCellNum >= 0) first = Math.Min(first, row.FirstCellNum);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null || row.LastCellNum <= first) continue;
                    rows.Add(Enumerable.Range(first, row.LastCellNum - first).Select(c => Value(row.GetCell(c))).ToArray());
                }
                return rows;
            }
            finally { book.Close(); }
        }

        static object Value(ICell cell)
        {
            CellType type = cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue.Length == 0 ? DBNull.Value : (object)cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return DBNull.Value;
            }
        }

        // CSV as the Text driver reads it: comma separated, "quoted" fields, UTF-8 or else the Chinese ANSI code page.
        static List<object[]> ReadCsv(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            string text;
            try { text = new UTF8Encoding(false, true).GetString(bytes).TrimStart('\uFEFF'); }
            catch (DecoderFallbackException) { text = Encoding.GetEncoding(936).GetString(bytes); }
            var rows = new List<object[]>();
            var fields = new List<object>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted && c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                else if (c == '"') quoted = !quoted;
                else if (quoted || (c != ',' && c != '\n' && c != '\r')) field.Append(c);
                else if (c == '\r') continue;
                else
                {
                    fields.Add(field.Length == 0 ? DBNull.Value : (object)field.ToString());
                    field.Clear();
                    if (c == '\n')
                    {
                        if (fields.Any(f => !(f is DBNull))) rows.Add(fields.ToArray());
                        fields.Clear();
                    }
                }
            }
            return rows;
        }

        // First row: column names (F1, F2... where blank). A column whose values are all numbers (or all dates, or
        // all booleans) keeps that type; any other column is text.
        static DataTable ToTable(List<object[]> rows)
        {
            var table = new DataTable();
            if (rows.Count == 0) rows.Add(new object[] { DBNull.Value });
            int width = rows.Max(r => r.Length);
            for (int c = 0; c < width; c++)
            {
                string name = c < rows[0].Length && !(rows[0][c] is DBNull) ? JetFunction.Text(rows[0][c]) : "F" + (c + 1);
                var values = rows.Skip(1).Select(r => c < r.Length ? r[c] : DBNull.Value).Where(v => !(v is DBNull)).ToList();
                // A column gets a non-text type only when every non-empty value under the header
                // has that same type; otherwise it is text. The Jet driver instead takes the
                // majority type of the first rows it samples (TypeGuessRows, 8 by default) and
                // returns values of other types as null.
                Type type = values.Count > 0 && values.All(v => v.GetType() == values[0].GetType()) ? values[0].GetType() : typeof(string);
                table.Columns.Add(table.Columns.Contains(name) ? name + c : name, type);
            }
            foreach (object[] r in rows.Skip(1).Where(r => r.Any(v => !(v is DBNull))))
                table.Rows.Add(Enumerable.Range(0, width).Select(c => c >= r.Length || r[c] is DBNull ? DBNull.Value
                    : table.Columns[c].DataType == typeof(string) ? JetFunction.Text(r[c]) : r[c]).ToArray());
            return table;
        }
    }
}
