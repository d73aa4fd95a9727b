/*
 * Builds a WCF custom binding for mutual-certificate SOAP 1.1 calls over HTTPS, then turns it into
 * a configured channel factory for one of four service contracts, chosen by environment (test or
 * production) and service type. Settings come from one per-user registry key. The client
 * certificate is either a local file or a download from a registry URL, and the server certificate
 * is downloaded from a per-environment registry path. CreateBinding runs first, and
 * CreateChannelFactory then uses GetCertificate and GetServiceCertificate and attaches their
 * results to the factory. A missing registry key shows an error box and yields null.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Text;
using Converter.ExcelApp.Models.Enums;
using Converter.ExcelApp.Properties;
using Microsoft.Win32;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

namespace Converter.ExcelApp.Extensions
{
    public static class BindingExtensions
    {
        public static CustomBinding CreateBinding()
        {
            // Held as dynamic so that properties not declared on the SecurityBindingElement base
            // type, such as MessageProtectionOrder, bind against the runtime element type; a
            // property the runtime type lacks fails only when this runs.
            dynamic securityBindingElement = SecurityBindingElement.CreateMutualCertificateBindingElement(MessageSecurityVersion.WSSecurity10WSTrust13WSSecureConversation13WSSecurityPolicy12BasicSecurityProfile10);
            securityBindingElement.MessageSecurityVersion = MessageSecurityVersion.WSSecurity10WSTrust13WSSecureConversation13WSSecurityPolicy12BasicSecurityProfile10;
            // Lets replies that carry no security header be accepted instead of rejected by the
            // security layer.
            securityBindingElement.EnableUnsecuredResponse = true;
            securityBindingElement.MessageProtectionOrder = MessageProtectionOrder.EncryptBeforeSign;
            securityBindingElement.IncludeTimestamp = true;
            securityBindingElement.DefaultAlgorithmSuite = SecurityAlgorithmSuite.TripleDesRsa15;
            securityBindingElement.AllowSerializedSigningTokenOnReply = true;

            TextMessageEncodingBindingElement messageEncoding = new TextMessageEncodingBindingElement(MessageVersion.Soap11WSAddressing10, Encoding.UTF8);

            HttpsTransportBindingElement httpTransport = new HttpsTransportBindingElement
            {
                RequireClientCertificate = true,
                AuthenticationScheme = AuthenticationSchemes.Anonymous
            };


            CustomBinding customBinding = new CustomBinding();
            // Element order is significant: WCF expects security on top and the transport last, so
            // SecurityStrippingChannelBindingElement sits below security and above the text
            // encoding.
            customBinding.Elements.AddRange(securityBindingElement, new SecurityStrippingChannelBindingElement(), messageEncoding, httpTransport);

            return customBinding;
        }

        /// <summary>
        /// Returns object because the four ChannelFactory&lt;T&gt; types share no common generic
        /// type, so callers must cast to the contract matching useTestEnvironment and serviceType;
        /// null means the registry key was missing.
        /// </summary>
        public static object CreateChannelFactory(this CustomBinding customBinding, bool useTestEnvironment, bool useVerzamelCertificaat,
            string endpointUrl, ServiceType serviceType)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (rk == null)
            {
                System.Windows.Forms.MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            EndpointAddress endpointAddress = new EndpointAddress(endpointUrl);

            // Only Aanleveren selects the AanleverService contract; every other ServiceType gets
            // the StatusInformatie contract. For example, useTestEnvironment true with Aanleveren
            // gives ChannelFactory<AanleverServiceTest.AanleverService_V1_2>.
            object channelFactory = useTestEnvironment
                ? serviceType != ServiceType.Aanleveren
                    ? (object)new ChannelFactory<StatusInformatieServiceTest.StatusinformatieService_V1_2>(customBinding, endpointAddress)
                    : new ChannelFactory<AanleverServiceTest.AanleverService_V1_2>(customBinding, endpointAddress)
                : serviceType != ServiceType.Aanleveren
                    ? (object)new ChannelFactory<StatusInformatieServiceProd.StatusinformatieService_V1_2>(customBinding, endpointAddress)
                    : new ChannelFactory<AanleverServiceProd.AanleverService_V1_2>(customBinding, endpointAddress);


            // A missing value becomes null; GetCertificate then finds no file at a null path and
            // returns a null certificate.
            string certificateLocation = rk.GetValue("PKICertificateLocation")?.ToString();
            string certificatePassword = rk.GetValue("PKICertificatePassword")?.ToString();
            X509Certificate2 certificate = GetCertificate(useVerzamelCertificaat, certificateLocation, certificatePassword);
            X509Certificate2 serverCertificate = GetServiceCertificate(useTestEnvironment);

            // Dynamic access reaches Credentials and Endpoint the same way on whichever of the
            // four factory types was built.
            dynamic dynamicChannelFactory = channelFactory;
            dynamicChannelFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.None;
            dynamicChannelFactory.Credentials.ClientCertificate.Certificate = certificate;
            dynamicChannelFactory.Credentials.ServiceCertificate.DefaultCertificate = serverCertificate;
            // The behaviour is added here, before any channel is created from the factory, and
            // receives both certificates, either of which may be null.
            dynamicChannelFactory.Endpoint.EndpointBehaviors.Add(new SoapMessageLogger(endpointUrl, certificate, serverCertificate));

            return channelFactory;
        }

        internal static X509Certificate2 GetCertificate(bool useVerzamelCertificaat, string certificateLocation, string password)
        {
            // This branch reads no registry values; a missing file or null path gives null.
            if (!useVerzamelCertificaat)
                return File.Exists(certificateLocation)
                    ? new X509Certificate2(certificateLocation, password)
                    : null;

            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (rk == null)
            {
                System.Windows.Forms.MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            string url = rk.GetValue("CertUrl")?.ToString();
            // The download uses one fixed temp name, so a copy left by an earlier call is removed
            // first.
            string filePath = Path.Combine(Path.GetTempPath(), "ccert.p12");

            if (File.Exists(filePath))
                File.Delete(filePath);

            url.DownloadFile(filePath);
            return new X509Certificate2(filePath, rk.GetValue("CertPassword")?.ToString());
        }

        internal static X509Certificate2 GetServiceCertificate(bool useTestEnvironment)
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\DorneLorConverter");
            if (rk == null)
            {
                System.Windows.Forms.MessageBox.Show(Resources.RegistryNotAvailable, Resources.RegistryNotAvailableTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            string startupPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
            if (startupPath == null)
                throw new NullReferenceException(nameof(startupPath));

            // A missing value for the chosen environment returns null before any download is
            // tried.
            string serverCertPath = useTestEnvironment ? rk.GetValue("ServerCertPathTest")?.ToString() : rk.GetValue("ServerCertPathProd")?.ToString();

            if (serverCertPath == null)
                return null;

            // The temp file keeps the last segment of the source path, e.g. a source ending in
            // /server.cer becomes server.cer in the temp folder.
            string tempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(serverCertPath));
            serverCertPath.DownloadFile(tempPath);

            // Existence is checked after the download; if no file appeared, the user sees the
            // expected temp path and gets null.
            if (File.Exists(tempPath))
                return new X509Certificate2(tempPath);

            System.Windows.Forms.MessageBox.Show(string.Format(Resources.FileNotFound, tempPath));
            return null;
        }
    }
}
