/*
 * Finds the column for a value in a given row, moving right past filled cells. When it moves into
 * a column with no tag, it extends the tag row and the closing "//" tag row to name the new
 * column, and applies ChangeCellStyle to each row pair in between. Returns the chosen column.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        /// <summary>
        /// Insert empty value's column if needed
        /// </summary>
        public static int InsertValueColumn(this Worksheet worksheet, long valueRow, int valueColumn, Range tagRange, string typedValue)
        {
            // The last filled row in the tag column, found by jumping up from the sheet's bottom,
            // bounds the style loop below.
            var lastRow = worksheet.Cells[worksheet.Rows.Count, tagRange.Column].End(XlDirection.xlUp).Row;
            var colCounter = 0;
            // Moves right while the value cell is filled and holds something other than
            // typedValue.
            while (!string.IsNullOrEmpty(worksheet.Cells[valueRow, valueColumn].Value?.ToString()) &&
                   worksheet.Cells[valueRow, valueColumn].Value?.ToString() != typedValue &&
                   (tagRange.Offset[0, colCounter].Value == tagRange.Value || colCounter > 0))
            {
                valueColumn++; colCounter++;
            }
            // If nothing moved, or the tag row already has a cell at the new column, the column is
            // returned with no edits.
            if (colCounter <= 0 || !string.IsNullOrEmpty(tagRange.Offset[0, colCounter].Value?.ToString()))
                return valueColumn;

            var tagOffset = tagRange.Offset[0, colCounter];
            // For valueColumn 5, "{4}" in the left tag becomes "{4}, {5}" here.
            tagOffset.Formula = tagRange.Offset[0, colCounter - 1].Formula.Replace("{" + (valueColumn - 1) + "}", string.Format("{{{0}}}, {{{1}}}", valueColumn - 1, valueColumn));
            var row = 0;
            // Styles are copied row by row, past empty cells, until a tag starting with "//" or the
            // last row.
            while (!(tagRange.Offset[row, 0].Value?.ToString() ?? "").StartsWith("//") &&
                   tagRange.Row + row <= lastRow)
            {
                Range fromCell = worksheet.Cells[tagRange.Row + row, valueColumn];
                Range toCell = worksheet.Cells[tagRange.Row + row, valueColumn - 1];
                fromCell.ChangeCellStyle(toCell);
                row++;
            }

            // `row` now points at the "//" tag row (or past the last row), which gets the same
            // rewrite.
            var endTagOffset = tagRange.Offset[row, colCounter];
            endTagOffset.Formula = tagRange.Offset[row, colCounter - 1].Formula.Replace("{" + (valueColumn - 1) + "}", string.Format("{{{0}}}, {{{1}}}", valueColumn - 1, valueColumn));
            return valueColumn;
        }
    }
}
