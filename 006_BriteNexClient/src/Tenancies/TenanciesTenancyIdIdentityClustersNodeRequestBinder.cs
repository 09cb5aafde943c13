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
/// Request Binder interface for TenanciesTenancyIdIdentityClustersNode
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersNodeRequestBinder
{
    #region Query Parameter Methods

    /// <summary>
    /// Selects the the Tenancy from the response.
    /// </summary>
    /// <param name="Select">The select fields to retrieve</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Select(string select);

    /// <summary>
    /// Filters the Tenancies in the response (e.g. Is.EqualTo(...)).
    /// </summary>
    /// <param name="Filter">The criteria for filter.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Orders the the Tenancy from the response.
    /// </summary>
    /// <param name="OrderBy">The order-by clause.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Gets the top Tenancies.
    /// </summary>
    /// <param name="Top">The number of Tenancies to return.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Top(int top);

    /// <summary>
    /// Skips N number of Tenancies.
    /// </summary>
    /// <param name="Skip">The number of Tenancies to skip.</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Requests the total count of Tenancy from the response.
    /// </summary>
    /// <param name="Count">Requests the count of Tenancy</param>
    /// <returns>Returns the request binder.</returns>
    ITenanciesTenancyIdIdentityClustersNodeRequestBinder Count(bool count);

    #endregion

    #region HTTP Methods

    /// <summary>
    /// GET clusters
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityClustersNodeGetRequestSender Get();

    /// <summary>
    /// POST clusters
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    ITenanciesTenancyIdIdentityClustersNodePostRequestSender Post(global::BriteNex.Client.Models.Cluster body);

    #endregion
}

/// <summary>
/// GET request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersNodeGetRequestSender
{
}

/// <summary>
/// POST request sender.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityClustersNodePostRequestSender
{
}


#endregion
#endif

#region Request Binder

/// <summary>
/// Request Binder.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersNodeRequestBinder : ITenanciesTenancyIdIdentityClustersNodeRequestBinder
{
    #region Fields

    private readonly InternalBifrostClient _internalBifrostClient;
    private readonly string _route;
    private string _select;
    private string _filter;
    private string _expand;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    #endregion

    #region Constructor

    /// <summary>
    /// Request Binder.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersNodeRequestBinder(InternalBifrostClient internalClient, string route)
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
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Select(string select)
    {
        _select = select;

        return this;
    }

    #endregion

    #region Filter

    /// <summary>
    /// Filters the Tenancies in the response (e.g. Is.EqualTo(...)).
    /// </summary>
    /// <param name="Filter">The criteria for filter.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Filter(string filter)
    {
        _filter = filter;

        return this;
    }

    #endregion

    #region Expand

    /// <summary>
    /// Expands the the Tenancy from the response.
    /// </summary>
    /// <param name="Expand">The entities to expand.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Expand(string expand)
    {
        _expand = expand;

        return this;
    }

    #endregion

    #region OrderBy

    /// <summary>
    /// Orders the the Tenancy from the response.
    /// </summary>
    /// <param name="OrderBy">The order-by clause.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;

        return this;
    }

    #endregion

    #region Top

    /// <summary>
    /// Gets the top Tenancies.
    /// </summary>
    /// <param name="Top">The number of Tenancies to return.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Top(int top)
    {
        _top = top;

        return this;
    }

    #endregion

    #region Skip

    /// <summary>
    /// Skips N number of Tenancies.
    /// </summary>
    /// <param name="Skip">The number of Tenancies to skip.</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Skip(int skip)
    {
        _skip = skip;

        return this;
    }

    #endregion

    #region Count

    /// <summary>
    /// Requests the total count of Tenancy from the response.
    /// </summary>
    /// <param name="Count">Requests the count of Tenancy</param>
    /// <returns>Returns the request binder.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeRequestBinder Count(bool count)
    {
        _count = count;

        return this;
    }

    #endregion

    #region Requests

    /// <summary>
    /// GET clusters
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityClustersNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;

        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                {
                    "$select", _select
                },
                {
                    "$filter", _filter
                },
                {
                    "$expand", _expand
                },
                {
                    "$orderBy", _orderBy
                },
                {
                    "$top", _top
                },
                {
                    "$skip", _skip
                },
                {
                    "$count", _count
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

        return new TenanciesTenancyIdIdentityClustersNodeGetRequestSender(_internalBifrostClient, request);
    }

    /// <summary>
    /// POST clusters
    /// </summary>
    /// <returns>Returns the request sender.</returns>
    public ITenanciesTenancyIdIdentityClustersNodePostRequestSender Post(global::BriteNex.Client.Models.Cluster body)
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
            HttpMethod.Post,
            _route +  queryParams,
            "1",
            false,
            body,
            "application/json"
        );

        return new TenanciesTenancyIdIdentityClustersNodePostRequestSender(_internalBifrostClient, request);
    }

    #endregion
}

#endregion

#region Request Senders

/// <summary>
/// Request sender for GET.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersNodeGetRequestSender : ITenanciesTenancyIdIdentityClustersNodeGetRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Responses.ClustersGetAllResponse>> customGetAsync { get; set; }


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
    public async Task<global::BriteNex.Client.Models.Responses.ClustersGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
            return await customGetAsync(Request);

        return await _internalBifrostClient.SendAsync<global::BriteNex.Client.Models.Responses.ClustersGetAllResponse>(Request, cancellationToken);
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
/// Request sender for POST.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityClustersNodePostRequestSender : ITenanciesTenancyIdIdentityClustersNodePostRequestSender, IRequestSender
{
    private readonly InternalBifrostClient _internalBifrostClient;

    /// <summary>
    /// Request sender constructor.
    /// </summary>
    public TenanciesTenancyIdIdentityClustersNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        _internalBifrostClient = internalClient;
        Request = request;
        Options = _internalBifrostClient.Options;
        ServiceProvider = _internalBifrostClient.ServiceProvider;
    }

    #region Custom Request Senders

    private Func<RequestMessage, Task<global::BriteNex.Client.Models.Cluster>> customPostAsync { get; set; }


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
        if (customPostAsync != null)
            return await customPostAsync(Request);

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

#endregion
