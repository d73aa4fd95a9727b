/*
 * Inserts a wrapper into a WCF binding stack so that request channel factories built below it pass
 * through StrippingRequestChannelFactory. For any other channel shape the element adds nothing and
 * defers to the inner binding elements.
 */
using System.ServiceModel.Channels;

namespace Converter.ExcelApp.Extensions;

public class SecurityStrippingChannelBindingElement : BindingElement
{
    public override BindingElement Clone()
    {
        return new SecurityStrippingChannelBindingElement();
    }

    public override T GetProperty<T>(BindingContext context)
    {
        return context.GetInnerProperty<T>();
    }

    public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
    {
        return context.CanBuildInnerChannelFactory<TChannel>();
    }

    public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
    {
        IChannelFactory<TChannel> inner = context.BuildInnerChannelFactory<TChannel>();
        // Only request-reply channels are wrapped; any other shape gets the inner factory back
        // unchanged.
        if (typeof(TChannel) == typeof(IRequestChannel))
        {
            return (IChannelFactory<TChannel>)new StrippingRequestChannelFactory((IChannelFactory<IRequestChannel>)inner);
        }
        return inner;
    }
}
