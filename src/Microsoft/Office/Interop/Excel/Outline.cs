/*
 * Declares Excel's Outline interface over IDispatch, exposing only its ShowLevels member.
 */
namespace Microsoft.Office.Interop.Excel {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("000208AB-0000-0000-C000-000000000046")]
    public interface Outline {
        
        /// <summary>
        /// Both level arguments are optional VARIANTs, so either can be omitted and Excel receives
        /// a missing value; the VARIANT result comes back boxed as object, and the call binds by
        /// DispId 960.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(960)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ShowLevels([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RowLevels, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ColumnLevels);
    }
}
