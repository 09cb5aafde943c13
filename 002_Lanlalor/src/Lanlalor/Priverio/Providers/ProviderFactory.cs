/*
 * Resolves provider and endpoint instances from the container by matching a name or enum on their
 * attributes against the types found at startup. Each creation refreshes the proxy first, then
 * initializes the resolved instance with the caller's identifiers. Any failure, from lookup to
 * initialization, is logged and surfaces as a ProviderException with InvalidInput, and the
 * original error appears only in the logs.
 */
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Streams;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;

namespace Lanlalor.Priverio.Providers;

public class ProviderFactory : IProviderFactory
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger _logger;
    private readonly List<Type> _providerTypes;
    private readonly List<Type> _endpointTypes;
    private readonly IProxyWrapper _proxyWrapper;

    public ProviderFactory(IServiceProvider serviceProvider, List<Type> providerTypes, List<Type> endpointTypes, IProxyWrapper proxyWrapper)
    {
        _serviceProvider = serviceProvider;
        // Throws at construction if no ILogger is registered.
        _logger = serviceProvider.GetRequiredService<ILogger>();
        _providerTypes = providerTypes;
        _endpointTypes = endpointTypes;
        _proxyWrapper = proxyWrapper;
    }

    public bool TryRefreshProxy()
    {
        return _proxyWrapper.TryRefreshProxy();
    }

    public IProvider CreateProvider(string applicationType, string? applicationId)
    {
        try
        {
            // The refresh result is ignored, and creation goes ahead either way.
            _proxyWrapper.TryRefreshProxy();

            // Single requires exactly one match, compared case-insensitively. No matching type, or
            // two types with the same name, both throw and end up as InvalidInput. Types without
            // the attribute never match.
            var providerType = _providerTypes.Single(x =>
                ProviderTypeAttribute.GetProviderType(x)?.ToString().Equals(applicationType, StringComparison.OrdinalIgnoreCase) ?? false);

            // Providers are singletons, so repeated calls for the same type return the same
            // instance, and Initialize runs on it again each time.
            var provider = (IProvider)_serviceProvider.GetRequiredService(providerType);
            // A null applicationId is passed through unchanged.
            provider.Initialize(applicationId!);

            return provider;
        }
        catch (Exception e)
        {
            _logger.Debug(null, "Could not create provider due to error '{0}'", nameof(CreateProvider), e.Message);
            _logger.Trace(null, "Could not create provider with exception '{0}", nameof(CreateProvider), e.StackTrace);
            throw new ProviderException(ProviderError.InvalidInput);
        }
    }

    public IEndpoint CreateEndpoint(string applicationId, EndpointTypes endpointType, StreamBandwidthLimiter? uploadBandwidthLimiter = null, StreamBandwidthLimiter? downloadBandwidthLimiter = null)
    {
        try
        {
            _proxyWrapper.TryRefreshProxy();

            // Unlike CreateProvider, this compares the attribute value to the enum with Equals,
            // not by its string name.
            var matchingEndpointType = _endpointTypes.Single(x =>
            {
                var et = EndpointTypeAttribute.GetEndpointType(x);
                return et is not null && et.Equals(endpointType);
            });

            // Endpoints are transient, so each call initializes a new instance.
            var endpoint = (IEndpoint)_serviceProvider.GetRequiredService(matchingEndpointType);

            endpoint.Initialize(applicationId, uploadBandwidthLimiter, downloadBandwidthLimiter);

            return endpoint;
        }
        catch (Exception e)
        {
            _logger.Debug(null, "Could not create endpoint due to error '{0}'", nameof(CreateEndpoint), e.Message);
            _logger.Trace(null, "Could not create endpoint with exception '{0}", nameof(CreateEndpoint), e.StackTrace);
            throw new ProviderException(ProviderError.InvalidInput);
        }
    }
}
