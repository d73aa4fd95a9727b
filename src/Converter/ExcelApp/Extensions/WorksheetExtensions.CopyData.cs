using Converter.ExcelApp.Models;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        public static void CopyData(this Excel.Worksheet sourceWorksheet, Excel.Worksheet targetWorksheet, bool valuesOnly)
        {
            if (sourceWorksheet == null) throw new ArgumentNullException(nameof(sourceWorksheet));
            if (targetWorksheet == null) throw new ArgumentNullException(nameof(targetWorksheet));

            var sourceLanguageRange = sourceWorksheet.Range["PP_Language"];
            var targetLanguageRange = targetWorksheet.Range["PP_Language"];

            if (sourceLanguageRange == null || targetLanguageRange == null)
                throw new NullReferenceException(nameof(sourceLanguageRange));

            // The language is copied before the facts are added.
            targetLanguageRange.Value = sourceLanguageRange.Value;

            var xbrlData = sourceWorksheet.GetXbrlData(valuesOnly);

            // Events and screen updating are switched off while facts are written so that each
            // cell change does not fire handlers or redraw, and switched on again even when
            // AddXbrlData throws.
            targetWorksheet.Application.EnableEvents = false;
            targetWorksheet.Application.ScreenUpdating = false;
            try
            {
                targetWorksheet.AddXbrlData(xbrlData);
            }
            finally
            {
                targetWorksheet.Application.EnableEvents = true;
                targetWorksheet.Application.ScreenUpdating = true;
            }
        }

        public static XbrlData GetXbrlData(this Excel.Worksheet sourceWorksheet, bool valuesOnly)
        {
            if (sourceWorksheet == null) throw new ArgumentNullException(nameof(sourceWorksheet));

            var facts = new List<Fact>();
            // UsedRange may not start at row 1, so the last used row is read from its bottom
            // cell's absolute Row, not from Rows.Count alone.
            var lastRow = sourceWorksheet.UsedRange.Cells[sourceWorksheet.UsedRange.Rows.Count, 1].Row;
            int i = 1;

            // Loop over all rows until a row passes the end of the used range
            while (i <= lastRow)
            {
                Excel.Range row = sourceWorksheet.Rows[i];

                // If a row has a PP_Tag property, read the values of its block
                var tagRange = row.GetTagRange();
                if (tagRange != null)
                {
                    // Find the 'label' range of this xbrl block. We need this index to match contexts and units during the form-filling process
                    var labelRange = tagRange.Find(" label", LookIn: Excel.XlFindLookIn.xlValues, LookAt: Excel.XlLookAt.xlPart, SearchDirection: Excel.XlSearchDirection.xlNext);
                    string labelValue = labelRange?.Value?.ToString();
                    // Takes the text between the last '{' and the following '}', e.g. "x
                    // label{12}" gives "12", the column that holds the block's labels.
                    string label = labelValue?.Split('{').Last().Split('}').First();
                    // A block whose label is missing or not numeric reads no facts and does not
                    // skip ahead, so scanning goes on at the next row.
                    if (int.TryParse(label, out int labelColumn))
                    {
                        // Loop over all properties/columns in this block
                        foreach (Excel.Range propertyRange in tagRange.Offset[0, 1].Resize[1, tagRange.Columns.Count - 1])
                        {
                            if (String.IsNullOrEmpty(propertyRange.Value?.ToString()))
                                continue;

                            // The end tag of this property. The values lie between the property and its end tag
                            var endValueRange = GetEndTagRange(propertyRange);

                            // The column which contains the value to be filled in. Can be different for each value due do dimensions that can be inbetween
                            var column = propertyRange.GetTagColumn();

                            if (column == -1)
                            {
                                // It is possible for more columns to have start/end tags. If that is the case continue to the next one
                                continue;
                            }
                            else
                            {
                                // Fill in each value
                                for (int j = propertyRange.Row; j < endValueRange.Row; j++)
                                {
                                    Excel.Range valueRange = sourceWorksheet.Cells[j, column];
                                    var fact = valueRange.GetFact(valuesOnly, propertyRange, j, labelColumn);
                                    if (fact == null)
                                        continue;

                                    facts.Add(fact);
                                }
                            }
                        }

                        // Next block
                        Excel.Range firstTagCell = tagRange.Cells[1, 1];
                        var endTagRange = GetEndTagRange(firstTagCell);
                        // Jumping to the end tag's row skips the whole block; the i++ below then
                        // starts at the row after it.
                        i = endTagRange.Row;
                    }
                }

                i++;
            }

            return new XbrlData() { Facts = facts };
        }

        public static Dictionary<string, Excel.Range> GetTagDictionary(this Excel.Worksheet worksheet)
        {
            var tagCells = new Dictionary<string, Excel.Range>();
            foreach (Excel.Range cell in worksheet.UsedRange.Cells)
            {
                var cellValue = cell.Value?.ToString();
                if (cellValue == null)
                    continue;

                // Keeps cells like "/name{...}" but drops "//" cells and label cells. Add throws
                // if two cells hold the same text.
                if (cellValue.StartsWith(@"/") && !cellValue.StartsWith(@"//") && cellValue.Contains(@"{") && !cellValue.Contains("label"))
                    tagCells.Add(cellValue, cell);
            }

            return tagCells;
        }
    }
}
