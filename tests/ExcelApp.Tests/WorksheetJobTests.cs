/*
 * Each test builds a workbook with Workbooks.Build, may edit it through ClosedXML with
 * Workbooks.Change, opens it in the interop host with Program.Start, runs a job or an extension
 * method, and then checks the result. RunJob covers the usual path: start, run, save, and reopen
 * the same file with ClosedXML for assertions. Some tests skip saving and check the live interop
 * workbook instead, or check the messages that Dialogs.Run collects. The culture test changes the
 * thread's CurrentCulture and puts it back in a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using Converter.ExcelApp.Extensions;
using Converter.ExcelApp.Models;
using Converter.ExcelApp.Models.Enums;
using Converter.ExcelApp.Properties;
using ExcelHost;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelApp.Tests
{
    /// <summary>
    /// The worksheet jobs, run as the start program runs them on a workbook, read back from the saved file.
    /// </summary>
    public class WorksheetJobTests
    {
        /// <summary>
        /// The interop save has to happen before the ClosedXML reopen, or the file would not hold
        /// the job's changes. The caller owns the returned workbook and must dispose it before the
        /// same path is changed or run again, which is why some tests call Dispose right away.
        /// </summary>
        private static XLWorkbook RunJob(string path, string job, params string[] args)
        {
            var workbook = Program.Start(path);
            Program.Run(workbook, job, args);
            workbook.Save();
            return new XLWorkbook(path);
        }

        [Fact]
        public void CopyPutsEveryValueIntoTheSameCellsOfTheEmptyCopy()
        {
            // Both sheets come from the same template, so tags and white value cells sit at the
            // same addresses. D5 is empty on both sheets and must stay empty.
            using (var result = RunJob(Workbooks.Build(), "copy", "Balans", "Kopie"))
            {
                var source = result.Worksheet("Balans");
                var target = result.Worksheet("Kopie");
                foreach (var address in new[] { "C4", "D4", "C5", "D5", "C6", "D6", "C10", "C12" })
                    Assert.Equal(source.Cell(address).Value, target.Cell(address).Value);
                // The builder wrote the integer 1000, but it comes back from the file as a double,
                // hence 1000.0.
                Assert.Equal(1000.0, target.Cell("C4").Value);
                Assert.Equal("Geen", target.Cell("C12").Value);
            }
        }

        [Fact]
        public void CopyKeepsADecimalANumberFromFormulasAndFromValuesUnderADutchCulture()
        {
            // nl-NL writes 12.5 as "12,5". The copy must still deliver the number 12.5, whether it
            // reads formulas or values.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
            try
            {
                // The empty argument and "values" are the two copy modes named in the test. Each
                // pass builds a fresh file.
                foreach (var values in new[] { "", "values" })
                {
                    var path = Workbooks.Build();
                    // D5 is empty in the template, so this adds a decimal fact to the
                    // previous-year column.
                    Workbooks.Change(path, x => x.Worksheet("Balans").Cell("D5").Value = 12.5);
                    using (var result = RunJob(path, "copy", "Balans", "Kopie", values))
                        Assert.Equal(12.5, result.Worksheet("Kopie").Cell("D5").Value);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CopyWritesALineForEachFactItCannotPlaceNewestUnderTheHeader()
        {
            // Renaming B5 to a label that Kopie lacks leaves the fact in C5 with no place to go.
            // D5 is empty, so each run yields exactly one unplaceable fact. The second rename adds
            // a second one. The test expects a single "XBRL Errors" sheet whose column 2 holds the
            // header and then the newer line above the older one.
            var path = Workbooks.Build();
            Workbooks.Change(path, x => x.Worksheet("Balans").Cell("B5").Value = "Andere activa");
            RunJob(path, "copy", "Balans", "Kopie").Dispose();
            Workbooks.Change(path, x => x.Worksheet("Balans").Cell("B5").Value = "Overige activa");

            using (var result = RunJob(path, "copy", "Balans", "Kopie"))
            {
                var errors = result.Worksheets.Where(x => x.Name == "XBRL Errors").ToList();
                Assert.Single(errors);
                var messages = errors[0].Column(2).CellsUsed().Select(x => x.GetString()).ToList();
                Assert.Equal(new[]
                {
                    "Validation message",
                    "Element Overige activa not found between tags /Balance Huidig",
                    "Element Andere activa not found between tags /Balance Huidig",
                }, messages);
            }
        }

        [Fact]
        public void CopyThatFailsLeavesExcelsEventsAndScreenUpdatingOn()
        {
            var path = Workbooks.Build();
            // A tag pasted twice into the target: AddXbrlData's tag dictionary throws.
            Workbooks.Change(path, x => x.Worksheet("Kopie").Cell("D9").Value = "/Notes Huidig{3}");
            // Nothing is saved here. The live Application is inspected after the throw, so the job
            // must switch events and screen updating back on even when it fails.
            var workbook = Program.Start(path);

            Assert.ThrowsAny<System.Exception>(() => Program.Run(workbook, "copy", "Balans", "Kopie"));

            Assert.True(workbook.Application.EnableEvents);
            Assert.True(workbook.Application.ScreenUpdating);
        }

        [Fact]
        public void AddXbrlDataOnASheetWithoutTheLanguageRangeSaysSoInsteadOfThrowing()
        {
            // Only Balans and Kopie define PP_Language, so on Stamdata the lookup fails. The
            // result must be exactly one RangeNotFound dialog naming the range.
            var sheet = Program.Start(Workbooks.Build()).GetWorksheet("Stamdata");

            var messages = Dialogs.Run(() => sheet.AddXbrlData(new XbrlData { Facts = new List<Fact>() }));

            Assert.Equal(new[] { string.Format(Resources.RangeNotFound, "PP_Language") }, messages);
        }

        [Fact]
        public void AddXbrlDataPutsAFactOfANewTypedValueIntoANewColumnPastEmptyValueCells()
        {
            // Row 11 becomes a typed-member row: its white value cell C11 already holds "Dochter
            // A". A fact for row 10 with typed member "Dochter B" must therefore open column D.
            // The member goes into D11, the value 7 into D10, and the closing tag in D13 gains ",
            // {4}".
            var path = Workbooks.Build();
            Workbooks.Change(path, x =>
            {
                var sheet = x.Worksheet("Kopie");
                sheet.Cell("B11").Value = "Omschrijving deelneming";
                sheet.Cell("C11").Value = "Dochter A";
                sheet.Cell("C11").Style.Fill.BackgroundColor = Workbooks.White;
            });
            var workbook = Program.Start(path);
            var fact = new Fact
            {
                LinkroleUrn = "urn:kvk:linkrole:Notes",
                ElementLabel = "Gemiddeld aantal werknemers",
                ElementValue = "7",
                DimensionValues = new[] { new DimensionValue { Label = "Huidig" }, new DimensionValue { Label = "DeelnemingAxis", Typed = true, Value = "Dochter B" } },
            };

            workbook.GetWorksheet("Kopie").AddXbrlData(new XbrlData { Facts = new List<Fact> { fact } });
            workbook.Save();

            using (var result = new XLWorkbook(path))
            {
                var sheet = result.Worksheet("Kopie");
                Assert.Equal(new object[] { "Dochter A", "Dochter B", 7.0, "//Notes Huidig{3}, {4}" },
                    new[] { sheet.Cell("C11").Value, sheet.Cell("D11").Value, sheet.Cell("D10").Value, sheet.Cell("D13").Value });
            }
        }

        [Fact]
        public void ClearEmptiesTheWhiteCellsAndKeepsTheOthers()
        {
            // Only white cells on the named sheet are emptied. The non-white language cell, labels
            // and tags stay, and so does the white B1 on Stamdata because it lies on another
            // sheet.
            using (var result = RunJob(Workbooks.Build(), "clear", "Balans"))
            {
                var sheet = result.Worksheet("Balans");
                Assert.All(new[] { "C4", "D4", "C5", "C6", "D6", "C10", "C12" }, x => Assert.True(sheet.Cell(x).IsEmpty()));
                Assert.Equal("nl", sheet.Cell("B1").GetString());
                Assert.Equal("Vaste activa", sheet.Cell("B4").GetString());
                Assert.Equal("/Balance Huidig{3}", sheet.Cell("C3").GetString());
                Assert.Equal("12345678", result.Worksheet("Stamdata").Cell("B1").GetString());
            }
        }

        [Fact]
        public void GroupCollapsesGroupsWithoutValuesAndOpensThoseWithValuesNestedOnesToo()
        {
            // Kopie has no values, so its open groups collapse and rows 10 to 12 are hidden.
            using (var result = RunJob(Workbooks.Build(), "group", "Kopie"))
                Assert.All(new[] { 10, 11, 12 }, x => Assert.True(result.Worksheet("Kopie").Row(x).IsHidden));

            // Balans keeps "Geen" in C12 inside the nested group, so both its groups open. Kopie
            // gets a value only in C10, so the outer group opens while nested row 12, which has no
            // value, stays hidden.
            var path = Workbooks.Build();
            Workbooks.Change(path, x =>
            {
                x.Worksheet("Balans").Cell("C10").Value = "";
                x.Worksheet("Kopie").Cell("C10").Value = 5;
            });
            RunJob(path, "group", "Balans").Dispose();
            using (var result = RunJob(path, "group", "Kopie"))
            {
                Assert.All(new[] { 10, 11, 12 }, x => Assert.False(result.Worksheet("Balans").Row(x).IsHidden));
                var copy = result.Worksheet("Kopie");
                Assert.False(copy.Row(10).IsHidden || copy.Row(11).IsHidden);
                Assert.True(copy.Row(12).IsHidden);
            }
        }

        [Fact]
        public void RemoveErrorNamesDeletesRefErrorsAndKeepsNotAvailable()
        {
            // Build adds one name pointing to #REF! and one to #N/A. Only the #REF! name is
            // removed, and the sheet-scoped PP_Language on Balans remains.
            using (var result = RunJob(Workbooks.Build(), "remove-error-names"))
            {
                Assert.Equal(new[] { "NietBeschikbaar" }, result.NamedRanges.Select(x => x.Name).ToArray());
                Assert.Single(result.Worksheet("Balans").NamedRanges);
            }
        }

        [Fact]
        public void GetTagRangeFindsTheTagOfTheBaseTagWithItsDimensionsAndPeriod()
        {
            // The number in braces is the column the tag sits in. Keys come in sheet order,
            // opening tags first. Find turns the base tag and dimensions into an Excel tag and
            // looks up its range.
            var tags = Program.Start(Workbooks.Build()).GetWorksheet("Kopie").GetTagDictionary();
            Excel.Range Find(string baseTag, string dimensions, string period) =>
                baseTag.GetExcelTag(new Fact(), new StringBuilder(dimensions)).GetTagRange(tags, baseTag, new StringBuilder(dimensions), period, false);

            Assert.Equal(new[] { "/Balance Huidig{3}", "/Balance Voorgaand{4}" }, tags.Keys.Take(2));
            // A dimension " Huidig" (leading space) gives column 3, and a period "Voorgaand" gives
            // column 4. Notes with period Huidig gives the tag in row 9. With neither a dimension
            // nor a period, or with a dimension and period that name different columns, the result
            // is null.
            Assert.Equal(3, Find("Balance", " Huidig", "").Column);
            Assert.Equal(4, Find("Balance", "", "Voorgaand").Column);
            Assert.Equal(9, Find("Notes", "", "Huidig").Row);
            Assert.Null(Find("Balance", "", ""));
            Assert.Null(Find("Balance", " Huidig", "Voorgaand"));
        }

        [Fact]
        public void GetWorkbookTypeTellsTheKindBySheetName()
        {
            FileType TypeOf(params string[] sheets)
            {
                // Each call saves a workbook holding only the given sheet names to its own temp
                // file. The cases show that sheet names are compared without regard to case, and
                // that "General Data" gives DefaultTaxonomy even when "stamdata" is also present.
                var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
                using (var workbook = new XLWorkbook())
                {
                    foreach (var sheet in sheets)
                        workbook.Worksheets.Add(sheet);
                    workbook.SaveAs(path);
                }

                return Program.Start(path).GetWorkbookType();
            }

            Assert.Equal(FileType.TableTaxonomy, TypeOf("Stamdata"));
            Assert.Equal(FileType.DefaultTaxonomy, TypeOf("General Data"));
            Assert.Equal(FileType.DefaultTaxonomy, TypeOf("stamdata", "general data"));
            Assert.Equal(FileType.Undefined, TypeOf("Blad1"));
        }

        [Fact]
        public void GetReferenceValueAndGetAlignmentReadTheCellsFormat()
        {
            var path = Workbooks.Build();
            Workbooks.Change(path, x =>
            {
                var cell = x.Worksheet("Balans").Cell("C4");
                cell.Style.Font.Bold = true;
                cell.Style.NumberFormat.Format = "#,##0 \"EUR\"";
                cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
            });
            // Cells takes row then column, so this is C4. The expected reference wraps a TEXT
            // formula over the quoted, absolute sheet reference in <b> tags, with the format's
            // inner quotes doubled.
            var range = Program.Start(path).GetWorksheet("Balans").Cells[4, 3];

            Assert.Equal("<b>\" & TEXT('Balans'!$C$4,\"#,##0 \"\"EUR\"\"\") & \"</b>", RangeExtensions.GetReferenceValue(range));
            Assert.Equal("right", RangeExtensions.GetAlignment(range));
        }
    }
}
