namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Excel's values; they are passed to COM as they are.
    /// </summary>
    public enum XlFindLookIn {
        xlValues = -4163,
    }
}
