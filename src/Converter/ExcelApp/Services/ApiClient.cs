/*
 * Holds a single HttpClient instance shared by every caller in the assembly.
 */
using System.Net.Http;

namespace Converter.ExcelApp.Services;

internal static class ApiClient
{
    internal static readonly HttpClient HttpClient = new HttpClient();
}
