using System.CodeDom.Compiler;
using Renrolor.Huginn.Client.Batching;

namespace Renrolor.Huginn.Client;

/// <summary>
/// Client for the Huginn service.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface IHuginnClient
{
    Renrolor.Huginn.Client.Tenancies.ITenanciesNode Tenancies { get; }

    /// <summary>
    /// Starts a batch: requests added to it are sent together by its ExecuteAsync.
    /// </summary>
    BatchRequestBinder BatchRequest();

    void SetSessionId(Guid sessionId);

    void InitializeGcrConfiguration(Guid tenancyId, string gcrRelativeTempFolder);

    Task RefreshAuthTokenAsync();

    void SetMsalToken(string token);

    void SetTenancyId(Guid tenancyId);

    void SetMsalCredentials(string token, string priverioLicence);

    void OnMsalTokenRefresh(Func<Task<string>> onRefresh);

    ValueTask SaveHarFileAsync(string path, CancellationToken cancellationToken = default);
}
