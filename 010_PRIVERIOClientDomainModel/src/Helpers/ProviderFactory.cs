using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Authentication.Implementations;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using PRIVERIO.Generated.Config;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Link;

namespace PRIVERIO.Client.DomainModel.Helpers;

/// <summary>
/// Builds an IProvider whose authentication stack is either the legacy one or the WAM/embedded one,
/// chosen by FeatureAuthFlowImplementations.
/// </summary>
public class ProviderFactory : IProviderFactory
{
    private readonly IPriverioLink _priverioLink;
    private readonly IGrpcRouter _grpcRouter;
    private readonly ILog _log;
    private readonly IConfig _config;
    private readonly IApplicationPaths _applicationPaths;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IBifrostApiService _bifrostApiService;
    private readonly ITelemetryService _telemetryService;
    private readonly IProxyWrapper? _proxyWrapper;

    /// <summary>
    /// Creates a new provider 
    /// </summary>
    /// <param name="priverioLink"></param>
    /// <param name="grpcRouter"></param>
    /// <param name="log"></param>
    /// <param name="config"></param>
    /// <param name="applicationPaths"></param>
    /// <param name="registryKeyHelper"></param>
    /// <param name="bifrostApiService"></param>
    /// <param name="telemetryService"></param>
    public ProviderFactory(IPriverioLink priverioLink, IGrpcRouter grpcRouter, ILog log, IConfig config, IApplicationPaths applicationPaths, 
        IRegistryKeyHelper registryKeyHelper, IBifrostApiService bifrostApiService, ITelemetryService telemetryService, IProxyWrapper proxyWrapper)
    {
        _priverioLink = priverioLink;
        _grpcRouter = grpcRouter;
        _log = log;
        _config = config;
        _applicationPaths = applicationPaths;
        _registryKeyHelper = registryKeyHelper;
        _bifrostApiService = bifrostApiService;
        _telemetryService = telemetryService;
        _proxyWrapper = proxyWrapper;
    }

    public IProvider CreateProvider(Guid bifrostTenancyId, ProviderPolicy policy, string browserTitle, string userName, IServiceProvider serviceProvider)
    {
        // Create constants used in AuthenticationHelpers.
        // Important: Should be consisted over all PRIVERIO system (or at least all Provider accessing the given tenant-ID) as we will access the same cached (encrypted) data.
        var cConstants = new AuthConstants
        {
            AssemblyName = "Cloud Drive Mapper",
            MinWebViewVersion = Constants.MinWebViewVersion,
            AuthCachePath = _applicationPaths.AuthCachePath,
        };

        if (!_config.FeatureAuthFlowImplementations)
        {
            _log.WriteDebug("Using legacy authentication flow");

            // The name comes from the auth cache path, so every provider using the same cache, in
            // any session, shares one mutex.
            var mutexAuthRace = new Mutex(false /*deterministic ownership of the mutex is not needed*/, GetProviderAuthCacheHashString(cConstants.AuthCachePath));

            var authSettings = new AuthPolicySettings(
                policy.ProviderSettings?.Data?.DisableAutoAzureAD,
                policy.ADAttribute,
                policy.ProviderSettings?.Data?.DisableIWA,
                policy.DomainOverride,
                policy.ProviderSettings?.Data?.AzureAppId);

            var legacyLog = new LogWithContext(_log, new LogContext { Category = "AuthLegacy" });

            var discovery = new DiscoveryService(authSettings, legacyLog, _registryKeyHelper,
                new AADUserInformation(legacyLog, new AADDomainInformation(legacyLog)));

            var auth = new AuthenticationService(authSettings, discovery, legacyLog,
                new MsalAuth(legacyLog, cConstants, browserTitle, _proxyWrapper), cConstants, _registryKeyHelper, _proxyWrapper);

            // A known username is handed to discovery; when it is empty, discovery runs without
            // one.
            if (!string.IsNullOrEmpty(userName))
            {
                discovery.SetUsername(userName, true);
            }

            return new Provider(bifrostTenancyId, _config, policy, auth, _priverioLink, _grpcRouter, _log, _bifrostApiService, _telemetryService, _registryKeyHelper);
        }
        else
        {
            _log.WriteDebug("Using WAM/Embedded authentication flow");

            var authLog = new LogWithContext(_log, new LogContext { Category = "Auth" });

            // An all-zero app id is substituted when the policy gives none.
            var appGuid = policy?.ProviderSettings?.Data?.AzureAppId ?? Guid.Parse("00000000-0000-0000-0000-000000000000");

            var aadUserInformation = new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.AADUserInformation(authLog, new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.AADDomainInformation(authLog));

            // Unlike the legacy branch, policy is dereferenced here without a null check, even
            // though the line above allows policy to be null.
            var authSettings = new AuthPolicySettings(
                policy.ProviderSettings?.Data?.DisableAutoAzureAD,
                policy.ADAttribute,
                policy.ProviderSettings?.Data?.DisableIWA,
                policy.DomainOverride,
                appGuid);

            var discovery = new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.DiscoveryService(authSettings, authLog, _registryKeyHelper, aadUserInformation);

            // Discovery runs before the MSAL services are built, so they start from the discovered
            // user.
            discovery.DiscoverUser();

            var msalApp = new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.MsalApplicationService(appGuid, cConstants, authLog, _proxyWrapper, browserTitle);

            var auth = new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.MsalAuth(authLog, discovery, browserTitle, _config.DisabledAuthFlows);

            var authService =
                new WELTERIA.PRIVERIO.Authentication.Implementations.WAM.AuthenticationService(authSettings, discovery, authLog, auth, msalApp,
                    _registryKeyHelper, _proxyWrapper, _config.DisabledAuthFlows);

            return new Provider(bifrostTenancyId, _config, policy, authService, _priverioLink, _grpcRouter, _log,
                _bifrostApiService, _telemetryService, _registryKeyHelper);
        }
    }

    /// <summary>
    /// Mutex must be named. Global - so the Mutex will have access outside of current session.
    /// Has to be "\\\\" for Mutexes.
    /// </summary>
    /// <remarks>
    /// We can throw hash here in case an account-id is not considered as credentials (= not dangerous to be thrown to Event log). Moreover, we should not change them in the future if we wanna keep compatibility
    /// over logging with v2.
    /// </remarks>
    private static string GetProviderAuthCacheHashString(string applicationPath)
    {
        var hash = HashGenerationHelper.CreateHash(applicationPath);
        return "Global\\PRIVERIO.AuthCache." + hash;
    }
}
