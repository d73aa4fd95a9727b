/*
 * Hides outline groups that hold no values, walking rows from the shared line cursor while they
 * sit deeper than the given level. A row with values ends the walk with false. A row followed by
 * deeper rows recurses into that subgroup, then hides or shows its detail by the result.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        internal static bool CloseDetail(this Worksheet worksheet, int outlineLevel)
        {
            var result = true;
            while (worksheet.Cells[line, 1].EntireRow.OutlineLevel > outlineLevel)
            {
                // Spans column 1 to the last used cell, found by End(xlToLeft) from the sheet's
                // final column.
                Range range = worksheet.Range[worksheet.Cells[line, 1],
                    worksheet.Cells[line, worksheet.Columns.Count].End(XlDirection.xlToLeft)];
                if (range.ContainsValues())
                    return false;
                if (worksheet.Cells[line, 1].EntireRow.OutlineLevel <
                    worksheet.Cells[line + 1, 1].EntireRow.OutlineLevel)
                {
                    var prevLine = line;
                    line++;
                    // The recursion leaves line on the subgroup's last row, so the increment below
                    // steps past it.
                    if (CloseDetail(worksheet, (int)worksheet.Cells[line - 1, 1].EntireRow.OutlineLevel))
                    {
                        if (worksheet.Cells[prevLine, 1].EntireRow.ShowDetail)
                            worksheet.Cells[prevLine, 1].EntireRow.ShowDetail = false;
                    }
                    else
                    {
                        if (!worksheet.Cells[prevLine, 1].EntireRow.ShowDetail)
                            worksheet.Cells[prevLine, 1].EntireRow.ShowDetail = true;
                        result = false;
                    }
                }
                line++;
            }
            // Steps back so the caller's own increment lands on the first row outside this group.
            line--;
            return result;
        }
    }
}
