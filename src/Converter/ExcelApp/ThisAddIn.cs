/*
 * Registers the running add-in in Globals and makes ChangeTab run on each workbook Excel opens or
 * activates.
 */
using Converter.ExcelApp.Extensions;
using Excel = Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp
{
    /// <summary>
    /// The add-in itself: Excel creates it with its Application and calls Startup once.
    /// </summary>
    public class ThisAddIn
    {
        public ThisAddIn(Excel.Application application)
        {
            Application = application;
        }

        public Excel.Application Application { get; }

        public void Startup()
        {
            // Set before any handler is attached, so code that reads Globals.ThisAddIn finds it
            // once events fire.
            Globals.ThisAddIn = this;
            Application.WorkbookOpen += Application_WorkbookOpen;
            Application.WorkbookActivate += Application_WorkbookActivate;
        }

        private void Application_WorkbookOpen(Excel.Workbook Wb)
        {
            Wb.ChangeTab();
        }

        /// <summary>
        /// Open and activate run the same step, so a workbook that raises both gets ChangeTab
        /// twice.
        /// </summary>
        private void Application_WorkbookActivate(Excel.Workbook Wb)
        {
            Wb.ChangeTab();
        }
    }
}
