#pragma warning disable CS1591

namespace BriteNex.Client.Probe;

/// <summary>
/// Entry point for the probe, which only accepts HEAD.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IProbeNode
{
    /// <summary>
    /// Returns a binder whose only action is HEAD.
    /// </summary>
    IProbeNodeRequestBinder Request();
}

/// <summary>
/// HEAD responses carry no body, so ExecuteRawAsync is the way to read the status.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IProbeNodeHeadRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// The probe takes no query options, so the binder only exposes Head.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IProbeNodeRequestBinder
{
    /// <summary>
    /// Builds the HEAD request.
    /// </summary>
    IProbeNodeHeadRequestSender Head();
}
