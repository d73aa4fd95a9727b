namespace Converter.ExcelApp.Models
{
    /// <summary>
    /// A dimension of a fact; a typed one carries its own Value instead of a member label.
    /// </summary>
    public class DimensionValue
    {
        public string Label { get; set; }
        public bool Typed { get; set; }
        public string Value { get; set; }
    }
}
