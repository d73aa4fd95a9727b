namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Identifier must match the Excel type library for this embedded delegate to bind to the
    /// event.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookActivateEventHandler")]
    public delegate void AppEvents_WorkbookActivateEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
}
