namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Enumerable collection of a workbook's sheets; the indexer takes a position from 1 or a name.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("000208D7-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Sheets : System.Collections.IEnumerable {

        [System.Runtime.InteropServices.DispIdAttribute(118)]
        int Count { get; }

        [System.Runtime.InteropServices.DispIdAttribute(0)]
        dynamic this[object Index] { get; }

        /// <summary>
        /// Adds a worksheet before or after the given sheet and returns it; all arguments are
        /// optional.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        dynamic Add([System.Runtime.InteropServices.OptionalAttribute()] object Before, [System.Runtime.InteropServices.OptionalAttribute()] object After, [System.Runtime.InteropServices.OptionalAttribute()] object Count, [System.Runtime.InteropServices.OptionalAttribute()] object Type);

        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
