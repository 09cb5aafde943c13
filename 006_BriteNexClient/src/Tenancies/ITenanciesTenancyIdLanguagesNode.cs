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
public interface ITenanciesTenancyIdLanguagesNode
{
    /// <summary>
    /// Id-provided navigator
    /// </summary>
    /// <param name="LanguageId">The LanguageId value</param>
    /// <returns>The ITenanciesTenancyIdLanguagesLanguageIdNode</returns>
    ITenanciesTenancyIdLanguagesLanguageIdNode this[Guid LanguageId] { get; }

    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdLanguagesNode</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdLanguagesNodeGetRequestSender: IRequestSender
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
    Task<Models.Responses.TenancyLanguagesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// The Post sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdLanguagesNodePostRequestSender: IRequestSender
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
public interface ITenanciesTenancyIdLanguagesNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets the request's Filter option
    /// </summary>
    /// <param name="filter">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets the request's OrderBy option
    /// </summary>
    /// <param name="orderBy">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets the request's Top option
    /// </summary>
    /// <param name="top">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets the request's Skip option
    /// </summary>
    /// <param name="skip">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets the request's Count option
    /// </summary>
    /// <param name="count">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdLanguagesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdLanguagesNodeRequestBinder Count(bool count);

    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>`ITenanciesTenancyIdLanguagesNodeGetRequestSender`</returns>
    ITenanciesTenancyIdLanguagesNodeGetRequestSender Get();

    /// <summary>
    /// Issues a POST request
    /// </summary>
    /// <param name="body">The TenancyLanguage body</param>
    /// <returns>A task representing the TenancyLanguage response</returns>
    ITenanciesTenancyIdLanguagesNodePostRequestSender Post(Models.TenancyLanguage body);
}
