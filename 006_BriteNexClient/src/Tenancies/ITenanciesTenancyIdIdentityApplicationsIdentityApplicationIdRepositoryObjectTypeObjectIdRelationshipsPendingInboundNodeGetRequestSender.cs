/*
 * Last step of a pending-inbound relationships GET. It offers the call in typed or raw form and
 * exposes the client options and service provider.
 */
namespace BriteNex.Client.Tenancies
{
    using System;
    using global::System.Net.Http;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns the result as RepositoryRelationshipsPendingInboundGetAllResponse.
        /// </summary>
        Task<RepositoryRelationshipsPendingInboundGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the HttpResponseMessage itself, for callers that need the status code, headers
        /// or body as sent.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
