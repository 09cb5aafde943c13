#pragma warning disable CS1591

namespace BriteNex.Client.Languages;

/// <summary>
/// Entry point for languages; the indexer picks one language and Request queries the whole list.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesNode
{
    /// <summary>
    /// Picks one language by Guid; the Guid becomes a path segment.
    /// </summary>
    ILanguagesLanguageIdNode this[global::System.Guid LanguageId] { get; }

    /// <summary>
    /// Returns a fresh binder for querying the language list.
    /// </summary>
    ILanguagesNodeRequestBinder Request();
}

/// <summary>
/// Sender for the language list; the typed result wraps the collection.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.LanguagesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// List query options; Top and Skip page the results, and Count asks for a total along with the
/// items.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface ILanguagesNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    ILanguagesNodeRequestBinder Select(string select);

    /// <summary>
    /// Property names to be expanded in response.
    /// </summary>
    /// <param name="expand">A comma separated query parameter.</param>
    ILanguagesNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Filter items by property values.
    /// </summary>
    /// <param name="filter">A query parameter with a value of a valid OData filter expression.</param>
    ILanguagesNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Order items by property values.
    /// </summary>
    /// <param name="orderBy">A query parameter with a value of a valid OData orderby expression.</param>
    ILanguagesNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Show only the first n items.
    /// </summary>
    /// <param name="top">A query parameter with a numeric value.</param>
    ILanguagesNodeRequestBinder Top(int top);

    /// <summary>
    /// Skip the first n items.
    /// </summary>
    /// <param name="skip">A query parameter with a numeric value.</param>
    ILanguagesNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Include count of items.
    /// </summary>
    /// <param name="count">A query parameter with a boolean value.</param>
    ILanguagesNodeRequestBinder Count(bool count);

    /// <summary>
    /// Ends the chain and builds the GET from the options set so far.
    /// </summary>
    ILanguagesNodeGetRequestSender Get();
}
