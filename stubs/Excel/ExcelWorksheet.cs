// Stand-in for Excel: a worksheet and its outline, over a ClosedXML worksheet.
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class ExcelWorksheet : Excel.Worksheet
    {
        internal readonly ExcelWorkbook Book;
        internal readonly IXLWorksheet Xl;

        public ExcelWorksheet(ExcelWorkbook book, IXLWorksheet worksheet)
        {
            Book = book;
            Xl = worksheet;
        }

        public Excel.Application Application => Book.Application;

        public dynamic Parent => Book;

        public string Name
        {
            get => Xl.Name;
            set => Xl.Name = value;
        }

        /// <summary>
        /// Range["A1:B2"], Range["2:5"], Range["DefinedName"] or Range[cell1, cell2]; as in Excel, a
        /// name that is not defined, or refers to no cells, throws a COMException.
        /// </summary>
        public dynamic Range => new IndexedProperty(args =>
        {
            var first = ToRange(args[0]);
            var second = IndexedProperty.Arg(args, 1) == null ? first : ToRange(args[1]);
            return new ExcelRange(this, first.Top, first.Left, second.Bottom, second.Right);
        });

        public Excel.Range Cells => new ExcelRange(this, 1, 1, ExcelRange.MaxRows, ExcelRange.MaxColumns);

        public Excel.Range Rows => new ExcelRange(this, 1, 1, ExcelRange.MaxRows, ExcelRange.MaxColumns, ExcelRange.Kind.Rows);

        public Excel.Range Columns => new ExcelRange(this, 1, 1, ExcelRange.MaxRows, ExcelRange.MaxColumns, ExcelRange.Kind.Columns);

        public Excel.Range UsedRange
        {
            get
            {
                var used = Xl.RangeUsed(XLCellsUsedOptions.All);
                return used == null ? new ExcelRange(this, 1, 1, 1, 1) : ToRange(used);
            }
        }

        public Excel.Outline Outline => new ExcelOutline(this);

        public void Activate()
        {
            Xl.SetTabActive();
        }

        private ExcelRange ToRange(object value)
        {
            if (value is ExcelRange range)
                return range;
            var text = (string)value;
            var name = Xl.NamedRanges.FirstOrDefault(x => x.Name == text)
                       ?? Book.Xl.NamedRanges.FirstOrDefault(x => x.Name == text && x.Ranges.Any(r => r.Worksheet == Xl));
            if (name != null && name.Ranges.Count > 0)
                return ToRange(name.Ranges.First());
            if (name == null && (XLHelper.IsValidRangeAddress(text) || text.Contains(':')))
                return ToRange(Xl.Range(text));
            throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
        }

        private ExcelRange ToRange(IXLRange range)
        {
            var address = range.RangeAddress;
            return new ExcelRange(this, address.FirstAddress.RowNumber, address.FirstAddress.ColumnNumber,
                address.LastAddress.RowNumber, address.LastAddress.ColumnNumber);
        }
    }

    public class ExcelOutline : Excel.Outline
    {
        private readonly ExcelWorksheet sheet;

        public ExcelOutline(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Shows the grouped rows up to RowLevels (an ungrouped row is level 1) and hides the deeper
        /// ones.
        /// </summary>
        public object ShowLevels([Optional] object RowLevels, [Optional] object ColumnLevels)
        {
            // ColumnLevels is ignored in this stub, where Excel also shows and hides column groups
            // down to that level.
            var levels = IndexedProperty.Given(RowLevels);
            if (levels == null)
                return true;
            foreach (var row in sheet.Xl.RowsUsed(XLCellsUsedOptions.All).Where(x => x.OutlineLevel > 0))
            {
                if (row.OutlineLevel + 1 <= System.Convert.ToInt32(levels))
                    row.Unhide();
                else
                    row.Hide();
            }

            return true;
        }
    }
}
