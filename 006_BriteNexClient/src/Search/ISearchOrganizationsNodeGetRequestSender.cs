/*
 * Defines the last step of a GET on /search/organizations. A sender can return the reply as a
 * typed SearchOrganizationsGetAllResponse or as the raw HttpResponseMessage, and it exposes the
 * client options and service provider it carries.
 */
using BriteNex.Client.Models.Responses;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace BriteNex.Client.Search
{
    /// <summary>
    /// Request sender interface for GET operations on /search/organizations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISearchOrganizationsNodeGetRequestSender : IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options { get; }

        IServiceProvider ServiceProvider { get; }

        Task<SearchOrganizationsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the alternative to ExecuteAsync for callers that need the HttpResponseMessage
        /// itself.
        /// </summary>
        Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
