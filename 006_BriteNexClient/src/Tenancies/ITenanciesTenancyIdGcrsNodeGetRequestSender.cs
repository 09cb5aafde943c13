using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Sender for GET on every registry in a tenancy. ExecuteAsync parses the reply as a
    /// GcrsTenanciesGetAllResponse and throws on a problem or non-success response. ExecuteRawAsync
    /// returns the unparsed message, which the caller must dispose.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsNodeGetRequestSender : IRequestSender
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
        /// GET /tenancies/{tenancy-id}/gcrs (Gcrs_Tenancies_GetAll)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The parsed response.</returns>
        /// <exception cref="global::BriteNex.Client.Common.ProblemDetailsException">Thrown when response JSON is a Problem+JSON body.</exception>
        /// <exception cref="global::BriteNex.Client.Common.GetAllGcrsTenanciesRequestException">Thrown for a non-success response.</exception>
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.GcrsTenanciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// GET /tenancies/{tenancy-id}/gcrs (Gcrs_Tenancies_GetAll)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The raw HTTP response message.</returns>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
