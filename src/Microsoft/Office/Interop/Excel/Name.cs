/*
 * Describes one Excel defined name over IDispatch: its default text value, its name, what it
 * refers to, and deleting it.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208B9-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMemberAttribute("_Default")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Name {
        
        /// <summary>
        /// DispId 0 makes _Default the default member, matching DefaultMemberAttribute; it has only
        /// a getter and comes back as a BSTR string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string _Default {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void Delete();
        
        /// <summary>
        /// Name has a getter and a setter; a new value is sent to Excel by DispId 110, and a value
        /// Excel refuses surfaces as a COM exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        string Name {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// RefersTo is a VARIANT, so it crosses as object and callers must check or cast its
        /// runtime type before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(938)]
        object RefersTo {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
}
