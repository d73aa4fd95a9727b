namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Identifier must match the Excel type library; Wb is the workbook Excel opened.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookOpenEventHandler")]
    public delegate void AppEvents_WorkbookOpenEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
}
