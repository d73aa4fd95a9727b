namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Handler of Application.WorkbookOpen; Wb is the workbook Excel opened.
    /// </summary>
    public delegate void AppEvents_WorkbookOpenEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
}
