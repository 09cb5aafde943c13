/*
 * Sender returned by Patch(body) on the cloud vault id binder. ExecuteAsync yields a
 * ResponseMessage model, and ExecuteRawAsync returns the HttpResponseMessage itself.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// If cancellationToken is omitted, it is default, which is CancellationToken.None.
        /// </summary>
        System.Threading.Tasks.Task<ResponseMessage> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The returned HttpResponseMessage is IDisposable, so whoever calls this must dispose it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
