// Stand-in for the conversion API and its sign-in server, and for the certificate downloads: an
// HttpListener on 127.0.0.1. It signs in one user, converts an uploaded workbook plainly into a
// minimal XBRL instance, and serves the files of one folder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ClosedXML.Excel;
using Newtonsoft.Json;

namespace ConversionServer
{
    public class ApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string user;
        private readonly string password;
        private readonly string folder;
        private readonly ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, Conversion> conversions = new ConcurrentDictionary<string, Conversion>();

        private class Conversion
        {
            public List<string> Errors = new List<string>();
            public string Xbrl = "";
        }

        public ApiServer(int port, string user, string password, string folder)
        {
            this.user = user;
            this.password = password;
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        /// <summary>
        /// Usage: ConversionServer.exe PORT USER PASSWORD FOLDER
        /// </summary>
        public static void Main(string[] args)
        {
            using (var server = new ApiServer(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                server.Start();
                Console.WriteLine($"Listening on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Handle(context));
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            try
            {
                if (request.HttpMethod == "POST" && path == "/connect/token")
                    SignIn(context);
                else if (path.StartsWith("/api/conversion"))
                    Api(context, path.Substring("/api/conversion".Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
                else if (request.HttpMethod == "GET")
                    ServeFile(context, path);
                else
                    Answer(context, 404, "");
            }
            catch (Exception e)
            {
                Answer(context, 500, e.Message);
            }
        }

        /// <summary>
        /// A password grant: the token for the right user and password, else 400.
        /// </summary>
        private void SignIn(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = reader.ReadToEnd();
            var form = System.Web.HttpUtility.ParseQueryString(body);
            if (form["grant_type"] != "password" || form["username"] != user || form["password"] != password)
            {
                Answer(context, 400, JsonConvert.SerializeObject(new { error = "invalid_grant" }));
                return;
            }

            var token = Guid.NewGuid().ToString("N");
            tokens[token] = true;
            Answer(context, 200, JsonConvert.SerializeObject(new { access_token = token, token_type = "Bearer" }));
        }

        /// <summary>
        /// POST /api/conversion (the workbook) gives the new id; GET /api/conversion/{id}/status,
        /// /errors and /xbrl. Each needs a token this server issued.
        /// </summary>
        private void Api(HttpListenerContext context, string[] parts)
        {
            var authorization = context.Request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer ") || !tokens.ContainsKey(authorization.Substring(7)))
            {
                Answer(context, 401, "");
                return;
            }

            if (context.Request.HttpMethod == "POST" && parts.Length == 0)
            {
                var upload = new MemoryStream();
                context.Request.InputStream.CopyTo(upload);
                var id = Guid.NewGuid().ToString("N");
                conversions[id] = Convert(upload.ToArray());
                Answer(context, 200, id);
                return;
            }

            if (parts.Length != 2 || !conversions.TryGetValue(parts[0], out var conversion))
            {
                Answer(context, 404, "");
                return;
            }

            switch (parts[1])
            {
                case "status":
                    Answer(context, 200, "true");
                    break;
                case "errors":
                    Answer(context, 200, JsonConvert.SerializeObject(conversion.Errors));
                    break;
                case "xbrl":
                    Answer(context, 200, conversion.Xbrl, "application/xml");
                    break;
                default:
                    Answer(context, 404, "");
                    break;
            }
        }

        /// <summary>
        /// An upload that is no .xlsx workbook, or a workbook without a KvK number, gets validation
        /// errors; else an instance whose entity is the KvK number beside its label, with the
        /// document title as its fact.
        /// </summary>
        private static Conversion Convert(byte[] upload)
        {
            var conversion = new Conversion();
            XLWorkbook workbook;
            try
            {
                workbook = new XLWorkbook(new MemoryStream(upload));
            }
            catch (Exception)
            {
                conversion.Errors.Add("The upload is not an Excel workbook (.xlsx).");
                return conversion;
            }

            string ValueBeside(string label) => workbook.Worksheets
                .Select(s => s.Search(label, System.Globalization.CompareOptions.Ordinal).FirstOrDefault(c => c.GetString() == label))
                .FirstOrDefault(c => c != null)?.CellRight().GetString() ?? "";
            var kvkNumber = ValueBeside("Registratienummer bij de Kamer van Koophandel");
            if (kvkNumber == "")
            {
                conversion.Errors.Add("The workbook has no KvK number (Registratienummer bij de Kamer van Koophandel).");
                conversion.Errors.Add("The instance has no entity.");
                return conversion;
            }


            XNamespace xbrli = "http://www.xbrl.org/2003/instance";
            XNamespace kvk = "http://www.nltaxonomie.nl/nt17/kvk/20221214/dictionary/kvk-data";
            var instance = new XElement(xbrli + "xbrl",
                new XAttribute(XNamespace.Xmlns + "xbrli", xbrli),
                new XAttribute(XNamespace.Xmlns + "kvk-i", kvk),
                new XElement(xbrli + "context", new XAttribute("id", "c1"),
                    new XElement(xbrli + "entity",
                        new XElement(xbrli + "identifier", new XAttribute("scheme", "http://www.kvk.nl/kvk-id"), kvkNumber)),
                    new XElement(xbrli + "period", new XElement(xbrli + "instant", DateTime.Today.ToString("yyyy-MM-dd")))),
                new XElement(kvk + "DocumentTitle", new XAttribute("contextRef", "c1"), ValueBeside("Titel van het document")));
            conversion.Xbrl = instance.ToString();
            return conversion;
        }

        /// <summary>
        /// Serves a file of the folder, such as a certificate; 404 for anything else.
        /// </summary>
        private void ServeFile(HttpListenerContext context, string path)
        {
            var file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/')));
            if (!file.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Answer(context, 404, "");
                return;
            }

            var content = File.ReadAllBytes(file);
            context.Response.ContentType = "application/octet-stream";
            context.Response.OutputStream.Write(content, 0, content.Length);
            context.Response.Close();
        }

        private static void Answer(HttpListenerContext context, int status, string body, string contentType = "text/plain")
        {
            var content = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(content, 0, content.Length);
            context.Response.Close();
        }
    }
}
