/*
 * Wraps a WCF request channel so that replies have their WS-Security header removed before they
 * reach the layers above. Opening, closing and aborting are delegated to the wrapped channel, and
 * outgoing messages pass through unchanged. Only the reply returned from Request or EndRequest is
 * altered. StrippingRequestChannelFactory creates instances, passing itself as the owning manager.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Converter.ExcelApp.Extensions;

internal class StrippingRequestChannel : ChannelBase, IRequestChannel
{
    private readonly IRequestChannel _inner;

    public EndpointAddress RemoteAddress => _inner.RemoteAddress;

    public Uri Via => _inner.Via;

    public StrippingRequestChannel(ChannelManagerBase manager, IRequestChannel inner)
        : base(manager)
    {
        _inner = inner;
    }

    public Message Request(Message message)
    {
        return StripSecurity(_inner.Request(message));
    }

    public Message Request(Message message, TimeSpan timeout)
    {
        return StripSecurity(_inner.Request(message, timeout));
    }

    /// <summary>
    /// The begin call is passed straight through; stripping happens only when the caller completes
    /// it through EndRequest.
    /// </summary>
    public IAsyncResult BeginRequest(Message message, AsyncCallback callback, object state)
    {
        return _inner.BeginRequest(message, callback, state);
    }

    public IAsyncResult BeginRequest(Message message, TimeSpan timeout, AsyncCallback callback, object state)
    {
        return _inner.BeginRequest(message, timeout, callback, state);
    }

    public Message EndRequest(IAsyncResult result)
    {
        return StripSecurity(_inner.EndRequest(result));
    }

    protected override void OnOpen(TimeSpan timeout)
    {
        _inner.Open(timeout);
    }

    protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
    {
        return _inner.BeginOpen(timeout, callback, state);
    }

    protected override void OnEndOpen(IAsyncResult result)
    {
        _inner.EndOpen(result);
    }

    protected override void OnClose(TimeSpan timeout)
    {
        _inner.Close(timeout);
    }

    protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
    {
        return _inner.BeginClose(timeout, callback, state);
    }

    protected override void OnEndClose(IAsyncResult result)
    {
        _inner.EndClose(result);
    }

    protected override void OnAbort()
    {
        _inner.Abort();
    }

    /// <summary>
    /// Removes at most one header named Security in the WS-Security 1.0 extension namespace,
    /// editing the message in place and returning the same instance. A null reply comes back as
    /// null, and a reply without that header is returned untouched.
    /// </summary>
    private static Message StripSecurity(Message message)
    {
        if (message == null)
        {
            return null;
        }
        int index = message.Headers.FindHeader("Security", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd");
        if (index >= 0)
        {
            message.Headers.RemoveAt(index);
        }
        return message;
    }
}
