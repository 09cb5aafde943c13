/*
 * Sender produced by Get() on the pending-export associations binder. ExecuteAsync returns a
 * RepositoryAssociationsPendingExportGetAllResponse, and ExecuteRawAsync returns the
 * HttpResponseMessage instead of that typed model.
 */
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        System.Threading.Tasks.Task<RepositoryAssociationsPendingExportGetAllResponse> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The caller receives an IDisposable HttpResponseMessage and must dispose it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
