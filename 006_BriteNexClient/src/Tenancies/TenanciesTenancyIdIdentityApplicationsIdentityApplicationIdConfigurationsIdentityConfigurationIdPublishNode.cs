/*
 * Sends a POST with no body to the "publish" segment under one identity configuration. The publish
 * node is built by the configuration-id node's Publish property, and Request() copies its path
 * into a binder. Post() builds a RequestMessage with no query parameters and no content. The
 * sender runs it through the shared InternalBifrostClient and returns the reply as
 * IdentityConfiguration, or the raw HTTP response.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// The configuration this acts on comes from the parent's path, which holds the id; "publish"
    /// carries no value of its own.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "publish")
    {
        _client = internalClient;
    }

    /// <summary>
    /// Every call builds a new binder over the path as it is now.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder Request() {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder(_client, this.GetPath());
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// Unlike the POST on the configurations collection, no body or content-type argument is passed
    /// to CreateRequest.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender Post() {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> {  }
        );
        
        // Each Post call builds a new RequestMessage, so separate senders never share one request.
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Post, _route + queryParams, "1", false);

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfiguration>>? customPostAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are taken from the client when the sender is built.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Every call hands the same stored request to SendAsync, so calling it twice asks the server
    /// to publish twice; the reply is deserialized as IdentityConfiguration.
    /// </summary>
    public async Task<IdentityConfiguration> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customPostAsync != null)
            return await customPostAsync(this.Request);
        return await _client.SendAsync<IdentityConfiguration>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Returns the raw HttpResponseMessage for the same POST, without deserializing it.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
