#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// One organization chosen by Guid; child nodes scope admins, alerts and Priverio routes to it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdNode
{
    /// <summary>
    /// Admins under this organization.
    /// </summary>
    IOrganizationsOrganizationIdAdminsNode Admins { get; }

    /// <summary>
    /// Alerts under this organization.
    /// </summary>
    IOrganizationsOrganizationIdAlertsNode Alerts { get; }

    /// <summary>
    /// Priverio routes under this organization.
    /// </summary>
    IOrganizationsOrganizationIdPriverioNode Priverio { get; }

    /// <summary>
    /// Returns a binder that can get, update or delete this organization.
    /// </summary>
    IOrganizationsOrganizationIdNodeRequestBinder Request();
}

/// <summary>
/// Sender for deleting the organization; the typed result is a ResponseMessage, not the
/// organization.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdNodeDeleteRequestSender : IRequestSender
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
/// Sender for reading the organization; the typed result is one Organization.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdNodeGetRequestSender : IRequestSender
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
/// Sender for updating the organization; the typed result is the updated Organization.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdNodePatchRequestSender : IRequestSender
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
/// Select and Expand only shape the GET; Patch and Delete build their own requests.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdNodeRequestBinder
{
    /// <summary>
    /// Select properties to be returned.
    /// </summary>
    /// <param name="select">A comma separated query parameter.</param>
    IOrganizationsOrganizationIdNodeRequestBinder Select(string select);

    /// <summary>
    /// Property names to be expanded in response.
    /// </summary>
    /// <param name="expand">A comma separated query parameter.</param>
    IOrganizationsOrganizationIdNodeRequestBinder Expand(string expand);

    /// <summary>
    /// Builds the GET using any Select and Expand set so far.
    /// </summary>
    IOrganizationsOrganizationIdNodeGetRequestSender Get();

    /// <summary>
    /// Sends the patch request as the body; which fields change is decided by the service.
    /// </summary>
    IOrganizationsOrganizationIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.OrganizationsPatchRequest body);

    /// <summary>
    /// Builds a bodiless DELETE for this organization.
    /// </summary>
    IOrganizationsOrganizationIdNodeDeleteRequestSender Delete();
}
