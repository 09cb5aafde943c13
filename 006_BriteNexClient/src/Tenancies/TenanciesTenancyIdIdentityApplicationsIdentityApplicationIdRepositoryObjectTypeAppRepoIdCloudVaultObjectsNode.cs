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
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjects node in the API hierarchy.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode
{
    private InternalBifrostClient bifrostRequestBuilder;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "cloud-vault-objects")
    {
        bifrostRequestBuilder = internalClient;
    }

    /// <summary>
    /// Selects a specific ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode by index.
    /// </summary>
    /// <param name="CloudVaultId">The index value used to select the ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode.</param>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode this[System.Guid CloudVaultId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode(this, CloudVaultId, bifrostRequestBuilder);
        }
    }

    /// <summary>
    /// Builds the request binder and appends optional query parameters for the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode node.
    /// </summary>
    /// <returns>An ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder(bifrostRequestBuilder, GetPath());
    }
}

#endregion
#region RequestBinder

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode request binder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder
{
    private InternalBifrostClient internalBifrostClient;
    private string Route;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="route">The route for the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        internalBifrostClient = internalClient;
        Route = route;
    }

    /// <summary>
    /// Creates and returns a POST request sender.
    /// </summary>
    /// <param name="body">The RepositoryCloudVaultLink body to be sent as part of the POST request.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender"/> instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender Post(RepositoryCloudVaultLink body)
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { });
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Post,
            Route + queryParams,
            "1",
            false,
            body,
            "application/json",
            false,
            false,
            null
        );

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender(internalBifrostClient, requestMessage);
    }
}

#endregion
#region RequestSender

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender request sender.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender, IRequestSender
{
    private InternalBifrostClient bifrostRequestBuilder;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="request">The <see cref="RequestMessage"/> instance to be used when sending the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        bifrostRequestBuilder = internalClient;
        Request = request;
        Options = bifrostRequestBuilder.Options;
        ServiceProvider = bifrostRequestBuilder.ServiceProvider;
    }

    private Func<RequestMessage, Task<RepositoryCloudVaultLink>>? customPostAsync { get; set; }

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
    /// Sends the POST request asynchronously and returns the API response as <see cref="RepositoryCloudVaultLink"/>.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns a <see cref="RepositoryCloudVaultLink"/> instance from the API.</returns>
    public async Task<RepositoryCloudVaultLink> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPostAsync != null)
        {
            return await customPostAsync(Request);
        }

        return await bifrostRequestBuilder.SendAsync<RepositoryCloudVaultLink>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends the POST request asynchronously and returns the raw <see cref="HttpResponseMessage"/> without parsing the response content.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns an <see cref="HttpResponseMessage"/> instance containing the raw response from the API.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await bifrostRequestBuilder.SendRawAsync(Request, cancellationToken);
    }
}

#endregion
