namespace BriteNex.Client.Tenancies;

using System;
using global::System.CodeDom.Compiler;
using global::System.Net.Http;
using global::System.Net.Http.Headers;
using global::System.Net.Http.Json;
using global::System.Text.Json;
using global::System.Text.Json.Nodes;
using global::System.Threading.Tasks;
using global::System.Threading;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

using BriteNex.Client.Models.Requests;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender : ITenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public TenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    private Func<RequestMessage, Task<ResponseMessage>>? customDeleteAsync { get; set; }

    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customDeleteAsync != null)
        {
            return await customDeleteAsync(Request);
        }
        return await _internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        => await _internalClient.SendRawAsync(Request, cancellationToken);
}
