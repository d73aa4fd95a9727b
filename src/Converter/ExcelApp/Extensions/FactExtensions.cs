/*
 * Helpers that turn facts into display text: a space-led list of untyped dimension labels, and
 * Current or Previous labels for periods. GetPeriodDictionary maps each distinct period of a fact
 * list to a localized label. GetPeriod then looks up one fact's period in that map, so the
 * dictionary must be built first from facts that include it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Converter.ExcelApp.Models;

namespace Converter.ExcelApp.Extensions
{
    public static class FactExtensions
    {
        public static StringBuilder GetTagDimensions(this Fact fact)
        {
            StringBuilder sb = new StringBuilder();
            if (fact.DimensionValues == null)
                return sb;

            // Typed dimensions are skipped, and each other label gets a leading space, so labels
            // "A" and "B" give " A B".
            foreach (var dimension in fact.DimensionValues)
                if (dimension.Typed)
                    continue;
                else
                    sb.Append(" " + dimension.Label);

            return sb;
        }

        public static Dictionary<string, string> GetPeriodDictionary(this List<Fact> facts, string language)
        {
            // Facts with no period are dropped, and grouping yields one list per distinct period,
            // so the keys added below never repeat.
            var factGroups = facts.Where(x => x.Period != null).GroupBy(x => x.Period).Select(x => x.ToList());
            var periodDictionary = new Dictionary<string, string>();
            string previous;
            string current;
            // A null language throws here, and any language other than nl or en falls back to the
            // English labels.
            switch (language.ToLower())
            {
                case "nl":
                    previous = "Voorgaand";
                    current = "Huidig";
                    break;
                case "en":
                    previous = "Previous";
                    current = "Current";
                    break;
                default:
                    previous = "Previous";
                    current = "Current";
                    break;
            }

            var periodList = factGroups.Select(x => x[0].Period?.ToString()).ToList();
            // Sorting compares strings, so the latest period is the last string in that order
            // rather than a parsed date.
            periodList.Sort();

            var latest = periodList.Count == 0 ? null : GetPeriodEnd(periodList.Last());
            foreach (string period in periodList)
            {
                // A period is marked current only when it, or the end part of a "start - end"
                // range, equals the latest. For example, "2022" and "2023" give "2022" Previous and
                // "2023" Current.
                var periodLast = GetPeriodEnd(period);
                periodDictionary.Add(period, periodLast == latest ? current : previous);
            }

            return periodDictionary;
        }

        /// <summary>
        /// The end part of a "start - end" period, or the period itself.
        /// </summary>
        private static string GetPeriodEnd(string period)
        {
            return period.Split(new string[] { " - " }, System.StringSplitOptions.None).Last();
        }

        public static string GetPeriod(this Fact fact, Dictionary<string, string> periodDictionary)
        {
            if (string.IsNullOrEmpty(fact.Period))
                return "";
            return !periodDictionary.ContainsKey(fact.Period) ? "" : periodDictionary[fact.Period];
        }
    }
}
