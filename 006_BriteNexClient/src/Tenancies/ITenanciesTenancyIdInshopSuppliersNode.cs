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
public interface ITenanciesTenancyIdInshopSuppliersNode
{
    /// <summary>
    /// Id-provided navigator
    /// </summary>
    /// <param name="SupplierId">The SupplierId value</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersSupplierIdNode</returns>
    ITenanciesTenancyIdInshopSuppliersSupplierIdNode this[Guid SupplierId] { get; }

    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNode</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopSuppliersNodeGetRequestSender: IRequestSender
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
    Task<Models.Responses.SuppliersGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdInshopSuppliersNodePostRequestSender: IRequestSender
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
    Task<Models.Supplier> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdInshopSuppliersNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets the request's Filter option
    /// </summary>
    /// <param name="filter">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets the request's OrderBy option
    /// </summary>
    /// <param name="orderBy">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets the request's Top option
    /// </summary>
    /// <param name="top">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets the request's Skip option
    /// </summary>
    /// <param name="skip">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets the request's Count option
    /// </summary>
    /// <param name="count">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopSuppliersNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Count(bool count);

    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>`ITenanciesTenancyIdInshopSuppliersNodeGetRequestSender`</returns>
    ITenanciesTenancyIdInshopSuppliersNodeGetRequestSender Get();

    /// <summary>
    /// Issues a POST request
    /// </summary>
    /// <param name="body">The Supplier body</param>
    /// <returns>A task representing the Supplier response</returns>
    ITenanciesTenancyIdInshopSuppliersNodePostRequestSender Post(Models.Supplier body);
}
