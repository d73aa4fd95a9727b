namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Dispatch-only interface with the members of Excel's Worksheet the add-in calls. Range is an
    /// indexed property in Excel; C# can't declare one, so it is a dynamic object with an indexer:
    /// Range["A1"], Range["Name"], Range["2:5"] or Range[cell1, cell2].
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208D8-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Worksheet {

        [System.Runtime.InteropServices.DispIdAttribute(148)]
        Application Application { get; }

        /// <summary>
        /// The workbook that holds the sheet.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        dynamic Parent { get; }

        [System.Runtime.InteropServices.DispIdAttribute(110)]
        string Name { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(197)]
        dynamic Range { get; }

        [System.Runtime.InteropServices.DispIdAttribute(238)]
        Range Cells { get; }

        [System.Runtime.InteropServices.DispIdAttribute(258)]
        Range Rows { get; }

        [System.Runtime.InteropServices.DispIdAttribute(241)]
        Range Columns { get; }

        /// <summary>
        /// From the first to the last cell that holds a value or a format.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(412)]
        Range UsedRange { get; }

        [System.Runtime.InteropServices.DispIdAttribute(102)]
        Outline Outline { get; }

        [System.Runtime.InteropServices.DispIdAttribute(304)]
        void Activate();
    }
}
