/*
 * This form sends an XBRL filing to the Digipoort delivery service from the Excel add-in and
 * appends a record of each accepted submission to a local JSON file. On load it fills the fields
 * from the active workbook's "Stamdata" sheet and from the add-in's key under HKEY_CURRENT_USER.
 * Upload_click runs a fixed chain: CheckFields validates the inputs, SubmitFile builds a test or
 * production request and calls the service, and only a non-null response is written to disk. That
 * registry key holds the endpoints, the certificate path and the log path, and each step reopens
 * it read-only.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Converter.ExcelApp.Extensions;
using Converter.ExcelApp.Models.Enums;
using Microsoft.Win32;
using Newtonsoft.Json;
using Resources = Converter.ExcelApp.Properties.Resources;

namespace Converter.ExcelApp.Forms
{
    public class UploadToDigipoort : Form
    {
        /// <summary>
        /// Designer-created controls; the handlers read their Text and Checked values directly as
        /// request data, so the control state is the only form state.
        /// </summary>
        internal System.Windows.Forms.Button SelectHandtekening;
        internal System.Windows.Forms.TextBox DigitaleHandtekening;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.TextBox Eerder_Aanleverkenmerk;
        internal System.Windows.Forms.CheckBox VerzamelcertificaatCheck;
        internal System.Windows.Forms.Button SelectAV;
        internal System.Windows.Forms.TextBox AccountantsVerklaring;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox Aanleverkenmerk;
        internal System.Windows.Forms.CheckBox TestEnvironmentCheck;
        internal System.Windows.Forms.Button Uploaden;
        internal System.Windows.Forms.Button SelectXBRLBestand;
        internal System.Windows.Forms.TextBox XBRLFileName;
        internal System.Windows.Forms.ComboBox Rol;
        internal System.Windows.Forms.ComboBox TypeIdentiteit;
        internal System.Windows.Forms.TextBox Identiteit;
        internal System.Windows.Forms.ComboBox Berichtsoort;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        /// <summary>
        /// Dispose only disposes this when it is non-null, and InitializeComponent never assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UploadToDigipoort()
        {
            InitializeComponent();
        }

        private void Upload_click(object sender, EventArgs e)
        {
            // A null response means SubmitFile has already shown its own error box, so returning
            // here keeps the form open for a retry.
            if (!CheckFields()) return;
            var response = SubmitFile();
            if (response == null) return;

            // The response is dynamic, so these members are looked up at run time on whichever
            // test or production response type came back.
            var submission = new Models.Submission {
                Kenmerk = response.aanleverResponse.kenmerk,
                AanleverKenmerk = response.aanleverResponse.aanleverkenmerk,
                FileName = XBRLFileName.Text,
                SubmissionTime = response.aanleverResponse.tijdstempelAangeleverd,
                TestEnvironment = TestEnvironmentCheck.Checked,
                VerzamelCertificaat = VerzamelcertificaatCheck.Checked,
            };

            var jsonSubmission = JsonConvert.SerializeObject(submission);
            // OpenSubKey with one argument opens the key read-only, which is enough to read
            // SubmissionFilePath.
            using var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (key == null) {
                MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            var pathToSubmissionFile = key.GetValue("SubmissionFilePath")?.ToString();
            // Without a configured path this returns with no message, even though the service has
            // already accepted the filing.
            if (string.IsNullOrEmpty(pathToSubmissionFile)) return;
            // The registry value is taken relative to the user's Documents folder; if it is an
            // absolute path, Path.Combine returns it unchanged.
            var submissionFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), pathToSubmissionFile);
            if (!File.Exists(submissionFilePath))
            {
                // GetDirectoryName gives null only for a root path such as "C:\", which is not a
                // usable file location.
                var directory = Path.GetDirectoryName(submissionFilePath) ?? throw new NullReferenceException("directory");
                Directory.CreateDirectory(directory);
                // File.Create returns an open FileStream; closing it releases the handle so
                // AppendAllText can open the same file.
                File.Create(submissionFilePath).Close();
            }
            else {
                // Records are joined by commas with no enclosing brackets: the first upload writes
                // {A}, the second makes the file {A},{B}.
                jsonSubmission = "," + jsonSubmission;
            }
            File.AppendAllText(submissionFilePath, jsonSubmission);
            MessageBox.Show(Resources.SuccessfulSubmission, "",
                MessageBoxButtons.OK);
            // The form closes only on this success path; every earlier return leaves it open.
            Close();
        }

        /// <summary>
        /// Runs on SelectedIndexChanged, so the attachment controls follow the chosen message type.
        /// </summary>
        private void ChangeBerichtsoort(object sender, EventArgs e)
        {
            // This literal must match the combo item and the checks in CheckFields and the request
            // builders.
            if (Berichtsoort.Text == @"Jaarrekening_AV") {
                Label6.Enabled = true;
                Label8.Enabled = true;
                AccountantsVerklaring.Enabled = true;
                DigitaleHandtekening.Enabled = true;
                SelectAV.Enabled = true;
                SelectHandtekening.Enabled = true;
            }
            else {
                Label6.Enabled = false;
                Label8.Enabled = false;
                AccountantsVerklaring.Enabled = false;
                DigitaleHandtekening.Enabled = false;
                SelectAV.Enabled = false;
                SelectHandtekening.Enabled = false;
            }
        }

        /// <summary>
        /// The chosen path replaces the box text whatever the dialog result; a cancelled dialog has
        /// an empty FileName, which clears the box and makes CheckFields report the field.
        /// </summary>
        private void SelectXBRLBestand_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = Resources.XBRLFilter };
            dialog.ShowDialog();
            XBRLFileName.Text = dialog.FileName;
        }

        private void SelectAV_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = Resources.XBRLFilter };
            dialog.ShowDialog();
            AccountantsVerklaring.Text = dialog.FileName;
        }

        private void SelectHandtekening_Click(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = Resources.XMLFilter };
            dialog.ShowDialog();
            DigitaleHandtekening.Text = dialog.FileName;
        }

        /// <summary>
        /// Prefills the form when it opens; if the registry key is missing, only the error box is
        /// shown and every field keeps its designer default.
        /// </summary>
        private void UploadToDigipoort_Load(object sender, EventArgs e)
        {
            // This sets TLS 1.2 for every ServicePoint connection in the process, not just this
            // form's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (key == null) {
                MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            } else {
                var currentFilePath = key.GetValue("CurrentFilePath")?.ToString();
                var application = Globals.ThisAddIn.Application;
                var activeWorkbook = application.ActiveWorkbook;
                // If the workbook has no "Stamdata" sheet, nothing below is filled in, including
                // the XBRL path.
                var worksheet = activeWorkbook.GetWorksheet("Stamdata");
                if (worksheet == null) return;

                Berichtsoort.Text = "Jaarrekening";
                Identiteit.Text = worksheet.GetFilingValue("Registratienummer bij de Kamer van Koophandel",
                    "Registration number at the Chamber of Commerce");
                // The box's MaxLength (31) is passed to Truncate, because MaxLength limits only
                // what the user types and not Text set from code.
                Aanleverkenmerk.Text = worksheet
                    .GetFilingValue("Titel van het document", "Title of the document").Truncate(Aanleverkenmerk.MaxLength);
                TypeIdentiteit.Text = "KvK";
                XBRLFileName.Text = currentFilePath;
                Rol.Text = @"Intermediair";
                // Each time the form opens it targets the test environment, whatever the checkbox
                // was before.
                TestEnvironmentCheck.Checked = true;
            }
        }

        #region Actions
        /// <summary>
        /// Reports only the first failing check in a message box and returns false; the order is
        /// registry key, message type, identity, identity type, XBRL path, certificate, then the
        /// Jaarrekening_AV attachments.
        /// </summary>
        private bool CheckFields()
        {
            using var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (key == null) {
                MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            if (string.IsNullOrEmpty(Berichtsoort.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, Berichtsoort.Name));
                return false;
            }

            if (string.IsNullOrEmpty(Identiteit.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, Identiteit.Name));
                return false;
            }

            if (string.IsNullOrEmpty(TypeIdentiteit.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, TypeIdentiteit.Name));
                return false;
            }

            if (string.IsNullOrEmpty(XBRLFileName.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, XBRLFileName.Name));
                return false;
            }

            if (!File.Exists(XBRLFileName.Text)) {
                MessageBox.Show(string.Format(Resources.FileNotFound, XBRLFileName.Text));
                return false;
            }

            // With the group certificate checked, no certificate path is required from the
            // registry.
            if (!VerzamelcertificaatCheck.Checked) {
                var certPath = key.GetValue("CertificateFilePath")?.ToString();
                if (string.IsNullOrEmpty(certPath)) {
                    MessageBox.Show(string.Format(Resources.RequiredField, "CertificateFilePath"));
                    return false;
                }

                if (!File.Exists(certPath)) {
                    MessageBox.Show(string.Format(Resources.FileNotFound, certPath));
                    return false;
                }
            }

            // Every other message type passes here; Jaarrekening_AV also needs both the auditor's
            // statement and the signature to exist on disk.
            if (Berichtsoort.Text != @"Jaarrekening_AV") return true;
            if (string.IsNullOrEmpty(AccountantsVerklaring.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, AccountantsVerklaring.Name));
                return false;
            }
            
            if (!File.Exists(AccountantsVerklaring.Text)) {
                MessageBox.Show(string.Format(Resources.FileNotFound, AccountantsVerklaring.Text));
                return false;
            }

            if (string.IsNullOrEmpty(DigitaleHandtekening.Text)) {
                MessageBox.Show(string.Format(Resources.RequiredField, DigitaleHandtekening.Name));
                return false;
            }

            if (!File.Exists(DigitaleHandtekening.Text)) {
                MessageBox.Show(string.Format(Resources.FileNotFound, DigitaleHandtekening.Text));
                return false;
            }

            return true;

        }

        /// <summary>
        /// Returns the service response, or null after showing an error, so Upload_click can stop
        /// on any failure.
        /// </summary>
        private dynamic SubmitFile()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (key == null) {
                MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return null;
            }
        
            // The checkbox decides both the endpoint and the request type, so address and request
            // always target the same environment.
            var address = (TestEnvironmentCheck.Checked)
                ? key.GetValue("AanleverEndpointTest")?.ToString()
                : key.GetValue("AanleverEndpointProd")?.ToString();
            // Casting one branch to dynamic gives the conditional a common type, since the test
            // and production request classes are unrelated.
            dynamic request = (!TestEnvironmentCheck.Checked) ? (dynamic)CreateProdRequest() : CreateTestRequest();

            try {
                // The aanleveren call is bound at run time against the channel the factory creates
                // for the chosen environment and certificate mode.
                dynamic channelFactory = BindingExtensions.CreateChannelFactory(BindingExtensions.CreateBinding(),
                    TestEnvironmentCheck.Checked, VerzamelcertificaatCheck.Checked, address, ServiceType.Aanleveren);
                return channelFactory.CreateChannel().aanleveren(request);
            }
            catch (System.ServiceModel.FaultException<AanleverServiceProd.foutType> faultEx) {
                // Shows the service's error code and description in the body and the fault message
                // as the title.
                MessageBox.Show(faultEx.Detail.foutcode + @": " + faultEx.Detail.foutbeschrijving, faultEx.Message);
                return null;
            }
            catch (System.ServiceModel.FaultException<AanleverServiceTest.foutType> faultEx) {
                MessageBox.Show(faultEx.Detail.foutcode + @": " + faultEx.Detail.foutbeschrijving, faultEx.Message);
                return null;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies the form fields into a test-environment request; the XBRL file and attachments
        /// are converted by CreateBerichtInhoudTest.
        /// </summary>
        internal AanleverServiceTest.aanleverenRequest CreateTestRequest()
        {
            var request = new AanleverServiceTest.aanleverenRequest
            {
                aanleverRequest = new AanleverServiceTest.aanleverRequest
                {
                    aanleverkenmerk = Aanleverkenmerk.Text,
                    eerderAanleverkenmerk = Eerder_Aanleverkenmerk.Text,
                    berichtsoort = Berichtsoort.Text,
                    identiteitBelanghebbende = new AanleverServiceTest.identiteitType
                    {
                        nummer = Identiteit.Text,
                        type = TypeIdentiteit.Text
                    },
                    rolBelanghebbende = Rol.Text,
                    berichtInhoud = XBRLFileName.Text.CreateBerichtInhoudTest(),
                    autorisatieAdres = @"http://geenausp.nl"
                }
            };

            // Attachments go only with Jaarrekening_AV, whose fields CheckFields checks, and a
            // signature. The signature always comes first and the auditor's statement second.
            if (Berichtsoort.Text != @"Jaarrekening_AV" || string.IsNullOrEmpty(DigitaleHandtekening.Text)) return request;
            request.aanleverRequest.berichtBijlagen = new[]
            {
                DigitaleHandtekening.Text.CreateBerichtInhoudTest(),
                AccountantsVerklaring.Text.CreateBerichtInhoudTest()
            };

            return request;
        }

        /// <summary>
        /// Mirrors CreateTestRequest field for field but uses the production service types, so a
        /// change to one request builder must also be made in the other.
        /// </summary>
        internal AanleverServiceProd.aanleverenRequest CreateProdRequest()
        {
            var request = new AanleverServiceProd.aanleverenRequest
            {
                aanleverRequest = new AanleverServiceProd.aanleverRequest
                {
                    aanleverkenmerk = Aanleverkenmerk.Text,
                    eerderAanleverkenmerk = Eerder_Aanleverkenmerk.Text,
                    berichtsoort = Berichtsoort.Text,
                    identiteitBelanghebbende = new AanleverServiceProd.identiteitType
                    {
                        nummer = Identiteit.Text,
                        type = TypeIdentiteit.Text
                    },
                    rolBelanghebbende = Rol.Text,
                    berichtInhoud = XBRLFileName.Text.CreateBerichtInhoudProd(),
                    autorisatieAdres = @"http://geenausp.nl"
                }
            };

            // Uses the same attachment rule and order as the test request.
            if (Berichtsoort.Text != @"Jaarrekening_AV" || string.IsNullOrEmpty(DigitaleHandtekening.Text)) return request;
            request.aanleverRequest.berichtBijlagen = new[]
            {
                DigitaleHandtekening.Text.CreateBerichtInhoudProd(),
                AccountantsVerklaring.Text.CreateBerichtInhoudProd()
            };

            return request;
        }
        #endregion

        #region Component
        /// <summary>
        /// Disposes the component container along with the form when it is disposed explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        /// <summary>
        /// Besides layout, this sets the starting state the handlers rely on: the attachment
        /// labels, boxes and buttons start disabled, TestEnvironmentCheck starts checked, and both
        /// delivery-reference boxes allow 31 typed characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.SelectHandtekening = new System.Windows.Forms.Button();
            this.DigitaleHandtekening = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Eerder_Aanleverkenmerk = new System.Windows.Forms.TextBox();
            this.VerzamelcertificaatCheck = new System.Windows.Forms.CheckBox();
            this.SelectAV = new System.Windows.Forms.Button();
            this.AccountantsVerklaring = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Aanleverkenmerk = new System.Windows.Forms.TextBox();
            this.TestEnvironmentCheck = new System.Windows.Forms.CheckBox();
            this.Uploaden = new System.Windows.Forms.Button();
            this.SelectXBRLBestand = new System.Windows.Forms.Button();
            this.XBRLFileName = new System.Windows.Forms.TextBox();
            this.Rol = new System.Windows.Forms.ComboBox();
            this.TypeIdentiteit = new System.Windows.Forms.ComboBox();
            this.Identiteit = new System.Windows.Forms.TextBox();
            this.Berichtsoort = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // SelectHandtekening
            //
            this.SelectHandtekening.Enabled = false;
            this.SelectHandtekening.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SelectHandtekening.Location = new System.Drawing.Point(422, 215);
            this.SelectHandtekening.Name = "SelectHandtekening";
            this.SelectHandtekening.Size = new System.Drawing.Size(32, 23);
            this.SelectHandtekening.TabIndex = 39;
            this.SelectHandtekening.Text = "...";
            this.SelectHandtekening.UseVisualStyleBackColor = true;
            this.SelectHandtekening.Click += new System.EventHandler(this.SelectHandtekening_Click);
            //
            // DigitaleHandtekening
            //
            this.DigitaleHandtekening.Enabled = false;
            this.DigitaleHandtekening.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.DigitaleHandtekening.Location = new System.Drawing.Point(251, 215);
            this.DigitaleHandtekening.Name = "DigitaleHandtekening";
            this.DigitaleHandtekening.Size = new System.Drawing.Size(165, 23);
            this.DigitaleHandtekening.TabIndex = 37;
            //
            // Label8
            //
            this.Label8.AutoSize = true;
            this.Label8.BackColor = System.Drawing.Color.Transparent;
            this.Label8.Enabled = false;
            this.Label8.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label8.Location = new System.Drawing.Point(13, 218);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(184, 15);
            this.Label8.TabIndex = 45;
            this.Label8.Text = "Digitale handtekening (optioneel)";
            //
            // Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label7.Location = new System.Drawing.Point(16, 73);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(136, 15);
            this.Label7.TabIndex = 44;
            this.Label7.Text = "Eerder aanleverkenmerk:";
            //
            // Eerder_Aanleverkenmerk
            //
            this.Eerder_Aanleverkenmerk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Eerder_Aanleverkenmerk.Location = new System.Drawing.Point(238, 70);
            this.Eerder_Aanleverkenmerk.MaxLength = 31;
            this.Eerder_Aanleverkenmerk.Name = "Eerder_Aanleverkenmerk";
            this.Eerder_Aanleverkenmerk.Size = new System.Drawing.Size(216, 23);
            this.Eerder_Aanleverkenmerk.TabIndex = 28;
            //
            // VerzamelcertificaatCheck
            //
            this.VerzamelcertificaatCheck.AutoSize = true;
            this.VerzamelcertificaatCheck.BackColor = System.Drawing.Color.Transparent;
            this.VerzamelcertificaatCheck.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.VerzamelcertificaatCheck.Location = new System.Drawing.Point(16, 269);
            this.VerzamelcertificaatCheck.Name = "VerzamelcertificaatCheck";
            this.VerzamelcertificaatCheck.Size = new System.Drawing.Size(135, 19);
            this.VerzamelcertificaatCheck.TabIndex = 43;
            this.VerzamelcertificaatCheck.Text = "Use group certificate";
            this.VerzamelcertificaatCheck.UseVisualStyleBackColor = false;
            //
            // SelectAV
            //
            this.SelectAV.Enabled = false;
            this.SelectAV.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SelectAV.Location = new System.Drawing.Point(422, 186);
            this.SelectAV.Name = "SelectAV";
            this.SelectAV.Size = new System.Drawing.Size(32, 23);
            this.SelectAV.TabIndex = 36;
            this.SelectAV.Text = "...";
            this.SelectAV.UseVisualStyleBackColor = true;
            this.SelectAV.Click += new System.EventHandler(this.SelectAV_Click);
            //
            // AccountantsVerklaring
            //
            this.AccountantsVerklaring.Enabled = false;
            this.AccountantsVerklaring.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.AccountantsVerklaring.Location = new System.Drawing.Point(251, 186);
            this.AccountantsVerklaring.Name = "AccountantsVerklaring";
            this.AccountantsVerklaring.Size = new System.Drawing.Size(165, 23);
            this.AccountantsVerklaring.TabIndex = 35;
            //
            // Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.BackColor = System.Drawing.Color.Transparent;
            this.Label6.Enabled = false;
            this.Label6.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label6.Location = new System.Drawing.Point(16, 189);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(190, 15);
            this.Label6.TabIndex = 42;
            this.Label6.Text = "Accountantsverklaring (optioneel):";
            //
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.BackColor = System.Drawing.Color.Transparent;
            this.Label5.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label5.Location = new System.Drawing.Point(16, 44);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(102, 15);
            this.Label5.TabIndex = 41;
            this.Label5.Text = "Aanleverkenmerk:";
            //
            // Aanleverkenmerk
            //
            this.Aanleverkenmerk.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Aanleverkenmerk.Location = new System.Drawing.Point(238, 41);
            this.Aanleverkenmerk.MaxLength = 31;
            this.Aanleverkenmerk.Name = "Aanleverkenmerk";
            this.Aanleverkenmerk.Size = new System.Drawing.Size(216, 23);
            this.Aanleverkenmerk.TabIndex = 25;
            //
            // TestEnvironmentCheck
            //
            this.TestEnvironmentCheck.AutoSize = true;
            this.TestEnvironmentCheck.BackColor = System.Drawing.Color.Transparent;
            this.TestEnvironmentCheck.Checked = true;
            this.TestEnvironmentCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TestEnvironmentCheck.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.TestEnvironmentCheck.Location = new System.Drawing.Point(16, 249);
            this.TestEnvironmentCheck.Name = "TestEnvironmentCheck";
            this.TestEnvironmentCheck.Size = new System.Drawing.Size(190, 19);
            this.TestEnvironmentCheck.TabIndex = 38;
            this.TestEnvironmentCheck.Text = "Connect with test environment";
            this.TestEnvironmentCheck.UseVisualStyleBackColor = false;
            //
            // Uploaden
            //
            this.Uploaden.BackColor = System.Drawing.Color.SlateGray;
            this.Uploaden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Uploaden.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.Uploaden.ForeColor = System.Drawing.Color.White;
            this.Uploaden.Location = new System.Drawing.Point(347, 249);
            this.Uploaden.Name = "Uploaden";
            this.Uploaden.Size = new System.Drawing.Size(107, 37);
            this.Uploaden.TabIndex = 40;
            this.Uploaden.Text = "Upload";
            this.Uploaden.UseVisualStyleBackColor = false;
            this.Uploaden.Click += new System.EventHandler(this.Upload_click);
            //
            // SelectXBRLBestand
            //
            this.SelectXBRLBestand.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SelectXBRLBestand.Location = new System.Drawing.Point(422, 157);
            this.SelectXBRLBestand.Name = "SelectXBRLBestand";
            this.SelectXBRLBestand.Size = new System.Drawing.Size(32, 23);
            this.SelectXBRLBestand.TabIndex = 34;
            this.SelectXBRLBestand.Text = "...";
            this.SelectXBRLBestand.UseVisualStyleBackColor = true;
            this.SelectXBRLBestand.Click += new System.EventHandler(this.SelectXBRLBestand_Click);
            //
            // XBRLFileName
            //
            this.XBRLFileName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.XBRLFileName.Location = new System.Drawing.Point(251, 157);
            this.XBRLFileName.Name = "XBRLFileName";
            this.XBRLFileName.Size = new System.Drawing.Size(165, 23);
            this.XBRLFileName.TabIndex = 33;
            //
            // Rol
            //
            this.Rol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Rol.FormattingEnabled = true;
            this.Rol.Items.AddRange(new object[] {
            "Ondernemer",
            "Intermediair",
            "Bedrijf"});
            this.Rol.Location = new System.Drawing.Point(305, 128);
            this.Rol.Name = "Rol";
            this.Rol.Size = new System.Drawing.Size(149, 23);
            this.Rol.TabIndex = 32;
            //
            // TypeIdentiteit
            //
            this.TypeIdentiteit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.TypeIdentiteit.FormattingEnabled = true;
            this.TypeIdentiteit.Items.AddRange(new object[] {
            "KvK",
            "BTW",
            "OIN",
            "BSN"});
            this.TypeIdentiteit.Location = new System.Drawing.Point(396, 99);
            this.TypeIdentiteit.Name = "TypeIdentiteit";
            this.TypeIdentiteit.Size = new System.Drawing.Size(58, 23);
            this.TypeIdentiteit.TabIndex = 31;
            //
            // Identiteit
            //
            this.Identiteit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Identiteit.Location = new System.Drawing.Point(238, 99);
            this.Identiteit.Name = "Identiteit";
            this.Identiteit.Size = new System.Drawing.Size(152, 23);
            this.Identiteit.TabIndex = 30;
            //
            // Berichtsoort
            //
            this.Berichtsoort.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Berichtsoort.FormattingEnabled = true;
            this.Berichtsoort.Items.AddRange(new object[] {
            "Jaarrekening",
            "Jaarrekening_AV",
            "Country-by-Country-Reporting",
            "TSL_Aanvraag_Zorgtoeslag",
            "TSL_Stop_Zorgtoeslag"});
            this.Berichtsoort.Location = new System.Drawing.Point(239, 12);
            this.Berichtsoort.Name = "Berichtsoort";
            this.Berichtsoort.Size = new System.Drawing.Size(215, 23);
            this.Berichtsoort.TabIndex = 24;
            this.Berichtsoort.SelectedIndexChanged += new System.EventHandler(this.ChangeBerichtsoort);
            //
            // Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.BackColor = System.Drawing.Color.Transparent;
            this.Label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label4.Location = new System.Drawing.Point(16, 161);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(82, 15);
            this.Label4.TabIndex = 29;
            this.Label4.Text = "XBRL bestand:";
            //
            // Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.BackColor = System.Drawing.Color.Transparent;
            this.Label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label3.Location = new System.Drawing.Point(16, 131);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(119, 15);
            this.Label3.TabIndex = 27;
            this.Label3.Text = "Rol belanghebbende:";
            //
            // Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.BackColor = System.Drawing.Color.Transparent;
            this.Label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label2.Location = new System.Drawing.Point(16, 102);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(183, 15);
            this.Label2.TabIndex = 26;
            this.Label2.Text = "Identiteit belanghebbende / type:";
            //
            // Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Label1.Location = new System.Drawing.Point(16, 15);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(74, 15);
            this.Label1.TabIndex = 23;
            this.Label1.Text = "Berichtsoort:";
            //
            // UploadToDigipoort
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 302);
            this.Controls.Add(this.SelectHandtekening);
            this.Controls.Add(this.DigitaleHandtekening);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.Eerder_Aanleverkenmerk);
            this.Controls.Add(this.VerzamelcertificaatCheck);
            this.Controls.Add(this.SelectAV);
            this.Controls.Add(this.AccountantsVerklaring);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.Aanleverkenmerk);
            this.Controls.Add(this.TestEnvironmentCheck);
            this.Controls.Add(this.Uploaden);
            this.Controls.Add(this.SelectXBRLBestand);
            this.Controls.Add(this.XBRLFileName);
            this.Controls.Add(this.Rol);
            this.Controls.Add(this.TypeIdentiteit);
            this.Controls.Add(this.Identiteit);
            this.Controls.Add(this.Berichtsoort);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UploadToDigipoort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload to Digipoort";
            this.Load += new System.EventHandler(this.UploadToDigipoort_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
