/*
 * Models the user as a list of providers, one per provider policy, and drives their session
 * lifecycle. CreateProviders fills the list. PrepareUserSession resolves each provider's mapping
 * group, and StartUserSession reads those groups from the policy service to start sessions and map
 * drives. EndUserSessions unmaps and ends them. The first provider handles authentication and
 * licence validation, and a successful validation sets the UserExternalId that StartUserSession
 * checks. Problems go both to the log and to the shared ErrorMap.
 */
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Link;
using PRIVERIO.Client.DomainModel.Helpers;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Generated.Config;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using Lanlalor.Priverio.Ui;
using System.Security.Principal;
using Microsoft.Extensions.DependencyInjection;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Client.DomainModel.Models;

public class User : IUser
{
    private readonly string _browserTitle;
    private readonly IProviderFactory _providerFactory;
    private readonly IPolicyService _policyService;
    private readonly List<IProvider> _providers;
    /// <summary>
    /// Set to true only after PrepareUserSession finishes for every provider. EndUserSessions does
    /// nothing while it is false and clears it afterwards.
    /// </summary>
    private bool _isSessionStared;
    public IReadOnlyList<IProvider> Providers => _providers;
    private readonly IPriverioLink _priverioLink;
    private readonly ILog _log;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    private readonly IRegistryWatchService _registryWatchService;
    private readonly IServiceProvider _serviceProvider;
    private ErrorMap _errorMap;
    public event EventHandler<EndpointAddedEventArgs>? EndpointAdded;
    public event EventHandler? OnSessionPrepared;
    public event EventHandler<UserSessionStartedEventArgs>? OnSessionStarted;
    public IErrorMap ErrorMap => _errorMap;

    /// <summary>
    /// Evaluated on every read from the current process's Windows identity. It is true when that
    /// identity is in the built-in Administrators role.
    /// </summary>
    private bool IsAdministrator
    {
        get
        {
            var identity = WindowsIdentity.GetCurrent();
            var pricipal = new WindowsPrincipal(identity);
            return pricipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }



    public string? UserExternalId { get; private set; }
    
    /// <summary>
    /// Tags the log with a User category. It resolves IRegistryWatchService here with
    /// GetRequiredService, so a missing registration throws at construction rather than later.
    /// </summary>
    public User(IProviderFactory providerFactory,IPolicyService policyService, IPriverioLink priverioLink, ILog log, IRegistryKeyHelper registryKeyHelper, IConfig config, ILicenceService licenceService, Welteria.ProxyDiscovery.IProxyWrapper proxyWrapper, string browserTitle, IServiceProvider serviceProvider )
    {
        _serviceProvider = serviceProvider;
        _providerFactory = providerFactory;
        _policyService = policyService;
        _providers = new List<IProvider>();
        _errorMap = new ErrorMap();
        _log = new LogWithContext(log, new LogContext { Category = nameof(User) });
        _priverioLink = priverioLink;
        _registryKeyHelper = registryKeyHelper;
        _browserTitle = browserTitle;
        _registryWatchService = _serviceProvider.GetRequiredService<IRegistryWatchService>();
    }

    /// <summary>
    /// Creates one provider per provider policy, using the tenancy id, browser title and user name.
    /// With no policies it raises loadUserError and leaves the list as it is. A null provider is
    /// logged and skipped. Existing providers are kept, so repeated calls append to the list.
    /// </summary>
    public void CreateProviders(string userName)
    {
        if (_policyService.Providers.Count == 0)
        {
            _errorMap.RaiseError("loadUserError", InternalErrorType.Application_UnknownError);
            _log.WriteError("No ProviderPolicy found during load user!");
            return;
        }

        foreach (var providerPolicy in _policyService.Providers)
        {
            var provider = _providerFactory.CreateProvider(_policyService.GetTenancyId(), providerPolicy, _browserTitle, userName,_serviceProvider);
            if (provider == null)
            {
                _log.WriteError(
                    $"Provider with username: {userName}, browserTitle: {_browserTitle} is null");
            }
            else
            {
                // Re-raises each provider's EndpointAdded with the original sender, so subscribers
                // to the user see endpoints from all providers.
                provider.EndpointAdded += (o, e) =>
                {
                    EndpointAdded?.Invoke(o, e);
                };
                _providers.Add(provider);
            }
        }
    }
    /// <summary>
    /// Preparing the user session. It will establish or refresh connections to the backend service(s).
    /// </summary>
    public async Task PrepareUserSession()
    {
        // Cleared first so that EndUserSessions skips its work while preparation is running.
        _isSessionStared = false;
        // Administrator mode is only reported through the error map; preparation still continues.
        if (IsAdministrator)
        {
            _log.WriteInfo($"PRIVERIO has been launched in administrator mode");
            _errorMap.RaiseError("adminMode", InternalErrorType.Application_AdministratorMode, "PRIVERIO has been launched in administrator mode");
        }

        // Mapping groups are resolved for all providers concurrently. If any task faults, the
        // await throws, so OnSessionPrepared is not raised and the flag stays false.
        var loadActions = new List<Task>();
        foreach (var provider in _providers)
        {
            loadActions.Add(GetMappingGroupAsync(provider));
        }

        await Task.WhenAll(loadActions);

        OnSessionPrepared?.Invoke(this, EventArgs.Empty);
        _isSessionStared = true;
    }

    /// <summary>
    /// Resolves the group, passing the MappingGroupId stored at global registry level, then finds
    /// the MappingGroupsToMount entry whose ApplicationId matches the provider. A group with at
    /// least one drive needs no further work.
    /// </summary>
    private async Task GetMappingGroupAsync(IProvider provider)
    {
        var storedMappingGroupId = _registryKeyHelper.GetStringValue("MappingGroupId", KeyLevel.Global);
        await UserMappingHelpers.GetMappingGroupAsync(_policyService, provider, storedMappingGroupId);
        var mappingGroup = _policyService.MappingGroupsToMount.FirstOrDefault(m => m.ApplicationId == provider.ApplicationId);

        // Reached when no group matches or the group has null or zero drives. Only a default group
        // with an empty drive list and no stored id waits for the registry. For example, a
        // non-default group with zero drives raises mappingGroupNotFound instead.
        if (!(mappingGroup?.Drives?.Count > 0))
        {
            if (mappingGroup?.IsDefault == true && mappingGroup?.Drives?.Count == 0 && string.IsNullOrEmpty(storedMappingGroupId))
            {
                _log.WriteDebug($"{nameof(GetMappingGroupAsync)}, default mapping group has no mappings and no custom mapping group key available, start delayed mapping group path.");
                await GetDelayedMappingGroup(provider, storedMappingGroupId);
            }
            else
            {
                _log.WriteError($"Mapping Group was not found");
                _errorMap.RaiseError("mappingGroupNotFound", InternalErrorType.Application_MappingGroupNotFound);
            }
        }
    }

    /// <summary>
    /// Returns a task that a registry-change handler completes, so PrepareUserSession waits until a
    /// non-empty MappingGroupId value arrives.
    /// </summary>
    private Task GetDelayedMappingGroup(IProvider provider, string? storedMappingGroupId)
    {
        var taskCompletionSource = new TaskCompletionSource();
        EventHandler<RegKeyChangedEventArgs>? registryKeyChangedHandler = null;

        _registryWatchService.AddWatch("MappingGroupId", true);
        _registryWatchService.StartIfNeeded();
        // On the first non-empty value the handler detaches itself, so later changes do not reload
        // the group. If the reload throws, the exception is logged and the task still completes,
        // with the provider's mapping state left unchanged.
        registryKeyChangedHandler = async (sender, e) =>
        {
            if (e.Key == "MappingGroupId" && !string.IsNullOrEmpty(e.NewValue))
            {
                _registryWatchService.RegistryKeyChangedEventHandler -= registryKeyChangedHandler;
                try
                {
                    await UserMappingHelpers.GetMappingGroupAsync(_policyService, provider, e.NewValue);
                }
                catch (Exception ex)
                {
                    _log.WriteDebug($"{nameof(GetDelayedMappingGroup)} threw an exception, " + ex.Message);
                    taskCompletionSource.TrySetResult();
                    return;
                }
                // Only a successful reload sets the state to Normal before completing the task.
                provider.ProviderMappingStateTracker.State = ProviderMappingState.Normal;
                taskCompletionSource.TrySetResult();
            }
        };
        _registryWatchService.RegistryKeyChangedEventHandler += registryKeyChangedHandler;
        return taskCompletionSource.Task;
    }

    /// <summary>
    /// Start user session. No separate user session maintained for each provider.
    /// There is a single user session and multiple provider sessions can be connected to it.
    /// </summary>
    public async Task StartUserSession()
    {

        // The external id stored in the database ties the installation to one identity. The first
        // call stores UserExternalId; a later mismatch raises externalIdMismatch and starts no
        // provider session.
        var dbUserId = await _priverioLink.OnRetrieveData(DataStore.Database, "ExternalUserId");

        if (string.IsNullOrEmpty(dbUserId))
        {
            await _priverioLink.OnStoreData(DataStore.Database, "ExternalUserId", UserExternalId);
        }
        else if(dbUserId != UserExternalId)
        {
            _log.WriteError($"External id mismatch. DB id ({dbUserId}) != UI id ({UserExternalId})");
            _errorMap.RaiseError("externalIdMismatch", InternalErrorType.RegistrationIdentityMismatch);
            return;
        }

        // A provider without a matching group is reported and skipped. Every other provider first
        // raises OnSessionStarted, then starts its session and maps drives.
        foreach (var provider in _providers)
        {
            var mappingGroup = _policyService.MappingGroupsToMount.FirstOrDefault(m => m.ApplicationId == provider.ApplicationId);
            if (mappingGroup == null)
            {
                _log.WriteError($"Mapping Group was not found with applicationId {provider.ApplicationId}");
                _errorMap.RaiseError("mappingGroupNotFound", InternalErrorType.Application_MappingGroupNotFound);
                continue;
            }
            OnSessionStarted?.Invoke(this, new UserSessionStartedEventArgs(_policyService.StartupPolicy, mappingGroup, provider.ApplicationId, provider.GetAuthenticationIdToken(), provider.UserMachineDiscriminator, _policyService.GetSessionId().ToString()));

            // When Drives is null or empty, the session still starts and MapDrives is called with
            // an empty list.
            if (mappingGroup.Drives?.Count > 0)
            {
                await provider.StartSession(mappingGroup);
                
                await provider.MapDrives(mappingGroup.Drives, mappingGroup.HasAutoAssignedDriveLetters);
            }
            else
            {
                await provider.StartSession(mappingGroup);
                
                await provider.MapDrives(new List<CommonServices.Models.Drive>(), mappingGroup.HasAutoAssignedDriveLetters);
            }
        }
    }

    /// <summary>
    /// End user session of all providers.
    /// </summary>
    public async Task EndUserSessions()
    {
        // Runs only after a completed PrepareUserSession. Providers are unmapped and then ended
        // one after another, and the flag is cleared only when all of them finish without
        // throwing.
        if (!_isSessionStared) { return; }
        foreach (var provider in _providers)
        {
            await provider.UnmapDrives();
            await provider.EndSession();
        }
        _isSessionStared = false;
    }

    /// <summary>
    /// Authenticate the user with OAuth2 established in first provider (ASSUMED Bifröst). 
    /// </summary>
    public async Task<bool> AuthenticateBifrostAsync()
    {
        // Takes the first provider in creation order. If there is none, it raises
        // authenticateAsync and returns false.
        var provider = _providers.FirstOrDefault(); //(provider is bifrost)
        if (provider == null) {
            _errorMap.RaiseError("authenticateAsync", InternalErrorType.Application_UnknownError);
            _log.WriteError("Bifrost provider not found for authentication!");
            return false;
        }
        _log.WriteDebug($"Authenticating for the first time this session"); 
        return await provider.Authenticate();
    }

    /// <summary>
    /// Validate user license for Windows. Email will be retrieved from valid token in 
    /// first provider (ASSUMED Bifröst).
    /// </summary>
    public async Task<BifrostStatus> ValidateLicenseAsync(ILicenceService licenceService, string priverioVersion)
    {
        // Passes the provider's token getter and reauthentication method as delegates, so the
        // licence service can fetch or refresh the token itself. UserExternalId changes only when
        // the status is Success.
        var m365Provider = _providers.FirstOrDefault(); //(provider is bifrost)
        if (m365Provider == null)
        {
            _errorMap.RaiseError("validateLicenseAsync", InternalErrorType.Application_UnknownError);
            _log.WriteError("Bifrost provider not found for licence validation!");
            return BifrostStatus.UnknownError;
        }

        var status = await licenceService.ValidateLicence(
            m365Provider.GetAuthenticationIdToken,
            m365Provider.ResetAuthenticationAndReauthenticate,
            EnvironmentHelper.GetOSPlatform(),
            EnvironmentHelper.GetOSVersion(),
            priverioVersion,
            _policyService.GetTenancyId()
        );

        if(status == BifrostStatus.Success)
            UserExternalId = m365Provider.UserExternalId;
        
        return status;
    }
    
    /// <summary>
    /// Clear providers for a new user. Providers have models with state.
    /// </summary>
    public void ClearProviders()
    {
        // Empties the list but leaves the session flag as it is, so a later EndUserSessions has no
        // providers to end.
        _providers.Clear();
    }   
}
