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
public interface ITenanciesTenancyIdInshopSupportLogsNode
{
    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopSupportLogsNode</returns>
    ITenanciesTenancyIdInshopSupportLogsNodeRequestBinder Request();
}

/// <summary>
/// The Post sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopSupportLogsNodePostRequestSender: IRequestSender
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
    Task<Models.SupportLogBatch> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdInshopSupportLogsNodeRequestBinder
{
    /// <summary>
    /// Issues a POST request
    /// </summary>
    /// <param name="body">The SupportLogBatch body</param>
    /// <returns>A task representing the SupportLogBatch response</returns>
    ITenanciesTenancyIdInshopSupportLogsNodePostRequestSender Post(Models.SupportLogBatch body);
}
