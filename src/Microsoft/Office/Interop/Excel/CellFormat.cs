namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// COM interface with only the members used here; it is dispatched through IDispatch,
    /// so calls resolve by DispId, not vtable order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00024450-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface CellFormat {
        
        /// <summary>
        /// DispId must match the Excel type library or the call reaches a different member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(129)]
        Interior Interior {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Resets this format rather than setting one property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void Clear();
    }
}
