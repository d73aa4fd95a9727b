/*
 * Starts one ApiServer for a test class and stops it when the class is done. First it has openssl
 * write a self-signed certificate, its DER copy and a PKCS#12 bundle into a fresh temporary
 * folder. Then it takes a free loopback port and starts the server on it, serving that folder.
 * User, Password and Url tell the tests how to reach the server and sign in.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ConversionServer;

namespace ExcelApp.Tests
{
    /// <summary>
    /// The stand-in for the conversion API on a free port of 127.0.0.1, serving a folder with test
    /// certificates that openssl makes: a server certificate and a group certificate (password "test").
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        internal const string User = "demo";
        internal const string Password = "secret";
        internal readonly string Url;
        private readonly ApiServer server;

        public ServerFixture()
        {
            // Makes tmp/random/certificates and keeps its parent as the served folder, so a
            // request to /certificates/group.p12 maps to the bundle.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "certificates")).Parent.FullName;
            // -nodes leaves key.pem unencrypted, so the pkcs12 step below needs no passphrase to
            // read it.
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=Digipoort-test");
            OpenSsl(folder, "x509 -in cert.pem -outform der -out certificates/server-test.cer");
            // Uses the older SHA1 and 3DES algorithms instead of openssl's defaults.
            OpenSsl(folder, "pkcs12 -export -in cert.pem -inkey key.pem -passout pass:test -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -out certificates/group.p12");
            // Port 0 lets the operating system pick a free port. The listener is stopped at once
            // so ApiServer can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            server = new ApiServer(port, User, Password, folder);
            server.Start();
        }

        private static void OpenSsl(string folder, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true });
            // Reading stderr to the end before waiting keeps openssl from blocking on a full pipe.
            process.StandardError.ReadToEnd();
            process.WaitForExit();
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
