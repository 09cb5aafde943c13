using System.CodeDom.Compiler;
using System;
using System.Text.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;
using System = global::System;

#region Node

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectType node in the API hierarchy.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode
{
    private InternalBifrostClient bifrostRequestBuilder;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode(RequestNode? parent, string objectType, InternalBifrostClient internalClient) : base(parent, "object-type", objectType)
    {
        bifrostRequestBuilder = internalClient;
    }

    /// <summary>
    /// Selects a specific ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode by index.
    /// </summary>
    /// <param name="AppRepoId">The index value used to select the ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode.</param>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode this[System.Guid AppRepoId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode(this, AppRepoId, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Selects a specific ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode by index.
    /// </summary>
    /// <param name="ObjectId">The index value used to select the ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode.</param>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode this[string ObjectId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode(this, ObjectId, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExport node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode PendingExport
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInbound node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode PendingInbound
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Builds the request binder and appends optional query parameters for the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode node.
    /// </summary>
    /// <returns>An ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder(bifrostRequestBuilder, GetPath());
    }
}

#endregion
#region RequestBinder

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode request binder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder
{
    private InternalBifrostClient internalBifrostClient;
    private string Route;
    private string _attributes;
    private string _select;
    private string _filter;
    private string _expand;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="route">The route for the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        internalBifrostClient = internalClient;
        Route = route;
    }

    /// <summary>
    /// Appends the attributes query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="attributes">The attributes value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Attributes(string attributes)
    {
        _attributes = attributes;
        return this;
    }

    /// <summary>
    /// Appends the select query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="select">The select value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    /// <summary>
    /// Appends the $filter query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="filter">The $filter value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    /// <summary>
    /// Appends the $expand query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="expand">The $expand value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    /// <summary>
    /// Appends the $orderBy query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="orderBy">The $orderBy value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    /// <summary>
    /// Appends the $top query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="top">The $top value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    /// <summary>
    /// Appends the $skip query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="skip">The $skip value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    /// <summary>
    /// Appends the $count query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="count">The $count value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    /// <summary>
    /// Creates and returns a GET request sender.
    /// </summary>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender"/> instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
                { "attributes", _attributes },
                { "$select", _select },
                { "$filter", _filter },
                { "$expand", _expand },
                { "$orderBy", _orderBy },
                { "$top", _top },
                { "$skip", _skip },
                { "$count", _count }
            }
        );
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Get,
            Route + queryParams,
            "1",
            false,
            null,
            null,
            false,
            false,
            null
        );

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender(internalBifrostClient, requestMessage);
    }
}

#endregion
#region RequestSender

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender request sender.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient bifrostRequestBuilder;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="request">The <see cref="RequestMessage"/> instance to be used when sending the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        bifrostRequestBuilder = internalClient;
        Request = request;
        Options = bifrostRequestBuilder.Options;
        ServiceProvider = bifrostRequestBuilder.ServiceProvider;
    }

    private Func<RequestMessage, Task<RepositoryGetAllResponse>>? customGetAsync { get; set; }

    /// <summary>
    /// Gets the <see cref="RequestMessage"/> instance to be used when sending the request.
    /// </summary>
    public RequestMessage Request { get; }

    /// <summary>
    /// Gets the Options from the InternalBifrostClient instance.
    /// </summary>
    public BifrostClientOptions Options { get; }

    /// <summary>
    /// Gets the ServiceProvider from the InternalBifrostClient instance.
    /// </summary>
    public IServiceProvider? ServiceProvider { get; }

    /// <summary>
    /// Sends the GET request asynchronously and returns the API response as <see cref="RepositoryGetAllResponse"/>.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns a <see cref="RepositoryGetAllResponse"/> instance from the API.</returns>
    public async Task<RepositoryGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }

        return await bifrostRequestBuilder.SendAsync<RepositoryGetAllResponse>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends the GET request asynchronously and returns the raw <see cref="HttpResponseMessage"/> without parsing the response content.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns an <see cref="HttpResponseMessage"/> instance containing the raw response from the API.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await bifrostRequestBuilder.SendRawAsync(Request, cancellationToken);
    }
}

#endregion
