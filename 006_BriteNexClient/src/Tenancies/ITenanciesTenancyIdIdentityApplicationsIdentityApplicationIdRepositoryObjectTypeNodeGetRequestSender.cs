/*
 * Sender produced by Get() on the object type binder. ExecuteAsync returns the collection result
 * as a RepositoryGetAllResponse, and ExecuteRawAsync returns the HttpResponseMessage so status and
 * headers stay available.
 */
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        System.IServiceProvider ServiceProvider { get; }
        System.Threading.Tasks.Task<RepositoryGetAllResponse> ExecuteAsync(System.Threading.CancellationToken cancellationToken = default);
        /// <summary>
        /// The HttpResponseMessage is IDisposable, so the caller owns disposing it.
        /// </summary>
        System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> ExecuteRawAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
