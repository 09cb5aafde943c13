/*
 * Builds and sends a GET for the "live" content below a "content" node. The node adds the "live"
 * segment to its parent's path. Request() copies that path into a binder, and Get() turns it into
 * a RequestMessage with no query parameters. The sender then issues it through the
 * InternalBifrostClient instance that all three objects share, and returns either an
 * IdentityConfigurationContent or the raw HTTP response.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// The Live property of the content node passes that node as the parent, so this node's "live"
    /// segment sits under "content".
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "live")
    {
        _client = internalClient;
    }

    /// <summary>
    /// Each call reads GetPath() afresh and returns a new binder, so the binder keeps the route it
    /// was built with.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder Request() {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder(_client, this.GetPath());
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// The binder holds no per-request state, so two Get calls give two independent senders with
    /// equal routes.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender Get() {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> {  }
        );
        
        // The query text is joined straight onto the route with no '?' added here, so any
        // separator has to come from BuildQueryParams. The fixed "1" and false arguments are the
        // same in every CreateRequest call in these files.
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Get, _route + queryParams, "1", false);

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfigurationContent>>? customGetAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are read from the client once, here, and exposed as they were at
    /// construction.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Sends the stored request through the shared client and deserializes the reply as
    /// IdentityConfigurationContent; the token is passed on so the caller can cancel.
    /// </summary>
    public async Task<IdentityConfigurationContent> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customGetAsync != null)
            return await customGetAsync(this.Request);
        return await _client.SendAsync<IdentityConfigurationContent>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Skips deserialization and returns the HttpResponseMessage itself, sending the same stored
    /// RequestMessage that ExecuteAsync uses.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
