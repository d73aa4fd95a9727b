/*
 * Wraps a list of facts; Facts stays null until something sets it.
 */
using System.Collections.Generic;

namespace Converter.ExcelApp.Models
{
    public class XbrlData
    {
        public List<Fact> Facts { get; set; }
    }
}
