// Stand-in for Excel: the Application, with its events and its find format.
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class ExcelApplication : Excel.Application
    {
        public Excel.Workbook ActiveWorkbook { get; private set; }

        public bool EnableEvents { get; set; } = true;

        public bool ScreenUpdating { get; set; } = true;

        public dynamic StatusBar { get; set; } = false;

        public Excel.CellFormat FindFormat { get; set; } = new ExcelCellFormat();

        public event Excel.AppEvents_WorkbookOpenEventHandler WorkbookOpen;

        public event Excel.AppEvents_WorkbookActivateEventHandler WorkbookActivate;

        /// <summary>
        /// Opens the workbook file and makes it the active one; raises WorkbookOpen and
        /// WorkbookActivate while events are enabled.
        /// </summary>
        public ExcelWorkbook Open(string path)
        {
            var workbook = new ExcelWorkbook(this, path);
            ActiveWorkbook = workbook;
            if (EnableEvents)
            {
                WorkbookOpen?.Invoke(workbook);
                WorkbookActivate?.Invoke(workbook);
            }

            return workbook;
        }
    }
}
