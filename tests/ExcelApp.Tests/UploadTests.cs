/*
 * Tests the Digipoort upload form by opening it through the start program's upload job, with
 * Dialogs closing its message boxes and handing the form to a script. The constructor points
 * CurrentFilePath at an empty temporary file and SubmissionFilePath at a path in a folder that
 * does not exist. The last test can then check that no submission record was written. One test
 * builds the form directly to inspect the request objects it creates.
 */
using System;
using System.IO;
using System.Linq;
using Converter.ExcelApp.Forms;
using Converter.ExcelApp.Properties;
using ExcelHost;
using Microsoft.Win32;
using Xunit;

namespace ExcelApp.Tests
{
    /// <summary>
    /// The upload form as the start program opens it, its message boxes read and closed.
    /// </summary>
    [Collection("Settings")]
    public class UploadTests
    {
        /// <summary>
        /// GetTempFileName creates the empty file, so this path passes any file-exists check.
        /// </summary>
        private readonly string xbrl = Path.GetTempFileName();
        /// <summary>
        /// The random folder is never created, so this file exists only if the upload writes a
        /// record.
        /// </summary>
        private readonly string records = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "submissions.json");

        public UploadTests()
        {
            Settings.Write("CurrentFilePath=" + xbrl, "SubmissionFilePath=" + records);
        }

        /// <summary>
        /// Opens the form on the workbook as the start program's upload does and runs the script on it,
        /// then closes it; returns the messages it showed.
        /// </summary>
        private static string[] Upload(string path, Action<UploadToDigipoort> script)
        {
            var workbook = Program.Start(path);
            // The script runs once on the form; closing the form afterwards ends ShowDialog, so
            // the upload job and Dialogs.Run return.
            return Dialogs.Run(() => Program.Run(workbook, "upload"), form =>
            {
                script((UploadToDigipoort)form);
                form.Close();
            }).ToArray();
        }

        [Fact]
        public void LoadFillsTheFieldsFromTheStamdataSheetAndLeavesThemEmptyWithoutOne()
        {
            UploadToDigipoort filled = null;
            Upload(Workbooks.Build(), x => filled = x);

            // These values come from the Stamdata sheet that Workbooks.Build writes. XBRLFileName
            // shows the CurrentFilePath setting.
            Assert.Equal("Jaarrekening", filled.Berichtsoort.Text);
            Assert.Equal("12345678", filled.Identiteit.Text);
            Assert.Equal("Jaarrekening 2023 van Voorbeeld", filled.Aanleverkenmerk.Text);
            Assert.Equal("KvK", filled.TypeIdentiteit.Text);
            Assert.Equal(xbrl, filled.XBRLFileName.Text);
            Assert.Equal("Intermediair", filled.Rol.Text);

            var path = Workbooks.Build();
            Workbooks.Change(path, x => x.Worksheet("Stamdata").Delete());
            UploadToDigipoort empty = null;
            Upload(path, x => empty = x);
            // Without Stamdata the four fields are empty, and XBRLFileName is too; Rol and
            // TypeIdentiteit are not checked here.
            Assert.All(new[] { empty.Berichtsoort.Text, empty.Identiteit.Text, empty.Aanleverkenmerk.Text, empty.XBRLFileName.Text }, Assert.Empty);
        }

        [Fact]
        public void UploadChecksTheFieldsInTheirOrderAndReportsTheFirstMissing()
        {
            var missing = Path.Combine(Path.GetTempPath(), "missing.xml");
            var messages = Upload(Workbooks.Build(), form =>
            {
                void Click() => form.Uploaden.PerformClick();
                // Each click below is made with exactly one requirement unmet, so each click adds
                // one message. The expected list therefore shows the order in which Uploaden
                // checks the fields.
                form.Berichtsoort.Text = "";
                Click();
                // Choosing Jaarrekening_AV enables the three accountant's-statement controls,
                // which makes AccountantsVerklaring and DigitaleHandtekening required further on.
                form.Berichtsoort.SelectedItem = "Jaarrekening_AV";
                Assert.True(form.AccountantsVerklaring.Enabled && form.DigitaleHandtekening.Enabled && form.SelectAV.Enabled);
                form.Identiteit.Text = "";
                Click();
                form.Identiteit.Text = "12345678";
                form.TypeIdentiteit.Text = "";
                Click();
                form.TypeIdentiteit.Text = "KvK";
                form.XBRLFileName.Text = "";
                Click();
                form.XBRLFileName.Text = missing;
                Click();
                form.XBRLFileName.Text = xbrl;
                Click();
                // This removes every other setting, CurrentFilePath included, and sets a
                // certificate path that does not exist, so the next click reports that file.
                Settings.Write("CertificateFilePath=" + missing);
                Click();
                // With the group certificate checked, the click gets past the certificate file and
                // stops at the empty AccountantsVerklaring.
                form.VerzamelcertificaatCheck.Checked = true;
                Click();
                form.AccountantsVerklaring.Text = missing;
                Click();
                form.AccountantsVerklaring.Text = xbrl;
                Click();
                form.DigitaleHandtekening.Text = missing;
                Click();
                // With every field filled, deleting the key leaves only the registry check to
                // fail, giving RegistryNotAvailable last.
                Registry.CurrentUser.DeleteSubKeyTree(Program.SettingsKey);
                Click();
            });

            Assert.Equal(new[]
            {
                string.Format(Resources.RequiredField, "Berichtsoort"),
                string.Format(Resources.RequiredField, "Identiteit"),
                string.Format(Resources.RequiredField, "TypeIdentiteit"),
                string.Format(Resources.RequiredField, "XBRLFileName"),
                string.Format(Resources.FileNotFound, missing),
                string.Format(Resources.RequiredField, "CertificateFilePath"),
                string.Format(Resources.FileNotFound, missing),
                string.Format(Resources.RequiredField, "AccountantsVerklaring"),
                string.Format(Resources.FileNotFound, missing),
                string.Format(Resources.RequiredField, "DigitaleHandtekening"),
                string.Format(Resources.FileNotFound, missing),
                Resources.RegistryNotAvailable,
            }, messages);
        }

        [Fact]
        public void TheRequestsCarryTheFormsFieldsAndTheAttachmentsOnlyForJaarrekeningAVWithASignature()
        {
            // The form is built without the start program or a dialog, so the request builders run
            // without any click.
            using var form = new UploadToDigipoort();
            form.Berichtsoort.Text = "Jaarrekening_AV";
            form.Aanleverkenmerk.Text = "Kenmerk";
            form.Identiteit.Text = "12345678";
            form.TypeIdentiteit.Text = "KvK";
            form.Rol.Text = "Bedrijf";
            form.XBRLFileName.Text = xbrl;
            form.AccountantsVerklaring.Text = xbrl;

            var test = form.CreateTestRequest().aanleverRequest;
            Assert.Equal(new[] { "Jaarrekening_AV", "Kenmerk", "12345678", "KvK", "Bedrijf", Path.GetFileName(xbrl) },
                new[] { test.berichtsoort, test.aanleverkenmerk, test.identiteitBelanghebbende.nummer, test.identiteitBelanghebbende.type, test.rolBelanghebbende, test.berichtInhoud.bestandsnaam });
            // The AccountantsVerklaring is set, but without a DigitaleHandtekening the test
            // request carries no attachments.
            Assert.Null(test.berichtBijlagen);

            var signature = Path.GetTempFileName();
            File.WriteAllText(signature, "<Signature/>");
            form.DigitaleHandtekening.Text = signature;
            var prod = form.CreateProdRequest().aanleverRequest;
            Assert.Equal("12345678", prod.identiteitBelanghebbende.nummer);
            // With a signature the attachments are the signature first and then the statement,
            // each named by its file name only; the content is the file's raw bytes.
            Assert.Equal(new[] { Path.GetFileName(signature), Path.GetFileName(xbrl) }, prod.berichtBijlagen.Select(x => x.bestandsnaam));
            Assert.Equal("<Signature/>", System.Text.Encoding.UTF8.GetString(prod.berichtBijlagen[0].inhoud));

            form.Berichtsoort.Text = "Jaarrekening";
            form.AccountantsVerklaring.Text = "";
            // For plain Jaarrekening with no statement there are still no attachments.
            Assert.Null(form.CreateTestRequest().aanleverRequest.berichtBijlagen);
        }

        [Fact]
        public void UploadOfACompleteFormEndsInMonosWcfMessageAndAppendsNoRecord()
        {
            // Workbooks.Build fills every field, and the checked group certificate skips the
            // certificate file, so the click passes all checks and calls the service.
            var messages = Upload(Workbooks.Build(), form =>
            {
                form.VerzamelcertificaatCheck.Checked = true;
                form.Uploaden.PerformClick();
            });

            // Exactly one message, expected to contain EnableUnsecuredResponse, and no records
            // file shows the upload stopped before recording a submission.
            Assert.Single(messages);
            Assert.Contains("EnableUnsecuredResponse", messages[0]);
            Assert.False(File.Exists(records));
        }
    }
}
