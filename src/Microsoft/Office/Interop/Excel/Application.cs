namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Dispatch-only interface with the members of Excel's Application the add-in calls; the two
    /// events stand here in place of the AppEvents_Event source interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208D5-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Application {

        [System.Runtime.InteropServices.DispIdAttribute(308)]
        Workbook ActiveWorkbook { get; }

        [System.Runtime.InteropServices.DispIdAttribute(1212)]
        bool EnableEvents { get; set; }

        [System.Runtime.InteropServices.DispIdAttribute(382)]
        bool ScreenUpdating { get; set; }

        /// <summary>
        /// A VARIANT: text to show, or false to give the status bar back to Excel.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(402)]
        dynamic StatusBar { get; set; }

        /// <summary>
        /// The format that Find and Replace match when their SearchFormat argument is true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1710)]
        CellFormat FindFormat { get; set; }

        event AppEvents_WorkbookOpenEventHandler WorkbookOpen;

        event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
    }
}
