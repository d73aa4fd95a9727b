/*
 * Reads label-tagged values from Excel worksheets and prepares sheets by clearing them and setting
 * the collapse state of outline groups. GetFilingValue relies on GetFilingRange, which searches
 * the used range for a primary label and then an alternative one. GroupTemplate walks rows through
 * the static line field rather than a local counter, and CloseDetail is called with that field
 * already moved past the group's header row.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        public static string GetFilingValue(this Worksheet worksheet, string label, string alternative)
        {
            if (worksheet == null) throw new ArgumentNullException(nameof(worksheet));
            if (label == null) throw new ArgumentNullException(nameof(label));


            var range = worksheet.GetFilingRange(label, alternative);


            // A missing label gives an empty string, but an empty cell at the value offset gives
            // null. The column offset comes from FindFirstValueColumn on the found tag range.
            return range == null ? "" : (string)range.Offset[0, range.FindFirstValueColumn()].Value?.ToString();
        }

        public static Range GetFilingRange(this Worksheet worksheet, string label, string alternative)
        {

            if (worksheet == null) throw new ArgumentNullException(nameof(worksheet));
            if (label == null) throw new ArgumentNullException(nameof(label));

            // The alternative label is searched only when the primary label gives null.
            return worksheet.UsedRange.FindTagRange(label) ?? worksheet.UsedRange.FindTagRange(alternative);

        }

        public static void ClearWorksheet(this Worksheet worksheet)
        {

            if (worksheet == null) throw new ArgumentNullException(nameof(worksheet));
            var application = worksheet.Application;
            // Events stay off during the replace so that edits do not trigger workbook event
            // handlers.
            application.EnableEvents = false;
            application.FindFormat.Clear();
            application.FindFormat.Interior.Color = Color.FromArgb(255, 255, 255);
            // The seventh argument turns on format matching, so only cells with the white interior
            // set just above are matched.
            worksheet.UsedRange.Replace("", "", Type.Missing, Type.Missing, Type.Missing, Type.Missing, true, Type.Missing);
            // Resetting the find format keeps later Find or Replace calls in the application from
            // being filtered by white interior.
            application.FindFormat.Clear();
            application.EnableEvents = true;
        }
        public static void GroupTemplate(this Worksheet worksheet)
        {
            if (worksheet == null) throw new ArgumentNullException(nameof(worksheet));
            line = 1;

            // The scan goes ten rows past the used row count; with 50 used rows it stops before
            // row 60.
            while (line < (worksheet.UsedRange.Rows.Count + 10))
            {
                var index = line;
                // A row whose next row has a deeper outline level is taken as a group header.
                if (worksheet.Cells[line, 1].EntireRow.OutlineLevel < worksheet.Cells[line + 1, 1].EntireRow.OutlineLevel)
                {
                    line++;
                    var firstClose = (int)worksheet.Cells[(line - 1), 1].EntireRow.OutlineLevel;
                    // CloseDetail decides whether this group is collapsed (true) or expanded
                    // (false).
                    var closeRange = CloseDetail(worksheet, firstClose);
                    if (closeRange)
                    {
                        // ShowDetail is written only when it differs from the target state.
                        if (worksheet.Cells[index, 1].EntireRow.ShowDetail)
                        {
                            worksheet.Cells[index, 1].EntireRow.ShowDetail = false;
                        }
                    }
                    else
                    {
                        if (!worksheet.Cells[index, 1].EntireRow.ShowDetail)
                        {
                            worksheet.Cells[index, 1].EntireRow.ShowDetail = true;
                        }
                    }
                    line++;
                    continue;
                }
                line++;
            }
        }
    }
}
