/*
 * Writes tabular data to a new .xls or .xlsx workbook with NPOI, and reads the first sheet of such
 * a workbook back into string lists or a CsvFile. Exports put optional header-style rows at the
 * top, then data rows with alternating fills, auto-size the columns and create the file. Reading
 * takes the header, alias and range rows from the top according to their flags, then data rows
 * until the first missing row. Each row is checked against row 0's cell count. Excel2Csv runs
 * Populate and copies the four resulting lists into a new CsvFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Pritatro.CommonCPS.Common.CommonUtility.ExcelFile
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of exports and imports.
    /// </summary>
    public sealed class ExcelFile
    {
        /// <summary>
        /// Used to export data as an Excel documents (either .xls for HSSFWorkbook or .xlsx for XSSFWorkbook).
        /// Checks the end of the file name.
        /// </summary>
        /// <param name="fileName">The full path and file name</param>
        /// <param name="headerList">List of header fields</param>
        /// <param name="headerListAlias">Translated version of header fields</param>
        /// <param name="headerValidationList">Header validation</param>
        /// <param name="dataRecords">Array of data as an object</param>
        public void ExportToExcel(string fileName, string[] headerList, string[] headerListAlias,
            string[] headerValidationList, object[,] dataRecords)
        {
            // The extension check is case-sensitive, so a name ending in '.XLSX' is rejected with
            // FileFormatException before any workbook is created.
            if (!IsFileExcelExtension(fileName))
            {
                throw new FileFormatException("File is not a valid Excel format");
            }

            // Any name that passed the check and does not end in '.xlsx' ends in '.xls', so it
            // gets the binary HSSF format.
            IWorkbook workbook = fileName.EndsWith(".xlsx") ? new XSSFWorkbook() : new HSSFWorkbook();

            try
            {
                ISheet sheet = workbook.CreateSheet();
                // Index of the next sheet row to write. Each header-style row that is present
                // moves it down by one, and data starts wherever it ends up.
                int currentRow = 0;

                if (headerList != null)
                {
                    IRow currentHeaderRow = sheet.CreateRow(currentRow);
                    ExcelFile.ApplyRowStyle(workbook, currentHeaderRow, true);
                    ExcelFile.FillHeaderRow(headerList, currentHeaderRow);
                    currentRow++;
                }

                if (headerListAlias != null)
                {
                    IRow rowHeaderAlias = sheet.CreateRow(currentRow);
                    ExcelFile.ApplyRowStyle(workbook, rowHeaderAlias, true);
                    ExcelFile.FillHeaderRow(headerListAlias, rowHeaderAlias);
                    currentRow++;
                }

                if (headerValidationList != null)
                {
                    IRow rowHeaderValidation = sheet.CreateRow(currentRow);
                    ExcelFile.ApplyRowStyle(workbook, rowHeaderValidation, true);
                    ExcelFile.FillHeaderRow(headerValidationList, rowHeaderValidation);
                    currentRow++;
                }

                if (dataRecords != null)
                {
                    for (int i = 0; i < dataRecords.GetLength(0); i++)
                    {
                        // Data row i lands below the header rows written. With a header row and an
                        // alias row, data row 0 becomes sheet row 2.
                        IRow rowDataColumn = sheet.CreateRow(i + currentRow);
                        // Only the first two data rows get freshly created styles. ApplyRowStyle
                        // chooses the fill from the sheet row's parity, so each later row reuses
                        // the style of the row two above, which has the same parity. With one
                        // header row, sheet rows 1 and 2 are grey and white, and row 3 copies row
                        // 1's grey.
                        if (i < 2)
                        {
                            ExcelFile.ApplyRowStyle(workbook, rowDataColumn);
                        }
                        else
                        {
                            rowDataColumn.RowStyle = sheet.GetRow(i + currentRow - 2).RowStyle;
                        }

                        for (int j = 0; j < dataRecords.GetLength(1); j++)
                        {
                            ICell cell = rowDataColumn.CreateCell(j);
                            // A null entry gives null text, and null or empty text is not written.
                            // The cell is still created and styled, just left without a value.
                            string cellData = dataRecords[i, j] != null ? dataRecords[i, j].ToString() : null;
                            if (!string.IsNullOrEmpty(cellData))
                            {
                                cell.SetCellValue(cellData);
                            }

                            cell.CellStyle = rowDataColumn.RowStyle;
                        }
                    }
                }

                // Auto-sizing covers as many columns as sheet row 0 has physical cells. So the top
                // row, whether it is a header or the first data row, decides how many columns are
                // sized.
                for (int i = 0; i < sheet.GetRow(0).PhysicalNumberOfCells; i++)
                {
                    sheet.AutoSizeColumn(i);
                }

                // File.Create replaces any existing file at that path. The finally block closes
                // the workbook whether or not the write succeeds.
                using (FileStream fileStream = File.Create(fileName))
                {
                    workbook.Write(fileStream);
                }
            }
            finally
            {
                workbook.Close();
            }
        }

        /// <summary>
        /// Used to export the collections to an Excel document
        /// </summary>
        /// <param name="fileName">The full path and file name</param>
        /// <param name="headerList">List of header fields</param>
        /// <param name="dataRecords">List of data</param>
        /// <param name="headerListAlias">Translated version of the Header fields</param>
        public void ExportToExcel(string fileName, IList<string> headerList, List<List<string>> dataRecords, List<string> headerListAlias = null)
        {
            if (!IsFileExcelExtension(fileName))
            {
                throw new FileFormatException("File is not a valid Excel format");
            }

            IWorkbook workbook = fileName.EndsWith(".xlsx") ? new XSSFWorkbook() : new HSSFWorkbook();

            try
            {
                ISheet sheet = workbook.CreateSheet();
                int currentRow = 0;

                if (headerList != null)
                {
                    IRow currentHeaderRow = sheet.CreateRow(currentRow);
                    ExcelFile.ApplyRowStyle(workbook, currentHeaderRow, true);
                    ExcelFile.FillHeaderRow(headerList, currentHeaderRow);
                    currentRow++;
                }

                if (headerListAlias != null)
                {
                    IRow rowHeaderAlias = sheet.CreateRow(currentRow);
                    ExcelFile.ApplyRowStyle(workbook, rowHeaderAlias, true);
                    ExcelFile.FillHeaderRow(headerListAlias, rowHeaderAlias);
                    currentRow++;
                }

                if (dataRecords != null)
                {
                    // Rows may differ in length, and each row gets only as many cells as its list
                    // holds.
                    for (int i = 0; i < dataRecords.Count; i++)
                    {
                        IRow currentDataRow = sheet.CreateRow(i + currentRow);
                        List<string> data = dataRecords[i];
                        if (i < 2)
                        {
                            ExcelFile.ApplyRowStyle(workbook, currentDataRow);
                        }
                        else
                        {
                            // Same parity-based style reuse as in the array overload: the row two
                            // above has the same fill.
                            currentDataRow.RowStyle = sheet.GetRow(i + currentRow - 2).RowStyle;
                        }

                        for (int j = 0; j < data.Count; j++)
                        {
                            ICell cell = currentDataRow.CreateCell(j);
                            string cellData = data[j];
                            if (!string.IsNullOrEmpty(cellData))
                            {
                                cell.SetCellValue(cellData);
                            }

                            cell.CellStyle = currentDataRow.RowStyle;
                        }
                    }
                }

                for (int i = 0; i < sheet.GetRow(0).PhysicalNumberOfCells; i++)
                {
                    sheet.AutoSizeColumn(i);
                }

                using (FileStream fileStream = File.Create(fileName))
                {
                    workbook.Write(fileStream);
                }
            }
            finally
            {
                workbook.Close();
            }
        }

        /// <summary>
        /// Writes the strings into cells 0 to n-1 and gives each cell the row's current style.
        /// ApplyRowStyle must therefore run on the row before this call.
        /// </summary>
        private static void FillHeaderRow(IList<string> headerList, IRow row)
        {
            for (int i = 0; i < headerList.Count; i++)
            {
                ICell cell = row.CreateCell(i, CellType.Numeric);
                cell.SetCellValue(headerList[i]);
                cell.CellStyle = row.RowStyle;
            }
        }

        /// <summary>
        /// Applies sensible row styling; tailored for row or headers; also works for .xls AND .xlsx
        /// </summary>
        /// <param name="workbook">The worksheet being written to.</param>
        /// <param name="row">The row to style.</param>
        /// <param name="isHeader">Is the row the header.</param>
        public static void ApplyRowStyle(IWorkbook workbook, IRow row, bool isHeader = false)
        {
            // Every call creates a new style and a new font in the workbook. Header rows get a 50%
            // grey fill, thin black borders on all four sides and white text.
            ICellStyle rowStyle = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            if (isHeader)
            {
                rowStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey50Percent.Index;
                rowStyle.FillPattern = FillPattern.SolidForeground;
                rowStyle.BorderBottom = BorderStyle.Thin;
                rowStyle.BorderLeft = BorderStyle.Thin;
                rowStyle.BorderRight = BorderStyle.Thin;
                rowStyle.BorderTop = BorderStyle.Thin;
                rowStyle.BottomBorderColor = NPOI.HSSF.Util.HSSFColor.Black.Index;
                rowStyle.LeftBorderColor = NPOI.HSSF.Util.HSSFColor.Black.Index;
                rowStyle.RightBorderColor = NPOI.HSSF.Util.HSSFColor.Black.Index;
                rowStyle.TopBorderColor = NPOI.HSSF.Util.HSSFColor.Black.Index;
                font.Color = NPOI.HSSF.Util.HSSFColor.White.Index;
            }
            else
            {
                // Even sheet row numbers are white and odd ones 25% grey. Parity comes from the
                // sheet row, not the data index, so the number of header rows shifts the pattern.
                rowStyle.FillForegroundColor = row.RowNum % 2 == 0 ? NPOI.HSSF.Util.HSSFColor.White.Index : NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
                rowStyle.BorderRight = BorderStyle.Thin;
                rowStyle.RightBorderColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index;
                rowStyle.FillPattern = FillPattern.SolidForeground;
            }

            font.FontName = "Calibri";
            rowStyle.SetFont(font);
            // Only the row style is set here. Callers copy it onto each cell they create.
            row.RowStyle = rowStyle;
        }

        /// <summary>
        /// Used to populate the Excel file prior to export
        /// </summary>
        /// <param name="filePath">The full path and file name</param>
        /// <param name="hasHeaderRow">Does excel document have headers</param>
        /// <param name="hasHeaderAlias">Does excel document have headers in names stored in the database</param>
        /// <param name="hasRangeRow">Has list of currently assigned range</param>
        /// <param name="headerList">List of Headers from excel sheet</param>
        /// <param name="dataRecords">List of Data from excel sheet</param>
        /// <param name="headerAliasList">List of Header Aliases from excel sheet</param>
        /// <param name="headerRangesList">List of Header Range from excel sheet</param>
        public void Populate(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool hasRangeRow, out List<string> headerList,
            out List<List<string>> dataRecords, out List<string> headerAliasList, out List<string> headerRangesList)
        {
            if (!IsFileExcelExtension(filePath))
            {
                throw new FileFormatException("File is not a valid Excel format");
            }

            IWorkbook workbook = null;
            try
            {
                // The file stream stays open only while the workbook is constructed. Every later
                // read goes through the workbook object.
                using (FileStream fileStream = File.OpenRead(filePath))
                {
                    workbook = filePath.EndsWith(".xlsx") ? new XSSFWorkbook(fileStream) : new HSSFWorkbook(fileStream);
                }

                // The four lists are always returned non-null when no exception is thrown. They
                // are empty when their row is not requested or no data rows follow.
                headerList = new List<string>();
                headerAliasList = new List<string>();
                headerRangesList = new List<string>();
                dataRecords = new List<List<string>>();

                // Only the first sheet is read.
                ISheet sheet = workbook.GetSheetAt(0);
                int currentDataRow = 0;

                // Header, alias and range rows are taken from the top in that order, each only when its
                // flag is set; whatever follows is data.
                if (hasHeaderRow)
                {
                    FillSheetRow(headerList, sheet, currentDataRow);
                    currentDataRow++;
                }

                if (hasHeaderAlias)
                {
                    FillSheetRow(headerAliasList, sheet, currentDataRow);
                    currentDataRow++;
                }

                if (hasRangeRow)
                {
                    FillSheetRow(headerRangesList, sheet, currentDataRow);
                    currentDataRow++;
                }

                // Data rows are read until the first row missing from the sheet, so such a gap
                // ends the import and any rows after it are ignored.
                while (sheet.GetRow(currentDataRow) != null)
                {
                    List<string> currentDataRecords = new List<string>();
                    FillSheetRow(currentDataRecords, sheet, currentDataRow);
                    currentDataRow++;
                    dataRecords.Add(currentDataRecords);
                }
            }
            finally
            {
                if (workbook != null)
                {
                    workbook.Close();
                }
            }
        }

        private static void FillSheetRow(List<string> list, ISheet sheet, int currentDataRow)
        {
            // Every row read is compared with the physical cell count of sheet row 0, whatever
            // that row holds. Any mismatch throws FormatException and aborts the whole import.
            int cellCount = sheet.GetRow(0).Cells.Count;
            if (sheet.GetRow(currentDataRow).Cells.Count != cellCount)
            {
                throw new FormatException("Improperly formatted document, cannot import");
            }

            IRow headerRow = sheet.GetRow(currentDataRow);
            // Cells are read by position up to row 0's count. A missing cell in that range becomes
            // an empty string, and any other cell uses its ToString text.
            for (int i = 0; i < cellCount; i++)
            {
                if (headerRow.GetCell(i) == null)
                {
                    list.Add(String.Empty);
                }
                else
                {
                    list.Add(headerRow.GetCell(i).ToString());
                }
            }
        }

        /// <summary>
        /// Takes an Excel item that is read in and converts it into the CSV
        /// </summary>
        /// <param name="filePath">File path to excel workbook</param>
        /// <param name="hasHeaderRow">Does it have a header row</param>
        /// <param name="hasHeaderAlias">Does it have a header row alias</param>
        /// <param name="hasRangeRow">Does it have a range row</param>
        /// <returns>CSV Item</returns>
        public CsvFile Excel2Csv(string filePath, bool hasHeaderRow, bool hasHeaderAlias, bool hasRangeRow = false)
        {
            List<string> headerList;
            List<List<string>> dataRecords;
            List<string> headerAliasList;
            List<string> headerRangesList;

            // Populate throws on a bad extension or on a row whose cell count differs from row 0.
            // In either case no CsvFile is built.
            Populate(filePath, hasHeaderRow, hasHeaderAlias, hasRangeRow, out headerList, out dataRecords,
                out headerAliasList, out headerRangesList);

            // The CsvFile is filled directly through its public lists rather than through its own
            // Populate. So its header trimming and skipping of rows starting with '//' do not
            // apply here.
            CsvFile csv = new CsvFile();

            if (headerList != null)
            {
                foreach (string s in headerList)
                {
                    csv.Headers.Add(s);
                }
            }

            if (headerAliasList != null)
            {
                foreach (string s in headerAliasList)
                {
                    csv.HeaderAlias.Add(s);
                }
            }

            if (headerRangesList != null)
            {
                foreach (string s in headerRangesList)
                {
                    csv.HeaderValidation.Add(s);
                }
            }

            if (dataRecords != null)
            {
                foreach (List<string> l in dataRecords)
                {
                    // Each Excel row becomes one record with its fields in column order. Since
                    // every row was padded to row 0's count, all records have the same width.
                    CsvRecord csvRecord = new CsvRecord();

                    foreach (string s in l)
                    {
                        csvRecord.Fields.Add(s);
                    }
                    csv.Records.Add(csvRecord);
                }
            }

            return csv;
        }

        /// <summary>
        /// Is the file an Excel file
        /// </summary>
        private bool IsFileExcelExtension(string fileName)
        {
            // '.xlsx' does not end in '.xls', so both suffixes have to be tested.
            return fileName.EndsWith(".xls") || fileName.EndsWith(".xlsx");
        }
    }
}
