namespace BriteNex.Client.Admins;

/// <summary>
/// Request sender for executing POST requests to /Admins/{CloudVaultId}/Tenancylinks/{TenancyId}/Accept.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IAdminsCloudVaultIdTenancylinksTenancyIdAcceptNodePostRequestSender : BriteNex.Client.IRequestSender
{
    /// <summary>
    /// The client options.
    /// </summary>
    Options.BifrostClientOptions Options { get; }
    /// <summary>
    /// The service provider.
    /// </summary>
    global::System.IServiceProvider ServiceProvider { get; }

    /// <summary>
    /// Executes the POST request asynchronously.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The response message.</returns>
    global::System.Threading.Tasks.Task<Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>
    /// Executes the request and returns the raw HTTP response message.
    /// Useful for scenarios requiring access to headers, status codes, or when the response content
    /// does not conform to the standard JSON envelope format.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The raw HTTP response message.</returns>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(
        global::System.Threading.CancellationToken cancellationToken = default);
}
