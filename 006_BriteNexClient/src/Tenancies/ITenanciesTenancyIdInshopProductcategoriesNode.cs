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
public interface ITenanciesTenancyIdInshopProductcategoriesNode
{
    /// <summary>
    /// Id-provided navigator
    /// </summary>
    /// <param name="ProductCategoryId">The ProductCategoryId value</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode</returns>
    ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNode this[Guid ProductCategoryId] { get; }

    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNode</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdInshopProductcategoriesNodeGetRequestSender: IRequestSender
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
    Task<Models.Responses.ProductCategoriesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdInshopProductcategoriesNodePostRequestSender: IRequestSender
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
    Task<Models.ProductCategory> ExecuteAsync(CancellationToken cancellationToken = default);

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
public interface ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder
{
    /// <summary>
    /// Sets the request's Select option
    /// </summary>
    /// <param name="select">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Select(string select);

    /// <summary>
    /// Sets the request's Expand option
    /// </summary>
    /// <param name="expand">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Sets the request's Filter option
    /// </summary>
    /// <param name="filter">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Sets the request's OrderBy option
    /// </summary>
    /// <param name="orderBy">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Sets the request's Top option
    /// </summary>
    /// <param name="top">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Top(int top);

    /// <summary>
    /// Sets the request's Skip option
    /// </summary>
    /// <param name="skip">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Sets the request's Count option
    /// </summary>
    /// <param name="count">The option to associate with the request</param>
    /// <returns>The ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder instance</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeRequestBinder Count(bool count);

    /// <summary>
    /// Issues a GET request
    /// </summary>
    /// <returns>`ITenanciesTenancyIdInshopProductcategoriesNodeGetRequestSender`</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodeGetRequestSender Get();

    /// <summary>
    /// Issues a POST request
    /// </summary>
    /// <param name="body">The ProductCategory body</param>
    /// <returns>A task representing the ProductCategory response</returns>
    ITenanciesTenancyIdInshopProductcategoriesNodePostRequestSender Post(ProductCategory body);
}
