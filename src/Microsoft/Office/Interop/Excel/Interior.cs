/*
 * Declares the cell-fill interface of Excel's COM object model, exposing only its Color and
 * ColorIndex properties through late-bound IDispatch calls.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("00020870-0000-0000-C000-000000000046")]
    public interface Interior {
        
        /// <summary>
        /// Color is marshaled as a VARIANT (UnmanagedType.Struct), so values cross as dynamic and
        /// Excel does the conversion; the DispId must match Excel's for the call to reach the right
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        dynamic Color {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Declared after Color but bound by DispId 97, so the order of members in this interface
        /// does not matter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        dynamic ColorIndex {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
}
