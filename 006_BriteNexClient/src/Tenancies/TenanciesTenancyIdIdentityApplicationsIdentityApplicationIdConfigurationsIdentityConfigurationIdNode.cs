/*
 * Addresses one identity configuration by Guid and offers a GET on it with an optional $select.
 * The node adds the "identity-configuration-id" segment together with the id value, and hands out
 * child nodes for its content and its publish action. Request() copies the path into a binder. The
 * binder's Select stores a value that Get() only reads when it runs, so Select must come first.
 * The sender returns an IdentityConfiguration or the raw HTTP response, both through the shared
 * InternalBifrostClient.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// The id goes to the base constructor together with the segment name, so the id value is part
    /// of what this node contributes to the path.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode(RequestNode? parent, Guid identityConfigurationId, InternalBifrostClient internalClient) : base(parent, "identity-configuration-id", identityConfigurationId)
    {
        _client = internalClient;
    }

    /// <summary>the content of an identity configuration</summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode Content { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode(this, _client); } }

    /// <summary>publishes an identity configuration (sets it as live)</summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode Publish { get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode(this, _client); } }


    /// <summary>
    /// Content and Publish create child nodes under this one, while Request() works on this node's
    /// own path, so the binder targets the configuration itself rather than a child.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder Request() {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder(_client, this.GetPath());
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;
    /// <summary>
    /// Stays null until Select is called, and is read only when Get runs.
    /// </summary>
    private string? _select;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// Returns the same binder so calls can be chained. A second call replaces the first:
    /// Select("a") then Select("b") sends only "b".
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder Select(string select) {
        _select = select; return this;
    }

    /// <summary>
    /// One binder can produce several requests. Each Get reads _select at that moment, so a Select
    /// made between two Get calls affects only the second.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender Get() {
        var queryParams = string.Empty;
        // The "$select" entry is always present, holding null when Select was never called; how a
        // null entry is written is up to BuildQueryParams.
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> { { "$select", _select } }
        );
        
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Get, _route + queryParams, "1", false);

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfiguration>>? customGetAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are read from the client once, at construction.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Deserializes the reply as IdentityConfiguration, the same type the publish POST returns.
    /// </summary>
    public async Task<IdentityConfiguration> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customGetAsync != null)
            return await customGetAsync(this.Request);
        return await _client.SendAsync<IdentityConfiguration>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Sends the same stored request but hands back the HttpResponseMessage without deserializing
    /// it.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
