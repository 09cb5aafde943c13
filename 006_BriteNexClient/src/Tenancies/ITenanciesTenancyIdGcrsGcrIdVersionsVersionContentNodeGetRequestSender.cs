using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Sender for GET on a registry version's content. ExecuteAsync parses the reply as a
    /// ResponseMessage and throws on a problem or non-success response. ExecuteRawAsync returns the
    /// raw message, which the caller must read and dispose.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeGetRequestSender : IRequestSender
    {
        /// <summary>
        /// Gets the client options.
        /// </summary>
        global::BriteNex.Client.Options.BifrostClientOptions Options { get; }

        /// <summary>
        /// Gets the service provider.
        /// </summary>
        global::System.IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// GET /tenancies/{tenancy-id}/gcrs/{gcr-id}/versions/{version}/content (GcrVersions_Content)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The parsed response.</returns>
        /// <exception cref="global::BriteNex.Client.Common.ProblemDetailsException">Thrown when response JSON is a Problem+JSON body.</exception>
        /// <exception cref="global::BriteNex.Client.Common.GetGcrVersionsVersionContentRequestException">Thrown for a non-success response.</exception>
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// GET /tenancies/{tenancy-id}/gcrs/{gcr-id}/versions/{version}/content (GcrVersions_Content)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The raw HTTP response message.</returns>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
