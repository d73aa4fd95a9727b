/*
 * Unit tests for the model extensions that render cover-page rows from an XBRL instance and label
 * fact periods and dimensions. They need no server or registry. Each test builds its input in
 * memory, calls one extension method, and compares the returned string or dictionary.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Converter.ExcelApp.Extensions;
using Converter.ExcelApp.Models;
using Xunit;

namespace ExcelApp.Tests
{
    public class FactAndCoverTests
    {
        /// <summary>
        /// The instance binds kvk to urn:kvk, while the items name the kvk-i prefix; the first test
        /// still expects the title to be found. The parser turns &amp;amp; into a plain &amp;.
        /// </summary>
        private static readonly XDocument Instance = XDocument.Parse(
            "<xbrl xmlns:kvk='urn:kvk'><kvk:DocumentTitle>Jaarrekening &amp; co</kvk:DocumentTitle><kvk:Empty/></xbrl>");

        [Fact]
        public void GetCoverItemRowMakesARowForAFoundValueInTheChosenLanguage()
        {
            var item = new CoverPageItem { ItemName = "kvk-i:DocumentTitle", LabelNL = "Titel van het document", LabelEN = "Title of the document" };

            // The value comes back as &amp; in the row, so the value is HTML-encoded again; the
            // label follows the language, "nl" giving LabelNL.
            Assert.Equal("<tr><td>Titel van het document</td><td>Jaarrekening &amp; co</td></tr>", item.GetCoverItemRow(Instance, "nl"));
            Assert.Equal("<tr><td>Title of the document</td><td>Jaarrekening &amp; co</td></tr>", item.GetCoverItemRow(Instance, "en"));
        }

        [Fact]
        public void GetCoverItemRowIsEmptyForAMissingOrEmptyValue()
        {
            // An element that is absent and one with no text both give an empty string, not an
            // empty row.
            Assert.Equal("", new CoverPageItem { ItemName = "kvk-i:Missing", LabelEN = "x" }.GetCoverItemRow(Instance, "en"));
            Assert.Equal("", new CoverPageItem { ItemName = "kvk-i:Empty", LabelEN = "x" }.GetCoverItemRow(Instance, "en"));
        }

        [Fact]
        public void GetPeriodDictionaryMarksTheLatestPeriodCurrentAlsoAsTheEndOfARange()
        {
            var facts = new List<Fact>
            {
                new Fact { Period = "2022-12-31" },
                new Fact { Period = "2023-12-31" },
                new Fact { Period = "2023-01-01 - 2023-12-31" },
                new Fact { Period = "2022-01-01 - 2022-12-31" },
                new Fact { Period = null },
            };

            // The fact with a null period is left out, so five facts give four keys. 2023-12-31 is
            // the latest end, so both the instant and the range ending on it are "Huidig", and
            // both 2022 periods are "Voorgaand".
            var periods = facts.GetPeriodDictionary("nl");

            Assert.Equal(4, periods.Count);
            Assert.Equal("Huidig", periods["2023-12-31"]);
            Assert.Equal("Huidig", periods["2023-01-01 - 2023-12-31"]);
            Assert.Equal("Voorgaand", periods["2022-12-31"]);
            Assert.Equal("Voorgaand", periods["2022-01-01 - 2022-12-31"]);
            // A language other than "nl", here "fr", is expected to get the English labels.
            Assert.Equal("Current", facts.GetPeriodDictionary("fr")["2023-12-31"]);
        }

        [Fact]
        public void GetPeriodIsEmptyForAnUnknownOrMissingPeriod()
        {
            var periods = new Dictionary<string, string> { { "2023", "Current" } };

            // The period string is looked up as is: "2021" is not a key, and a Fact with no Period
            // gives "" rather than throwing.
            Assert.Equal("Current", new Fact { Period = "2023" }.GetPeriod(periods));
            Assert.Equal("", new Fact { Period = "2021" }.GetPeriod(periods));
            Assert.Equal("", new Fact().GetPeriod(periods));
        }

        [Fact]
        public void GetTagDimensionsSkipsTypedDimensions()
        {
            var fact = new Fact
            {
                DimensionValues = new[]
                {
                    new DimensionValue { Label = "Huidig" },
                    new DimensionValue { Label = "ParticipationAxis", Typed = true, Value = "Dochter BV" },
                    new DimensionValue { Label = "Consolidated" },
                }
            };

            // The typed ParticipationAxis is left out, and each remaining label is preceded by one
            // space, so two labels give " Huidig Consolidated". A Fact without DimensionValues
            // gives an empty builder.
            Assert.Equal(" Huidig Consolidated", fact.GetTagDimensions().ToString());
            Assert.Equal("", new Fact().GetTagDimensions().ToString());
        }
    }
}
