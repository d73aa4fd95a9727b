using Newtonsoft.Json;

namespace Converter.ExcelApp.Models
{
    /// <summary>
    /// The sign-in server's answer to a password grant.
    /// </summary>
    public class Token
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
