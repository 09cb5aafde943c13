using BriteNex.Client.Models;
using BriteNex.Client.Options;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Sender for PATCH on an identity application. The body comes from the binder's Patch.
    /// ExecuteAsync parses the updated IdentityApplication and throws on failure. ExecuteRawAsync
    /// returns the raw message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodePatchRequestSender : IRequestSender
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
        /// PATCH /tenancies/{tenancy-id}/identity-applications/{identity-application-id} (IdentityApplications_Patch)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The parsed response.</returns>
        /// <exception cref="global::BriteNex.Client.Common.ProblemDetailsException">Thrown when response JSON is a Problem+JSON body.</exception>
        /// <exception cref="global::BriteNex.Client.Common.PatchTenancyIdentityApplicationsIdentityApplicationIdRequestException">Thrown for a non-success response.</exception>
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.IdentityApplication> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// PATCH /tenancies/{tenancy-id}/identity-applications/{identity-application-id} (IdentityApplications_Patch)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>The raw HTTP response message.</returns>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
