/*
 * Builds an .xlsx workbook in memory with ClosedXML from an export template model and returns its
 * bytes. The single sheet gets an optional row of grey category headers, then a row of title
 * names, a row of title export ids, and the data rows below them. Category headers are placed by
 * walking across row 1 with A1-style references: GetNextColumn skips gaps and finished categories,
 * and GetEndColumnBasedOnWidth finds where a merged header ends. Two private helpers copy titles
 * and rows into a DataTable.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using PelveTix.Shared.Core.Models.ExportTemplate;
using PelveTix.Shared.Core.Services.ExportTemplate;

namespace PelveTix.Base.Server.Helpers.ExportTemplate
{
    public class ExportTemplateExcelHandler : IExportTemplateExcelHandler
    {
        public byte[] BuildExcelDocument(ExportTemplateDataModel data)
        {
            // A null model yields a null array, not an empty workbook.
            if (data == null)
            {
                return default;
            }

            using var wb = new XLWorkbook();
            var worksheet = wb.Worksheets.Add("Sheet1");
            // When there are no categories, every block moves up one row: titles go on row 1,
            // export ids on row 2 and data from row 3.
            bool hasCategories = data.Categories != null && data.Categories.Any();
            int height = 1;
            int titlesStartRow = hasCategories ? 2 : 1;
            int exportIdsStartRow = hasCategories ? 3 : 2;
            int rowsStartRow = hasCategories ? 4 : 3;

            if (hasCategories)
            {
                var startColumn = GetStartColumnForCategories();
                // The cursor is the cell after the previous category, so each Position is a gap
                // from that cell. For example, starting at A1, Position 0 and Width 3 merges A1:C1
                // and leaves the cursor at D1. A following Position 1 then starts at E1.
                foreach (var category in data.Categories)
                {
                    // Only categories wider than one column are merged. A single-column category
                    // is styled as one cell.
                    if (category.Width > 1)
                    {
                        startColumn = GetNextColumn(startColumn, height.ToString(), category.Position);
                        var endColumnForThisCategory = GetEndColumnBasedOnWidth(startColumn, category.Width, height.ToString());
                        worksheet.Range(startColumn + ":" + endColumnForThisCategory).Merge();
                        worksheet.Cells(startColumn + ":" + endColumnForThisCategory).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                        worksheet.Cells(startColumn + ":" + endColumnForThisCategory).Value = category.Name;
                        worksheet.Cells(startColumn + ":" + endColumnForThisCategory).Style.Font.Bold = true;
                        worksheet.Cells(startColumn + ":" + endColumnForThisCategory).Style.Fill.PatternType = XLFillPatternValues.Solid;
                        worksheet.Cells(startColumn + ":" + endColumnForThisCategory).Style.Fill.BackgroundColor = XLColor.Gray;
                        // Moves the cursor to the cell just past the merged range so the next
                        // category starts from there.
                        startColumn = GetNextColumn(endColumnForThisCategory, height.ToString());
                    }
                    else
                    {
                        startColumn = GetNextColumn(startColumn, height.ToString(), category.Position);
                        worksheet.Cells(startColumn).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                        worksheet.Cells(startColumn).Value = category.Name;
                        worksheet.Cells(startColumn).Style.Font.Bold = true;
                        worksheet.Cells(startColumn).Style.Fill.PatternType = XLFillPatternValues.Solid;
                        worksheet.Cells(startColumn).Style.Fill.BackgroundColor = XLColor.Gray;
                        startColumn = GetNextColumn(startColumn, height.ToString());
                    }
                }
            }


            // Add title headers at a specific row (titlesStartRow = 1-based)
            for (int t = 0; t < data.Titles.Count; t++)
            {
                var cell = worksheet.Cell(titlesStartRow, t + 1);
                cell.Value = data.Titles[t].Name;
                cell.Style.Font.Bold = true;
                cell.Style.Fill.PatternType = XLFillPatternValues.Solid;
                cell.Style.Fill.BackgroundColor = XLColor.DarkGray;
            }
            for (int t = 0; t < data.Titles.Count; t++)
            {
                var cell = worksheet.Cell(exportIdsStartRow, t + 1);
                cell.Value = data.Titles[t].ExportId;
                cell.Style.Font.Bold = true;
                cell.Style.Fill.PatternType = XLFillPatternValues.Solid;
                cell.Style.Fill.BackgroundColor = XLColor.LightGray;
            }

            // Add data rows
            for (int r = 0; r < data.Rows.Count; r++)
            {
                var row = data.Rows[r];
                for (int c = 0; c < row.Cells.Count; c++)
                {
                    var cell = worksheet.Cell(rowsStartRow + r, c + 1); // rows start after header+subheader
                    // Null cell values are written as empty strings.
                    cell.Value = string.IsNullOrEmpty(row.Cells[c].Value) ? string.Empty : row.Cells[c].Value;
                }
            }

            // Auto-fit columns
            for (int c = 1; c <= data.Titles.Count; c++)
            {
                worksheet.Column(c).AdjustToContents();
            }

            // The workbook must be saved before it is disposed. The bytes are copied out while the
            // stream is still open.
            using (var ms = new MemoryStream())
            {
                wb.SaveAs(ms);
                return ms.ToArray();
            }

        }

        /// <summary>
        /// Takes the cell where a category starts and returns the cell where it ends, width-1
        /// columns later, with the same row text. For example, "A1" with width 3 gives "C1". "Y1"
        /// with width 4 passes 'Z' and becomes column 28, which is "AB1".
        /// </summary>
        public string GetEndColumnBasedOnWidth(string startColumn, int width, string height)
        {
            // A length of 2 is read as one letter plus a one-character row. Any other length is
            // read as a two-letter column.
            if (startColumn.Length == 2)
            {
                char firstChar = startColumn[0];

                // Calculate how many positions to move forward
                char NextChar = (char)(firstChar + width - 1);

                if (NextChar > 'Z')
                {
                    return XLHelper.GetColumnLetterFromNumber(NextChar - 'A' + 1) + height;
                }
                else
                {
                    return NextChar + height;
                }
            }
            else
            {
                // "AB1" with width 2 gives column 28+1=29, which is "AC1".
                int endNumber = XLHelper.GetColumnNumberFromLetter(startColumn.Substring(0, 2)) + width - 1;

                string result = XLHelper.GetColumnLetterFromNumber(endNumber) + height;

                return result;
            }
        }

        public string GetNextColumn(string column, string height, int steps = 1)
        {
            // The text is read as one letter plus a one-character row number, so "C1" with steps 2
            // gives "E1". Past 'Z' it carries into the two-letter columns. Any other length
            // moves the two-letter column, so "AB1" with steps 1 gives "AC1".
            if (column.Length == 2)
            {
                char FirstChar = column[0];

                if (FirstChar + steps > 'Z')
                {
                    // For example, "Y1" with steps 3 gives column 25+3=28, which is "AB1".
                    return XLHelper.GetColumnLetterFromNumber(FirstChar - 'A' + 1 + steps) + height;
                }

                // Calculate how many positions to move forward
                char NextChar = (char)(FirstChar + steps);

                return NextChar + height;
            }
            else
            {
                int nextNumber = XLHelper.GetColumnNumberFromLetter(column.Substring(0, 2)) + steps;

                string result = XLHelper.GetColumnLetterFromNumber(nextNumber) + height;

                return result;
            }
        }
        /// <summary>
        /// Adds one DataTable column for each title, named after it and in title order.
        /// </summary>
        private void TransformTitlesToDataTable(DataTable dataTable, ExportTemplateDataModel data)
        {
            foreach (var titleItem in data.Titles)
            {
                dataTable.Columns.Add(titleItem.Name);
            }
        }

        /// <summary>
        /// Fills each DataRow by position. The table must already hold at least as many columns as
        /// the longest row, so titles must be added first.
        /// </summary>
        private void TransformRowsAndCellsToDataTable(DataTable dataTable, ExportTemplateDataModel data)
        {
            foreach (var rowItem in data.Rows)
            {
                var dataRow = dataTable.NewRow();

                int cellCounter = 0;
                foreach (var cellItem in rowItem.Cells)
                {
                    if (string.IsNullOrEmpty(cellItem.Value))
                    {
                        // Empty or null values are stored as DBNull rather than empty strings.
                        dataRow[cellCounter] = DBNull.Value;
                    }
                    else
                    {
                        dataRow[cellCounter] = cellItem.Value;
                    }
                    cellCounter++;
                }
                dataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Category headers always begin at the first cell of row 1.
        /// </summary>
        private string GetStartColumnForCategories()
        {
            return "A1";
        }
    }
}
