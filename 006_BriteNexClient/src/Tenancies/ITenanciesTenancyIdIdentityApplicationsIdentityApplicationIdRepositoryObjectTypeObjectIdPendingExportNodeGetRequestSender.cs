/*
 * Sender produced by Get() on the per-object pending-export binder. ExecuteAsync returns a single
 * AppRepoObject, and ExecuteRawAsync returns the HttpResponseMessage.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        System.Threading.Tasks.Task<AppRepoObject> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The HttpResponseMessage is IDisposable, so the caller disposes it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
