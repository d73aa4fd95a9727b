namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Dispatch-only interface with the members of Excel's Range the add-in calls. VARIANT members
    /// are dynamic, as a linked interop assembly shows them; Offset and Address are indexed
    /// properties in Excel, so they are dynamic objects with an indexer: Offset[1, 0].
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00020846-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : System.Collections.IEnumerable {

        /// <summary>
        /// The cell at row and column counted from this range's top-left cell, from 1; one
        /// argument counts cells row by row, or names an address such as "C1".
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        dynamic this[object RowIndex, [System.Runtime.InteropServices.OptionalAttribute()] object ColumnIndex] { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(6)]
        dynamic Value { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(261)]
        dynamic Formula { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(193)]
        dynamic NumberFormat { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(1097)]
        dynamic NumberFormatLocal { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(136)]
        dynamic HorizontalAlignment { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(276)]
        dynamic WrapText { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(129)]
        Interior Interior { get; }

        [System.Runtime.InteropServices.DispIdAttribute(146)]
        Font Font { get; }

        [System.Runtime.InteropServices.DispIdAttribute(860)]
        Worksheet Worksheet { get; }

        /// <summary>
        /// The worksheet that holds the range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        dynamic Parent { get; }

        /// <summary>
        /// Row number of the range's first cell.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        int Row { get; }

        /// <summary>
        /// Column number of the range's first cell.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        int Column { get; }

        [System.Runtime.InteropServices.DispIdAttribute(118)]
        int Count { get; }

        [System.Runtime.InteropServices.DispIdAttribute(238)]
        Range Cells { get; }

        [System.Runtime.InteropServices.DispIdAttribute(258)]
        Range Rows { get; }

        [System.Runtime.InteropServices.DispIdAttribute(241)]
        Range Columns { get; }

        [System.Runtime.InteropServices.DispIdAttribute(247)]
        Range EntireRow { get; }

        [System.Runtime.InteropServices.DispIdAttribute(254)]
        dynamic Offset { get; }

        [System.Runtime.InteropServices.DispIdAttribute(236)]
        dynamic Address { get; }

        /// <summary>
        /// Returns the first matching cell after After, wrapping round to the range's start, or
        /// null when nothing matches. What may hold the wildcards * and ?. An omitted
        /// SearchDirection arrives as 0 and searches forward.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(398)]
        Range Find(object What, [System.Runtime.InteropServices.OptionalAttribute()] object After, [System.Runtime.InteropServices.OptionalAttribute()] object LookIn, [System.Runtime.InteropServices.OptionalAttribute()] object LookAt, [System.Runtime.InteropServices.OptionalAttribute()] object SearchOrder, [System.Runtime.InteropServices.OptionalAttribute()] XlSearchDirection SearchDirection, [System.Runtime.InteropServices.OptionalAttribute()] object MatchCase, [System.Runtime.InteropServices.OptionalAttribute()] object MatchByte, [System.Runtime.InteropServices.OptionalAttribute()] object SearchFormat);

        /// <summary>
        /// With SearchFormat true only cells that match Application.FindFormat are replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(226)]
        bool Replace(object What, object Replacement, [System.Runtime.InteropServices.OptionalAttribute()] object LookAt, [System.Runtime.InteropServices.OptionalAttribute()] object SearchOrder, [System.Runtime.InteropServices.OptionalAttribute()] object MatchCase, [System.Runtime.InteropServices.OptionalAttribute()] object MatchByte, [System.Runtime.InteropServices.OptionalAttribute()] object SearchFormat, [System.Runtime.InteropServices.OptionalAttribute()] object ReplaceFormat);

        /// <summary>
        /// Inserts cells of this range's size, shifting the others down; whole rows move whole.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(252)]
        dynamic Insert([System.Runtime.InteropServices.OptionalAttribute()] object Shift, [System.Runtime.InteropServices.OptionalAttribute()] object CopyOrigin);

        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        dynamic BorderAround([System.Runtime.InteropServices.OptionalAttribute()] object LineStyle, [System.Runtime.InteropServices.OptionalAttribute()] XlBorderWeight Weight, [System.Runtime.InteropServices.OptionalAttribute()] XlColorIndex ColorIndex, [System.Runtime.InteropServices.OptionalAttribute()] object Color);

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
