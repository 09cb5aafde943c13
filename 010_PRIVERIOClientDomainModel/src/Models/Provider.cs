/*
 * Represents one cloud storage provider inside the client and connects it to the core service.
 * Session calls, drive mapping and authentication go out through `_priverioLink`, and status,
 * error and resolution messages come back through handlers registered on `_grpcRouter`. Drives are
 * mapped in one of two ways. The classic way sends a single request. The other hands drives to
 * `BackgroundMappingService`, which calls back into OnBeginMapping, OnReadyToMap, OnAwaitMapping
 * and OnCompleted, while HandleGrpcStatus records mount results in `_driveTracker` to release
 * those waits. Authentication stores its result in `_authData`, pushes it to the core while the
 * session runs, and schedules the next attempt through `AuthenticationHelper`.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Link;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.Authentication.Interfaces.WAM;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using static WELTERIA.PRIVERIO.Authentication.Models.Exceptions;
using System.IO;
using PRIVERIO.Generated.Config;
using Newtonsoft.Json;
using PRIVERIO.Client.Common.Helpers;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class Provider : IProvider
    {
        private readonly IAuthenticationService _authService;
        private readonly IPriverioLink _priverioLink;
        /// <summary>
        /// Passed with `ApplicationId` to every authentication call, and copied into each
        /// `EndpointAdded` notification.
        /// </summary>
        private readonly Guid _tenancyId;
        private readonly ILog _log;

        private readonly ProviderPolicy _providerPolicy;
        private readonly IGrpcRouter _grpcRouter;
        private readonly List<IDrive> _drives;
        private readonly List<IEndpoint> _endpoints;
        private readonly IBifrostApiService _bifrostApiService;
        private readonly ITelemetryService _telemetryService;
        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly AuthenticationHelper _authenticationHelper;
        private readonly IConfig _config;

        /// <summary>
        /// Drive ids in the order the caller supplied them to MapDrives. SortDrives reads this
        /// list, so it has to be set before any drive is added.
        /// </summary>
        private List<Guid> _drivesOrder;
        /// <summary>
        /// One entry per drive handled by background mapping. HandleGrpcStatus sets the entry's
        /// `MountedEvent` when the core reports a final mount state, and OnAwaitMapping blocks on
        /// that event.
        /// </summary>
        private List<DriveTracker> _driveTracker;

        /// <summary>
        /// Null until an authentication flow succeeds, and reset to null by ResetAuthData. The
        /// user-related properties below fall back to an empty string while it is null.
        /// </summary>
        private AuthenticationData? _authData;
        /// <summary>
        /// Holds errors keyed by drive id or gRPC error id. HandleGrpcErrorResolution removes
        /// entries again.
        /// </summary>
        private ErrorMap _errorMap;
        /// <summary>
        /// Created in the constructor with this class's four mapping callbacks, and disposed in
        /// EndSession.
        /// </summary>
        private readonly BackgroundMappingService _backgroundMappingService;

        public event EventHandler DrivesInitialised;
        public event EventHandler<EndpointAddedEventArgs> EndpointAdded;

        public IReadOnlyList<IDrive> Drives => _drives;

        public IReadOnlyList<IEndpoint> Endpoints => _endpoints;

        public LegacyStateTracker<SessionState> SessionStateTracker { get; private set; }

        public LegacyStateTracker<AuthenticationState> AuthenticationStateTracker { get; private set; }

        public LegacyStateTracker<ConnectionState> ConnectionStateTracker { get; private set; }

        public LegacyStateTracker<ProviderMappingState> ProviderMappingStateTracker { get; private set; }

        public Guid ApplicationId { get; private set; }

        public IAuthenticationService AuthService => _authService;

        public IErrorMap ErrorMap => _errorMap;

        public string UserName => _authData?.Username ?? string.Empty;

        public string UserExternalId => _authData?.GraphUserId ?? string.Empty;

        public string UserAccessToken => _authData?.GraphToken ?? string.Empty;

        public string UserMachineDiscriminator
        {
            // The getter needs a signed-in user. It throws rather than hashing an empty id, so two
            // users can never share the same discriminator through a missing id.
            get
            {
                if (_authData?.GraphUserId == null)
                    throw new Exception("Auth data is null when retrieving user machine discriminator");

                return CreateDiscriminator(_authData.GraphUserId);
            }
        }

        /// <summary>
        /// Guards the add, sort and notify steps in OnReadyToMap, which is called from the
        /// background mapping service.
        /// </summary>
        private readonly object _drivesLock = new object();

        /// <summary>
        /// Set after each successful push of authentication to the core, or by LoadAuthFromDb from
        /// the stored username.
        /// </summary>
        public string CurrentUsername { get; set; } = string.Empty;

        public Provider(
            Guid tenancyId, 
            IConfig config, 
            ProviderPolicy providerPolicy, 
            IAuthenticationService authenticationService, 
            IPriverioLink priverioLink, 
            IGrpcRouter grpcRouter,
            ILog log,
            IBifrostApiService bifrostApiService,
            ITelemetryService telemetryService,
            IRegistryKeyHelper registryKeyHelper)
        {
            // The router handlers are attached before any other state is set up, so errors and
            // statuses reported for this provider's `ApplicationId` reach HandleGrpcError,
            // HandleGrpcErrorResolution and HandleGrpcStatus.
            _grpcRouter = grpcRouter;
            _grpcRouter.SetErrorReportedDelegate(HandleGrpcError);
            _grpcRouter.ErrorResolutionReported += HandleGrpcErrorResolution;
            _grpcRouter.StatusReported += HandleGrpcStatus;

            _drives = new List<IDrive>();
            _driveTracker = new List<DriveTracker>();
            _endpoints = new List<IEndpoint>();
            _providerPolicy = providerPolicy;
            _authService = authenticationService;
            _priverioLink = priverioLink;
            _tenancyId = tenancyId;
            _config = config;

            // Every log line from this instance is tagged with the "Providers" category and the
            // application id.
            _log = new LogWithContext(log, new LogContext { Category = "Providers", Id = providerPolicy.ApplicationId.ToString() });
            _bifrostApiService = bifrostApiService;
            _telemetryService = telemetryService;
            _registryKeyHelper = registryKeyHelper;

            _errorMap = new ErrorMap();
            _authData = null;

            // The session starts as Creating. HandleGrpcStatus moves it to Running on the first
            // status naming this provider, and StartSession does the same after the core accepts
            // the session.
            SessionStateTracker = new LegacyStateTracker<SessionState>(SessionState.Creating);
            AuthenticationStateTracker = new LegacyStateTracker<AuthenticationState>(AuthenticationState.Authenticated);
            ConnectionStateTracker = new LegacyStateTracker<ConnectionState>(ConnectionState.Disconnected);
            ProviderMappingStateTracker = new LegacyStateTracker<ProviderMappingState>(ProviderMappingState.Normal);

            ApplicationId = providerPolicy.ApplicationId;
            _backgroundMappingService = new(log, OnBeginMapping, OnReadyToMap, OnAwaitMapping, OnCompleted);

            var appVersion = _registryKeyHelper.GetStringValue("Version", registryHive: RegistryHive.LocalMachine) ?? "0.0.0.0";
            _authService.Initialize(_providerPolicy?.ProviderSettings?.Data?.AzureEnvironment, appVersion);

            // The helper is given OnAuthenticationHelper_Reauthenticate as the callback for its
            // scheduled reauthentication. HandleAuthenticationFlow arms it and ResetAuthData stops
            // it.
            _authenticationHelper = new AuthenticationHelper(_log, _config, ApplicationId, OnAuthenticationHelper_Reauthenticate);
        }

        public async Task StartSession(MappingGroup mappingGroup)
        {
            // Calling this twice is harmless: once the session is Running, the second call returns
            // before anything is sent.
            if (SessionStateTracker.State == SessionState.Running)
                return;

            // Builds the start request from the provider policy. Null strings become empty
            // strings. The polling period is cast to `uint`, so the policy must hold a
            // non-negative value.
            var settings = new StartProviderSessionRequest
            {
                ApplicationId = ApplicationId.ToString(),
                ApplicationTypeName = _providerPolicy.ApplicationTypeName ?? "",
                ApplicationType = _providerPolicy.ApplicationTypeId.ToString(),
                ProviderSettings = new StartProviderSessionRequest.Types.ProviderSettings
                {
                    AzureAdTenant = _providerPolicy.ProviderSettings.Data.AzureADTenant ?? "",
                    AzureEnvironment = _providerPolicy.ProviderSettings.Data.AzureEnvironment ?? "", 
                    CustomProviderUrl = _providerPolicy.ProviderSettings.Data.CustomProviderUrl ?? "",
                    PollingDeltaPeriodSeconds = (uint)_providerPolicy.ProviderSettings.Data.PollingDeltaPeriod
                }
            };

            // The collaboration and bandwidth sections are only filled in when the mapping group
            // carries those policies; otherwise they stay unset in the request.
            if (mappingGroup?.DriveCollaborationPolicy != null)
            {
                settings.DriveCollaborationPolicy = new StartProviderSessionRequest.Types.DriveCollaborationPolicy
                {
                    CoAuthEnabled = mappingGroup.DriveCollaborationPolicy.PolicyData.Data.CoAuthStatus.Marshal(),
                    CheckoutMode = mappingGroup.DriveCollaborationPolicy.PolicyData.Data.CheckoutType.Marshal()
                };

                settings.DriveCollaborationPolicy.CoAuthSupportedApps.AddRange(mappingGroup.DriveCollaborationPolicy.PolicyData.Data.CoAuthSupportedAppTypes.Marshal());
            }

            if (mappingGroup?.BandwidthPolicy != null)
            {
                settings.BandwidthPolicy = new StartProviderSessionRequest.Types.BandwidthPolicy
                {
                    MaximumConcurrentUploads = (uint)mappingGroup.BandwidthPolicy.PolicyData.Data.MaximumConcurrentUploads,
                    MaximumConcurrentDownloads = (uint)mappingGroup.BandwidthPolicy.PolicyData.Data.MaximumConcurrentDownloads,
                    MaximumUploadSpeedKilobytesPerSecond = (uint)mappingGroup.BandwidthPolicy.PolicyData.Data.MaximumUploadSpeed,
                    MaximumDownloadSpeedKilobytesPerSecond = (uint)mappingGroup.BandwidthPolicy.PolicyData.Data.MaximumDownloadSpeed
                };
            }

            // RFM-453 update for optional sp custom url
            if(!string.IsNullOrEmpty(_config.ProviderUrl))
            {
                // A provider URL in the local config overrides the custom URL taken from the
                // policy.
                settings.ProviderSettings.CustomProviderUrl = _config.ProviderUrl;
            }

            // Reads `_authData.Username` without a null check, so an authentication must already
            // have succeeded before StartSession is called.
            settings.AuthenticationSettings = new AuthenticationSettings
            {
                UserName = _authData.Username,
                AuthInformation = JsonConvert.SerializeObject(_authData)
            };

            await _priverioLink.OnStartProviderSession(settings);
            // After the core accepts the session, authentication is reset and run again. That
            // attempt only pushes the result to the core if the session already counts as live.
            await ResetAuthenticationAndReauthenticate();

            SessionStateTracker.State = SessionState.Running;
        }

        public async Task EndSession()
        {
            if (SessionStateTracker.State != SessionState.Running)
                return;

            // The reauthentication timer is stopped and the mapping service disposed before the
            // core is told, so neither can act on a session that is ending.
            _authenticationHelper.Stop();
            _backgroundMappingService.Dispose();

            var args = new EndProviderSessionRequest
            {
                ApplicationId = ApplicationId.ToString()
            };

            await _priverioLink.OnEndProviderSession(args);

            SessionStateTracker.State = SessionState.Destroyed;
        }

        /// <summary>
        /// Picks the mapping mode from feature flags. With background mapping off, the classic
        /// single request is used. With it on, auto-assign is used only when the caller reports
        /// auto-assigned letters and the auto-assign flag is set.
        /// </summary>
        public async Task MapDrives(IList<CommonServices.Models.Drive> mappings, bool hasAutoAssignedDriveLetters)
        {
            //Capture order of drives so we can send them back in the right order to consumers
            _drivesOrder = mappings.Select(d => d.Id).ToList();

            if (_config.FeatureEnableBackgroundDriveMapping)
            {
                if (hasAutoAssignedDriveLetters && _config.FeatureEnableAutoAssign)
                {
                    _log.WriteInfo("Mapping drives with autoassign enabled");
                    await MapDrivesWithAutoAssign(mappings);
                }
                else
                {
                    _log.WriteInfo($"Mapping drives with background process enabled and autoassign: {_config.FeatureEnableAutoAssign} and hasAutoAssignedDriveLetters: {hasAutoAssignedDriveLetters}");
                    await MapDrivesWithoutAutoAssign(mappings);
                }
                
            }
            else
            {
                _log.WriteInfo("Mapping drives with classic mode");
                await MapDrivesClassic(mappings);
            }
        }

        public async Task MapDrivesClassic(IList<CommonServices.Models.Drive> mappings)
        {
            // With no drives, the mapping state is reported as Normal and listeners are still
            // notified, so they don't wait for drives that will never come.
            if (mappings.Any() == false)
            {
                ProviderMappingStateTracker.State = ProviderMappingState.Normal;
                DrivesInitialised?.Invoke(this, EventArgs.Empty);

                return;
            }

            var args = new MapDrivesRequest();

            // Each drive is translated to the core's drive type id. A type not listed in the
            // switch throws NotImplementedException and stops the whole batch before any request
            // is sent.
            foreach (var drive in mappings)
            {
                MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId driveTypeId;
                switch (drive.DriveType)
                {
                    case PriverioDriveType.DynamicMicrosoftTeams: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Array; break;
                    case PriverioDriveType.DynamicSharePointSites: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Bundle; break;
                    case PriverioDriveType.DirectSharePointSite: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.CloudContent; break;
                    case PriverioDriveType.DynamicCustom: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.CloudOverlay; break;
                    case PriverioDriveType.DirectOneDrive: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.FileServer; break;
                    case PriverioDriveType.DirectSharePointDocumentLibrary: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Repository; break;
                    case PriverioDriveType.Undefined: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Undefined; break;
                    case PriverioDriveType.DirectSharedOneDrive: driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.Volume; break;
                    default: throw new NotImplementedException("Wrong drive type is listed");
                }

                var driveMapping = new MapDrivesRequest.Types.DriveMapping
                {
                    ApplicationId = ApplicationId.ToString() ?? "",
                    DriveId = drive.Id.ToString() ?? "",
                    DriveLetter = drive.DriveLetter ?? "",
                    DriveLabel = drive.Label ?? "",
                    DriveTypeId = driveTypeId,
                    DriveTypeProperties = drive.CloudDriveSetting,
                    RedirectedFolders = drive.FolderRedirectionPolicy.Marshal()
                };

                // Only drives whose letter is free go into the request and into `Drives`. A drive
                // whose letter is taken gets a `Drive_AlreadyUsedNonPRIVERIO` error keyed by its
                // id.
                if (IsDriveAvailable(driveMapping.DriveLetter))
                {
                    args.Drives.Add(driveMapping);

                    _drives.Add(DriveFactory.GetDrive(_log, _grpcRouter, drive));
                    // Sorting after each add keeps `Drives` in the order captured by MapDrives,
                    // even though some drives are skipped.
                    SortDrives();
                }
                else
                {
                    _errorMap.RaiseError(driveMapping.DriveId, InternalErrorType.Drive_AlreadyUsedNonPRIVERIO, driveMapping.DriveLetter ?? "");
                }
            }

            // At most one orphan drive is kept, so calling this method again does not add a second
            // one.
            if (_drives.Any(d => d.IsOrphanDrive) == false)
            {
                _drives.Add(DriveFactory.GetOrphanedDrive(_log, _grpcRouter));
            }

            // Listeners are notified before the request goes to the core, and the request is only
            // sent when at least one drive letter was free.
            DrivesInitialised?.Invoke(this, EventArgs.Empty);

            if (args.Drives.Count > 0)
            {
                await _priverioLink.OnMapDrives(args);
            }
        }

        private async Task MapDrivesWithAutoAssign(IList<CommonServices.Models.Drive> mappings)
        {
            // Adds the orphan drive, or reports an empty list as Normal.
            InitialiseMappings(mappings);
            
            //Seperate the drives into ones we want to manage the mapping (the ones that only include a single drive letter) and the ones we can hand off to the core
            var drivesToManagedMapping = mappings.Where(d => d.DriveLetters.Count == 1).ToList();
            var drivesToHandOver = mappings.Where(d => d.DriveLetters.Count > 1).ToList();

            //We are choosing the drives that can only exist once in the system per individual configuration
            //And will cycle through their letters until one is free or we exhaust our options
            var policy = new BackgroundDriveMappingPolicy(
                ApplicationId,
                MappingGroupType.MultipleDriveLetters,
                TimeSpan.FromSeconds(_config.InUseDriveMappingRetryIntervalSecs),
                false,
                0
            );

            // The single-letter drives are queued as one request on the background service.
            _backgroundMappingService.PrepareMappingRequest(drivesToManagedMapping, policy);
            _backgroundMappingService.StartProcessIfNeeded(true);

            //We are going to handover the other drives that can exist multiple times across multiple configurations
            var priorDriveCloudId = drivesToManagedMapping?.LastOrDefault()?.Id ?? Guid.Empty;
            foreach (var drive in drivesToHandOver)
            {
                //Tell the mapping service to handover mapping
                var handOverOperationPolicy = new BackgroundDriveMappingPolicy(
                    ApplicationId,
                    MappingGroupType.MultipleDriveLetters,
                    TimeSpan.FromSeconds(_config.InUseDriveMappingRetryIntervalSecs),
                    true,
                    0
                );

                _backgroundMappingService.AddMapping(drive, handOverOperationPolicy, priorDriveCloudId);

                priorDriveCloudId = drive.Id;
            }
        }

        private async Task MapDrivesWithoutAutoAssign(IList<CommonServices.Models.Drive> mappings)
        {
            // Without auto-assign, every drive goes through the background service as one request
            // of type SingleDriveLetter.
            InitialiseMappings(mappings);

            var policy = new BackgroundDriveMappingPolicy(
                ApplicationId,
                MappingGroupType.SingleDriveLetter,
                TimeSpan.FromSeconds(_config.InUseDriveMappingRetryIntervalSecs),
                false,
                0
            );

            _backgroundMappingService.PrepareMappingRequest(mappings, policy);
            _backgroundMappingService.StartProcessIfNeeded(false);
        }

        private void InitialiseMappings(IList<CommonServices.Models.Drive> mappings)
        {
            // The empty-list case mirrors the classic path: the mapping state is set to Normal and
            // listeners are notified.
            if (mappings.Any() == false)
            {
                ProviderMappingStateTracker.State = ProviderMappingState.Normal;
                DrivesInitialised?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (_drives.Any(d => d.IsOrphanDrive) == false)
            {
                _drives.Add(DriveFactory.GetOrphanedDrive(_log, _grpcRouter));
            }
        }

        /// <summary>
        /// Called by the background service before each attempt. Returns true only when the
        /// envelope's current drive letter is free.
        /// </summary>
        private async Task<bool> OnBeginMapping(BackgroundMappingEnvelope driveMappingInfo)
        {
            _log.WriteTrace("Entered Begin Mapping");

            if (driveMappingInfo == null)
                return false;

            // Registers a tracker entry so that HandleGrpcStatus and OnAwaitMapping can find this
            // drive's mount state later.
            if (_driveTracker.Any(x => x.Id == driveMappingInfo.Drive.Id) == false)
            {
                _driveTracker.Add(new(driveMappingInfo.Id));
            }

            //If its the last drive letter raise an exausted drive letter error
            if(driveMappingInfo.MessageState == BackgroundDriveMappingState.OutOfLetters)
            {
                // Once every letter has been tried, an out-of-letters error is raised for the
                // drive and its tracker entry is marked MissingLetters.
                _errorMap.RaiseError(driveMappingInfo.Drive.Id.ToString(), InternalErrorType.Drive_OutOfDriveLetters, driveMappingInfo.Drive.Label ?? "");
                DrivesInitialised?.Invoke(this, EventArgs.Empty);
                _log.WriteWarning($"The last drive letter of {driveMappingInfo.Drive.Label} ({string.Join(",", driveMappingInfo.Drive.DriveLetters)}) has been attempted so considered unmountable.");

                _driveTracker.FirstOrDefault(d => d.Id == driveMappingInfo.Id).MountState = MountState.MissingLetters;

                return false;
            }
            
            if (IsDriveAvailable(driveMappingInfo.Drive.DriveLetter))
            {
                DrivesInitialised?.Invoke(this, EventArgs.Empty);
                return true;
            }
            else
            {
                _log.WriteInfo($"Unable to mount drive {driveMappingInfo?.Drive?.DriveLetter} as it is in use, your configuration is {driveMappingInfo.Policy.MappingGroupType}.");

                //If its the first time on a none multi lettered config, raise a problem
                if (driveMappingInfo.LastCallbackSuccess != false && driveMappingInfo.Policy.MappingGroupType == MappingGroupType.SingleDriveLetter)
                {
                    _errorMap.RaiseError(driveMappingInfo.Drive.Id.ToString(), InternalErrorType.Drive_AlreadyUsedNonPRIVERIO, driveMappingInfo.Drive.DriveLetter ?? "");

                    _driveTracker.FirstOrDefault(d => d.Id == driveMappingInfo.Id).MountState = MountState.MissingLetters;

                    DrivesInitialised?.Invoke(this, EventArgs.Empty);
                }

                return false;
            }
        }

        /// <summary>
        /// Called by the background service once a letter has been accepted. It publishes the drive
        /// locally, then asks the core to map it.
        /// </summary>
        private async Task<bool> OnReadyToMap(BackgroundMappingEnvelope driveMappingInfo)
        {
            _log.WriteTrace("Entered Ready To Send");

            if (driveMappingInfo == null)
                return false;
                
            // Adding, re-sorting and notifying happen under one lock, so concurrent callbacks
            // cannot interleave inside `_drives`.
            lock (_drivesLock)
            {
                _log.WriteDebug("Sending mapping to core for " + driveMappingInfo?.Drive?.DriveLetter);

                _drives.Add(DriveFactory.GetDrive(_log, _grpcRouter, driveMappingInfo.Drive));
                
                SortDrives();

                DrivesInitialised?.Invoke(this, EventArgs.Empty);
            }

            // The core request is awaited outside the lock, because C# does not allow await inside
            // a lock block.
            await _priverioLink.OnMapDrives(driveMappingInfo.MapRequest);

            return true;
        }

        private async Task<bool> OnAwaitMapping(BackgroundMappingEnvelope driveMappingInfo)
        {
            _log.WriteTrace("Entered Awaiting Completion");

            if (driveMappingInfo == null)
                return false;

            //One drive letters will always finish since if the drive is mounted but failed we end up getting an out of letters error.
            //For multi letters the drive will enter a state of retry.
            if (driveMappingInfo.Policy.MappingGroupType == MappingGroupType.MultipleDriveLetters)
            {
                // No tracker entry for the drive means there is nothing to wait for, and the
                // method returns true.
                var mountedCompleteTask = _driveTracker.FirstOrDefault(d => d.Id == driveMappingInfo.Drive.Id);
                if (mountedCompleteTask != null)
                {
                    // Blocks for up to 60 minutes until HandleGrpcStatus sets the event. If the
                    // wait times out, the state is usually still Mounting, and the method returns
                    // false.
                    mountedCompleteTask.MountedEvent.WaitOne(TimeSpan.FromMinutes(60));

                    if (mountedCompleteTask.MountState == MountState.MissingLetters || mountedCompleteTask.MountState == MountState.Mounting)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private async Task OnCompleted(BackgroundMappingEnvelope driveMappingInfo)
        {
            _log.WriteTrace("Entered Completion");

            await Task.CompletedTask;
        }

        /// <summary>
        /// Asks the core to unmap every drive in `Drives` except the orphan drive. The local
        /// `_drives` list is left unchanged.
        /// </summary>
        public async Task UnmapDrives()
        {
            var args = new UnmapDrivesRequest();
            
            foreach (var d in Drives.Where(d => d.IsOrphanDrive == false)) 
            {
                args.DriveIdList.Add(d.Mapping.Id.ToString());
            }

            await _priverioLink.OnUnmapDrives(args);           
        }

        /// <summary>
        /// Clears the cached credentials and stops the scheduled reauthentication, so the old timer
        /// cannot fire while a new flow runs.
        /// </summary>
        private void ResetAuthData()
        {
            _authData = null;
            _authenticationHelper.Stop();
        }

        /// <summary>
        /// Runs HandleAuthenticationFlow up to twice, retrying only after
        /// `AuthenticationPossibleConsentException`. If that exception occurs twice, the loop ends
        /// and the method returns false. An interactive failure also returns false, and any other
        /// exception reaches the caller.
        /// </summary>
        private async Task<bool> HandleReauthenticationFlow()
        {
            bool success = false;
            int authCount = 0;

            while (authCount < 2)
            {
                try
                {
                    success = await HandleAuthenticationFlow();
                }
                catch (AuthenticationPossibleConsentException)
                {
                    // Multi app tenancy: the selected WELTERIA app does not have Graph delegated consent.
                    // This on it's own is not a failure - the fallback app may have consent.
                    authCount++;
                    continue;
                }
                catch (InteractiveAuthenticationFailed)
                {
                    success = false;
                }

                break;
            }

            return success;
        }

        /// <summary>
        /// Moves the state to Authenticating, discards the current credentials, runs the retrying
        /// flow, and sets Authenticated or Unauthenticated from the result.
        /// </summary>
        public async Task<bool> ResetAuthenticationAndReauthenticate()
        {
            _log.WriteDebug("Reset authentication and reauthenticate requested externally");

            AuthenticationStateTracker.State = AuthenticationState.Authenticating;

            ResetAuthData();
            var success = await HandleReauthenticationFlow();

            if (success == false)
            {
                _log.WriteInfo("Could not authenticate");

                AuthenticationStateTracker.State = AuthenticationState.Unauthenticated;
            }
            else
            {
                _log.WriteTrace("Successfully authenticated after reset");

                AuthenticationStateTracker.State = AuthenticationState.Authenticated;
            }

            return success;
        }

        private async Task<bool> HandleAuthenticationFlow()
        {
            try
            {
                // Tries silent sign-in first. When `FeatureAuthFlowImplementations` is off, a
                // silent result of null falls back to interactive sign-in. When it is on, a null
                // silent result is left as it is.
                _authData = await _authService.AuthenticateSilent(ApplicationId, _tenancyId);
                if (_config.FeatureAuthFlowImplementations == false && _authData == null)
                {
                    _authData = await _authService.AuthenticateInteractive(ApplicationId, _tenancyId);
                }
            }
            catch (SilentAuthenticationFailed)
            {
                _authData = await _authService.AuthenticateInteractive(ApplicationId, _tenancyId);
            }
            catch (AuthenticationPossibleConsentException)
            {
                // With the flag on, the consent case falls back to interactive sign-in here. With
                // it off, the exception is rethrown so that HandleReauthenticationFlow can retry.
                if (_config.FeatureAuthFlowImplementations)
                {
                    _log.WriteWarning("Authentication failed due to possible consent requirement or multi-app setup. Rerunning silent Auth.");
                    _authData = await _authService.AuthenticateInteractive(ApplicationId, _tenancyId);
                }
                else
                {
                    throw;
                }
            }

            // Credentials are only pushed to the core, to `_bifrostApiService` and to the
            // telemetry service while the session is Running. Before that, they are only cached
            // and scheduled.
            if (SessionIsLive() && _authData != null)
            {
                var authData = _authData;

                // RFM-453: update for optional sp custom url
                if (!string.IsNullOrEmpty(_config.ProviderUrl))
                {
                    _log.WriteWarning($"Custom URL is provided. Fake auth data will be populated to Core");

                    var uri = new Uri(_config.ProviderUrl);
                    var hostName = uri.IsDefaultPort ? uri.Host : $"{uri.Host}:{uri.Port}";

                    var expire = DateTime.UtcNow.AddHours(24);

                    var token = "ui-user-token";
                    authData.Username = "ui@user";
                    authData.GraphToken = token;
                    authData.GraphIdToken = token;
                    authData.GraphExpiryTime = expire;
                    authData.SPOAuthentications = new List<SharePointAuthenticationData>(1)
                    {
                        new SharePointAuthenticationData(uri.Scheme, hostName, token, expire)
                    };
                }

                var request = new AuthenticateRequest
                {
                    ApplicationId = ApplicationId.ToString(),
                    AuthenticationSettings = new AuthenticationSettings
                    {
                        UserName = authData.Username,
                        AuthInformation = JsonConvert.SerializeObject(_authData)
                    }
                };

                CurrentUsername = _authData.Username;

                await _priverioLink.OnAuthenticate(request);

                // Both services receive the ID token only after the core has accepted the new
                // credentials.
                _bifrostApiService.SetMsalToken(GetAuthenticationIdToken());
                _telemetryService.SetMsalToken(GetAuthenticationIdToken());
                _log.WriteTrace("Successfully authenticated and updated core, Bifrost and telemetry service");
            }

            if (_authData != null)
            {
                // set auth re-attempt times
                var datesTimeOffsets = new List<DateTimeOffset>() { _authData.GraphExpiryTime };
                // The next attempt is scheduled from the earliest expiry across the main token and
                // every entry in `SPOAuthentications`, treating a null list as empty.
                datesTimeOffsets.AddRange(_authData.SPOAuthentications?.Select(a => a.SPOExpiryTime) ?? []);
                var expiryTime = datesTimeOffsets.ToArray().Min();

                var authenticateIn = expiryTime - DateTimeOffset.UtcNow;
                // The attempt is set 120 seconds before expiry. For example, if the earliest
                // expiry is 30 minutes away, the attempt comes in 28 minutes. If 120 seconds or
                // less remain, including an expiry already passed, a 15-second interval is used
                // instead.
                if (authenticateIn <= TimeSpan.FromSeconds(120))
                {
                    _log.WriteDebug("Authentication expiry interval is less than allowed minimum for reauthentication, using default interval of {0}", args: TimeSpan.FromSeconds(15).TotalSeconds);
                    authenticateIn = TimeSpan.FromSeconds(15);
                }
                else
                {
                    authenticateIn = authenticateIn.Subtract(TimeSpan.FromSeconds(120));
                    _log.WriteDebug("Authentication expiry interval with expiry {0} set to {1}", args: new object[] { expiryTime, authenticateIn });
                }
                
                _authenticationHelper.Authenticated(authenticateIn);
            }


            return _authData != null;
        }

        /// <summary>
        /// Differs from ResetAuthenticationAndReauthenticate by calling HandleAuthenticationFlow
        /// directly. With the feature flag off, a consent exception therefore reaches the caller,
        /// and the state stays Authenticating.
        /// </summary>
        public async Task<bool> Authenticate()
        {
            _log.WriteDebug("Authenticate requested externally");

            AuthenticationStateTracker.State = AuthenticationState.Authenticating;

            ResetAuthData();
            var success = await HandleAuthenticationFlow();

            if (success == false)
            {
                _log.WriteInfo("Could not authenticate");

                AuthenticationStateTracker.State = AuthenticationState.Unauthenticated;
            }
            else
            {
                _log.WriteTrace("Successfully authenticated");

                AuthenticationStateTracker.State = AuthenticationState.Authenticated;
            }
           
            return success;
        }

        /// <summary>
        /// The scheduled-reauthentication callback. Unlike the public methods, it doesn't clear the
        /// current credentials first, and it leaves the state as Authenticating when the attempt
        /// fails.
        /// </summary>
        private async Task<bool> OnAuthenticationHelper_Reauthenticate()
        {
            AuthenticationStateTracker.State = AuthenticationState.Authenticating;

            var success = await HandleReauthenticationFlow();

            if (success)
            {
                //Set the state that we've authenticated, relying on the event that we get
                //on a successful sync with core to reset the thresholds
                AuthenticationStateTracker.State = AuthenticationState.Authenticated;
            }

            return success;
        }

        /// <summary>
        /// Combines the user id, machine name, processor count, OS version and a salt from the
        /// registry into one string and hashes it. A missing salt is treated as an empty string.
        /// </summary>
        private string CreateDiscriminator(string graphUserId)
        {
            var machineFingerprint = $"{Environment.MachineName}-{Environment.ProcessorCount}-{Environment.OSVersion}";
            var hashSalt = _registryKeyHelper.GetStringValue("HashSalt", registryHive: RegistryHive.LocalMachine) ?? string.Empty;

            return HashGenerationHelper.CreateHash($"{graphUserId}:{machineFingerprint}:{hashSalt}");
        }

        private bool SessionIsLive()
        {
            return SessionStateTracker.State == SessionState.Running;
        }

        /// <summary>
        /// Returns true only for a one-character letter that no existing drive name starts with,
        /// compared case-insensitively. For example, "e" is reported unavailable when "E:\" exists.
        /// Strings such as "E:" or "" return false, as do I/O and access errors.
        /// </summary>
        private static bool IsDriveAvailable(string driveLetter)
        {
            try
            {
                if (driveLetter.Length != 1)
                {
                    return false;
                }

                return DriveInfo.GetDrives().Any(d => d.Name.StartsWith(driveLetter, StringComparison.InvariantCultureIgnoreCase)) == false;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public string GetAuthenticationIdToken()
        {
            return _authData?.GraphIdToken ?? "";
        }

        /// <summary>
        /// Ignores errors whose origin is not this provider's `ApplicationId`. Matching errors are
        /// recorded under their error id.
        /// </summary>
        private async Task HandleGrpcError(object sender, GrpcError e)
        {
            if (e.OriginType == OriginType.Provider &&
                e.OriginId == ApplicationId.ToString())
            {
                _errorMap.RaiseError(e.ErrorId, e);
                _log.WriteDebug("Grpc Error is raised on provider: " + e.ErrorId);
                if (e.GrpcErrorType == GrpcErrorType.AuthenticationFailure)
                {
                    // Only the first authentication failure while Authenticated notifies the
                    // helper. Further failures arrive while the state is Authenticating or
                    // Unauthenticated and return early.
                    if (AuthenticationStateTracker.State != AuthenticationState.Authenticated)
                        return;
                    AuthenticationStateTracker.State = AuthenticationState.Authenticating;
                    _authenticationHelper.AuthenticationErrorReported();
                }
            }
        }

        /// <summary>
        /// Only a resolved error that was recorded as an authentication failure clears its entry
        /// and restores the Authenticated state. Other resolutions leave the error map unchanged.
        /// </summary>
        private void HandleGrpcErrorResolution(object sender, string e)
        {
            if (_errorMap.TryGetError(e, out var errorData) &&
                 errorData.ExternalError != null &&
                 errorData.ExternalError == GrpcErrorType.AuthenticationFailure)
            {
                _errorMap.RemoveError(e);

                AuthenticationStateTracker.State = AuthenticationState.Authenticated;
            }
        }

        private void HandleGrpcStatus(object sender, GrpcStatus e)
        {
            // The first status naming this provider also moves a Creating session to Running.
            if (e.ProviderStatuses.TryGetValue(ApplicationId.ToString(), out var providerStatus))
            {
                if (SessionStateTracker.State == SessionState.Creating)
                {
                    SessionStateTracker.State = SessionState.Running;
                }

                // Parsed as `(State == Connected) != IsConnected`, so the tracker is only written
                // when the reported connection differs from the current state.
                if (ConnectionStateTracker.State == ConnectionState.Connected != providerStatus.IsConnected)
                {
                    ConnectionStateTracker.State = providerStatus.IsConnected ? ConnectionState.Connected : ConnectionState.Disconnected;
                }
            }

            if (e.DriveStatuses != null)
            {
                foreach (var driveStatus in e.DriveStatuses)
                {
                    var driveCompleteTask = _driveTracker.FirstOrDefault(x => x.Id.ToString() == driveStatus.Key);

                    if (driveCompleteTask != null)
                    {
                        // Only the final states MissingLetters and Mounted are recorded and
                        // release the waiter. Intermediate states are skipped, so OnAwaitMapping
                        // keeps waiting.
                        if (driveStatus.Value.Mounted is not MountState.MissingLetters and
                            not MountState.Mounted)
                        {
                            continue;
                        }

                        driveCompleteTask.MountState = driveStatus.Value.Mounted;

                        driveCompleteTask.MountedEvent.Set();
                    }
                }
            }

            if (e.EndpointStatuses != null)
            {
                foreach (var endpointStatus in e.EndpointStatuses)
                {
                    // Endpoints are created once per id, so a repeated status for a known endpoint
                    // raises no second `EndpointAdded`.
                    var alreadyExists = _endpoints.FirstOrDefault(x => x.Id.ToString() == endpointStatus.Key) != null;
                    if (alreadyExists == false)
                    {
                        var endpoint = new Endpoint(_log, _priverioLink, _grpcRouter, endpointStatus.Value);
                        _endpoints.Add(endpoint);


                        // The startup periods are converted from seconds in the provider policy.
                        // Subscriptions count as enabled only when both the policy and the config
                        // flag allow them.
                        EndpointAdded?.Invoke(this, new EndpointAddedEventArgs  
                        {
                            Endpoint = endpoint,
                            NotificationEventHubUrl = _providerPolicy.ProviderSettings.Data.NotificationEventHubUrl,
                            StartupActiveDeltaPeriod = TimeSpan.FromSeconds(_providerPolicy.ProviderSettings.Data.ActiveDeltaPeriod),
                            StartupFallbackDeltaPeriod = TimeSpan.FromSeconds(_providerPolicy.ProviderSettings.Data.FallbackDeltaPeriod),
                            StartupNotificationPeriod = TimeSpan.FromSeconds(_providerPolicy.ProviderSettings.Data.NotificationPeriod),
                            TenancyId = _tenancyId,
                            ApplicationId = ApplicationId,
                            SubscriptionsEnabled = IsSubscriptionsEnabled()
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Adopts the stored username unless none is stored, or a non-empty entered name differs
        /// from it case-insensitively. For example, stored "Ann" with entered "ann" or "" sets
        /// "Ann", while entered "Bob" leaves `CurrentUsername` unchanged.
        /// </summary>
        public async Task LoadAuthFromDb(string enteredUsername)
        {
            //Get the stored username
            var storedUserName = await _priverioLink.OnRetrieveData(DataStore.Database, "Username");

            //Check whether we have one stored and whether it matches the one given
            if (string.IsNullOrEmpty(storedUserName) || (!string.IsNullOrEmpty(enteredUsername) && !enteredUsername.Equals(storedUserName, StringComparison.InvariantCultureIgnoreCase)))
            {
                return;
            }

            CurrentUsername = storedUserName;
        }

        public async Task<FileSystemReply.Types.ErrorCode> RequestErrorMove(string id, string filePath)
        {
            return await _grpcRouter.RequestErrorMove(id, filePath);
        }

        public void RequestErrorResolution(string id)
        {
            _grpcRouter.RequestErrorResolution(id);
        }

        private void SortDrives()
        {
            // Drives are ordered by their position in `_drivesOrder`. An id that isn't in the list
            // gets -1 and sorts first. For example, with order [B, A], the list [A, B] becomes [B,
            // A]. OrderBy is stable, so ties keep their current order.
            var sortedList = _drives.OrderBy(d => _drivesOrder.IndexOf(d.Mapping.Id)).ToList();
            _drives.Clear();
            _drives.AddRange(sortedList);
        }

        private bool IsSubscriptionsEnabled()
        {
            return _providerPolicy.ProviderSettings.Data.HasNotificationsEnabled && _config.FeatureMSGraphNotificationSubscription;
        }
    }
}
