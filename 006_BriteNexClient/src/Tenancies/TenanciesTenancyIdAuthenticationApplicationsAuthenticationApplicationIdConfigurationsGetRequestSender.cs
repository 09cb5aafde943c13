using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;

/// <summary>Allows sending a Get request for the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurations node.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeGetRequestSender : ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeGetRequestSender"></see> with
    /// an internal client and a request to be used when sending requests.
    /// </summary>
    /// <param name="internalClient">The internalClient</param>
    /// <param name="request">The request</param>
    public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }

    private Func<RequestMessage, Task<AuthenticationConfigurationsGetAllResponse>>? customGetAsync { get; set; }

    /// <summary>The request</summary>
    public RequestMessage Request { get; }

    /// <summary>The client options</summary>
    public BifrostClientOptions Options { get; }

    /// <summary>The service provider</summary>
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>Sends a Get request over http.</summary>
    /// <param name="cancellationToken">The CancellationToken to use.</param>
    /// <returns>
    /// A <see cref="Task" /> containing the response from the request. The response
    /// is a <see cref="AuthenticationConfigurationsGetAllResponse"/>, a HTTP error code if unsuccessful.
    /// </returns>
    public async Task<AuthenticationConfigurationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync is not null)
        {
            return await customGetAsync(Request);
        }

        return await _client.SendAsync<AuthenticationConfigurationsGetAllResponse>(Request, cancellationToken: cancellationToken);
    }

    /// <summary>Sends a Get request over http as a <see cref="NetHttpResponseMessage" /></summary>
    /// <param name="cancellationToken">The CancellationToken to use.</param>
    /// <returns>
    /// A <see cref="Task" /> containing the <see cref="NetHttpResponseMessage" />.
    /// </returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _client.SendRawAsync(Request, cancellationToken: cancellationToken);
    }
}
