namespace Converter.ExcelApp.Models
{
    /// <summary>
    /// A cover page line: the element to show and its Dutch and English labels.
    /// </summary>
    public class CoverPageItem
    {
        public string ItemName { get; set; }
        public string LabelNL { get; set; }
        public string LabelEN { get; set; }
    }
}
