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
public interface ITenanciesTenancyIdNode
{
    /// <summary>
    /// Gets the request's admins node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdAdminsNode</returns>
    ITenanciesTenancyIdAdminsNode Admins { get; }

    /// <summary>
    /// Gets the request's applications node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdApplicationsNode</returns>
    ITenanciesTenancyIdApplicationsNode Applications { get; }

    /// <summary>
    /// Gets the request's authentication node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdAuthenticationNode</returns>
    ITenanciesTenancyIdAuthenticationNode Authentication { get; }

    /// <summary>
    /// Gets the request's priverio node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdPriverioNode</returns>
    ITenanciesTenancyIdPriverioNode Priverio { get; }

    /// <summary>
    /// Gets the request's currencies node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdCurrenciesNode</returns>
    ITenanciesTenancyIdCurrenciesNode Currencies { get; }

    /// <summary>
    /// Gets the request's domains node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdDomainsNode</returns>
    ITenanciesTenancyIdDomainsNode Domains { get; }

    /// <summary>
    /// Gets the request's featureflags node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdFeatureflagsNode</returns>
    ITenanciesTenancyIdFeatureflagsNode Featureflags { get; }

    /// <summary>
    /// Gets the request's gcrs node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdGcrsNode</returns>
    ITenanciesTenancyIdGcrsNode Gcrs { get; }

    /// <summary>
    /// Gets the request's identifiers node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdIdentifiersNode</returns>
    ITenanciesTenancyIdIdentifiersNode Identifiers { get; }

    /// <summary>
    /// Gets the request's identity node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdIdentityNode</returns>
    ITenanciesTenancyIdIdentityNode Identity { get; }

    /// <summary>
    /// Gets the request's inshop node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdInshopNode</returns>
    ITenanciesTenancyIdInshopNode Inshop { get; }

    /// <summary>
    /// Gets the request's languages node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdLanguagesNode</returns>
    ITenanciesTenancyIdLanguagesNode Languages { get; }

    /// <summary>
    /// Gets the request's metadata node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdMetadataNode</returns>
    ITenanciesTenancyIdMetadataNode Metadata { get; }

    /// <summary>
    /// Gets the request's securityquestions node
    /// </summary>
    /// <returns>The ITenanciesTenancyIdSecurityQuestionsNode</returns>
    ITenanciesTenancyIdSecurityQuestionsNode SecurityQuestions { get; }

    /// <summary>
    /// Builds the request.
    /// </summary>
    /// <returns>The ITenanciesTenancyIdNode</returns>
    ITenanciesTenancyIdNodeRequestBinder Request();
}

/// <summary>
/// The Get sender
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdNodeGetRequestSender: IRequestSender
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
    Task<Models.Tenancy> ExecuteAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Issues the HTTP request with the given options
    /// </summary>
    /// <param name="cancellationToken">The cancellation token to use</param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
}
