#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Node for dismissing one alert of an organization.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdDismissNode
{
    /// <summary>
    /// Returns a binder whose only action is a bodiless POST.
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdDismissNodeRequestBinder Request();
}

/// <summary>
/// Sender for the dismissal; the typed result is the updated alert.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdDismissNodePostRequestSender : IRequestSender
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
/// Dismissal takes no query options, so the binder only exposes Post.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdAlertsAlertIdDismissNodeRequestBinder
{
    /// <summary>
    /// Builds a bodiless POST; the path alone identifies the alert.
    /// </summary>
    IOrganizationsOrganizationIdAlertsAlertIdDismissNodePostRequestSender Post();
}
