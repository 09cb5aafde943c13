#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Alerts of one organization; the indexer picks one alert and Request lists them all.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsNode
{
    /// <summary>
    /// The AlertId becomes a path segment under this organization's alerts.
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdNode this[global::System.Guid AlertId] { get; }

    /// <summary>
    /// Returns a binder for the alert list, which offers no query options.
    /// </summary>
    IOrganizationsOrganizationIdAlertsNodeRequestBinder Request();
}

/// <summary>
/// Sender for the alert list; the typed result wraps the collection.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsNodeGetRequestSender : IRequestSender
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
    new global::System.Threading.Tasks.Task<BriteNex.Client.Models.Responses.AlertsOrganizationGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

    /// <summary>Execute asynchronously and return the raw response.</summary>
    /// <param name="cancellationToken">Token to cancel the request.</param>
    /// <returns>The raw HTTP response.</returns>
    new global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}

/// <summary>
/// The alert list offers no paging or filtering, only Get.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsNodeRequestBinder
{
    /// <summary>
    /// Builds the alert list GET.
    /// </summary>
    IOrganizationsOrganizationIdAlertsNodeGetRequestSender Get();
}
