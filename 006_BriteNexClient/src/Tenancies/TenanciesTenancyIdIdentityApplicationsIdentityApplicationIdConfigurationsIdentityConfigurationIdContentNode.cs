/*
 * Issues a GET for the content of one identity configuration, chosen by its id. The node adds
 * "content" beneath the configuration-id node that creates it. Request() copies the resulting path
 * into a binder, and Get() wraps it in a RequestMessage with an empty query dictionary before
 * handing it to a sender. The sender runs the request through the shared InternalBifrostClient and
 * either deserializes IdentityConfigurationContent or returns the raw response.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// Built by the Content property of the configuration-id node, so this segment sits below the
    /// node that carries the Guid.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
    {
        _client = internalClient;
    }

    /// <summary>
    /// The route string is taken now, and each call returns a new binder over it.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder Request() {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder(_client, this.GetPath());
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// This endpoint defines no query options, so the only query text is whatever BuildQueryParams
    /// yields for an empty dictionary.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender Get() {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> {  }
        );
        
        // The GET passes no body or content type; only the POST calls below add those.
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Get, _route + queryParams, "1", false);

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfigurationContent>>? customGetAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are taken from the client once, when the sender is built.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Deserializes into IdentityConfigurationContent, the same model the live-content GET returns,
    /// so a stored configuration and the live one come back in one shape.
    /// </summary>
    public async Task<IdentityConfigurationContent> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customGetAsync != null)
            return await customGetAsync(this.Request);
        return await _client.SendAsync<IdentityConfigurationContent>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Returns the unparsed HttpResponseMessage for the same stored request, for callers who need
    /// status or headers.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
