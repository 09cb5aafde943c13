using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Tenancies;

namespace Renrolor.Huginn.Client.Tenancies;



/// <summary>
/// Request operations for events.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdPriverioProviderEventsNode : RequestNode, ITenanciesTenancyIdPriverioProviderEventsNode
{
    private InternalHuginnClient internalClient;

    public ITenanciesTenancyIdPriverioProviderEventsNodeRequestBinder Request() => new TenanciesTenancyIdPriverioProviderEventsNodeRequestBinder(internalClient, GetPath());

}

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioProviderEventsNodeRequestBinder : ITenanciesTenancyIdPriverioProviderEventsNodeRequestBinder
{
    private InternalHuginnClient internalClient;
    private string route;
    public TenanciesTenancyIdPriverioProviderEventsNodeRequestBinder(InternalHuginnClient internalClient, string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }

    public ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSender Post(Renrolor.Huginn.Client.Models.Requests.TelemetryEventsPostRequest body)
    {
        string __queryParams = string.Empty;
        __queryParams = InternalHuginnClient.BuildQueryParams(new Dictionary<string, object?>());

        var __request = InternalHuginnClient.CreateRequest(HttpMethod.Post, $"{route}{__queryParams}", "2", true, body, "application/json", false, false, offlineSigningKey: null);
        return new TenanciesTenancyIdPriverioProviderEventsNodePostRequestSender(internalClient, __request);
    }
    public ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2 PostV2(Renrolor.Huginn.Client.Models.Requests.TelemetryEventsPostRequest body)
    {
        string __queryParams = string.Empty;
        __queryParams = InternalHuginnClient.BuildQueryParams(new Dictionary<string, object?>());

        var __request = InternalHuginnClient.CreateRequest(HttpMethod.Post, $"{route}{__queryParams}", "2", true, body, "application/json", false, false, offlineSigningKey: null);
        return new TenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2(internalClient, __request);
    }
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioProviderEventsNodePostRequestSender : ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSender, IRequestSender
{
    private InternalHuginnClient internalClient;
    public TenanciesTenancyIdPriverioProviderEventsNodePostRequestSender(InternalHuginnClient internalClient, RequestMessage request)
    {
        this.internalClient = internalClient;
        Request = request;
        Options = this.internalClient.Options;
        ServiceProvider = this.internalClient.ServiceProvider;
    }
    private Func<RequestMessage, Task<ResponseMessage>>? customPostAsync { get; set; }
    public RequestMessage Request { get; }
    public Renrolor.Huginn.Client.Options.HuginnClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public async System.Threading.Tasks.Task<ResponseMessage> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default)
    {
        if (customPostAsync != null)
        {
            return await customPostAsync(Request);
        }
        return await internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await internalClient.SendRawAsync(Request, cancellationToken);
    }

}

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2 : ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2, IRequestSender
{
    private InternalHuginnClient internalClient;
    public TenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2(InternalHuginnClient internalClient, RequestMessage request)
    {
        this.internalClient = internalClient;
        Request = request;
        Options = this.internalClient.Options;
        ServiceProvider = this.internalClient.ServiceProvider;
    }
    private Func<RequestMessage, Task<ResponseMessage>>? customPostAsync { get; set; }
    public RequestMessage Request { get; }
    public Renrolor.Huginn.Client.Options.HuginnClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    public async System.Threading.Tasks.Task<ResponseMessage> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default)
    {
        if (customPostAsync != null)
        {
            return await customPostAsync(Request);
        }
        return await internalClient.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await internalClient.SendRawAsync(Request, cancellationToken);
    }

}
