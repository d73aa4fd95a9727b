/*
 * Produces StrippingRequestChannel wrappers around channels made by an inner request channel
 * factory, and forwards open and close to that factory. This factory takes its default timeouts
 * from the inner one, so the inner factory must implement IDefaultCommunicationTimeouts or the
 * constructor cast throws.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Converter.ExcelApp.Extensions;

internal class StrippingRequestChannelFactory : ChannelFactoryBase<IRequestChannel>
{
    private readonly IChannelFactory<IRequestChannel> _inner;

    public StrippingRequestChannelFactory(IChannelFactory<IRequestChannel> inner)
        : base((IDefaultCommunicationTimeouts)inner)
    {
        _inner = inner;
    }

    protected override IRequestChannel OnCreateChannel(EndpointAddress address, Uri via)
    {
        // Each inner channel is wrapped with this factory as its manager.
        return new StrippingRequestChannel(this, _inner.CreateChannel(address, via));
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
}
