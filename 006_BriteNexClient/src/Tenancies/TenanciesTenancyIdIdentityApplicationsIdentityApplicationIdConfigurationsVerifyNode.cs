/*
 * Posts an IdentityContentValidation body as JSON to a "verify" segment and returns a
 * ContentValidationResult. The node adds "verify" to its parent's path, and Request() copies that
 * path into a binder. Post() builds the request from an empty query dictionary with the body
 * attached. The sender runs it through the shared InternalBifrostClient and either deserializes
 * the reply or returns the raw HTTP response.
 */
using System;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies;
using System = global::System;

// ========== Request Binder: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode
{
    private readonly InternalBifrostClient _client;
    /// <summary>
    /// Adds only the fixed "verify" segment; this node passes no configuration id.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "verify")
    {
        _client = internalClient;
    }

    /// <summary>
    /// Returns a new binder built over the current path on each call.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder Request() {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder(_client, this.GetPath());
    }
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder
{
    private readonly InternalBifrostClient _client;
    private readonly string _route;

    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder(InternalBifrostClient internalClient, string route) {
        _client = internalClient; _route = route;
    }

    /// <summary>
    /// Unlike publish, this POST carries a body. It goes to CreateRequest unchecked, with the
    /// "application/json" content type.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender Post(IdentityContentValidation body) {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?> {  }
        );
        
        // Query text from the empty dictionary is joined directly onto the route, with no '?'
        // added here.
        var request = InternalBifrostClient.CreateRequest(System.Net.Http.HttpMethod.Post, _route + queryParams, "1", false, body, "application/json");

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender(_client, request);
    }
}

// ========== Request Sender: TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender ==========

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _client;
    private Func<RequestMessage, Task<ContentValidationResult>>? customPostAsync;

    public RequestMessage Request { get; }
    public Options.BifrostClientOptions Options { get; }
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Options and ServiceProvider are copied in from the client once, when the sender is made.
    /// </summary>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
        _client = internalClient; Request = request;
        this.Options = _client.Options;
        this.ServiceProvider = _client.ServiceProvider;
    }

    /// <summary>
    /// Deserializes the reply as ContentValidationResult, a check result rather than a
    /// configuration model; the token is passed on.
    /// </summary>
    public async Task<ContentValidationResult> ExecuteAsync(CancellationToken cancellationToken = default) {
        if (customPostAsync != null)
            return await customPostAsync(this.Request);
        return await _client.SendAsync<ContentValidationResult>(this.Request, cancellationToken);
    }
    

    /// <summary>
    /// Returns the HttpResponseMessage for the same stored POST without deserializing it.
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default) {
        return await _client.SendRawAsync(this.Request, cancellationToken);
    }
}
