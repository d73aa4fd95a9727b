using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Converter.ExcelApp.Models;
using Converter.ExcelApp.Services;
using Microsoft.Win32;
using Newtonsoft.Json;
using Excel = Microsoft.Office.Interop.Excel;

namespace Converter.ExcelApp.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// How often, and how many milliseconds apart, CheckStatus asks whether a conversion is done.
        /// </summary>
        private const int StatusTries = 60;
        private const int StatusDelay = 1000;

        public static string Truncate(this string value, int maxLength)
        {
            return value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        public static AanleverServiceTest.berichtInhoudType CreateBerichtInhoudTest(this string filePath)
        {
            return new AanleverServiceTest.berichtInhoudType
            {
                mimeType = "text/xml",
                bestandsnaam = Path.GetFileName(filePath),
                inhoud = File.ReadAllBytes(filePath)
            };
        }

        public static AanleverServiceProd.berichtInhoudType CreateBerichtInhoudProd(this string filePath)
        {
            return new AanleverServiceProd.berichtInhoudType
            {
                mimeType = "text/xml",
                bestandsnaam = Path.GetFileName(filePath),
                inhoud = File.ReadAllBytes(filePath)
            };
        }

        /// <summary>
        /// Saves what the URL serves to filePath; an answer other than success writes nothing.
        /// </summary>
        public static void DownloadFile(this string url, string filePath)
        {
            using (var response = ApiClient.HttpClient.GetAsync(url).Result)
            {
                if (response.IsSuccessStatusCode)
                    File.WriteAllBytes(filePath, response.Content.ReadAsByteArrayAsync().Result);
            }
        }

        /// <summary>
        /// Uploads the workbook file to the conversion API and returns the new conversion's id, or
        /// "" when the API refuses it.
        /// </summary>
        public static async Task<string> GetXbrlId(this string filePath)
        {
            using (var response = await SendToApiAsync(HttpMethod.Post, "", new ByteArrayContent(File.ReadAllBytes(filePath))))
            {
                return response.IsSuccessStatusCode ? (await response.Content.ReadAsStringAsync()).Trim('"') : "";
            }
        }

        /// <summary>
        /// Asks the status link until the conversion is done and returns its last answer, "true"
        /// once done.
        /// </summary>
        public static async Task<string> CheckStatus(this string statusLink, string token, Excel.Workbook workbook)
        {
            var status = "";
            for (var i = 1; i <= StatusTries; i++)
            {
                workbook.Application.StatusBar = $"Converting... ({i})";
                using (var response = await SendAsync(HttpMethod.Get, statusLink, token))
                {
                    status = (await response.Content.ReadAsStringAsync()).Trim();
                }

                if (status == "true")
                    break;
                await Task.Delay(StatusDelay);
            }

            return status;
        }

        /// <summary>
        /// Saves the conversion's validation messages to the workbook's error sheet; returns true
        /// when there are none.
        /// </summary>
        public static async Task<bool> GetErrors(this string xbrlId, Excel.Workbook workbook)
        {
            using (var response = await SendToApiAsync(HttpMethod.Get, "/" + xbrlId + "/errors"))
            {
                response.EnsureSuccessStatusCode();
                var errors = JsonConvert.DeserializeObject<List<string>>(await response.Content.ReadAsStringAsync());
                if (errors == null || errors.Count == 0)
                    return true;
                workbook.SaveErrors(string.Join(Environment.NewLine, errors));
                return false;
            }
        }

        /// <summary>
        /// Saves the XBRL instance beside the workbook and records its path under CurrentFilePath,
        /// where the upload form starts from.
        /// </summary>
        public static async Task SaveXbrl(this string xbrlId, Excel.Workbook workbook)
        {
            using (var response = await SendToApiAsync(HttpMethod.Get, "/" + xbrlId + "/xbrl"))
            {
                response.EnsureSuccessStatusCode();
                var filePath = Path.ChangeExtension(workbook.FullName, ".xbrl");
                File.WriteAllBytes(filePath, await response.Content.ReadAsByteArrayAsync());
                using (var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter", true))
                    key?.SetValue("CurrentFilePath", filePath);
            }
        }

        /// <summary>
        /// The template tag of a fact: its base tag followed by its untyped dimensions.
        /// </summary>
        public static string GetExcelTag(this string baseTag, Fact fact, StringBuilder dimensions)
        {
            if (fact == null) throw new ArgumentNullException(nameof(fact));
            return "/" + baseTag + dimensions;
        }

        /// <summary>
        /// Finds the template's tag cell for a tag and period: a cell such as "/BalanceSheet Huidig{3}"
        /// whose first word is the base tag and whose other words are the tag's dimensions and the
        /// period, in any order. Returns null when there is none. A typed dimension adds no word, so
        /// a typed fact finds its block's first value column, from which AddXbrlData finds the typed
        /// value's own column.
        /// </summary>
        public static Excel.Range GetTagRange(this string tag, Dictionary<string, Excel.Range> tags, string baseTag, StringBuilder dimensions, string period, bool hasTypedValue)
        {
            var wanted = TagWords(tag).Skip(1).Concat(string.IsNullOrEmpty(period) ? new string[0] : new[] { period }).OrderBy(x => x).ToArray();
            return tags.Select(x => new { Words = TagWords(x.Key), Cell = x.Value })
                .FirstOrDefault(x => x.Words.First() == baseTag && x.Words.Skip(1).OrderBy(w => w).SequenceEqual(wanted))?.Cell;
        }

        private static string[] TagWords(string tag)
        {
            return tag.Split('{').First().TrimStart('/').Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Sends a request to the conversion API at the ConnectionEndpoint setting, with the stored
        /// token.
        /// </summary>
        private static Task<HttpResponseMessage> SendToApiAsync(HttpMethod method, string path, HttpContent content = null)
        {
            using var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            return SendAsync(method, key?.GetValue("ConnectionEndpoint") + "/api/conversion" + path, key?.GetValue("Token")?.ToString(), content);
        }

        private static Task<HttpResponseMessage> SendAsync(HttpMethod method, string url, string token, HttpContent content = null)
        {
            var request = new HttpRequestMessage(method, url) { Content = content };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return ApiClient.HttpClient.SendAsync(request);
        }
    }
}
