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

/// <summary>Allows sending a Post request for the tenanciesTenancyIdAuthenticationApplications node.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender : ITenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender"></see> with
    /// an internal client and a request to be used when sending requests.
    /// </summary>
    /// <param name="internalClient">The internalClient</param>
    /// <param name="request">The request</param>
    public TenanciesTenancyIdAuthenticationApplicationsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _client = internalClient;
        Request = request;
        Options = _client.Options;
        ServiceProvider = _client.ServiceProvider;
    }

    private Func<RequestMessage, Task<AuthenticationApplication>>? customPostAsync { get; set; }

    /// <summary>The request</summary>
    public RequestMessage Request { get; }

    /// <summary>The client options</summary>
    public BifrostClientOptions Options { get; }

    /// <summary>The service provider</summary>
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>Sends a Post request over http.</summary>
    /// <param name="cancellationToken">The CancellationToken to use.</param>
    /// <returns>
    /// A <see cref="Task" /> containing the response from the request. The response
    /// is a <see cref="AuthenticationApplication"/>, a HTTP error code if unsuccessful.
    /// </returns>
    public async Task<AuthenticationApplication> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPostAsync is not null)
        {
            return await customPostAsync(Request);
        }

        return await _client.SendAsync<AuthenticationApplication>(Request, cancellationToken: cancellationToken);
    }

    /// <summary>Sends a Post request over http as a <see cref="NetHttpResponseMessage" /></summary>
    /// <param name="cancellationToken">The CancellationToken to use.</param>
    /// <returns>
    /// A <see cref="Task" /> containing the <see cref="NetHttpResponseMessage" />.
    /// </returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _client.SendRawAsync(Request, cancellationToken: cancellationToken);
    }
}
