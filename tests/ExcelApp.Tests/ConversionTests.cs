/*
 * Tests the add-in's login, conversion and certificate downloads by driving it through the start
 * program, the way a click in Excel would, against the ApiServer that ServerFixture runs on
 * 127.0.0.1. Before each test the constructor rewrites the add-in's registry key so it points only
 * at that server. The "Settings" collection runs these tests one at a time and puts the machine's
 * own settings back at the end. Each test builds a fresh workbook, runs jobs on it, saves it, and
 * then checks the XBRL file beside it, the "XBRL Errors" sheet, the registry values or the message
 * boxes.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using ClosedXML.Excel;
using Converter.ExcelApp.Extensions;
using Converter.ExcelApp.Properties;
using ExcelHost;
using Microsoft.Win32;
using Xunit;

namespace ExcelApp.Tests
{
    /// <summary>
    /// Login, Convert and the certificate downloads against the stand-in for the conversion API.
    /// </summary>
    [Collection("Settings")]
    public class ConversionTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with only these four
        /// values, because Settings.Write deletes the key first; there is no Token, so a test that
        /// converts must run "login" first.
        /// </summary>
        public ConversionTests(ServerFixture server)
        {
            this.server = server;
            Settings.Write("ConnectionEndpoint=" + server.Url, "ServerCertPathTest=" + server.Url + "/certificates/server-test.cer",
                "CertUrl=" + server.Url + "/certificates/group.p12", "CertPassword=test");
        }

        /// <summary>
        /// Reads the saved file, not the open workbook, so the workbook must be saved first; a
        /// workbook without an "XBRL Errors" sheet gives an empty array.
        /// </summary>
        private static string[] ErrorLines(string path)
        {
            using (var workbook = new XLWorkbook(path))
                return workbook.Worksheets.Where(x => x.Name == "XBRL Errors").SelectMany(x => x.Column(2).CellsUsed()).Select(x => x.GetString()).ToArray();
        }

        /// <summary>
        /// The identifier 12345678 is the KvK number that the server copies from beside its label
        /// in the built workbook into the entity, so finding it proves the server's instance
        /// reached the .xbrl file.
        /// </summary>
        [Fact]
        public void ConvertSavesTheXbrlFileBesideTheWorkbookAndRecordsItsPath()
        {
            var path = Workbooks.Build();
            var workbook = Program.Start(path);
            Program.Run(workbook, "login", ServerFixture.User, ServerFixture.Password);
            Program.Run(workbook, "convert");
            workbook.Save();

            var xbrl = Path.ChangeExtension(path, ".xbrl");
            Assert.Contains(">12345678</xbrli:identifier>", File.ReadAllText(xbrl));
            Assert.Equal(xbrl, Settings.Read("CurrentFilePath"));
            Assert.Equal("", workbook.Application.StatusBar);
            Assert.Empty(ErrorLines(path));
        }

        [Fact]
        public void ConvertOfAWorkbookTheApiRejectsSavesItsMessagesAndNoXbrlFile()
        {
            var path = Workbooks.Build();
            // Deleting Stamdata removes the KvK label, so the server's Convert answers with its
            // two validation errors and no instance.
            Workbooks.Change(path, x => x.Worksheet("Stamdata").Delete());
            var workbook = Program.Start(path);
            Program.Run(workbook, "login", ServerFixture.User, ServerFixture.Password);
            Program.Run(workbook, "convert");
            workbook.Save();

            // "Validation message" is expected as the first line in column 2, ahead of the
            // server's two messages in their order.
            Assert.Equal(new[]
            {
                "Validation message",
                "The workbook has no KvK number (Registratienummer bij de Kamer van Koophandel).",
                "The instance has no entity.",
            }, ErrorLines(path));
            Assert.False(File.Exists(Path.ChangeExtension(path, ".xbrl")));
            // The constructor removed any CurrentFilePath, so null means a rejected conversion
            // records no path.
            Assert.Null(Settings.Read("CurrentFilePath"));
        }

        [Fact]
        public void WithoutATokenTheApiIssuedNoIdIsGivenAndNothingIsSaved()
        {
            var path = Workbooks.Build();
            // An empty token and one the server never issued both get 401 from the server's Api
            // check, so neither may yield an id or a file.
            foreach (var token in new[] { "", "not-issued" })
            {
                // This replaces the constructor's settings, certificate values included, leaving
                // only the endpoint and the token.
                Settings.Write("ConnectionEndpoint=" + server.Url, "Token=" + token);
                Assert.Equal("", path.GetXbrlId().Result);
                Program.Run(Program.Start(path), "convert");
                Assert.False(File.Exists(Path.ChangeExtension(path, ".xbrl")));
            }
        }

        [Fact]
        public void LoginGetsATokenForTheRightPasswordAndNoneForAWrongOne()
        {
            Assert.Equal("", new HttpClient().GetTokenResponse(ServerFixture.User, "wrong"));
            Assert.NotEmpty(new HttpClient().GetTokenResponse(ServerFixture.User, ServerFixture.Password));

            // A wrong password gets 400 from the server; the login job still writes the empty
            // token, so the value reads as "" rather than null.
            Program.Run(Program.Start(Workbooks.Build()), "login", ServerFixture.User, "wrong");
            Assert.Equal("", Settings.Read("Token"));
        }

        [Fact]
        public void TheServerAndGroupCertificatesAreDownloadedAndLoaded()
        {
            // The subject comes from the -subj that ServerFixture passes to openssl; the .p12 is
            // opened with the CertPassword "test" written by the constructor.
            Assert.Equal("CN=Digipoort-test", BindingExtensions.GetServiceCertificate(true).Subject);
            Assert.True(BindingExtensions.GetCertificate(true, null, null).HasPrivateKey);
        }

        [Fact]
        public void WithoutTheRegistryKeyConvertSaysSoAndLoginGetsNoToken()
        {
            // Without the false argument this throws if the key is absent, but the constructor has
            // just created it.
            Registry.CurrentUser.DeleteSubKeyTree(Program.SettingsKey);
            var path = Workbooks.Build();

            var messages = Dialogs.Run(() => Program.Run(Program.Start(path), "convert"));

            Assert.Equal(new[] { Resources.RegistryNotAvailable }, messages);
            Assert.False(File.Exists(Path.ChangeExtension(path, ".xbrl")));
            // With the key gone there is no endpoint either, so no token is expected even with the
            // right password.
            Assert.Equal("", new HttpClient().GetTokenResponse(ServerFixture.User, ServerFixture.Password));
        }
    }
}
