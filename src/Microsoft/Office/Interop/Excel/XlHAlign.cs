namespace Microsoft.Office.Interop.Excel {
    /// <summary>
    /// Excel's values; they are passed to COM as they are.
    /// </summary>
    public enum XlHAlign {
        xlHAlignCenter = -4108,

        xlHAlignLeft = -4131,

        xlHAlignRight = -4152,
    }
}
