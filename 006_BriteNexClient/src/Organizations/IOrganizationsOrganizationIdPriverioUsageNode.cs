#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Node for reading license usage of one organization.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdPriverioUsageNode
{
    /// <summary>
    /// Returns a binder whose only action is a GET.
    /// </summary>
    IOrganizationsOrganizationIdPriverioUsageNodeRequestBinder Request();
}

/// <summary>
/// Sender for license usage; the typed result is an OrganizationLicenseUsage.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdPriverioUsageNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.OrganizationLicenseUsage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Usage takes no query options, so the binder only exposes Get.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdPriverioUsageNodeRequestBinder
{
    /// <summary>
    /// Builds the usage GET for the organization chosen earlier in the path.
    /// </summary>
    IOrganizationsOrganizationIdPriverioUsageNodeGetRequestSender Get();
}
