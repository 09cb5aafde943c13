/*
 * Sends the repository-wide synchronize POST without a named flow. The call can be made in typed
 * or raw form, and the client options and service provider are exposed.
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
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns IdxSynchronizationResult, matching the named-flow variant.
        /// </summary>
        Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the raw HttpResponseMessage instead of the typed result.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
