using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Microsoft.Extensions.Options;

#pragma warning disable CS8619, CS8620, CS0105

namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdNode
{
    /// <summary>
    /// Gets the request's stream node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopImagesImageIdStreamNode</returns>
    ITenanciesTenancyIdInshopImagesImageIdStreamNode Stream { get; }

    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopImagesImageIdNode</returns>
    ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Request();
}

/// <summary>
/// The Delete sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdNodeDeleteRequestSender: IRequestSender
{
    /// <summary>
    /// Gets the client options
    /// </summary>
    /// <returns>The BifrostClientOptions instance</returns>
    BifrostClientOptions Options { get; }
    /// <summary>
    /// Gets the service provider to resolve a serializer
    /// </summary>
    /// <returns>The IServiceProvider instance</returns>
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdNodeGetRequestSender: IRequestSender
{
    /// <summary>
    /// Gets the client options
    /// </summary>
    /// <returns>The BifrostClientOptions instance</returns>
    BifrostClientOptions Options { get; }
    /// <summary>
    /// Gets the service provider to resolve a serializer
    /// </summary>
    /// <returns>The IServiceProvider instance</returns>
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<Models.Image> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Binds options for the Delete request
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopImagesImageIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>A task representing the Image response</returns>
    ITenanciesTenancyIdInshopImagesImageIdNodeGetRequestSender Get();

    /// <summary>
    /// Issues a DELETE request
    /// </summary>
    /// <returns>A task representing the ResponseMessage response</returns>
    ITenanciesTenancyIdInshopImagesImageIdNodeDeleteRequestSender Delete();
}

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdStreamNode
{
    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopImagesImageIdStreamNode</returns>
    ITenanciesTenancyIdInshopImagesImageIdStreamNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdStreamNodeGetRequestSender: IRequestSender
{
    /// <summary>
    /// Gets the client options
    /// </summary>
    /// <returns>The BifrostClientOptions instance</returns>
    BifrostClientOptions Options { get; }
    /// <summary>
    /// Gets the service provider to resolve a serializer
    /// </summary>
    /// <returns>The IServiceProvider instance</returns>
    IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<Models.ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Binds options for the Get request
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesImageIdStreamNodeRequestBinder
{
    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>A task representing the ResponseMessage response</returns>
    ITenanciesTenancyIdInshopImagesImageIdStreamNodeGetRequestSender Get();
}
