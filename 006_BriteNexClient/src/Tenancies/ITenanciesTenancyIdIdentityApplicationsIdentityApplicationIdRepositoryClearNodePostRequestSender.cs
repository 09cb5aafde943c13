using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Sender for POST clear on the whole repository, sent with no body. ExecuteAsync parses the
    /// reply as a ResponseMessage and throws on a problem or non-success response. ExecuteRawAsync
    /// returns the raw message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender : IRequestSender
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
        /// POST /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/repository/clear (IdentityApplications_Repository_Clear)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The parsed response.</returns>
        /// <exception cref="global::BriteNex.Client.Common.ProblemDetailsException">Thrown when response JSON is a Problem+JSON body.</exception>
        /// <exception cref="global::BriteNex.Client.Common.PostTenancyIdentityApplicationsRepositoryClearRequestException">Thrown for a non-success response.</exception>
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// POST /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/repository/clear (IdentityApplications_Repository_Clear)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The raw HTTP response message.</returns>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
