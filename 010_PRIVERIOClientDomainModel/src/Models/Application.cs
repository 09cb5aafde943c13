/*
 * Runs the client application lifecycle. The constructor builds a Core and a ProviderFactory on
 * that core's link and gRPC router, creates the state trackers, and subscribes to connectivity,
 * gRPC router, core-state and operational-status events. Before the first load completes, a change
 * to a connected network state runs DoInitialStartup. That method loads the startup policy, builds
 * and authenticates a User, validates the licence, then starts the operational status service. A
 * Normal operational level then runs Start, and the User's session-prepared handler starts the
 * core; Suspend ends sessions and clears providers, which a later Normal recreates.
 * CompletedInitialLoad, User, _username and the "loadUserError" error-map entry are the state
 * these paths share.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using PRIVERIO.Generated.Config;
using PRIVERIO.Link;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Lanlalor.Priverio.Ui;
using Welteria.ProxyDiscovery;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Win32;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class Application : IApplication
    {
        /// <summary>
        /// Reads the stored licence key. Assigning a value calls ResetLicenceKey without awaiting
        /// it, so the store-and-reload for a changed key continues after the setter has returned.
        /// </summary>
        public string LicenceText
        {
            get => _licenceService.GetLicenceKey();
            set => ResetLicenceKey(value);
        }

        /// <summary>
        /// This tracker and the other five below get their starting states in the constructor:
        /// Validating, Active, Inactive, SignedOut, Startup and NotReady.
        /// </summary>
        public LegacyStateTracker<LicenceState> LicenceStateTracker { get; private set; }

        public LegacyStateTracker<PausedState> PausedStateTracker { get; private set; }

        public LegacyStateTracker<SyncingState> SyncingStateTracker { get; private set; }

        public LegacyStateTracker<UserSignedInState> UserSignedInTracker { get; private set; }

        public LegacyStateTracker<ConnectionState> NetworkConnectionStateTracker { get; private set; }

        public LegacyStateTracker<DatabaseState> DatabaseStateTracker { get; private set; }

        /// <summary>
        /// Owned by the core; the constructor registers OnCoreStateChanged as its state-changed
        /// delegate.
        /// </summary>
        public LegacyStateTracker<CoreState> CoreStateTracker => _core.CoreStateTracker;

        public IErrorMap ErrorMap => _errorMap;

        public bool DevelopmentMode => _core.DevelopmentMode;
        /// <summary>
        /// Null until LoadUser reaches a Success startup policy, and reset to null by UnloadUser
        /// and by failed loads in DoInitialStartup and ReloadUser.
        /// </summary>
        public IUser User { get; set; }
        public ICore Core => _core;
        public IConfig Config => _config;
        /// <summary>
        /// Set to true here in the constructor and again before each connectivity-driven initial
        /// startup; nothing in this class sets it back to false.
        /// </summary>
        public bool IsLoading { get; set; }

        private readonly IConfig _config;
        private readonly ILog _log;
        private readonly IApplicationPaths _applicationPaths;
        private readonly IBifrostApiService _bifrostApiService;
        private readonly ILicenceService _licenceService;
        private readonly IPolicyService _policyService;
        private IConnectivityHelper _connectivityHelper;
        private ICore _core;
        private readonly ProviderFactory _providerFactory;
        private ErrorMap _errorMap;
        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly IServiceProvider _serviceProvider;
        private readonly IProxyWrapper _proxyWrapper;
        private readonly PriverioVersionOptions _priverioVersionOptions;
        private readonly IOperationStatusService _operationStatusService;
        private readonly IConfigGeneratorService _configGeneratorService;
        private readonly ITelemetryService _telemetryService;
        private readonly IProviderTelemetry _providerTelemetry;
        /// <summary>
        /// Set only through SetUsername; it is passed to CreateProviders both on load and on resume
        /// from Suspend.
        /// </summary>
        private string _username;

        /// <summary>
        /// Becomes true only after the first Normal operational level has run Start. It gates
        /// session start on core Ready, the teardown on Suspend, the resume branch of Normal, and
        /// the connectivity-triggered initial startup.
        /// </summary>
        private bool CompletedInitialLoad;
        /// <summary>
        /// Passed to Core at construction and cancelled when a gRPC status reports
        /// ShutdownCompleted, so both objects observe the same shutdown signal.
        /// </summary>
        private CancellationTokenSource _isShutdownCompletedToken;

        /// <summary>
        /// Re-raised from the current User's EndpointAdded, with the User's sender and arguments
        /// passed through unchanged.
        /// </summary>
        public event EventHandler<EndpointAddedEventArgs> EndpointAdded;

        /// <summary>
        /// Several dependencies are resolved from the service provider rather than taken as
        /// parameters; GetRequiredService throws if any of them is not registered.
        /// </summary>
        public Application(
            IConfig config,
            ILog log,
            IApplicationPaths applicationPaths,
            IPriverioLink link,
            IUiHostLink uiHostLink,
            ISpawnCoreService spawnCoreService,
            IBifrostApiService bifrostApiService,
            IPolicyService policyService,
            IConnectivityHelper connectivityHelper,
            ILicenceService licenceService,
            IServiceProvider serviceProvider,
            ProxyWrapper proxyWrapper)
        {
            _serviceProvider = serviceProvider;

            _registryKeyHelper = _serviceProvider.GetRequiredService<IRegistryKeyHelper>();
            _priverioVersionOptions = _serviceProvider.GetRequiredService<IOptions<PriverioVersionOptions>>().Value;
            _operationStatusService = _serviceProvider.GetRequiredService<IOperationStatusService>();
            _configGeneratorService = _serviceProvider.GetRequiredService<IConfigGeneratorService>();
            _isShutdownCompletedToken = new CancellationTokenSource();

            IsLoading = true;
            _proxyWrapper = proxyWrapper;
            _config = config;
            _log = new LogWithContext(log, new LogContext { Category = "MainThread" });
            _applicationPaths = applicationPaths;

            // The core must exist before the ProviderFactory below, which takes the core's
            // PriverioLink and GrpcRouter.
            _core = new Core(link, uiHostLink, spawnCoreService, _log, _isShutdownCompletedToken);
            
            _providerFactory = new ProviderFactory(_core.PriverioLink, _core.GrpcRouter, _log, _config, _applicationPaths, _registryKeyHelper, bifrostApiService, serviceProvider.GetRequiredService<ITelemetryService>(), _proxyWrapper);

            _bifrostApiService = bifrostApiService;
            _policyService = policyService;
            _licenceService = licenceService;
            _connectivityHelper = connectivityHelper;

            _telemetryService = _serviceProvider.GetRequiredService<ITelemetryService>();
            _providerTelemetry = _serviceProvider.GetRequiredService<IProviderTelemetry>();

            _username = null;
            _errorMap = new ErrorMap();

            // The trackers are created before the event subscriptions below, because every handler
            // reads or writes at least one of them.
            LicenceStateTracker = new LegacyStateTracker<LicenceState>(LicenceState.Validating);
            PausedStateTracker = new LegacyStateTracker<PausedState>(PausedState.Active);
            SyncingStateTracker = new LegacyStateTracker<SyncingState>(SyncingState.Inactive);
            UserSignedInTracker = new LegacyStateTracker<UserSignedInState>(UserSignedInState.SignedOut);
            NetworkConnectionStateTracker = new LegacyStateTracker<ConnectionState>(ConnectionState.Startup);
            DatabaseStateTracker = new LegacyStateTracker<DatabaseState>(DatabaseState.NotReady);

            _connectivityHelper.OnConnectivityChange += HandleNetworkConnectivityChanged;
            _core.GrpcRouter.ErrorReported += HandleGrpcError;
            _core.GrpcRouter.ErrorResolutionReported += HandleGrpcErrorResolution;
            _core.GrpcRouter.StatusReported += HandleGrpcStatus;
            _core.GrpcRouter.HttpTelemetryEventReported += HandleHttpTelemetryEvent;
            _core.CoreStateTracker.SetStateChangedDelegate(OnCoreStateChanged);

            _operationStatusService.OperationLevelNormal += OnOperationalStatusServiceOperationLevelNormal;
            _operationStatusService.OperationLevelSuspend += OnOperationalStatusServiceOperationLevelSuspend;
        }

        /// <summary>
        /// Requires User to be set and UserExternalId to be a GUID string, since new Guid throws a
        /// FormatException otherwise. A failed registry write is only logged. On the first load,
        /// the OnSessionPrepared handler attached in DoOperationalLevelNormalAsync is what starts
        /// the core.
        /// </summary>
        public async Task Start()
        {
            _log.WriteDebug($"Logged in user UserId for core start and init application scoped paths: {User.UserExternalId}", null, nameof(Start));
            _applicationPaths.InitUserScopedPaths(new Guid(User.UserExternalId));

            if (!_applicationPaths.WriteSessionDirectoryPathsToRegistry())
            {
                _log.WriteWarning("Unable to write session directory paths to registry");
            }

            WireUpAuthDataCachePath();
            await User.PrepareUserSession();
        }

        /// <summary>
        /// Applies only when the "ODSyncRemoverEnabled" registry integer equals 1. It sets the
        /// cache path on the providers the User holds at that moment, so it has to run after
        /// CreateProviders.
        /// </summary>
        private void WireUpAuthDataCachePath()
        {
            // attempt to wire up authentication data path if the feature is enabled in the registry
            if (_registryKeyHelper.GetIntegerValue("ODSyncRemoverEnabled", KeyLevel.User, RegistryHive.LocalMachine) == 1)
            {
                foreach (var provider in User.Providers)
                {
                    provider.AuthService.SetAuthDataCachePath(_applicationPaths.AccessibleAuthData);
                }
            }
        }

        /// <summary>
        /// Brings up the UI-host gRPC endpoint on a unix socket before starting the core. The
        /// socket is the file priverio.wpf.grpc in a grpc folder under UserDataDirectoryPath,
        /// addressed with a "unix:" prefix.
        /// </summary>
        private async Task StartCore()
        {
            var unixSocketPath = System.IO.Path.Join(_applicationPaths.UserDataDirectoryPath, "grpc", "priverio.wpf.grpc");
            await _core.StartUiHostGrpc($"unix:{unixSocketPath}");
            await _core.StartCore();
        }

        /// <summary>
        /// Teardown runs in this order: end user sessions, stop core, clean up config, delete the
        /// Bifrost session, stop telemetry, clear the registry paths, flush the log. User sessions
        /// are ended only when the core has left Initialising, and the log is flushed last so the
        /// earlier messages are written.
        /// </summary>
        public async Task Stop()
        {
            _log.WriteDebug("Application stop requested.");

            if (_core.CoreStateTracker.State != CoreState.Initialising)
            {
                _log.WriteDebug("Core is not stopped yet, user session will be stopped.");

                if (User != null)
                {
                    await User.EndUserSessions();
                }
            }

            _log.WriteDebug("Stopping core.");
            await _core.StopCore();

            _log.WriteDebug("Remove the temporary config file generated at startup.");
            _configGeneratorService.CleanupConfig();

            // The Bifrost session is deleted only when a startup policy was loaded, since the call
            // needs that policy's tenancy id.
            if (_policyService.StartupPolicy != null)
            {
                _log.WriteDebug("Delete the current session on Bifrost.");
                await _bifrostApiService.DeleteCurrentSession(_policyService.GetTenancyId());
            }

            if (_telemetryService != null)
            {
                _log.WriteDebug("Stop the telemetry service.");
                await _telemetryService.StopAsync();
            }

            _applicationPaths.ClearSessionDirectoryPathsFromRegistry();

            _log.WriteInfo("Shutting down UI");
            _log.Flush();
        }

        /// <summary>
        /// Acts only on Ready. A failed database migration raises an error but does not stop the
        /// rest of the handler. The user session is started only once the initial load has
        /// completed and a User exists, and connectivity is then re-checked.
        /// </summary>
        private async Task OnCoreStateChanged(object sender, CoreState e)
        {
            if (e == CoreState.Ready)
            {
                if (_core.DatabaseMigration == DatabaseMigrationType.Failed)
                {
                    _errorMap.RaiseError("migration", InternalErrorType.Database_RequiredHardMigration, "");
                }

                await DatabaseStateTracker.SetState(DatabaseState.Ready);

                if (CompletedInitialLoad && User != null)
                {
                    await User.StartUserSession();
                }

                _connectivityHelper.CheckCurrentConnectivity();
            }
        }

        /// <summary>
        /// This handler and the one below only adapt the operational-status events to the async
        /// methods that do the work.
        /// </summary>
        private async void OnOperationalStatusServiceOperationLevelSuspend(object sender, EventArgs e)
        {
            await DoOperationalLevelSuspendAsync();
        }

        private async void OnOperationalStatusServiceOperationLevelNormal(object sender, EventArgs e)
        {
            await DoOperationalLevelNormalAsync();
        }

        /// <summary>
        /// Does nothing in headless-startup mode. When LoadUser fails, User is cleared, but the
        /// signed-in tracker goes back to SignedOut only when FeatureAuthFlowImplementations is
        /// off. Exceptions, including ones LoadUser lets through, are logged and swallowed, so the
        /// trackers keep whatever states they had reached.
        /// </summary>
        private async Task DoInitialStartup()
        {
            if (_config.FeatureEnableHeadlessStartup)
            {
                return;
            }

            try
            {
                UserSignedInTracker.State = UserSignedInState.SigningIn;
                LicenceStateTracker.State = LicenceState.Validating;

                if (!await LoadUser())
                {
                    User = null;

                    if (!_config.FeatureAuthFlowImplementations)
                    {
                        UserSignedInTracker.State = UserSignedInState.SignedOut;
                    }

                    return;
                }
            }
            catch (Exception e)
            {
                _log.WriteError($"Exception setting up Core: {e}");
            }
        }

        /// <summary>
        /// With a User present, the tracker is marked Suspended even before the initial load.
        /// Telemetry, sessions and providers are torn down only after the initial load has
        /// completed.
        /// </summary>
        private async Task DoOperationalLevelSuspendAsync()
        {
            if (User == null)
            {
                return;
            }

            UserSignedInTracker.State = UserSignedInState.Suspended;
            _log.WriteInfo("Starting operational level : Suspend");

            if (!CompletedInitialLoad)
            {
                return;
            }

            await _telemetryService.StopAsync();
            await User.EndUserSessions();
            User.ClearProviders();
        }

        /// <summary>
        /// On the first Normal, this method hooks the core start to session preparation, marks the
        /// user SignedIn, runs Start, and then sets CompletedInitialLoad. On later Normals, it
        /// rebuilds the providers that Suspend cleared, rewires the auth cache path after them,
        /// prepares the session again and restarts telemetry.
        /// </summary>
        private async Task DoOperationalLevelNormalAsync()
        {
            if (User == null)
            {
                return;
            }

            if (!CompletedInitialLoad)
            {
                _log.WriteInfo("Starting operational level : Normal, start core");
                // The cleanup policy is appended to the config before StartCore runs inside this
                // handler.
                User.OnSessionPrepared += async (s, e) =>
                {
                    await _configGeneratorService.AppendCleanupPolicyToConfigAsync();
                    await StartCore();
                };
                UserSignedInTracker.State = UserSignedInState.SignedIn;
                await Start();

                CompletedInitialLoad = true;
            }
            else
            {
                _log.WriteInfo("Starting operational level : Normal, resume from suspended");

                User.CreateProviders(_username);
                WireUpAuthDataCachePath();
                UserSignedInTracker.State = UserSignedInState.SignedIn;
                await User.PrepareUserSession();
                await _telemetryService.StartAsync();
            }
        }

        /// <summary>
        /// Works in two stages: the startup-policy status, then licence validation by the new User,
        /// and it returns true only when both stages give Success. Each failure sets
        /// LicenceStateTracker, and most failures also raise the shared "loadUserError" key.
        /// Exceptions other than InteractiveAuthenticationFailed propagate to the caller.
        /// </summary>
        private async Task<bool> LoadUser()
        {
            _log.WriteDebug("Getting startup policy");
            var startupPolicyResponse = await GetStartupPolicy(_priverioVersionOptions.PriverioVersion);

            switch (startupPolicyResponse)
            {
                // MissingLicense also covers an empty or null stored key, which GetStartupPolicy
                // reports without contacting the policy service.
                case BifrostStatus.MissingLicense:
                case BifrostStatus.NotFound:
                    LicenceStateTracker.State = LicenceState.Unknown;
                    return false;
                case BifrostStatus.InternalServerError:
                    _errorMap.RaiseError("loadUserError", InternalErrorType.Licence);
                    LicenceStateTracker.State = LicenceState.Unknown;
                    return false;
                case BifrostStatus.LicenceIssue:
                    _errorMap.RaiseError("loadUserError", InternalErrorType.InvalidLicence);
                    LicenceStateTracker.State = LicenceState.Invalid;
                    return false;
                case BifrostStatus.EventNotFound:
                    _errorMap.RaiseError("loadUserError", InternalErrorType.EventNotFound);
                    LicenceStateTracker.State = LicenceState.Invalid;
                    return false;
                case BifrostStatus.BadRequest:
                    _errorMap.RaiseError("loadUserError", InternalErrorType.Application_NoResponseFromLicenceServer);
                    _log.WriteError("Bifrost policy status request returned BadRequest!");
                    LicenceStateTracker.State = LicenceState.Invalid;
                    return false;
                case BifrostStatus.Success:
                    // User is assigned before authentication and validation, so after a later
                    // failure it stays set until the caller clears it, as DoInitialStartup and
                    // ReloadUser do.
                    var user = new User(_providerFactory, _policyService, _core.PriverioLink, _log, _registryKeyHelper, _config, _licenceService, _proxyWrapper, _policyService.BrowserTitle, _serviceProvider);
                    User = user;

                    // When a session starts, the telemetry client is configured from the session's
                    // policy, ids and tokens, and then started.
                    user.OnSessionStarted += (s, e) =>
                    {
                        _telemetryService.SetupTelemetryClient(
                            e.StartupPolicy,
                            e.MappingGroup,
                            e.AuthenticationIdToken,
                            e.UserMachineDiscriminator,
                            e.PriverioSessionId);

                        _telemetryService.StartAsync();
                    };

                    user.EndpointAdded += (o, e) =>
                    {
                        EndpointAdded?.Invoke(o, e);
                    };

                    // Providers are created first so that WireUpAuthDataCachePath finds them.
                    User.CreateProviders(_username);
                    WireUpAuthDataCachePath();

                    try
                    {
                        await user.AuthenticateBifrostAsync();
                    }
                    catch (InteractiveAuthenticationFailed)
                    {
                        LicenceStateTracker.State = LicenceState.Invalid;
                        return false;
                    }

                    var bifrostStatus = await User.ValidateLicenseAsync(_licenceService, _priverioVersionOptions.PriverioVersion);

                    // Only Success falls through to the completion steps below; every other status
                    // sets the licence state and returns false. For example, LicenceExpired also
                    // forces SignedOut, and LicenceUserCountExceeded maps to ClientLimitReached.
                    switch (bifrostStatus)
                    {
                        case BifrostStatus.Success:
                            _errorMap.RemoveError("loadUserError");
                            break;
                        case BifrostStatus.MissingLicense:
                            LicenceStateTracker.State = LicenceState.Unknown;
                            return false;
                        case BifrostStatus.LicenceUserCountExceeded:
                            LicenceStateTracker.State = LicenceState.ClientLimitReached;
                            return false;
                        case BifrostStatus.InternalServerError:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.Licence);
                            LicenceStateTracker.State = LicenceState.Unknown;
                            return false;
                        case BifrostStatus.LicenceExpired:
                            LicenceStateTracker.State = LicenceState.Expired;
                            UserSignedInTracker.State = UserSignedInState.SignedOut;
                            return false;
                        case BifrostStatus.EventEnded:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.EventEnded);
                            LicenceStateTracker.State = LicenceState.Invalid;
                            return false;
                        case BifrostStatus.EventNotFound:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.EventNotFound);
                            LicenceStateTracker.State = LicenceState.Invalid;
                            return false;
                        case BifrostStatus.LicenceIssue:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.InvalidLicence);
                            LicenceStateTracker.State = LicenceState.Invalid;
                            return false;
                        case BifrostStatus.BadRequest:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.Application_NoResponseFromLicenceServer);
                            _log.WriteError("Bifrost licence validation request returned BadRequest!");
                            LicenceStateTracker.State = LicenceState.Invalid;
                            return false;
                        // WrongTenancy and Forbidden both report the EventEnded error type but
                        // leave the licence state Unknown rather than Invalid.
                        case BifrostStatus.WrongTenancy:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.EventEnded);
                            _log.WriteError($"The user is logged in to a remote system that is not bound to the license key (WrongTenancyException)");
                            LicenceStateTracker.State = LicenceState.Unknown;
                            return false;
                        case BifrostStatus.Forbidden:
                            _errorMap.RaiseError("loadUserError", InternalErrorType.EventEnded);
                            _log.WriteError("The user is logged in to a remote system that is not bound to the license key (Forbidden)");
                            LicenceStateTracker.State = LicenceState.Unknown;
                            return false;
                        default:
                            // The unexpected status text is attached as the error detail so it can
                            // be seen alongside the error.
                            _errorMap.RaiseError("loadUserError", InternalErrorType.Application_NoResponseFromLicenceServer, $"{bifrostStatus}");
                            _log.WriteError($"Unexpected Bifrost status was returned from licence validation: {bifrostStatus}");
                            LicenceStateTracker.State = LicenceState.Invalid;
                            return false;
                    }

                    // After a valid licence, the external id is recorded and the user is marked
                    // Validated and SignedIn. The operational status service is then started with
                    // the tenancy id and the first provider's ApplicationId, or Guid.Empty when
                    // there are no providers. Its Normal and Suspend events, subscribed in the
                    // constructor, drive the next steps.
                    _bifrostApiService.SetExternalId(_priverioVersionOptions.PriverioVersion, _licenceService.GetLicenceKey(), User.UserExternalId);
                    LicenceStateTracker.State = LicenceState.Validated;
                    UserSignedInTracker.State = UserSignedInState.SignedIn;
                    await _operationStatusService.StartAsync(_policyService.GetTenancyId(), _policyService.Providers.FirstOrDefault()?.ApplicationId ?? Guid.Empty);
                    return true;
                default:
                    _errorMap.RaiseError("loadUserError", InternalErrorType.Application_NoResponseFromLicenceServer, $"{startupPolicyResponse}");
                    _log.WriteError($"Unexpected Bifrost status was returned from getting startup policy: {startupPolicyResponse}");
                    LicenceStateTracker.State = LicenceState.Invalid;
                    return false;
            }
        }

        /// <summary>
        /// Does nothing when no User is loaded. CompletedInitialLoad is left unchanged, so a later
        /// Normal takes the resume branch.
        /// </summary>
        public async Task UnloadUser()
        {
            if (User != null)
            {
                await _telemetryService.StopAsync();
                await User.EndUserSessions();
                UserSignedInTracker.State = UserSignedInState.SignedOut;
                User = null;
            }
        }

        /// <summary>
        /// Compares against the currently stored key, so assigning the same value neither stores it
        /// nor reloads the user.
        /// </summary>
        private async Task ResetLicenceKey(string licence)
        {
            if (licence != LicenceText)
            {
                _licenceService.StoreLicenceKey(licence);
                await ReloadUser();
            }
        }

        /// <summary>
        /// Writes a tracker only when the reported flag differs from its current state. For
        /// example, with the tracker Active and IsPaused true it becomes Paused, while a repeated
        /// IsPaused true causes no write.
        /// </summary>
        private void HandleGrpcStatus(object sender, GrpcStatus e)
        {
            var eventPaused = PausedStateTracker.State == PausedState.Paused;
            var eventSyncing = SyncingStateTracker.State == SyncingState.Syncing;

            if (e.IsPaused != eventPaused)
            {
                PausedStateTracker.State = e.IsPaused ? PausedState.Paused : PausedState.Active;
            }

            if (e.IsSyncing != eventSyncing)
            {
                SyncingStateTracker.State = e.IsSyncing ? SyncingState.Syncing : SyncingState.Inactive;
            }

            if (e.ShutdownCompleted)
            {
                _isShutdownCompletedToken.Cancel();
            }
        }

        /// <summary>
        /// Removes the entry only when it exists and carries an ExternalError value; other entries
        /// under the same id stay in place.
        /// </summary>
        private void HandleGrpcErrorResolution(object sender, string e)
        {
            if (_errorMap.TryGetError(e, out var error) && error.ExternalError.HasValue)
            {
                _errorMap.RemoveError(e);
            }
        }

        /// <summary>
        /// Only Global, Database and Unspecified origins are recorded at application level; errors
        /// from any other origin are ignored here.
        /// </summary>
        private void HandleGrpcError(object sender, GrpcError e)
        {
            if (e.OriginType == OriginType.Global || e.OriginType == OriginType.Database || e.OriginType == OriginType.Unspecified)
            {
                _errorMap.RaiseError(e.ErrorId, e);
                _log.WriteDebug($"Grpc Error is raised on application: {e.ErrorId}");
            }
        }

        /// <summary>
        /// Before the initial load, a disconnect only marks the tracker Disconnected and returns
        /// without informing the core. Otherwise it acts only when ConnectionState changes. For
        /// example, from Startup to a connected state before the load: the tracker updates, the
        /// core is told NetworkAvailable=true, and DoInitialStartup runs. A repeated event with the
        /// same state does nothing, so the initial startup is not re-entered.
        /// </summary>
        private async void HandleNetworkConnectivityChanged(object sender, ConnectivityChangeEventArgs e)
        {
            _log.WriteDebug($"Network connectivity changed: {e.IsConnected}");

            if (!e.IsConnected && !CompletedInitialLoad)
            {
                _log.WriteDebug("Network is not connected and initial load is not completed");
                NetworkConnectionStateTracker.State = ConnectionState.Disconnected;
                return;
            }

            if (NetworkConnectionStateTracker.State != e.ConnectionState)
            {
                NetworkConnectionStateTracker.State = e.ConnectionState;
                _log.WriteTrace($"Network connection state changed to: {e.ConnectionState} and informing core of the change");
                await _core.PriverioLink.OnSystemState(new SystemState
                {
                    NetworkAvailable = e.IsConnected
                });

                if (e.IsConnected && !CompletedInitialLoad)
                {
                    IsLoading = true;
                    await UserSignedInTracker.SetState(UserSignedInState.SignedOut);
                    _log.WriteDebug("Network is connected and initial load is not completed, attempting do initial startup");
                    await DoInitialStartup();
                }
            }
        }

        /// <summary>
        /// Forwards the event unchanged to the provider telemetry service.
        /// </summary>
        private void HandleHttpTelemetryEvent(object sender, GrpcHttpTelemetryEvent grpcHttpTelemetryEvent)
        {
            _providerTelemetry.SendProviderTelemetry(grpcHttpTelemetryEvent);
        }

        /// <summary>
        /// A null or empty stored key returns MissingLicense immediately; any other key is passed
        /// to the policy service with the given version.
        /// </summary>
        private async Task<BifrostStatus> GetStartupPolicy(string priverioVersion)
        {
            _log.WriteDebug("Getting Licence Key from registry");
            var licenceKey = _licenceService.GetLicenceKey();

            if (string.IsNullOrEmpty(licenceKey))
            {
                return BifrostStatus.MissingLicense;
            }

            return await _policyService.LoadStartupPolicy(licenceKey, priverioVersion);
        }

        /// <summary>
        /// Only stores the name; it takes effect at the next CreateProviders call, on load or on
        /// resume.
        /// </summary>
        public void SetUsername(string username)
        {
            _username = username;
        }

        /// <summary>
        /// Unlike DoInitialStartup, a failed load here always ends in SignedOut, whatever the
        /// auth-flow feature setting. The stale "loadUserError" is cleared before the attempt.
        /// </summary>
        public async Task ReloadUser()
        {
            _errorMap.RemoveError("loadUserError");
            await UnloadUser();
            LicenceStateTracker.State = LicenceState.Validating;
            UserSignedInTracker.State = UserSignedInState.SigningIn;

            if (!await LoadUser())
            {
                User = null;
                UserSignedInTracker.State = UserSignedInState.SignedOut;
            }
        }

        /// <summary>
        /// PausedStateTracker is not changed here; it follows the IsPaused flag in later gRPC
        /// status reports.
        /// </summary>
        public async Task Pause(uint durationInSeconds)
        {
            await _core.PriverioLink.OnPause(new PauseRequest { DurationSeconds = durationInSeconds });
        }

        /// <summary>
        /// As with Pause, the paused tracker changes only when a later gRPC status reports the new
        /// state.
        /// </summary>
        public async Task Resume()
        {
            await _core.PriverioLink.OnResume();
        }
    }
}
