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
public interface ITenanciesTenancyIdLanguagesLanguageIdNode
{
    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdLanguagesLanguageIdNode</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Request();
}

/// <summary>
/// The Delete sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender: IRequestSender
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
public interface ITenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender: IRequestSender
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
    Task<Models.TenancyLanguage> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// The Patch sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender: IRequestSender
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
    Task<Models.TenancyLanguage> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>`ITenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender`</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodeGetRequestSender Get();

    /// <summary>
    /// Issues a PATCH request
    /// </summary>
    /// <param name="body">The TenancyLanguagesPatchRequest body</param>
    /// <returns>A task representing the TenancyLanguage response</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodePatchRequestSender Patch(Models.Requests.TenancyLanguagesPatchRequest body);

    /// <summary>
    /// Issues a DELETE request
    /// </summary>
    /// <returns>A task representing the ResponseMessage response</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNodeDeleteRequestSender Delete();
}
