// Stand-in for Excel: the fill and font of a range's cells, and the find format, over ClosedXML.
using System;
using System.Linq;
using ClosedXML.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    /// <summary>
    /// A range's fill, or with no range the fill that Find and Replace look for. Color is
    /// R + 256·G + 65536·B (white, 16777215, for no fill); ColorIndex counts Excel's 56 colours
    /// from 1 (2 is white, 15 grey 25%) and is -4142 for no fill.
    /// </summary>
    public class ExcelInterior : Excel.Interior
    {
        private const int NoFill = -4142;
        private readonly ExcelRange range;

        public ExcelInterior(ExcelRange range)
        {
            this.range = range;
        }

        internal int? FindColor { get; private set; }

        public dynamic Color
        {
            get => range == null ? FindColor : FillOf(range.FirstCell) ?? 16777215;
            set
            {
                int? rgb = value == null ? null : value is System.Drawing.Color color ? RgbOf(color) : Convert.ToInt32(value);
                if (range == null)
                    FindColor = rgb;
                else if (rgb == null)
                    range.XlRange.Style.Fill.PatternType = XLFillPatternValues.None;
                else
                    range.XlRange.Style.Fill.BackgroundColor = ColorOf(rgb.Value);
            }
        }

        public dynamic ColorIndex
        {
            get
            {
                var rgb = range == null ? FindColor : FillOf(range.FirstCell);
                if (rgb == null)
                    return NoFill;
                // The palette colour nearest to the fill, as Excel answers for a colour of its own.
                return Enumerable.Range(1, 56).OrderBy(i => Distance(RgbOf(XLColor.FromIndex(i + 7).Color), rgb.Value)).First();
            }
            set => Color = (int)value == NoFill ? null : (object)RgbOf(XLColor.FromIndex((int)value + 7).Color);
        }

        /// <summary>
        /// The cell's fill colour, or null when it has none.
        /// </summary>
        internal static int? FillOf(IXLCell cell)
        {
            var fill = cell.Style.Fill;
            return fill.PatternType == XLFillPatternValues.None || fill.BackgroundColor.ColorType == XLColorType.Theme
                ? (int?)null
                : RgbOf(fill.BackgroundColor.Color);
        }

        internal static int RgbOf(System.Drawing.Color color)
        {
            return color.R + 256 * color.G + 65536 * color.B;
        }

        internal static XLColor ColorOf(int rgb)
        {
            return XLColor.FromArgb(rgb % 256, rgb / 256 % 256, rgb / 65536);
        }

        private static int Distance(int a, int b)
        {
            int Part(int rgb, int shift) => (rgb >> shift) & 255;
            return new[] { 0, 8, 16 }.Sum(s => (Part(a, s) - Part(b, s)) * (Part(a, s) - Part(b, s)));
        }
    }

    public class ExcelFont : Excel.Font
    {
        private readonly ExcelRange range;

        public ExcelFont(ExcelRange range)
        {
            this.range = range;
        }

        private IXLFont First => range.FirstCell.Style.Font;

        public dynamic Bold
        {
            get => First.Bold;
            set => range.XlRange.Style.Font.Bold = value;
        }

        public dynamic Italic
        {
            get => First.Italic;
            set => range.XlRange.Style.Font.Italic = value;
        }

        /// <summary>
        /// Excel's XlUnderlineStyle: -4142 none, 2 single, -4119 double.
        /// </summary>
        public dynamic Underline
        {
            get => First.Underline == XLFontUnderlineValues.None ? -4142 : First.Underline == XLFontUnderlineValues.Double ? -4119 : 2;
            set => range.XlRange.Style.Font.Underline = (int)value == -4142 ? XLFontUnderlineValues.None
                : (int)value == -4119 ? XLFontUnderlineValues.Double : XLFontUnderlineValues.Single;
        }

        public dynamic Color
        {
            get => First.FontColor.ColorType == XLColorType.Theme ? 0 : ExcelInterior.RgbOf(First.FontColor.Color);
            set => range.XlRange.Style.Font.FontColor = ExcelInterior.ColorOf((int)value);
        }
    }

    public class ExcelCellFormat : Excel.CellFormat
    {
        public Excel.Interior Interior { get; set; } = new ExcelInterior(null);

        public void Clear()
        {
            Interior = new ExcelInterior(null);
        }
    }
}
