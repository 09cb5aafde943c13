/*
 * Declares creation of providers by application type and of endpoints by endpoint type. Bandwidth
 * limiters are optional. TryRefreshProxy reports whether a proxy refresh succeeded.
 */
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Streams;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface IProviderFactory
    {
        IProvider CreateProvider(string applicationType, string applicationId);
        IEndpoint CreateEndpoint(string applicationId, EndpointTypes endpointType, StreamBandwidthLimiter uploadBandwidthLimiter = null, StreamBandwidthLimiter downloadBandwidthLimiter = null);
        bool TryRefreshProxy();
    }
}
