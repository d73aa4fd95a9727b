/*
 * Logs a user in by posting a password-grant form to the token endpoint of an identity server,
 * whose base address is read from the current user's registry. It returns the access token from
 * the JSON reply. Every failure returns an empty string: a missing registry key, a non-success
 * status, a null token, or an exception, which also shows a localized error box.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Converter.ExcelApp.Models;
using Converter.ExcelApp.Properties;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace Converter.ExcelApp.Extensions
{
    public static class HttpClientExtensions
    {
        /// <summary>Method used to call identity server for the login with user and password.</summary>
        /// <param name="httpClient">The httpclient.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        public static string GetTokenResponse(this HttpClient httpClient, string username, string password)
        {
            // This sets the protocol for the whole process, not just for this call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            // The registry check runs before argument validation, so a missing key returns an
            // empty string even when the arguments are null.
            if (registryKey == null)
                return "";

            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient));
            if (username == null)
                throw new ArgumentNullException(nameof(username));
            if (password == null)
                throw new ArgumentNullException(nameof(password));

            var identityEndpoint = registryKey.GetValue("ConnectionEndpoint")?.ToString();
            // If the ConnectionEndpoint value is absent, the address is just "/connect/token".
            var endPoint = identityEndpoint + "/connect/token";

            var pairs = new Dictionary<string, string>()
            {
                { "client_id", "ExcelMacro" },
                { "grant_type", "password" },
                { "username", username },
                { "password", password},
                { "scope", "openid xbrl offline_access" }
            };

            try
            {
                // Result blocks the calling thread until the response arrives, and a non-success
                // status returns an empty string without any message.
                var result = httpClient.PostAsync(endPoint, new FormUrlEncodedContent(pairs)).Result;
                if (!result.IsSuccessStatusCode)
                    return "";
                string resultContent = result.Content.ReadAsStringAsync().Result;
                var token = JsonConvert.DeserializeObject<Token>(resultContent);
                return token == null ? "" : token.AccessToken;
            }
            catch (Exception e)
            {
                MessageBox.Show(
                    string.Format(Resources.LoginError, e.Message),
                    Resources.LoginErrorTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return "";
            }
        }
    }
}
