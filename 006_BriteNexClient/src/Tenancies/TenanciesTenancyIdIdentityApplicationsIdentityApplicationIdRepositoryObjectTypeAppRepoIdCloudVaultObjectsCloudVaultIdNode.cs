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
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultId node in the API hierarchy.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode
{
    private InternalBifrostClient bifrostRequestBuilder;
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
    {
        bifrostRequestBuilder = internalClient;
    }

    /// <summary>
    /// Builds the request binder and appends optional query parameters for the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode node.
    /// </summary>
    /// <returns>An ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder(bifrostRequestBuilder, GetPath());
    }
}

#endregion
#region RequestBinder

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode request binder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder
{
    private InternalBifrostClient internalBifrostClient;
    private string Route;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="route">The route for the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        internalBifrostClient = internalClient;
        Route = route;
    }

    /// <summary>
    /// Creates and returns a PATCH request sender.
    /// </summary>
    /// <param name="body">The RepositoryVaultLinkPatchRequest body to be sent as part of the PATCH request.</param>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender"/> instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender Patch(RepositoryVaultLinkPatchRequest body)
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { });
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch,
            Route + queryParams,
            "1",
            false,
            body,
            "application/json",
            false,
            false,
            null
        );

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender(internalBifrostClient, requestMessage);
    }

    /// <summary>
    /// Creates and returns a DELETE request sender.
    /// </summary>
    /// <returns>An <see cref="ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender"/> instance.</returns>
    public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?> { });
        var requestMessage = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete,
            Route + queryParams,
            "1",
            false,
            null,
            null,
            false,
            false,
            null
        );

        return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender(internalBifrostClient, requestMessage);
    }
}

#endregion
#region RequestSender

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender request sender.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender, IRequestSender
{
    private InternalBifrostClient bifrostRequestBuilder;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="request">The <see cref="RequestMessage"/> instance to be used when sending the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        bifrostRequestBuilder = internalClient;
        Request = request;
        Options = bifrostRequestBuilder.Options;
        ServiceProvider = bifrostRequestBuilder.ServiceProvider;
    }

    private Func<RequestMessage, Task<ResponseMessage>>? customPatchAsync { get; set; }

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
    /// Sends the PATCH request asynchronously and returns the API response as <see cref="ResponseMessage"/>.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns a <see cref="ResponseMessage"/> instance from the API.</returns>
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customPatchAsync != null)
        {
            return await customPatchAsync(Request);
        }

        return await bifrostRequestBuilder.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends the PATCH request asynchronously and returns the raw <see cref="HttpResponseMessage"/> without parsing the response content.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns an <see cref="HttpResponseMessage"/> instance containing the raw response from the API.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await bifrostRequestBuilder.SendRawAsync(Request, cancellationToken);
    }
}

#endregion
#region RequestSender

/// <summary>
/// Represents the TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender request sender.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender, IRequestSender
{
    private InternalBifrostClient bifrostRequestBuilder;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender"/> class.
    /// </summary>
    /// <param name="internalClient">The internal BifrostClient instance used to build the request.</param>
    /// <param name="request">The <see cref="RequestMessage"/> instance to be used when sending the request.</param>
    public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request)
    {
        bifrostRequestBuilder = internalClient;
        Request = request;
        Options = bifrostRequestBuilder.Options;
        ServiceProvider = bifrostRequestBuilder.ServiceProvider;
    }

    private Func<RequestMessage, Task<ResponseMessage>>? customDeleteAsync { get; set; }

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
    /// Sends the DELETE request asynchronously and returns the API response as <see cref="ResponseMessage"/>.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns a <see cref="ResponseMessage"/> instance from the API.</returns>
    public async Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default)
    {
        if (customDeleteAsync != null)
        {
            return await customDeleteAsync(Request);
        }

        return await bifrostRequestBuilder.SendAsync<ResponseMessage>(Request, cancellationToken);
    }

    /// <summary>
    /// Sends the DELETE request asynchronously and returns the raw <see cref="HttpResponseMessage"/> without parsing the response content.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token used to cancel the asynchronous operation.</param>
    /// <returns>Returns an <see cref="HttpResponseMessage"/> instance containing the raw response from the API.</returns>
    public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
    {
        return await bifrostRequestBuilder.SendRawAsync(Request, cancellationToken);
    }
}

#endregion
