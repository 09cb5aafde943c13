#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Entry point for organizations; the indexer picks one organization and Request works on the
/// collection.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsNode
{
    /// <summary>
    /// Picks one organization by Guid; the nodes below it scope admins, alerts and usage to that
    /// organization.
    /// </summary>
    IOrganizationsOrganizationIdNode this[global::System.Guid OrganizationId] { get; }

    /// <summary>
    /// Returns a fresh binder that can either list organizations or create one.
    /// </summary>
    IOrganizationsNodeRequestBinder Request();
}

/// <summary>
/// Sender for the organization list; the typed result wraps the collection.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.OrganizationsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Sender for creating an organization; the typed result is the Organization the service returns.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsNodePostRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Organization> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// List query options only apply to Get; Post sends a body and none of these options are meant for
/// it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    IOrganizationsNodeRequestBinder Select(string select);

    /// <summary>
    /// Property names to be expanded in response.
    /// </summary>
    /// <param name="expand">A comma separated query parameter.</param>
    IOrganizationsNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Order items by property values.
    /// </summary>
    /// <param name="orderBy">A query parameter with a value of a valid OData orderby expression.</param>
    IOrganizationsNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Filter items by property values.
    /// </summary>
    /// <param name="filter">A query parameter with a value of a valid OData filter expression.</param>
    IOrganizationsNodeRequestBinder Filter(string filter);

    /// <summary>
    /// Show only the first n items.
    /// </summary>
    /// <param name="top">A query parameter with a numeric value.</param>
    IOrganizationsNodeRequestBinder Top(int top);

    /// <summary>
    /// Skip the first n items.
    /// </summary>
    /// <param name="skip">A query parameter with a numeric value.</param>
    IOrganizationsNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Include count of items.
    /// </summary>
    /// <param name="count">A query parameter with a boolean value.</param>
    IOrganizationsNodeRequestBinder Count(bool count);

    /// <summary>
    /// Builds the list GET from the options set so far.
    /// </summary>
    IOrganizationsNodeGetRequestSender Get();

    /// <summary>
    /// Builds a POST that sends this Organization as the request body.
    /// </summary>
    IOrganizationsNodePostRequestSender Post(BriteNex.Client.Models.Organization body);
}
