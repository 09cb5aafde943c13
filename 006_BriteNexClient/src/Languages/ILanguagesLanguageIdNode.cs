#pragma warning disable CS1591

namespace BriteNex.Client.Languages;

/// <summary>
/// Node for a single language chosen by id through the languages indexer.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesLanguageIdNode
{
    /// <summary>
    /// Returns a fresh binder for one GET of this language.
    /// </summary>
    ILanguagesLanguageIdNodeRequestBinder Request();
}

/// <summary>
/// Sender for a single language; the typed result is one Language rather than a list.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesLanguageIdNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Language> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// A single item supports only Select and Expand, not the list options such as Filter or Top.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesLanguageIdNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    ILanguagesLanguageIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Property names to be expanded in response.
    /// </summary>
    /// <param name="expand">A comma separated query parameter.</param>
    ILanguagesLanguageIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Ends the chain; set Select and Expand before calling this.
    /// </summary>
    ILanguagesLanguageIdNodeGetRequestSender Get();
}
