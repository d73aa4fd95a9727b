using System.Collections.Generic;

namespace Converter.ExcelApp.Models
{
    /// <summary>
    /// One reported value: read from a filled template, or taken from a conversion's report.
    /// </summary>
    public class Fact
    {
        public string ElementName { get; set; }
        public string ElementLabel { get; set; }
        public string ElementValue { get; set; }

        /// <summary>
        /// The template tag without its slashes and column, e.g. "BalanceSheet Huidig".
        /// </summary>
        public string ExcelTag { get; set; }
        public string LinkroleUrn { get; set; }
        public string Period { get; set; }
        public IEnumerable<DimensionValue> DimensionValues { get; set; }
    }
}
