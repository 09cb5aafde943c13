#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Admins of one organization; the indexer picks one admin by CloudVaultId and Request lists them
/// all.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsNode
{
    /// <summary>
    /// The CloudVaultId becomes a path segment under this organization's admins.
    /// </summary>
    IOrganizationsOrganizationIdAdminsCloudVaultIdNode this[global::System.Guid CloudVaultId] { get; }

    /// <summary>
    /// Returns a fresh binder for listing admins.
    /// </summary>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Request();
}

/// <summary>
/// Sender for the admin list of one organization; the typed result wraps the collection.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.OrganizationAdminsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Unlike the organization list, this list has no Filter option; Top and Skip page the results.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAdminsNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Select(string select);

    /// <summary>
    /// Property names to be expanded in response.
    /// </summary>
    /// <param name="expand">A comma separated query parameter.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Order items by property values.
    /// </summary>
    /// <param name="orderBy">A query parameter with a value of a valid OData orderby expression.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder OrderBy(string orderBy);

    /// <summary>
    /// Show only the first n items.
    /// </summary>
    /// <param name="top">A query parameter with a numeric value.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Top(int top);

    /// <summary>
    /// Skip the first n items.
    /// </summary>
    /// <param name="skip">A query parameter with a numeric value.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Skip(int skip);

    /// <summary>
    /// Include count of items.
    /// </summary>
    /// <param name="count">A query parameter with a boolean value.</param>
    IOrganizationsOrganizationIdAdminsNodeRequestBinder Count(bool count);

    /// <summary>
    /// Builds the admin list GET from the options set so far.
    /// </summary>
    IOrganizationsOrganizationIdAdminsNodeGetRequestSender Get();
}
