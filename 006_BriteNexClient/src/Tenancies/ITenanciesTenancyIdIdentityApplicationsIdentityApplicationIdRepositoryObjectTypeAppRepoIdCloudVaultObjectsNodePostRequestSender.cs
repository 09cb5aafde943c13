/*
 * Sender returned by Post(body) on the cloud vault objects binder. ExecuteAsync yields a
 * RepositoryCloudVaultLink, and ExecuteRawAsync returns the HttpResponseMessage itself.
 */
using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// The typed result is the same RepositoryCloudVaultLink model that Post takes as its body.
        /// The Patch and Delete senders at the vault id level return ResponseMessage instead.
        /// </summary>
        System.Threading.Tasks.Task<RepositoryCloudVaultLink> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The HttpResponseMessage is IDisposable, so the caller disposes it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
