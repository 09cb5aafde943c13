using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Batching;

namespace Renrolor.Huginn.Client;


/// <summary>
/// Client for the Huginn service.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
internal class HuginnClient : IHuginnClient
{
    internal readonly InternalHuginnClient internalClient;

    public Renrolor.Huginn.Client.Tenancies.ITenanciesNode Tenancies { get; }


    public HuginnClient(InternalHuginnClient internalClient)
    {
        this.internalClient = internalClient;
        this.Tenancies = new Renrolor.Huginn.Client.Tenancies.TenanciesNode(null, internalClient);
    }
    public BatchRequestBinder BatchRequest()
    {
        return new BatchRequestBinder(internalClient);
    }

    /// <summary>
    /// Set the session id for bifrost.
    /// </summary>
    /// <param name="sessionId">The session id</param>
    public void SetSessionId(Guid sessionId)
    {
        internalClient.SetSessionId(sessionId);
    }

    public void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder)
    {
        internalClient.InitializeGcrConfiguration(tenancyId, gcrRelativeTempFolder);
    }

    /// <summary>
    /// Manually refresh the authentication token.<br/>
    /// Minimum TTL configured in client: 300 seconds (5 minutes) - prevents excessive requests<br/>
    /// Server provides authoritative TTL which takes precedence.
    /// </summary>
    public async Task RefreshAuthTokenAsync()
    {
        await internalClient.RefreshAuthTokenAsync();
    }

    /// <summary>
    /// Provide an initial MSAL/Entra ID access token for `auth_type=msal` tenancies.
    /// The client sends `Authorization: Bearer &lt;token&gt;` on requests until refreshed.
    /// </summary>
    public void SetMsalToken(string token)
    {
        internalClient.SetMsalToken(token);
    }

    /// <summary>
    /// Updates the tenancy context used for MSAL token refresh. Call this when switching tenancies
    /// to ensure the refresh callback receives the correct tenancy and PRIVERIO licence IDs.
    /// </summary>
    public void SetTenancyId(Guid tenancyId)
    {
        internalClient.SetTenancyId(tenancyId);
    }

    /// <summary>
    /// Provide initial MSAL/Entra ID credentials for `auth_type=msal` tenancies, including a PRIVERIO licence ID.
    /// When the token is refreshed, Huginn sends both token and priverioLicenceId to Triton for PRIVERIO authorization.
    /// </summary>
    public void SetMsalCredentials(string token, string priverioLicence)
    {
        internalClient.SetMsalCredentials(token, priverioLicence);
    }

    /// <summary>
    /// Registers a callback invoked on a refresh cycle when the token is within a threshold of expiry.
    /// The callback should return a fresh Entra access token; return null/empty to skip the refresh.
    /// The library still owns Triton exchange and state updates.
    /// </summary>
    public void OnMsalTokenRefresh(Func<Task<string>> onRefresh)
    {
        internalClient.OnMsalTokenRefresh(onRefresh);
    }

    public async ValueTask SaveHarFileAsync(string path, CancellationToken cancellationToken = default)
    {
        await internalClient.SaveHarFileAsync(path, cancellationToken);
    }
}
