/*
 * Moves tabular data between Excel files and DataTable through NPOI. Reading takes one row as
 * column names and turns every later row into a DataRow of strings. Writing builds the whole
 * workbook in memory from a DataTable and only then creates the output file.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Callemex.Utils
{
    /// <summary>
    /// Excel读写（NPOI）
    /// </summary>
    public class NPOIHelper
    {
        /// <summary>
        /// 读取Excel工作表为DataTable：headerRowIndex行为列名，其后各行为数据
        /// </summary>
        public static DataTable RenderDataTableFromExcel(string filePath, string fileType, int sheetIndex, int headerRowIndex)
        {
            DataTable dt = new DataTable();
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // WorkbookFactory detects the format from the stream content, so both .xls and
                // .xlsx files load here.
                IWorkbook workbook = WorkbookFactory.Create(fs);
                ISheet sheet = workbook.GetSheetAt(sheetIndex);
                IRow headerRow = sheet.GetRow(headerRowIndex);
                if (headerRow == null) return dt;
                DataFormatter formatter = new DataFormatter();
                for (int j = 0; j < headerRow.LastCellNum; j++)
                {
                    string name = formatter.FormatCellValue(headerRow.GetCell(j)).Trim();
                    // Blank or repeated header text becomes F plus the 1-based column number, so
                    // an empty third header cell gives F3.
                    dt.Columns.Add(name == "" || dt.Columns.Contains(name) ? "F" + (j + 1) : name);
                }
                // LastRowNum is the index of the last row, hence the <=. Rows that were never
                // written come back null and are skipped.
                for (int i = headerRowIndex + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null) continue;
                    DataRow dr = dt.NewRow();
                    bool hasValue = false;
                    // Only as many cells as there are header columns are read. Cells further right
                    // are dropped, and missing cells stay DBNull.
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        ICell cell = row.GetCell(j);
                        if (cell == null) continue;
                        // Date-formatted numeric cells become yyyy-MM-dd HH:mm:ss text, and all
                        // other cells take the text DataFormatter displays.
                        dr[j] = cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell)
                            ? cell.DateCellValue.Value.ToString("yyyy-MM-dd HH:mm:ss") : formatter.FormatCellValue(cell);
                        hasValue |= dr[j].ToString() != "";
                    }
                    // Rows whose cells are all missing or empty are left out.
                    if (hasValue) dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 把DataTable写成Excel文件（已有文件被覆盖），withHeader为"1"时首行写列名
        /// </summary>
        public static void ExportDataTableToExcel(DataTable dt, string filePath, string fileName, string sheetName, string withHeader)
        {
            // Only the fileName extension picks the format: .xlsx in any case gives XSSF, and
            // anything else gives HSSF. The bytes are written to filePath.
            IWorkbook workbook = fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(sheetName);
            int rowIndex = 0;
            if (withHeader == "1")
            {
                IRow header = sheet.CreateRow(rowIndex++);
                for (int j = 0; j < dt.Columns.Count; j++) header.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
            }
            foreach (DataRow dr in dt.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                // Every value is written as text through ToString, so numbers lose their type and
                // DBNull becomes an empty cell.
                for (int j = 0; j < dt.Columns.Count; j++) row.CreateCell(j).SetCellValue(dr[j].ToString());
            }
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
    }
}
