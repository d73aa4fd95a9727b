using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Converter.ExcelApp.Models;
using Excel = Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp.Extensions
{
    public static class RangeExtensions
    {
        /// <summary>
        /// Maps the horizontal alignment to a lowercase word; any other alignment, including a
        /// non-integer value for mixed ranges, falls back to "left".
        /// </summary>
        public static string GetAlignment(this Excel.Range cell)
        {
            if (cell == null) throw new ArgumentNullException(nameof(cell));
            switch (cell.HorizontalAlignment)
            {
                case (int)Excel.XlHAlign.xlHAlignLeft:
                    return "left";
                case (int)Excel.XlHAlign.xlHAlignCenter:
                    return "center";
                case (int)Excel.XlHAlign.xlHAlignRight:
                    return "right";
                default:
                    return "left";
            }
        }

        /// <summary>
        /// Builds a fragment meant to sit inside a quoted Excel string formula: the leading and
        /// trailing quote-ampersand close and reopen that string around TEXT() of this cell. For a
        /// bold cell B3 on sheet Data with format 0.00 it gives &lt;b&gt;" &amp;
        /// TEXT('Data'!$B$3,"0.00") &amp; "&lt;/b&gt;.
        /// </summary>
        public static string GetReferenceValue(this Excel.Range cell)
        {
            if (cell == null) throw new ArgumentNullException(nameof(cell));
            var sb = new StringBuilder();

            // Opening tags are appended bold, italic, underline, and closing tags below in the
            // reverse order, so the markup nests.
            if (cell.Font.Bold) sb.Append("<b>");
            if (cell.Font.Italic) sb.Append("<i>");
            if (cell.Font.Underline != (int)Excel.XlUnderlineStyle.xlUnderlineStyleNone) sb.Append("<u>");
            const string referenceFormat = "\" & TEXT('{0}'!{1},\"{2}\") & \"";
            string address = cell.Address[Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing];
            // Quotes in the local number format are doubled so they stay valid inside the TEXT
            // string literal.
            sb.Append(string.Format(referenceFormat, cell.Parent.Name, address, cell.NumberFormatLocal.Replace("\"", "\"\"")));
            if (cell.Font.Underline != (int)Excel.XlUnderlineStyle.xlUnderlineStyleNone) sb.Append("</u>");
            if (cell.Font.Italic) sb.Append("</i>");
            if (cell.Font.Bold) sb.Append("</b>");
            return sb.ToString();
        }

        public static bool ContainsValues(this Excel.Range range)
        {
            // True when any cell has non-empty text and color index 2; an empty range gives false.
            return range.Cells.Cast<Excel.Range>().Any(cell => cell.Value != null && !string.IsNullOrEmpty(cell.Value.ToString()) && cell.Interior.ColorIndex == 2);
        }

        /// <summary>
        /// Fill, border and number format are always set; cells whose fill ends up with index 2
        /// keep their own formula, font color and wrapping.
        /// </summary>
        public static void ChangeCellStyle(this Excel.Range cell, Excel.Range baseCell)
        {
            cell.Interior.Color = baseCell.Interior.Color;
            cell.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
            cell.NumberFormat = baseCell.NumberFormat;

            if (cell.Interior.ColorIndex == 2) return;

            cell.Formula = baseCell.Formula;
            cell.Font.Color = baseCell.Font.Color;
            cell.WrapText = baseCell.WrapText;
        }

        public static void InsertXbrlValue(this Excel.Range cell, string value)
        {
            // Fact values are culture-invariant text, as XBRL's are. Numbers are tried before dates,
            // so a decimal such as "12.5" is not taken for a date.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                cell.Formula = number;
                return;
            }
            cell.Formula = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : value;
        }

        public static void InsertTypedValue(this Excel.Range cell, string typedValue)
        {
            // Unlike InsertXbrlValue, this parses with the current culture and never tries dates,
            // so "1,5" can become a number under a comma-decimal culture.
            cell.Formula = double.TryParse(typedValue, out var number) ? number : typedValue;
        }

        public static Excel.Range FindTagRange(this Excel.Range range, string value)
        {
            // Case-sensitive, whole-cell match on displayed values, searched column by column;
            // Find returns null when nothing matches.
            return range.Find(
                value,
                Type.Missing,
                Excel.XlFindLookIn.xlValues,
                Excel.XlLookAt.xlWhole,
                Excel.XlSearchOrder.xlByColumns,
                Excel.XlSearchDirection.xlNext,
                true,
                Type.Missing,
                Type.Missing);
        }

        /// <summary>
        /// Returns how many cells to the right the first index-2 or index-15 cell lies; the search
        /// stops at 20, so 20 also means none was found.
        /// </summary>
        public static long FindFirstValueColumn(this Excel.Range cell)
        {
            var i = 0;
            while (cell.Offset[0, i].Interior.ColorIndex != 2 && cell.Offset[0, i].Interior.ColorIndex != 15 && i < 20)
            {
                ++i;
            }

            return i;
        }

        /// <summary>
        /// Finds the range containing XBRL element tags.
        /// </summary>
        /// <param name="range">The starting map cell, should be in the upper-left corner of the tags map.</param>
        /// <returns>The range that contains XBRL element tags.</returns>
        public static Excel.Range GetTagRange(this Excel.Range range)
        {
            var start = range.Find(
                "/*{",
                Type.Missing,
                Excel.XlFindLookIn.xlValues,
                Excel.XlLookAt.xlPart);

            if (start is null)
                return null;

            // Jumps left from the sheet's last column, so the range ends at the last filled cell
            // of the start row.
            var end = range.Worksheet.Cells[start.Row, range.Worksheet.Columns.Count].End(Excel.XlDirection.xlToLeft);

            return range.Worksheet.Range[start, end];
        }

        public static int GetTagColumn(this Excel.Range range)
        {
            var val = range.Value?.ToString() as string;
            if (val is null)
                return -1;

            var firstCol = val.Split('{').Last().Split('}').First();

            return int.TryParse(firstCol, out var column) ? column : -1;
        }

        public static Fact GetFact(this Excel.Range cell, bool valuesOnly, Excel.Range tagCell, long tagLine, long labelColumn)
        {
            // With valuesOnly the value is used, as invariant text like the formula's, otherwise the
            // formula text.
            var factValue = valuesOnly ? Convert.ToString((object)cell.Value, CultureInfo.InvariantCulture) : (cell.Formula?.ToString() as string);

            // Blank cells produce no Fact, as do a missing tag or label below.
            if (string.IsNullOrEmpty(factValue)) return null;

            var elementTag = tagCell.Value?.ToString() as string;

            if (elementTag is null) return null;

            // The label comes from row tagLine in labelColumn of the value cell's sheet.
            var label = cell.Worksheet.Cells[tagLine, labelColumn].Value;

            if (label == null) return null;

            var fact = new Fact
            {
                ElementLabel = label,
                ElementValue = factValue,
                ExcelTag = elementTag.Split('{').First().Replace("/", "")
            };
            // The tag before "{" is split on spaces: for "Assets Current{4}" ExcelTag is "Assets
            // Current", the linkrole ends in "Assets" and one dimension, "Current", remains after
            // the first word is removed.
            fact.LinkroleUrn = $"urn:kvk:linkrole:{fact.ExcelTag?.Split(' ').First()}";
            var dimensions = fact.ExcelTag?.Split(' ').ToList();
            dimensions.RemoveAt(0);
            fact.DimensionValues = dimensions.Select((x) => new DimensionValue()
            {
                Label = x
            });
            return fact;
        }

    }
}
