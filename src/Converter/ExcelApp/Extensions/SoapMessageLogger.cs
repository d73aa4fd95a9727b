/*
 * Logs one SOAP exchange to a fixed file in the temp folder by adding itself as a client message
 * inspector when applied as an endpoint behavior. Each outgoing request overwrites the file with a
 * header naming the endpoint and the certificate details, followed by the request XML. The
 * matching reply is then appended, so the file only ever holds the latest exchange.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Converter.ExcelApp.Extensions;

public class SoapMessageLogger : IClientMessageInspector, IEndpointBehavior
{
    private static readonly string LogPath = Path.Combine(Path.GetTempPath(), "digipoort-soap.xml");

    private readonly string _endpointUrl;

    private readonly string _clientCertInfo;

    private readonly string _serverCertInfo;

    public SoapMessageLogger(string endpointUrl = null, X509Certificate2 clientCert = null, X509Certificate2 serverCert = null)
    {
        // A missing URL or certificate is recorded as a placeholder text rather than left null,
        // and the server line omits the issuer.
        _endpointUrl = endpointUrl ?? "(unknown)";
        _clientCertInfo = ((clientCert != null) ? ("Subject=" + clientCert.Subject + ", Thumbprint=" + clientCert.Thumbprint + ", Issuer=" + clientCert.Issuer) : "(none)");
        _serverCertInfo = ((serverCert != null) ? ("Subject=" + serverCert.Subject + ", Thumbprint=" + serverCert.Thumbprint) : "(none)");
    }

    public object BeforeSendRequest(ref Message request, IClientChannel channel)
    {
        string text = "--- ENDPOINT: " + _endpointUrl + " ---\r\n--- CLIENT CERT: " + _clientCertInfo + " ---\r\n--- SERVER CERT: " + _serverCertInfo + " ---\r\n\r\n";
        // WriteAllText replaces earlier content, and returning null means AfterReceiveReply
        // receives no correlation state.
        File.WriteAllText(LogPath, text + request.ToString());
        return null;
    }

    public void AfterReceiveReply(ref Message reply, object correlationState)
    {
        File.AppendAllText(LogPath, "\r\n\r\n--- RESPONSE ---\r\n\r\n" + reply.ToString());
    }

    public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
        // Registering here is what makes BeforeSendRequest and AfterReceiveReply run for this
        // endpoint's calls.
        clientRuntime.ClientMessageInspectors.Add(this);
    }

    public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
    {
    }

    public void Validate(ServiceEndpoint endpoint)
    {
    }
}
