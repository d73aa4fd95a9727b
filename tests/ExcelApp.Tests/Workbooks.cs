using System.IO;
using ClosedXML.Excel;

namespace ExcelApp.Tests
{
    /// <summary>
    /// Builds workbooks as the add-in's users have them: a Stamdata sheet, a tagged template filled
    /// with values ("Balans"), an empty copy of it ("Kopie"), a grouped block in each, and names.
    /// </summary>
    internal static class Workbooks
    {
        internal static readonly XLColor White = XLColor.FromIndex(9);

        internal static string Build(string path = null)
        {
            path = path ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var workbook = new XLWorkbook())
            {
                var stamdata = workbook.Worksheets.Add("Stamdata");
                Value(stamdata, 1, "Registratienummer bij de Kamer van Koophandel", "12345678");
                Value(stamdata, 2, "Titel van het document", "Jaarrekening 2023 van Voorbeeld Holding B.V.");
                Template(workbook.Worksheets.Add("Balans"), true);
                Template(workbook.Worksheets.Add("Kopie"), false);
                workbook.NamedRanges.Add("OudBereik", "#REF!");
                workbook.NamedRanges.Add("NietBeschikbaar", "#N/A");
                workbook.SaveAs(path);
            }

            return path;
        }

        internal static void Change(string path, System.Action<XLWorkbook> change)
        {
            using (var workbook = new XLWorkbook(path))
            {
                change(workbook);
                workbook.Save();
            }
        }

        private static void Value(IXLWorksheet sheet, int row, string label, object value)
        {
            sheet.Cell(row, 1).Value = label;
            sheet.Cell(row, 2).Value = value;
            sheet.Cell(row, 2).Style.Fill.BackgroundColor = White;
        }

        /// <summary>
        /// Rows 3 to 7 hold the balance block, rows 9 to 13 the notes block, whose rows 10 to 12 are
        /// grouped under row 9 and row 12 under row 11. Value cells are white; the filled sheet has its
        /// groups closed, the empty one open.
        /// </summary>
        private static void Template(IXLWorksheet sheet, bool filled)
        {
            sheet.Cell(1, 1).Value = "Taal";
            sheet.Cell(1, 2).Value = "nl";
            sheet.NamedRanges.Add("PP_Language", sheet.Range("B1"));
            sheet.Outline.SummaryVLocation = XLOutlineSummaryVLocation.Top;
            string[] rows =
            {
                "/Balance label{2}|/Balance Huidig{3}|/Balance Voorgaand{4}",
                "Vaste activa", "Vlottende activa", "Totaal activa",
                "//Balance label{2}|//Balance Huidig{3}|//Balance Voorgaand{4}",
                "",
                "/Notes label{2}|/Notes Huidig{3}",
                "Gemiddeld aantal werknemers", "Overige toelichting", "Opmerking",
                "//Notes label{2}|//Notes Huidig{3}",
            };
            for (var r = 0; r < rows.Length; r++)
            {
                var texts = rows[r].Split('|');
                for (var c = 0; c < texts.Length; c++)
                    sheet.Cell(r + 3, c + 2).Value = texts[c];
            }

            foreach (var address in new[] { "C4:D6", "C10", "C12" })
                sheet.Range(address).Style.Fill.BackgroundColor = White;
            if (filled)
            {
                foreach (var (address, value) in new (string, object)[] { ("C4", 1000), ("D4", 900), ("C5", 500), ("C6", 1500), ("D6", 900), ("C10", 12), ("C12", "Geen") })
                    sheet.Cell(address).Value = value;
            }

            sheet.Rows(10, 12).Group();
            sheet.Row(12).Group();
            if (filled)
                sheet.Rows(10, 12).Hide();
        }
    }
}
