#pragma warning disable CS1591

namespace BriteNex.Client.Health;

/// <summary>
/// Entry point for the service health check, which takes no query options.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IHealthNode
{
    /// <summary>
    /// Returns a binder whose only action is a GET.
    /// </summary>
    IHealthNodeRequestBinder Request();
}

/// <summary>
/// Sender for the health check; use ExecuteRawAsync when the status code matters more than the
/// parsed body.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IHealthNodeGetRequestSender : IRequestSender
{
    /// <summary>
    /// The options used for this request
    /// </summary>
    BriteNex.Client.Options.BifrostClientOptions Options { get; }

    /// <summary>
    /// The service provider available for this request
    /// </summary>
    global::System.IServiceProvider ServiceProvider { get; }

    /// <summary>Execute asynchronously and deserialize the response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The deserialized response.</returns>
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.HealthResult> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// The health check offers no query options, so the binder only exposes Get.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IHealthNodeRequestBinder
{
    /// <summary>
    /// Builds the sender for the health GET.
    /// </summary>
    IHealthNodeGetRequestSender Get();
}
