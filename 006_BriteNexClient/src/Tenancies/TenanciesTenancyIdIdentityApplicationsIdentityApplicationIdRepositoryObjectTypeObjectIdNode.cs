using System.CodeDom.Compiler;
using System;
using System.Text.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies;

#region Node

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectId node in the API hierarchy.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode
{
    private InternalBifrostClient bifrostRequestBuilder;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode(RequestNode? parent, string objectId, InternalBifrostClient internalClient) : base(parent, "object-id", objectId)
    {
        bifrostRequestBuilder = internalClient;
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociations node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNode Associations
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExport node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode PendingExport
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInbound node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode PendingInbound
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationships node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode Relationships
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Gets the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronize node.
    /// </summary>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode Synchronize
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode(this, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Builds the request binder and appends optional query parameters for the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode node.
    /// </summary>
    /// <returns>An ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder(bifrostRequestBuilder, GetPath());
    }
}

#endregion
#region RequestBinder

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode request binder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder
{
    private InternalBifrostClient internalBifrostClient;
    private string Route;
    private string _attributes;
    private string _select;
    private string _expand;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="route">The route for the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        internalBifrostClient = internalClient;
        Route = route;
    }

    /// <summary>
    /// Appends the attributes query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="attributes">The attributes value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Attributes(string attributes)
    {
        _attributes = attributes;
        return this;
    }

    /// <summary>
    /// Appends the select query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="select">The select value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    /// <summary>
    /// Appends the $expand query parameter to the request and returns the binder for chaining.
    /// </summary>
    /// <param name="expand">The $expand value.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder"/> instance for further chaining.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    /// <summary>
    /// Creates and returns a GET request sender.
    /// </summary>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender"/> instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(
            new Dictionary<string, object?>
            {
                { "attributes", _attributes },
                { "$select", _select },
                { "$expand", _expand }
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

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender(internalBifrostClient, requestMessage);
    }
}

#endregion
#region RequestSender

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender request sender.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender, IRequestSender
{
    private InternalBifrostClient bifrostRequestBuilder;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="request">The <see cref="RequestMessage"/> instance to be used when sending the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        bifrostRequestBuilder = internalClient;
        Request = request;
        Options = bifrostRequestBuilder.Options;
        ServiceProvider = bifrostRequestBuilder.ServiceProvider;
    }

    private Func<RequestMessage, Task<AppRepoObject>>? customGetAsync { get; set; }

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
    /// Sends the GET request asynchronously and returns the API response as <see cref="AppRepoObject"/>.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns a <see cref="AppRepoObject"/> instance from the API.</returns>
    public async Task<AppRepoObject> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customGetAsync != null)
        {
            return await customGetAsync(Request);
        }

        return await bifrostRequestBuilder.SendAsync<AppRepoObject>(Request, cancellationToken);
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
