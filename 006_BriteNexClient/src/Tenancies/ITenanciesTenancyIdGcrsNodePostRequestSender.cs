using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Sender for POST that creates a registry. The body is bound by the binder's Post.
    /// ExecuteAsync parses the reply as GcrMetadata and throws on failure. ExecuteRawAsync returns
    /// the raw response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsNodePostRequestSender : IRequestSender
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
        /// POST /tenancies/{tenancy-id}/gcrs (Gcrs_Tenancies_Post)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The parsed response.</returns>
        /// <exception cref="global::BriteNex.Client.Common.ProblemDetailsException">Thrown when response JSON is a Problem+JSON body.</exception>
        /// <exception cref="global::BriteNex.Client.Common.PostGcrsTenanciesRequestException">Thrown for a non-success response.</exception>
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.GcrMetadata> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// POST /tenancies/{tenancy-id}/gcrs (Gcrs_Tenancies_Post)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The raw HTTP response message.</returns>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
