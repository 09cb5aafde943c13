using System;
using System.Collections.Generic;
using System.Net.Http;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.Threading.Tasks;
using System.Threading;

#nullable enable

namespace BriteNex.Client.Tenancies;
using System = global::System;


#if false // these interfaces stand complete in their own I*.cs files
#region Interfaces

/// <summary>
/// Request Binder interface for TenanciesTenancyIdIdentityRulesRuleIdNode
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder
{
    #region Query Parameter Methods

    /// <summary>
    /// Selects the the Tenancy from the response.
    /// </summary>
    /// <param name="Select">The select fields to retrieve</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Expand(string expand);

    #endregion

    #region HTTP Methods

    /// <summary>
    /// GET rules/:ruleId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender Get();

    /// <summary>
    /// PATCH rules/:ruleId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.RulesPatchRequest body);

    #endregion
}

/// <summary>
/// GET request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender
{
}

/// <summary>
/// PATCH request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender
{
}


#endregion
#endif

#region Node

/// <summary>
/// Request node for rules/:ruleId.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityRulesRuleIdNode : RequestNode, ITenanciesTenancyIdIdentityRulesRuleIdNode
{
    private readonly InternalBifrostClient _internalBifrostClient;
    public TenanciesTenancyIdIdentityRulesRuleIdNode(RequestNode? parent, int ruleId, InternalBifrostClient internalClient) : base(parent, "rule-id", ruleId)
    {
        _internalBifrostClient = internalClient;
    }

    /// <summary>
    /// Creates the request binder for this node.
    /// </summary>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder(_internalBifrostClient, GetPath());
    }
}

#endregion

#region Request Binder

/// <summary>
/// Request Binder.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder : ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder
{
    #region Fields

    private readonly InternalBifrostClient _internalBifrostClient;
    private readonly string _route;
    private string _select;
    private string _expand;

    #endregion

    #region Constructor

    /// <summary>
    /// Request Binder.
    /// </summary>
    public TenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalBifrostClient = internalClient;
        _route = route;
    }

    #endregion

    #region Select

    /// <summary>
    /// Selects the the Tenancy from the response.
    /// </summary>
    /// <param name="Select">The select fields to retrieve</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Select(string select)
    {
        _select = select;

        return this;
    }

    #endregion

    #region Expand

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityRulesRuleIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    #endregion

    #region Requests

    /// <summary>
    /// GET rules/:ruleId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {
                    "$select", _select
                },
                {
                    "$expand", _expand
                },
        });

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            _route +  queryParams,
            "1",
            false,
            null,
            null
        );

        return new TenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender(_internalBifrostClient, request);
    }

    /// <summary>
    /// PATCH rules/:ruleId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.RulesPatchRequest body)
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {
                    "$select", _select
                },
                {
                    "$expand", _expand
                },
        });

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            _route +  queryParams,
            "1",
            false,
            body,
            "application/json"
        );

        return new TenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender(_internalBifrostClient, request);
    }

    #endregion
}

#endregion

#region Request Senders

/// <summary>
/// Request sender for GET.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender : ITenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityRulesRuleIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Rule>> customGetAsync { get; set; }


    #endregion

    /// <summary>
    /// The RequestMessage containing the constructed request data.
    /// </summary>
    public RequestMessage Request { get; }

    /// <summary>
    /// The BifrostClientOptions that were provided to the BifrostClient at creation.
    /// </summary>
    public BifrostClientOptions Options { get; }

    /// <summary>
    /// The IServiceProvider that is used throughout the Bifrost instance.
    /// </summary>
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Sends request and returns the provided generic type.
    /// </summary>
    public async Task<global::BriteNex.Client.Models.Rule> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
            return await customGetAsync(Request);

        return await _internalBifrostClient.SendAsync<global::BriteNex.Client.Models.Rule>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends request and returns the raw http response.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalBifrostClient.SendRawAsync(Request, cancellationToken);
    }
}

/// <summary>
/// Request sender for PATCH.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender : ITenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityRulesRuleIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Rule>> customPatchAsync { get; set; }


    #endregion

    /// <summary>
    /// The RequestMessage containing the constructed request data.
    /// </summary>
    public RequestMessage Request { get; }

    /// <summary>
    /// The BifrostClientOptions that were provided to the BifrostClient at creation.
    /// </summary>
    public BifrostClientOptions Options { get; }

    /// <summary>
    /// The IServiceProvider that is used throughout the Bifrost instance.
    /// </summary>
    public IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Sends request and returns the provided generic type.
    /// </summary>
    public async Task<global::BriteNex.Client.Models.Rule> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPatchAsync != null)
            return await customPatchAsync(Request);

        return await _internalBifrostClient.SendAsync<global::BriteNex.Client.Models.Rule>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends request and returns the raw http response.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await _internalBifrostClient.SendRawAsync(Request, cancellationToken);
    }
}

#endregion
