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
public interface ITenanciesTenancyIdMetadataNode
{
    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdMetadataNode</returns>
    ITenanciesTenancyIdMetadataNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdMetadataNodeGetRequestSender: IRequestSender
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
    Task<Models.TenancyMetadata> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdMetadataNodeRequestBinder
{
    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>`ITenanciesTenancyIdMetadataNodeGetRequestSender`</returns>
    ITenanciesTenancyIdMetadataNodeGetRequestSender Get();
}
