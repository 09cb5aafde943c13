/*
 * Entry point of the client. Each area property returns that area's root node, from which callers
 * go to a binder and then a sender. BatchRequest starts a batch, and the remaining methods set the
 * session, tenancy and token values the client works with.
 */
using BriteNex.Client.Batching;

namespace BriteNex.Client;

/// <summary>
/// The client's entry point: one root node per API area, batching, and the session and token
/// setters.
/// </summary>
public interface IBifrostClient
{
    Admins.IAdminsNode Admins { get; }
    AlertTypes.IAlertTypesNode AlertTypes { get; }
    Applicationtypes.IApplicationtypesNode Applicationtypes { get; }
    Authentication.IAuthenticationNode Authentication { get; }
    Priverio.IPriverioNode Priverio { get; }
    Countries.ICountriesNode Countries { get; }
    Currencies.ICurrenciesNode Currencies { get; }
    Entities.IEntitiesNode Entities { get; }
    Featureflags.IFeatureflagsNode Featureflags { get; }
    Health.IHealthNode Health { get; }
    Invitations.IInvitationsNode Invitations { get; }
    Jwks.IJwksNode Jwks { get; }
    Languages.ILanguagesNode Languages { get; }
    Organizations.IOrganizationsNode Organizations { get; }
    Probe.IProbeNode Probe { get; }
    Roles.IRolesNode Roles { get; }
    Search.ISearchNode Search { get; }
    System.ISystemNode System { get; }
    Tenancies.ITenanciesNode Tenancies { get; }

    /// <summary>
    /// Returns a binder directly, with no node to pass through first.
    /// </summary>
    BatchRequestBinder BatchRequest();

    void SetSessionId(Guid sessionId);

    void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder);

    Task RefreshAuthTokenAsync();

    void SetMsalToken(string token);

    void SetTenancyId(Guid tenancyId);

    /// <summary>
    /// Takes the token and the licence string together in one call.
    /// </summary>
    void SetMsalCredentials(string token, string priverioLicence);

    /// <summary>
    /// Registers a callback that produces a token string asynchronously.
    /// </summary>
    void OnMsalTokenRefresh(Func<Task<string>> onRefresh);
}
