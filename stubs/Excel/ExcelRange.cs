// Stand-in for Excel: a rectangular range of a worksheet's cells, over ClosedXML, with Excel's
// behaviour for the members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class ExcelRange : Excel.Range
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        /// <summary>
        /// What the range counts, indexes and enumerates: its cells, its rows or its columns.
        /// </summary>
        internal enum Kind { Cells, Rows, Columns }

        internal readonly ExcelWorksheet Sheet;
        internal readonly int Top;
        internal readonly int Left;
        internal readonly int Bottom;
        internal readonly int Right;
        private readonly Kind kind;

        internal ExcelRange(ExcelWorksheet sheet, int top, int left, int bottom, int right, Kind kind = Kind.Cells)
        {
            Sheet = sheet;
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
            this.kind = kind;
        }

        private IXLWorksheet Xl => Sheet.Xl;

        internal IXLCell FirstCell => Xl.Cell(Top, Left);

        internal IEnumerable<IXLCell> XlCells =>
            Enumerable.Range(Top, Bottom - Top + 1).SelectMany(r => Enumerable.Range(Left, Right - Left + 1).Select(c => Xl.Cell(r, c)));

        internal IXLRange XlRange => Xl.Range(Top, Left, Bottom, Right);

        public dynamic this[object RowIndex, [Optional] object ColumnIndex]
        {
            get => At(RowIndex, ColumnIndex);
            set => At(RowIndex, ColumnIndex).Value = value;
        }

        private ExcelRange At(object rowIndex, object columnIndex)
        {
            if (rowIndex is string address)
            {
                var cell = Xl.Cell(address);
                return CellAt(Top + cell.Address.RowNumber - 1, Left + cell.Address.ColumnNumber - 1);
            }

            var index = Convert.ToInt32(rowIndex);
            if (IndexedProperty.Given(columnIndex) != null)
                return CellAt(Top + index - 1, Left + Convert.ToInt32(columnIndex) - 1);
            switch (kind)
            {
                case Kind.Rows:
                    return new ExcelRange(Sheet, Top + index - 1, Left, Top + index - 1, Right);
                case Kind.Columns:
                    return new ExcelRange(Sheet, Top, Left + index - 1, Bottom, Left + index - 1);
                default:
                    var width = Right - Left + 1;
                    return CellAt(Top + (index - 1) / width, Left + (index - 1) % width);
            }
        }

        private ExcelRange CellAt(int row, int column)
        {
            return new ExcelRange(Sheet, row, column, row, column);
        }

        /// <summary>
        /// The first cell's value: null when it is empty, else text, a number, a date or a boolean.
        /// </summary>
        public dynamic Value
        {
            get => ValueOf(FirstCell);
            set
            {
                foreach (var cell in XlCells)
                    cell.Value = value ?? "";
            }
        }

        internal static object ValueOf(IXLCell cell)
        {
            return cell.IsEmpty() ? null : cell.Value;
        }

        /// <summary>
        /// "=" and the formula, or the constant as text, in Excel's English form whatever the culture;
        /// a text set with "=" becomes a formula.
        /// </summary>
        public dynamic Formula
        {
            get => FirstCell.HasFormula ? "=" + FirstCell.FormulaA1 : Convert.ToString(ValueOf(FirstCell), CultureInfo.InvariantCulture);
            set
            {
                foreach (var cell in XlCells)
                {
                    if (value is string text && text.StartsWith("="))
                        cell.FormulaA1 = text.Substring(1);
                    else
                        cell.Value = value ?? "";
                }
            }
        }

        public dynamic NumberFormat
        {
            get => string.IsNullOrEmpty(FirstCell.Style.NumberFormat.Format) ? "General" : FirstCell.Style.NumberFormat.Format;
            set => XlRange.Style.NumberFormat.Format = value == "General" ? "" : value;
        }

        public dynamic NumberFormatLocal
        {
            get => NumberFormat;
            set => NumberFormat = value;
        }

        private static readonly Dictionary<XLAlignmentHorizontalValues, int> Alignments = new Dictionary<XLAlignmentHorizontalValues, int>
        {
            { XLAlignmentHorizontalValues.General, 1 },
            { XLAlignmentHorizontalValues.Left, (int)Excel.XlHAlign.xlHAlignLeft },
            { XLAlignmentHorizontalValues.Center, (int)Excel.XlHAlign.xlHAlignCenter },
            { XLAlignmentHorizontalValues.Right, (int)Excel.XlHAlign.xlHAlignRight },
        };

        /// <summary>
        /// Excel's XlHAlign value; 1 is general.
        /// </summary>
        public dynamic HorizontalAlignment
        {
            get => Alignments.TryGetValue(FirstCell.Style.Alignment.Horizontal, out var value) ? value : 1;
            set => XlRange.Style.Alignment.Horizontal = Alignments.FirstOrDefault(x => x.Value == (int)value).Key;
        }

        public dynamic WrapText
        {
            get => FirstCell.Style.Alignment.WrapText;
            set => XlRange.Style.Alignment.WrapText = value;
        }

        public Excel.Interior Interior => new ExcelInterior(this);

        public Excel.Font Font => new ExcelFont(this);

        public Excel.Worksheet Worksheet => Sheet;

        public dynamic Parent => Sheet;

        public int Row => Top;

        public int Column => Left;

        public int Count => kind == Kind.Rows ? Bottom - Top + 1
            : kind == Kind.Columns ? Right - Left + 1
            : (Bottom - Top + 1) * (Right - Left + 1);

        public Excel.Range Cells => new ExcelRange(Sheet, Top, Left, Bottom, Right);

        public Excel.Range Rows => new ExcelRange(Sheet, Top, Left, Bottom, Right, Kind.Rows);

        public Excel.Range Columns => new ExcelRange(Sheet, Top, Left, Bottom, Right, Kind.Columns);

        public Excel.Range EntireRow => new ExcelRange(Sheet, Top, 1, Bottom, MaxColumns, Kind.Rows);

        public Excel.Range EntireColumn => new ExcelRange(Sheet, 1, Left, MaxRows, Right, Kind.Columns);

        /// <summary>
        /// Offset[rows, columns]: the same size, moved.
        /// </summary>
        public dynamic Offset => new IndexedProperty(args =>
        {
            var rows = Convert.ToInt32(IndexedProperty.Arg(args, 0) ?? 0);
            var columns = Convert.ToInt32(IndexedProperty.Arg(args, 1) ?? 0);
            return new ExcelRange(Sheet, Top + rows, Left + columns, Bottom + rows, Right + columns);
        });

        /// <summary>
        /// Resize[rows, columns]: the same top-left cell, a new size; a left-out size stays.
        /// </summary>
        public dynamic Resize => new IndexedProperty(args =>
        {
            var rows = Convert.ToInt32(IndexedProperty.Arg(args, 0) ?? Bottom - Top + 1);
            var columns = Convert.ToInt32(IndexedProperty.Arg(args, 1) ?? Right - Left + 1);
            return new ExcelRange(Sheet, Top, Left, Top + rows - 1, Left + columns - 1);
        });

        /// <summary>
        /// Address[RowAbsolute, ColumnAbsolute, ReferenceStyle, ...] in A1 style, absolute unless
        /// told otherwise: "$A$1" or "$A$1:$B$2".
        /// </summary>
        public dynamic Address => new IndexedProperty(args =>
        {
            var row = (bool)(IndexedProperty.Arg(args, 0) ?? true) ? "$" : "";
            var column = (bool)(IndexedProperty.Arg(args, 1) ?? true) ? "$" : "";
            string Of(int r, int c) => column + XLHelper.GetColumnLetterFromNumber(c) + row + r;
            return Top == Bottom && Left == Right ? Of(Top, Left) : Of(Top, Left) + ":" + Of(Bottom, Right);
        });

        /// <summary>
        /// Moves from the first cell as Ctrl+arrow does: to the end of the block of filled cells,
        /// or to the next filled cell, or to the sheet's edge.
        /// </summary>
        public Excel.Range End(Excel.XlDirection Direction)
        {
            int dr = 0, dc = 0;
            switch ((int)Direction)
            {
                case (int)Excel.XlDirection.xlUp: dr = -1; break;
                case (int)Excel.XlDirection.xlToLeft: dc = -1; break;
                case -4121: dr = 1; break;
                default: dc = 1; break;
            }

            int row = Top, column = Left;
            bool Filled(int r, int c) => r >= 1 && c >= 1 && r <= MaxRows && c <= MaxColumns && !Xl.Cell(r, c).IsEmpty();
            // Past the last filled cell of the row or column there is nothing to walk through.
            if (dr < 0)
                row = Math.Min(row, Math.Max(1, (Xl.Column(column).LastCellUsed()?.Address.RowNumber ?? 0) + 1));
            if (dc < 0)
                column = Math.Min(column, Math.Max(1, (Xl.Row(row).LastCellUsed()?.Address.ColumnNumber ?? 0) + 1));
            var inBlock = Filled(row, column) && Filled(row + dr, column + dc);
            while (row + dr >= 1 && column + dc >= 1 && row + dr <= MaxRows && column + dc <= MaxColumns)
            {
                if (inBlock && !Filled(row + dr, column + dc))
                    break;
                row += dr;
                column += dc;
                if (!inBlock && Filled(row, column))
                    break;
            }

            return CellAt(row, column);
        }

        /// <summary>
        /// The first cell after After (by default the range's first cell, which is so looked at
        /// last) whose value matches What, wrapping round; null when none does.
        /// </summary>
        public Excel.Range Find(object What, [Optional] object After, [Optional] object LookIn, [Optional] object LookAt, [Optional] object SearchOrder, [Optional] Excel.XlSearchDirection SearchDirection, [Optional] object MatchCase, [Optional] object MatchByte, [Optional] object SearchFormat)
        {
            var pattern = Pattern(What, LookAt, MatchCase);
            var byColumns = Convert.ToInt32(IndexedProperty.Given(SearchOrder) ?? 1) == (int)Excel.XlSearchOrder.xlByColumns;
            (int, int) Key(int row, int column) => byColumns ? (column, row) : (row, column);
            var after = After as ExcelRange ?? this;
            var start = Key(after.Top, after.Left);
            var matches = XlRange.CellsUsed().Where(c => pattern.IsMatch(Convert.ToString(ValueOf(c))))
                .OrderBy(c => Key(c.Address.RowNumber, c.Address.ColumnNumber)).ToList();
            var found = matches.FirstOrDefault(c => Key(c.Address.RowNumber, c.Address.ColumnNumber).CompareTo(start) > 0) ?? matches.FirstOrDefault();
            return found == null ? null : CellAt(found.Address.RowNumber, found.Address.ColumnNumber);
        }

        /// <summary>
        /// Replaces What in the cells' values; an empty What takes the whole value. With SearchFormat
        /// true only cells filled as Application.FindFormat is are touched.
        /// </summary>
        public bool Replace(object What, object Replacement, [Optional] object LookAt, [Optional] object SearchOrder, [Optional] object MatchCase, [Optional] object MatchByte, [Optional] object SearchFormat, [Optional] object ReplaceFormat)
        {
            var fill = SearchFormat is true ? ((ExcelInterior)Sheet.Book.Application.FindFormat.Interior).FindColor : null;
            var pattern = (string)What == "" ? new Regex("^.*$", RegexOptions.Singleline) : Pattern(What, LookAt, MatchCase);
            foreach (var cell in XlRange.CellsUsed(XLCellsUsedOptions.All))
            {
                var text = Convert.ToString(ValueOf(cell));
                if ((fill == null || ExcelInterior.FillOf(cell) == fill) && text != "" && pattern.IsMatch(text))
                    cell.Value = pattern.Replace(text, ((string)Replacement).Replace("$", "$$"));
            }

            return true;
        }

        /// <summary>
        /// What with Excel's wildcards * and ?, the whole value or a part of it, any case unless
        /// MatchCase.
        /// </summary>
        private static Regex Pattern(object what, object lookAt, object matchCase)
        {
            var pattern = Regex.Escape((string)what).Replace(@"\*", ".*").Replace(@"\?", ".");
            if (Convert.ToInt32(IndexedProperty.Given(lookAt) ?? (int)Excel.XlLookAt.xlPart) == (int)Excel.XlLookAt.xlWhole)
                pattern = "^" + pattern + "$";
            return new Regex(pattern, RegexOptions.Singleline | (matchCase is true ? RegexOptions.None : RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// Inserts as many whole rows as the range has above its first row, shifting the rest down.
        /// </summary>
        public dynamic Insert([Optional] object Shift, [Optional] object CopyOrigin)
        {
            Xl.Row(Top).InsertRowsAbove(Bottom - Top + 1);
            return true;
        }

        public dynamic BorderAround([Optional] object LineStyle, [Optional] Excel.XlBorderWeight Weight, [Optional] Excel.XlColorIndex ColorIndex, [Optional] object Color)
        {
            XlRange.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
            return true;
        }

        public dynamic AutoFit()
        {
            if (kind == Kind.Columns)
                Xl.Columns(Left, Right).AdjustToContents();
            else
                Xl.Rows(Top, Bottom).AdjustToContents();
            return true;
        }

        /// <summary>
        /// The first row's outline level; an ungrouped row is level 1.
        /// </summary>
        public dynamic OutlineLevel
        {
            get => Xl.Row(Top).OutlineLevel + 1;
            set
            {
                foreach (var row in Xl.Rows(Top, Bottom))
                    row.OutlineLevel = (int)value - 1;
            }
        }

        /// <summary>
        /// Whether the deeper rows under this header row are shown. Hiding hides them all; showing
        /// shows the rows one level deeper, and deeper groups keep their own state.
        /// </summary>
        public dynamic ShowDetail
        {
            get => !Xl.Row(Top + 1).IsHidden;
            set
            {
                var level = Xl.Row(Top).OutlineLevel;
                for (var r = Top + 1; Xl.Row(r).OutlineLevel > level; r++)
                {
                    if (!value)
                        Xl.Row(r).Hide();
                    else if (Xl.Row(r).OutlineLevel == level + 1)
                        Xl.Row(r).Unhide();
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            if (kind != Kind.Cells)
                return Enumerable.Range(1, Count).Select(i => At(i, null)).GetEnumerator();
            return XlCells.Select(c => CellAt(c.Address.RowNumber, c.Address.ColumnNumber)).GetEnumerator();
        }
    }
}
