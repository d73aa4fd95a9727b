/*
 * Keeps one mutable static counter shared across the partial WorksheetExtensions class.
 */
namespace Converter.ExcelApp.Extensions
{
    public static partial class WorksheetExtensions
    {
        /// <summary>
        /// Starts at 1 and is static, so every caller reads and updates the same value.
        /// </summary>
        internal static long line = 1;

    }
}
