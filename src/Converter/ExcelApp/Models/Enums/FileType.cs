/*
 * Lists the kinds of input file; zero, Undefined, is the value an unset field defaults to.
 */
using System;

namespace Converter.ExcelApp.Models.Enums
{
    public enum FileType
    {
        Undefined = 0,
        DefaultTaxonomy = 1,
        TableTaxonomy = 2,
    }
}
