using System.CodeDom.Compiler;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Options;
using BriteNex.Client.Models;

namespace BriteNex.Client.Probe;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ProbeNodeHeadRequestSender : IProbeNodeHeadRequestSender, IRequestSender
{
    private InternalBifrostClient _internalClient;
    public RequestMessage Request { get; }
    public BifrostClientOptions Options { get; }
    public IServiceProvider? ServiceProvider { get; }

    public ProbeNodeHeadRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalClient = internalClient;
        Request = request;
        Options = _internalClient.Options;
        ServiceProvider = _internalClient.ServiceProvider;
    }
    
    private Func<RequestMessage, Task<global::BriteNex.Client.Models.ResponseMessage>>? customHeadAsync { get; set; }
    public async Task<global::BriteNex.Client.Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customHeadAsync != null)
            return await customHeadAsync(Request);
        return await _internalClient.SendAsync<global::BriteNex.Client.Models.ResponseMessage>(Request, cancellationToken);
    }
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalClient.SendRawAsync(Request, cancellationToken);
    }
}
