/*
 * Sends the POST that synchronizes one repository object without a named flow, in typed or raw
 * form.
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
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns IdxSynchronizationResult, so results from the flow and flow-less paths can be
        /// handled by the same code.
        /// </summary>
        Task<IdxSynchronizationResult> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the raw HttpResponseMessage for callers that inspect status or headers directly.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
