using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;

#pragma warning disable CS8619, CS8620, CS0105

namespace BriteNex.Client.Tenancies;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesUploadNode
{
    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopImagesUploadNode</returns>
    ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Request();
}

/// <summary>
/// The Post sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesUploadNodePostRequestSender: IRequestSender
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
/// Binds options for the Post request
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopImagesUploadNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Issues a POST request
    /// </summary>
    /// <param name="body">The ImagesUploadRequest body</param>
    /// <returns>A task representing the Image response</returns>
    ITenanciesTenancyIdInshopImagesUploadNodePostRequestSender Post(Models.Requests.ImagesUploadRequest body);
}
