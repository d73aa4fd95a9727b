// Stand-in for Excel: a workbook, its sheets and its defined names, over a ClosedXML workbook.
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class ExcelWorkbook : Excel.Workbook
    {
        internal readonly XLWorkbook Xl;

        public ExcelWorkbook(ExcelApplication application, string path)
        {
            Application = application;
            FullName = Path.GetFullPath(path);
            Xl = new XLWorkbook(FullName);
        }

        public Excel.Application Application { get; }

        public string Name => Path.GetFileName(FullName);

        public string FullName { get; }

        public Excel.Names Names => new ExcelNames(this);

        public Excel.Sheets Sheets => new ExcelSheets(this);

        public Excel.Sheets Worksheets => Sheets;

        public void SaveCopyAs([Optional] object Filename)
        {
            var copy = new MemoryStream();
            Xl.SaveAs(copy);
            File.WriteAllBytes((string)Filename, copy.ToArray());
        }

        /// <summary>
        /// Saves to the workbook's own file, also after SaveCopyAs.
        /// </summary>
        public void Save()
        {
            Xl.SaveAs(FullName);
        }
    }

    public class ExcelSheets : Excel.Sheets
    {
        private readonly ExcelWorkbook workbook;

        public ExcelSheets(ExcelWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.Xl.Worksheets.Count;

        /// <summary>
        /// A sheet by its position from 1, or by its name.
        /// </summary>
        public dynamic this[object Index] =>
            new ExcelWorksheet(workbook, Index is string name ? workbook.Xl.Worksheet(name) : workbook.Xl.Worksheet(System.Convert.ToInt32(Index)));

        /// <summary>
        /// Adds a worksheet named SheetN after After, or before Before, or else first.
        /// </summary>
        public dynamic Add([Optional] object Before, [Optional] object After, [Optional] object Count, [Optional] object Type)
        {
            // With neither Before nor After this stub puts the new sheet first, while Excel
            // inserts it before the active sheet; Count and Type are ignored, so one worksheet is
            // added where Excel adds Count of them.
            var position = After is ExcelWorksheet after ? after.Xl.Position + 1 : Before is ExcelWorksheet before ? before.Xl.Position : 1;
            var number = workbook.Xl.Worksheets.Count + 1;
            while (workbook.Xl.Worksheets.Contains("Sheet" + number))
                number++;
            return new ExcelWorksheet(workbook, workbook.Xl.Worksheets.Add("Sheet" + number, position));
        }

        public IEnumerator GetEnumerator()
        {
            return workbook.Xl.Worksheets.Select(x => new ExcelWorksheet(workbook, x)).GetEnumerator();
        }
    }

    /// <summary>
    /// The workbook's names and each sheet's own names; a sheet's own name reads "Sheet!Name".
    /// </summary>
    public class ExcelNames : Excel.Names
    {
        private readonly ExcelWorkbook workbook;

        public ExcelNames(ExcelWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public Excel.Name _Default([Optional] object Index, [Optional] object IndexLocal, [Optional] object RefersTo)
        {
            // A name that is not defined gives null in this stub, where Excel raises an error;
            // Index is matched only as a name, not as a position, and IndexLocal and RefersTo are
            // ignored.
            return All().FirstOrDefault(x => x.Name == (string)Index);
        }

        public IEnumerator GetEnumerator()
        {
            return All().GetEnumerator();
        }

        private System.Collections.Generic.List<ExcelName> All()
        {
            return workbook.Xl.NamedRanges.Select(x => new ExcelName(workbook.Xl.NamedRanges, x, null))
                .Concat(workbook.Xl.Worksheets.SelectMany(s => s.NamedRanges.Select(x => new ExcelName(s.NamedRanges, x, s.Name))))
                .ToList();
        }
    }

    public class ExcelName : Excel.Name
    {
        private readonly IXLNamedRanges owner;
        private readonly IXLNamedRange name;
        private readonly string sheetName;

        public ExcelName(IXLNamedRanges owner, IXLNamedRange name, string sheetName)
        {
            this.owner = owner;
            this.name = name;
            this.sheetName = sheetName;
        }

        public string _Default => RefersTo;

        public string Name
        {
            get => sheetName == null ? name.Name : sheetName + "!" + name.Name;
            set => name.Name = value;
        }

        public dynamic RefersTo
        {
            get => "=" + name.RefersTo;
            set => name.RefersTo = ((string)value).TrimStart('=');
        }

        public void Delete()
        {
            owner.Delete(name.Name);
        }
    }
}
