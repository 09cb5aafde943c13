#pragma warning disable CS1591

namespace BriteNex.Client.Featureflags;

/// <summary>
/// Entry point for the feature flag collection; each call to Request starts a fresh binder, so
/// query options set on one request do not carry over to the next.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IFeatureflagsNode
{
    /// <summary>
    /// Returns a new binder for building a single GET against the feature flag collection.
    /// </summary>
    IFeatureflagsNodeRequestBinder Request();
}

/// <summary>
/// Sender for the feature flag list; the typed result wraps the collection, while ExecuteRawAsync
/// leaves status and body handling to the caller.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IFeatureflagsNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.FeatureFlagsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Collects query options before the GET; each method returns the binder so calls can be chained,
/// and only options that are set end up in the query.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IFeatureflagsNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    IFeatureflagsNodeRequestBinder Select(string select);

    /// <summary>
    /// Filter items by property values.
    /// </summary>
    /// <param name="filter">A query parameter with a value of a valid OData filter expression.</param>
    IFeatureflagsNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Order items by property values.
    /// </summary>
    /// <param name="orderBy">A query parameter with a value of a valid OData orderby expression.</param>
    IFeatureflagsNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Show only the first n items.
    /// </summary>
    /// <param name="top">A query parameter with a numeric value.</param>
    IFeatureflagsNodeRequestBinder Top(int top);

    /// <summary>
    /// Skip the first n items.
    /// </summary>
    /// <param name="skip">A query parameter with a numeric value.</param>
    IFeatureflagsNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Include count of items.
    /// </summary>
    /// <param name="count">A query parameter with a boolean value.</param>
    IFeatureflagsNodeRequestBinder Count(bool count);

    /// <summary>
    /// Ends the chain; options must be set before this call because the sender is built from the
    /// binder's state at that point.
    /// </summary>
    IFeatureflagsNodeGetRequestSender Get();
}
