/*
 * Sender produced by Get() on the associations binder. ExecuteAsync returns a
 * RepositoryAssociationsGetAllResponse, and ExecuteRawAsync returns the HttpResponseMessage
 * itself.
 */
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// If cancellationToken is omitted, it is default, which is CancellationToken.None.
        /// </summary>
        System.Threading.Tasks.Task<RepositoryAssociationsGetAllResponse> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The raw HttpResponseMessage is IDisposable, so whoever calls ExecuteRawAsync owns
        /// disposing it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
