/*
 * Builds one HTML table row for a cover page item. It finds the first XML element whose local name
 * matches the item's name and pairs its text with a Dutch or English label. A missing or empty
 * value yields an empty string instead of a row.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Converter.ExcelApp.Models;

namespace Converter.ExcelApp.Extensions
{
    public static class CoverItemExtensions
    {
        public static string GetCoverItemRow(this CoverPageItem coverItem, XDocument xDocument, string language)
        {
            if (coverItem == null)
                throw new ArgumentNullException(nameof(coverItem));
            if (xDocument == null)
                throw new ArgumentNullException(nameof(xDocument));
            // Only the part after the last colon is matched, so "a:Title" finds any element named
            // Title, whatever its namespace.
            string value = xDocument.Descendants().FirstOrDefault(x => x.Name.LocalName == coverItem.ItemName.Split(':').Last())?.Value;
            if (string.IsNullOrEmpty(value))
                return "";
            // Any language other than "nl" gets the English label.
            var label = language == "nl" ? coverItem.LabelNL : coverItem.LabelEN;
            label = label.Replace("\u00EB", "&euml");
            var result = "<tr>" +
                         "<td>" + label + "</td>" +
                         "<td>" + WebUtility.HtmlEncode(value) + "</td>" +
                         "</tr>";
            return result;
        }
    }
}
