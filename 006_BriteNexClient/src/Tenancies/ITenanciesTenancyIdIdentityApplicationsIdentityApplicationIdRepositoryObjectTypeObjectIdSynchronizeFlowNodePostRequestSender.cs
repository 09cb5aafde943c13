/*
 * Sends the POST for a named flow synchronization of one repository object. The call can be made
 * in typed or raw form, and the client options and service provider are exposed.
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
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns IdxSynchronizationResult, the same result type as the plain object synchronize
        /// POST.
        /// </summary>
        Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Gives back the unparsed HttpResponseMessage instead of the typed result.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
