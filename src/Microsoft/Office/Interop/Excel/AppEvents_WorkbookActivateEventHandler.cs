namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Handler of Application.WorkbookActivate; Wb is the workbook Excel activated.
    /// </summary>
    public delegate void AppEvents_WorkbookActivateEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
}
