using BriteNex.Client.Models.Responses;

using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request sender interface for GET operations on /tenancies
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesNodeGetRequestSenderV2 : IRequestSender
    {
        /// <summary>
        /// Gets the client options for this request
        /// </summary>
        BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the IServiceProvider from the request context
        /// </summary>
        IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Executes the request and returns the typed response
        /// </summary>
        Task<TenanciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Executes the request and returns the raw HTTP response
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
