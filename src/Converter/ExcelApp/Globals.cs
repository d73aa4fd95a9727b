namespace Converter.ExcelApp
{
    /// <summary>
    /// The running add-in, set when it starts.
    /// </summary>
    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
    }
}
