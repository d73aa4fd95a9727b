/*
 * Extension methods on an Excel interop Workbook, centred on Convert. Convert reads an endpoint
 * and token from the current user's registry, saves a copy of the workbook to the temp folder and
 * gets an id from that copy. It then checks a status URL, fetches errors and saves the result,
 * stopping early when a step fails. Validation messages go to an "XBRL Errors" sheet that
 * GetErrorSheet finds or creates and SaveErrors fills. GetWorkbookType classifies a workbook by
 * which of two named sheets it contains.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Converter.ExcelApp.Models.Enums;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

namespace Converter.ExcelApp.Extensions
{
    public static class WorkbookExtensions
    {
        public static void RemoveErrorNames(this Workbook workbook)
        {
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));

            foreach (Name name in workbook.Names)
            {
                dynamic refersTo = name.RefersTo;
                // RefersTo is read as dynamic, so Contains binds at runtime to the string text. A
                // name whose text holds "#REF!" is deleted, while one holding "#N/A" is kept
                // because it contains "#N".
                if (refersTo.Contains("#") && !refersTo.Contains("#N"))
                    name.Delete();
            }
        }

        public static async Task Convert(this Workbook workbook)
        {
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));

            using RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DorneLorConverter");
            // Without the key, the user sees an error box, and nothing is saved or sent.
            if (registryKey == null)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.RegistryNotAvailable,
                    Properties.Resources.RegistryNotAvailableTitle,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Each value is null when it is absent from the key.
            string apiUrl = registryKey.GetValue("ConnectionEndpoint")?.ToString();
            string token = registryKey.GetValue("Token")?.ToString();

            // Save a copy of the workbook
            string tempFilename = System.IO.Path.Combine(System.IO.Path.GetTempPath(), workbook.Name);
            // SaveCopyAs writes the copy under the workbook's own name in the temp folder, while
            // the open workbook keeps its path. The id is taken from that copy.
            workbook.SaveCopyAs(tempFilename);

            // Get a copy of the xbrl ID
            string xbrlId = await tempFilename.GetXbrlId();

            // If we could not get a suitable xbrlId return
            if (xbrlId == "")
                return;

            // For id 42 the link is the endpoint followed by "/api/conversion/42/status".
            string statusLink = apiUrl + "/api/conversion/" + xbrlId + "/status";
            string status = await statusLink.CheckStatus(token, workbook);
            // Only the exact string "true" counts as finished. Any other result, null included,
            // shows the timed-out message.
            if (status != "true")
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ConversionTimedOut);
                return;
            }

            bool result = await xbrlId.GetErrors(workbook);
            if (result == false)
                return;

            // The status text is shown while SaveXbrl runs and is cleared once it returns.
            workbook.Application.StatusBar = "Conversion completed.";
            await xbrlId.SaveXbrl(workbook);
            workbook.Application.StatusBar = "";
        }

        /// <summary>
        /// Saves a specified validation message as errors to the specified workbook
        /// </summary>
        public static void SaveErrors(this Workbook workbook, string errors)
        {
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));
            if (errors == null)
                throw new ArgumentNullException(nameof(errors));

            Worksheet errorSheet = GetErrorSheet(workbook);
            // StringSplitOptions.None keeps empty entries, so a trailing newline adds a blank
            // message row.
            string[] lines = errors.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // Inserts rows 2 through 1 + n, which is n rows, shifting earlier messages down so the
            // newest batch sits right under the header. For example, 3 lines give the range "2:4".
            Range range = errorSheet.Range[$"2:{1 + lines.Length}"];
            range.Insert(Missing.Value, XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
            for (int i = 0; i < lines.Length; i++)
            {
                // DateTime.Now is read per row, in the general date/time pattern of the current
                // culture.
                errorSheet.Cells[2 + i, 1].Value = DateTime.Now.ToString("G");
                errorSheet.Cells[2 + i, 2].Value = lines[i];
                errorSheet.Cells[2 + i, 2].WrapText = false;
            }

            // Autofit column width
            errorSheet.Cells[1, 1].EntireColumn.AutoFit();
        }

        /// <summary>
        /// Returns the worksheet with the title XBRL Errors. Creates a new worksheet if the specified
        /// worksheet does not exist.
        /// </summary>
        public static Worksheet GetErrorSheet(this Workbook workbook)
        {
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));

            // The match uses ToLower, so a sheet named "xbrl errors" in any case is reused and
            // keeps its own name.
            Worksheet errorSheet = workbook.Worksheets.OfType<Worksheet>().FirstOrDefault((Worksheet ws) => ws.Name.ToLower() == "xbrl errors");
            if (errorSheet != null)
                return errorSheet;
            // Create a new sheet and add timestamp and error message

            errorSheet = workbook.Sheets.Add(After: workbook.Sheets[workbook.Sheets.Count]);
            errorSheet.Name = "XBRL Errors";
            errorSheet.Cells[1, 1].Value = "Timestamp";
            errorSheet.Cells[1, 2].Value = "Validation message";

            return errorSheet;
        }

        public static Worksheet GetWorksheet(this Workbook workbook, string name)
        {
            // Unlike GetErrorSheet, this match is exact and case-sensitive. It returns null when
            // no sheet has that name.
            return workbook.Worksheets.OfType<Worksheet>().FirstOrDefault((Worksheet ws) => ws.Name == name);
        }

        /// <summary>
        /// Gets the type of the workbook based on the contents.
        /// </summary>
        /// <param name="workbook">The workbook to check.</param>
        /// <returns>The Filetype of the specified workbook.</returns>
        public static FileType GetWorkbookType(this Workbook workbook)
        {
            FileType result = FileType.Undefined;
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));

            var defaultTaxonomySheet = workbook.Worksheets.OfType<Worksheet>()
                .FirstOrDefault((Worksheet ws) => ws.Name.ToLower() == "general data");
            var tableTaxonomySheet = workbook.Worksheets.OfType<Worksheet>()
                .FirstOrDefault((Worksheet ws) => ws.Name.ToLower() == "stamdata");
            if (tableTaxonomySheet == null && defaultTaxonomySheet == null)
                return result;
            // When both sheets exist, "general data" takes precedence and DefaultTaxonomy is
            // returned.
            return (defaultTaxonomySheet != null) ? FileType.DefaultTaxonomy : FileType.TableTaxonomy;
        }

        public static void ChangeTab(this Workbook workbook)
        {
            // A null workbook returns quietly here, whereas the other null-checking methods throw
            // ArgumentNullException.
            if (workbook == null)
                return;

            FileType workbookType = workbook.GetWorkbookType();
            switch (workbookType)
            {
                case FileType.Undefined:
                    break;
                case FileType.TableTaxonomy:
                {
                    if (workbook.Names.OfType<Name>().Any(x => x.Name == "PP_ACTION"))
                        break;
                    break;
                }
                case FileType.DefaultTaxonomy:
                    {

                        break;
                    }
            }
        }
    }
}
