/*
 * Binds two requests on the configurations collection of an identity application. A GET lists
 * configurations with optional $filter and $select values, and a POST sends an
 * IdentityConfigurationContent body as JSON. The binder gets its route from its creator and keeps
 * Filter and Select values in fields that Get() reads when it runs, so those must be set first.
 * Get() and Post() each build their own RequestMessage and sender. The GET sender deserializes an
 * IdentityConfigurationsGetAllResponse and the POST sender an IdentityConfiguration, both through
 * the shared InternalBifrostClient, while ExecuteRawAsync returns the raw reply.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// Used as given; the binder only appends query text to it.
    /// </summary>
    private readonly string _route;
    /// <summary>
    /// Both stay null until set, and only Get reads them; Post ignores them.
    /// </summary>
    private string? _filter;
    private string? _select;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// Returns this binder for chaining, and the last value set wins.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Filter(string filter) {
        _filter = filter; return this;
    }

    /// <summary>
    /// Same pattern as Filter: it stores the value, returns this, and is overwritten by a later
    /// call.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Select(string select) {
        _select = select; return this;
    }

    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender Get() {
        var queryParams = string.Empty;
        // Both entries are always added, even when null. For example, calling only Filter("x")
        // gives "$filter" = "x" and "$select" = null, and BuildQueryParams decides what a null
        // produces.
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> { { "$filter", _filter }, { "$select", _select } }
        );
        
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Get, _route + queryParams, "1", false);

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender(_client, request);
    }

    /// <summary>
    /// The body is handed to CreateRequest without any check, together with the "application/json"
    /// content type; a null argument is passed on as it is.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender Post(IdentityConfigurationContent body) {
        var queryParams = string.Empty;
        // Any Filter or Select set on this binder has no effect on the POST.
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> {  }
        );
        
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfigurationsGetAllResponse>>? customGetAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are read from the client once, here.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Deserializes the list reply into IdentityConfigurationsGetAllResponse and passes the token
    /// on.
    /// </summary>
    public async Task<IdentityConfigurationsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customGetAsync != null)
            return await customGetAsync(this.Request);
        return await _client.SendAsync<IdentityConfigurationsGetAllResponse>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Returns the unparsed HttpResponseMessage for the same GET.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}


// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<IdentityConfiguration>>? customPostAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// As with the GET sender, Options and ServiceProvider come from the client at construction.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// The reply to the create call comes back as IdentityConfiguration, the type the publish POST
    /// also returns.
    /// </summary>
    public async Task<IdentityConfiguration> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customPostAsync != null)
            return await customPostAsync(this.Request);
        return await _client.SendAsync<IdentityConfiguration>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Sends the same POST but returns the raw HttpResponseMessage.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
