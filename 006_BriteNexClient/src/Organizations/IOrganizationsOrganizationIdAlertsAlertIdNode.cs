#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// One alert chosen by AlertId; Dismiss and Restore are separate POST nodes under it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdNode
{
    /// <summary>
    /// Dismissing is its own request and does not go through Request().
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdDismissNode Dismiss { get; }

    /// <summary>
    /// Restoring is its own request and does not go through Request().
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdRestoreNode Restore { get; }

    /// <summary>
    /// Returns a binder that reads this alert.
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdNodeRequestBinder Request();
}

/// <summary>
/// Sender for reading one alert; the typed result is a single OrganizationAlert.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.OrganizationAlert> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// Reading an alert takes no query options, so the binder only exposes Get.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdNodeRequestBinder
{
    /// <summary>
    /// Builds the GET for this alert.
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdNodeGetRequestSender Get();
}
