/*
 * Last step of listing clusters. The call can be made in typed or raw form, and the client options
 * and service provider are exposed.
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
    public interface ITenanciesTenancyIdIdentityClustersNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns ClustersGetAllResponse.
        /// </summary>
        Task<ClustersGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the raw HttpResponseMessage for callers that need status or headers.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
