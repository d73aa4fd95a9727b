/*
 * Lists the service kinds; zero, Undefined, is the value an unset field defaults to.
 */
using System;

namespace Converter.ExcelApp.Models.Enums
{
    public enum ServiceType
    {
        Undefined = 0,
        Aanleveren = 1,
        StatusInformatie = 2
    }
}
