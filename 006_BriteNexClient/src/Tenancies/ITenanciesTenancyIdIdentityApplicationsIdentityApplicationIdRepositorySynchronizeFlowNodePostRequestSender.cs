/*
 * Sends the repository-level POST for a named synchronization flow. It returns either a typed
 * result or the raw response, and exposes the options and service provider.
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
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns IdxSynchronizationResult, the same type as every other synchronize POST in this
        /// group.
        /// </summary>
        Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the unparsed HttpResponseMessage.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
