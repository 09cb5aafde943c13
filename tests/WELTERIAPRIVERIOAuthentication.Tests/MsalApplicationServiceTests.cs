using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Implementations;
using WELTERIA.PRIVERIO.Logger;
using WamMsalApplicationService = WELTERIA.PRIVERIO.Authentication.Implementations.WAM.MsalApplicationService;

namespace WELTERIAPRIVERIOAuthentication.Tests;

/// <summary>
/// Building the MSAL client itself needs the persisted token cache (DPAPI on Windows; on Linux
/// MsalCacheHelper demands keyring settings the code does not give), so only the rule that the
/// cloud must be chosen first is checked here.
/// </summary>
public class MsalApplicationServiceTests
{
    private const string ClientId = "11111111-2222-3333-4444-555555555555";

    [Fact]
    public async Task ClientIsOnlyBuiltAfterTheCloudIsChosen()
    {
        var log = new Log();
        var proxy = new ProxyWrapper();
        using var legacy = new MsalApplicationService(ClientId, Path.GetTempPath(), log, proxy);
        var constants = new AuthConstants { AssemblyName = "Tests", AuthCachePath = Path.GetTempPath(), MinWebViewVersion = new Version(1, 0) };
        using var wam = new WamMsalApplicationService(Guid.Parse(ClientId), constants, log, proxy, "Sign in");

        await Assert.ThrowsAsync<InvalidOperationException>(() => legacy.GetMsalAppAsync());
        await Assert.ThrowsAsync<InvalidOperationException>(() => wam.GetMsalAppAsync());
        await Assert.ThrowsAsync<InvalidOperationException>(() => wam.RecreateClientAsync());
        log.Dispose();
    }
}
