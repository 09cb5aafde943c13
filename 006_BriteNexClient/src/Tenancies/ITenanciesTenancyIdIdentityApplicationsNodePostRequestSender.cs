/*
 * Sends the POST that creates an identity application, offering the call in typed or raw form.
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
    public interface ITenanciesTenancyIdIdentityApplicationsNodePostRequestSender : IRequestSender
    {
        BifrostClientOptions Options { get; }
        global::System.IServiceProvider ServiceProvider { get; }
        /// <summary>
        /// Returns an IdentityApplication, the same type the binder's Post accepts as its body.
        /// </summary>
        Task<IdentityApplication> ExecuteAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Returns the raw HttpResponseMessage instead.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
