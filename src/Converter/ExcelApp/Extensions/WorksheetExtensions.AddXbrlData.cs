using Converter.ExcelApp.Models;
using Converter.ExcelApp.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        /// <summary>
        /// Fills the template from the report's facts; every fact that cannot be placed adds one
        /// line to the error list, which is saved on the workbook at the end.
        /// </summary>
        public static void AddXbrlData(this Excel.Worksheet worksheet, XbrlData xbrlData)
        {
            // Make sure everything is showing
            worksheet.Outline.ShowLevels(8);

            // Start transfer
            worksheet.Application.StatusBar = "Transfering data...";
            var errors = new List<string>();

            // The language of the period labels is read from the "PP_Language" named cell; without
            // that range nothing is written and no errors are saved. Excel throws for a name the
            // sheet doesn't have.
            string language = null;
            try
            {
                language = worksheet.Range["PP_Language"]?.Value?.ToString();
            }
            catch (COMException)
            {
            }

            if (language == null)
            {
                worksheet.Application.StatusBar = "";
                MessageBox.Show(string.Format(Resources.RangeNotFound, "PP_Language"), Resources.RangeNotFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (xbrlData.Facts == null)
            {
                worksheet.Application.StatusBar = "";
                MessageBox.Show(Resources.NoFacts, Resources.NoFactsTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Insert the BasisOfPreparation
            Fact basisOfPreparation = xbrlData.Facts.FirstOrDefault(x => x.ElementName == "jenv-bw2-i:BasisOfPreparation");
            if (basisOfPreparation != null)
            {
                // The label is passed twice, so the same label is searched for at both ends of the
                // range.
                var range = GetFilingRange(worksheet, basisOfPreparation.ElementLabel, basisOfPreparation.ElementLabel);

                var rangeColumn = range.FindFirstValueColumn();
                // The value goes into the first value column found, counted as an offset from the
                // found range.
                range.Offset[0, rangeColumn].Value = basisOfPreparation.ElementValue;
            }

            // Create Dictionary for Period key
            var periodDictionary = xbrlData.Facts.ToList().GetPeriodDictionary(language);

            // Get all template tags
            var elementDictionary = worksheet.GetTagDictionary();

            foreach (Fact fact in xbrlData.Facts)
            {
                // Special error rows
                if (fact.LinkroleUrn == "metricsnotfound")
                {
                    // For these rows the label holds table row markup; cells are stripped and rows
                    // joined by ", " so each missing metric becomes one error line.
                    var missingRowMetrics = fact.ElementLabel.Replace("<td>", "").Replace("</td>", "").Replace("</tr><tr>", ", ").Replace("<tr>", "").Replace("</tr>", "");
                    if (!String.IsNullOrEmpty(missingRowMetrics))
                        errors.AddRange(missingRowMetrics.Split(',').Select(missingMetric => $"Metric not found: {missingMetric}"));
                    continue;
                }

                // FIND THE NUMBER'S TAG
                var currentBaseTag = fact.LinkroleUrn.Split(':').Last();
                // Only the first template tag whose key contains "/" plus the base tag is used, so
                // a base tag that is a suffix of other tags can match the wrong entry.
                var tagRange = elementDictionary.FirstOrDefault(x => x.Key.Contains($"/{currentBaseTag}")).Value;
                if (tagRange == null)
                {
                    errors.Add($"Basetag {currentBaseTag} not found.");
                    continue;
                }

                var dimensions = fact.GetTagDimensions();

                // Get the name of the tag to find the elements
                var tag = currentBaseTag.GetExcelTag(fact, dimensions);

                // Period where the element value is to be taken from
                var elementPeriod = fact.GetPeriod(periodDictionary);

                // Whether or not the current element has a typed value
                var hasTypedValue = fact.DimensionValues.Any(x => x.Typed);

                // FIND THE NUMBER'S TAG
                var currentTagRange = tag.GetTagRange(elementDictionary, currentBaseTag, dimensions, elementPeriod, hasTypedValue);
                // From here on, each failure skips only the current fact after recording why;
                // later facts are still processed.
                if (currentTagRange == null)
                {
                    errors.Add($"Tag {tag} not found.");
                    continue;
                }

                // Check if currentTag has tag format
                if (!currentTagRange.Value.Contains("{"))
                {
                    errors.Add($"Tag {tag} not valid.");
                    continue;
                }

                // FIND THE COLUMN, WHERE THE VALUE WILL BE FOUND
                var tagColumn = worksheet.GetTagColumn(currentTagRange);
                // The label column is needed next so that similarly named elements can be told
                // apart by label, not only by tag.
                var excelLabelColumn = worksheet.GetLabelColumn(currentTagRange);

                // LISTEN GENAU (Find the correct row of the element by label)
                // Some XBRL elements are similar by name, so their corresponding Excel might use different rows - we need to find it by label as well.
                // A tag row without a label marker has no label column, so no row is found.
                var currentExcelRow = excelLabelColumn == -1 ? -1 : worksheet.GetValueRow(currentTagRange, fact.ElementLabel, excelLabelColumn);
                if (currentExcelRow == -1)
                {
                    errors.Add($"Element {fact.ElementLabel} not found between tags {tag}");
                    continue;
                }

                // Insert dimension value column if needed
                if (fact.DimensionValues.Any(x => x.Typed))
                {
                    // A typed dimension needs its own header row inside the tag block; without it
                    // the value has no column header to land under.
                    var currentTypedExcelRow = worksheet.GetTypedValueRow(currentTagRange, excelLabelColumn);
                    if (currentTypedExcelRow == -1)
                    {
                        errors.Add($"Typed Element for {fact.ElementLabel} not found between tags {tag}");
                        continue;
                    }

                    // Get the header tag
                    var typedTagRange = worksheet.Cells[currentTypedExcelRow, tagColumn] as Excel.Range;

                    // If the template is correct, the tag will be teal/cyanic colored
                    // If the template is manually modified, the tag is no longer special - we won't be able to see that no value has been input
                    if (typedTagRange.Interior.ColorIndex != 2)
                    {
                        // A header cell that is not colour index 2 means the template was changed
                        // by hand, so the fact is skipped without an error line.
                        continue;
                    }

                    var typedValue = fact.DimensionValues.FirstOrDefault(x => x.Typed)?.Value;
                    // An empty header is filled in place; a header holding a different typed value
                    // gets a new column, and one already holding this value is reused.
                    if (!string.IsNullOrEmpty(typedTagRange.Value?.ToString()))
                    {
                        // Step 1: Check if the tag already has a different value (duplicates will not create new Year6, Year7, etc. columns)
                        if (typedTagRange.Value?.ToString() != typedValue)
                        {
                            // Step 2: Insert new columns and increment the searched tag column
                            tagColumn = worksheet.InsertValueColumn(currentTypedExcelRow, tagColumn, currentTagRange, typedValue);
                        }
                    }

                    // Step 3: Insert the correct header
                    typedTagRange = worksheet.Cells[currentTypedExcelRow, tagColumn] as Excel.Range;
                    // Runs for an empty header too, so the first typed value is written into the
                    // original column.
                    typedTagRange.InsertTypedValue(typedValue);
                }

                // Get the value cell
                var valueRange = worksheet.Cells[currentExcelRow, tagColumn] as Excel.Range;

                // If the template is correct, the tag will be teal/cyanic colored
                // If the template is manually modified, the tag is no longer special - we won't be able to see that no value has been input
                if (valueRange.Interior.ColorIndex != 2) { continue; }

                // Insert element value
                valueRange.InsertXbrlValue(fact.ElementValue);
            }

            // Do group template
            worksheet.GroupTemplate();

            // End transfer
            worksheet.Activate();

            // Errors are joined with newlines and saved even when the list is empty.
            var workbook = worksheet.Parent as Excel.Workbook;
            workbook.SaveErrors(string.Join(Environment.NewLine, errors));
            worksheet.Application.StatusBar = "";
        }
    }
}
