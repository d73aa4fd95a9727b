/*
 * Finds columns and rows inside tagged blocks of an Excel worksheet through the Interop API. A tag
 * cell's text holds a column reference between its last '{' and the next '}'. That reference is
 * read as a column number, or else as a column letter resolved through row 1. A block spans from a
 * start tag down its column to a cell containing "//", and the row lookups scan only that span,
 * inclusive.
 */
using System;
using System.Linq;

using Excel = Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        public static int GetTagColumn(this Excel.Worksheet worksheet, Excel.Range tagRange)
        {
            string value = tagRange.Value?.ToString();
            if (value is null || !value.Contains('{'))
                return -1;

            // Example: "Amount {C}" gives "C}" after the first split and "C" after the second, so
            // Cells["C1"].Column returns 3; "{12}" gives 12 directly.
            var tag = value.Split('{').Last().Split('}').First();
            return int.TryParse(tag, out int column) ? column : worksheet.Cells[tag + "1"].Column;
        }

        public static int GetLabelColumn(this Excel.Worksheet worksheet, Excel.Range tagRange)
        {
            Excel.Range tagRow = tagRange.EntireRow;
            // Partial-match search over the tag's whole row; Find returns null when no cell holds
            // the marker.
            Excel.Range labelCell = tagRow.Find("/*label*{", Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlPart, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);

            if (labelCell is null)
                return -1;

            string value = labelCell.Value?.ToString();
            if (value is null)
                return -1;

            // No '{' check is needed here because Find only matched text containing "*{".
            var labelColumn = value.Split('{').Last().Split('}').First();
            return int.TryParse(labelColumn, out int column) ? column : worksheet.Cells[labelColumn + "1"].Column;
        }

        public static long GetValueRow(this Excel.Worksheet worksheet, Excel.Range tagRange, string elementLabel, int labelColumn)
        {
            Excel.Range lastTag = GetEndTagRange(tagRange);
            if (lastTag is null)
                return -1;

            long endRow = lastTag.Row;
            // An exact match is tried first so that it wins over an earlier prefix match; with
            // labels "Total" and "Total tax", looking up "Total tax" must not stop at "Total".
            for (int rowNumber = tagRange.Row; rowNumber <= endRow; rowNumber++)
            {
                string label = worksheet.Cells[rowNumber, labelColumn].Value?.ToString();
                if (label == elementLabel)
                    return rowNumber;
            }

            // The prefix check runs both ways; an empty elementLabel matches the first non-empty
            // label.
            for (int rowNumber = tagRange.Row; rowNumber <= endRow; rowNumber++)
            {
                string label = worksheet.Cells[rowNumber, labelColumn].Value?.ToString();
                if (label is null)
                    continue;

                // if label is found partially
                if (label.StartsWith(elementLabel) || elementLabel.StartsWith(label))
                    return rowNumber;
            }

            return -1;
        }

        public static long GetTypedValueRow(this Excel.Worksheet worksheet, Excel.Range tagRange, int labelColumn)
        {
            Excel.Range lastTag = GetEndTagRange(tagRange);
            if (lastTag is null)
                return -1;

            long endRow = lastTag.Row;
            // Returns the first row whose label begins with either literal.
            for (int rowNumber = tagRange.Row; rowNumber <= endRow; rowNumber++)
            {
                string label = worksheet.Cells[rowNumber, labelColumn].Value?.ToString();
                if (label is null)
                    continue;

                // if label is found partially
                if (label.StartsWith("Omschrijving") || label.StartsWith("Description"))
                    return rowNumber;
            }

            return -1;
        }

        public static Excel.Range GetEndTagRange(this Excel.Range startTagRange)
        {
            Excel.Worksheet worksheet = startTagRange.Worksheet;

            int lastRow = worksheet.Rows.Count;
            // End(xlUp) from the sheet's bottom row finds the last non-empty cell in the tag's
            // column.
            var lastCellRow = worksheet.Cells[lastRow, startTagRange.Column].End(Excel.XlDirection.xlUp).Row;

            // With no After argument, Find starts after the range's top-left cell, so the start
            // tag cell itself is checked last.
            return worksheet.Range[startTagRange, worksheet.Cells[lastCellRow, startTagRange.Column]].Find("//", LookIn: Excel.XlFindLookIn.xlValues, LookAt: Excel.XlLookAt.xlPart);
        }
    }
}
