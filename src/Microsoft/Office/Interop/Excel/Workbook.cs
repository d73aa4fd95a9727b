namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Dispatch-only interface with the members of Excel's Workbook the add-in calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208DA-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Workbook {

        [System.Runtime.InteropServices.DispIdAttribute(148)]
        Application Application { get; }

        [System.Runtime.InteropServices.DispIdAttribute(110)]
        string Name { get; }

        /// <summary>
        /// Path and file name of the saved workbook.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(289)]
        string FullName { get; }

        [System.Runtime.InteropServices.DispIdAttribute(442)]
        Names Names { get; }

        /// <summary>
        /// Every sheet of the workbook; Worksheets holds the worksheets alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(485)]
        Sheets Sheets { get; }

        [System.Runtime.InteropServices.DispIdAttribute(494)]
        Sheets Worksheets { get; }

        /// <summary>
        /// Writes a copy; the open workbook keeps its own path and saved state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        void SaveCopyAs([System.Runtime.InteropServices.OptionalAttribute()] object Filename);
    }
}
