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
/// Request Binder interface for TenanciesTenancyIdIdentityClustersClusterIdNode
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder
{
    #region Query Parameter Methods

    /// <summary>
    /// Selects the the Tenancy from the response.
    /// </summary>
    /// <param name="Select">The select fields to retrieve</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Expand(string expand);

    #endregion

    #region HTTP Methods

    /// <summary>
    /// GET clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender Get();

    /// <summary>
    /// PATCH clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.ClustersPatchRequest body);

    /// <summary>
    /// DELETE clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender Delete();

    #endregion
}

/// <summary>
/// GET request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender
{
}

/// <summary>
/// PATCH request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender
{
}

/// <summary>
/// DELETE request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender
{
}


#endregion
#endif

#region Node

/// <summary>
/// Request node for clusters/:clusterId.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdIdentityClustersClusterIdNode : RequestNode, ITenanciesTenancyIdIdentityClustersClusterIdNode
{
    private readonly InternalBifrostClient _internalBifrostClient;
    public TenanciesTenancyIdIdentityClustersClusterIdNode(RequestNode? parent, int clusterId, InternalBifrostClient internalClient) : base(parent, "cluster-id", clusterId)
    {
        _internalBifrostClient = internalClient;
    }

    /// <summary>
    /// Creates the request binder for this node.
    /// </summary>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder(_internalBifrostClient, GetPath());
    }
}

#endregion

#region Request Binder

/// <summary>
/// Request Binder.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder : ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder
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
    public TenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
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
    public ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Select(string select)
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
    public ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    #endregion

    #region Requests

    /// <summary>
    /// GET clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender Get()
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

        return new TenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender(_internalBifrostClient, request);
    }

    /// <summary>
    /// PATCH clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.ClustersPatchRequest body)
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

        return new TenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender(_internalBifrostClient, request);
    }

    /// <summary>
    /// DELETE clusters/:clusterId
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
        });

        var request = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete,
            _route +  queryParams,
            "1",
            false,
            null,
            null
        );

        return new TenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender(_internalBifrostClient, request);
    }

    #endregion
}

#endregion

#region Request Senders

/// <summary>
/// Request sender for GET.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender : ITenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Cluster>> customGetAsync { get; set; }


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
    public async Task<global::BriteNex.Client.Models.Cluster> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
            return await customGetAsync(Request);

        return await _internalBifrostClient.SendAsync<global::BriteNex.Client.Models.Cluster>(Request, cancellationToken);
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
public class TenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender : ITenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Cluster>> customPatchAsync { get; set; }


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
    public async Task<global::BriteNex.Client.Models.Cluster> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPatchAsync != null)
            return await customPatchAsync(Request);

        return await _internalBifrostClient.SendAsync<global::BriteNex.Client.Models.Cluster>(Request, cancellationToken);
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
/// Request sender for DELETE.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender : ITenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<ResponseMessage>> customDeleteAsync { get; set; }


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
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customDeleteAsync != null)
            return await customDeleteAsync(Request);

        return await _internalBifrostClient.SendAsync<ResponseMessage>(Request, cancellationToken);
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
