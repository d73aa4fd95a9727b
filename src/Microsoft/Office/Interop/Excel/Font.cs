namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Dispatch-only interface, so members bind by DispId and may be declared in any order
    /// or omitted.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("0002084D-0000-0000-C000-000000000046")]
    public interface Font {
        
        /// <summary>
        /// Typed as dynamic because Excel returns a VARIANT; a mixed range can yield a non-boolean
        /// value instead of true or false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        dynamic Bold {
            // Struct marshals as VARIANT; changing the type to bool would fail on mixed values.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Color is a VARIANT numeric value; keep dynamic so Excel can convert the value it
        /// receives.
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
        /// Same VARIANT rule as Bold: mixed selections need not give a boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        dynamic Italic {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Underline takes a style value, not a flag, so it stays dynamic rather than bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        dynamic Underline {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
}
