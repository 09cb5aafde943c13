/*
 * Sits between a host application and one or more cloud-storage providers, turning the host's
 * synchronous calls into provider work and sending the results back through the host's delegate
 * properties. Each provider is registered per application id in a ManagedProvider together with
 * its own scheduler. Every provider call goes through CreateProviderTask, which finds the
 * provider, runs the work, logs it and turns exceptions into an error result. Each public method
 * then either returns that result to the caller or hands it to the matching host delegate in a
 * continuation. Pause and online state are kept in one shared state object, and every change is
 * reported to the host as a GlobalStatus. The host must set the delegate properties, then call
 * Initialize, and only then start sessions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Priverio.Providers.ProviderManager;
using Priverio.Providers.ProviderManager.Caching;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Common.Services;
using Lanlalor.Providers.Microsoft365;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.States;
using Microsoft.Extensions.DependencyInjection;

namespace Lanlalor.Priverio.Providers
{
    public class ProviderManager : IProviderManager
    {
        /// <summary>
        /// Used only in the Initialize log line; it holds the type names that this manager reports
        /// as known.
        /// </summary>
        private readonly List<string> _knownProviderTypes;
        /// <summary>
        /// One entry per application id, and every read or write of the list happens under lock on
        /// the list itself. StartProviderSession adds an entry only when no entry has that id, so
        /// the SingleOrDefault lookups never see two matches.
        /// </summary>
        private readonly List<ManagedProvider> _providers;
        private readonly ILogger _log;
        private readonly IConfigProvider _configProvider;
        /// <summary>
        /// Tracks uploads per remote id so that Upload, UnblockUpload and the provider's commit
        /// callback agree on when an upload may be committed and when it is finished.
        /// </summary>
        private readonly UploadCommitManager _uploadCommitManager;
        /// <summary>
        /// Holds the shared Pause and Online state machines. Their change events drive the global
        /// status reported to the host.
        /// </summary>
        private readonly ProviderManagerState _state;
        /// <summary>
        /// Runs the timed pause started by Pause and ended by Resume. Its OnFinished event puts
        /// uploads and the pause state back.
        /// </summary>
        private readonly TrackerForCondition _pauseTracker;
        private readonly ResiliencySettings _resiliencySettings;
        /// <summary>
        /// Stays null until Initialize runs. StartProviderSession and SetNetworkAvailable
        /// dereference it, so both depend on Initialize having been called first.
        /// </summary>
        private IProviderFactory _providerFactory;
        private ICheckOutManager _checkOutManager;

        /// <summary>
        /// Callbacks supplied by the host. Most are read each time they are used and are invoked
        /// with ?. so an unset one is skipped. The four check-out delegates and
        /// HttpTelemetryEventDelegate are different: they are copied once in Initialize.
        /// </summary>
        public DeltaDelegate DeltaDelegate { get; set; }
        public ReadFileDelegate ReadLocalFileDelegate { get; set; }
        public RemoteReadFileDelegate RemoteReadFileDelegate { get; set; }
        public RemoteUpdateDelegate RemoteUpdateDelegate { get; set; }
        public RemoteProgressDelegate RemoteProgressDelegate { get; set; }
        public LogDelegate LogDelegate { get; set; }
        public IsHttpTraceAllowedDelegate IsHttpTraceAllowedDelegate { get; set; }
        public HttpTraceDelegate HttpTraceDelegate { get; set; }
        public GetConfigDelegate ConfigDelegate { get; set; }
        public GetSettingsValueDelegate GetSettingsDelegate { get; set; }
        public SetSettingsValueDelegate SetSettingsDelegate { get; set; }
        public GetCacheValueDelegate GetCacheValueDelegate { get; set; }
        public SetCacheValueDelegate SetCacheValueDelegate { get; set; }
        public DeleteCacheValueDelegate DeleteCacheValueDelegate { get; set; }
        public ReportErrorDelegate ReportErrorDelegate { get; set; }
        public ReportErrorResolvedDelegate ReportErrorResolvedDelegate { get; set; }
        public ProviderStartSessionDelegate ProviderStartSessionDelegate { get; set; }
        public MappedCloudDriveDelegate MappedCloudDriveDelegate { get; set; }
        public MappedRemoteLinkDelegate MappedRemoteLinkDelegate { get; set; }
        public GlobalStatusDelegate GlobalStatusDelegate { get; set; }
        public ProviderStatusDelegate ProviderStatusDelegate { get; set; }
        public GetCheckedOutFilesDelegate GetCheckedOutFilesDelegate { get; set; }
        public FileCheckedOutDelegate FileCheckedOutDelegate { get; set; }
        public CanCheckInFileDelegate CanCheckInFileDelegate { get; set; }
        public FileCheckedInDelegate FileCheckedInDelegate { get; set; }
        public FindFilesDelegate FindFilesDelegate { get; set; }
        public FindNodeItemDelegate FindNodeItemDelegate { get; set; }
        public HttpTelemetryEventDelegate HttpTelemetryEventDelegate { get; set; }

        /// <summary>
        /// Builds the logger and config provider around this object's private forwarding methods.
        /// Those methods read the host delegates when they are called, so delegates assigned after
        /// construction still take effect for logging, config, settings and cache.
        /// </summary>
        public ProviderManager()
        {
            _log = new Logger(OnLogContext, OnIsHttpTraceAllowed, OnHttpTrace);
            _configProvider = new ConfigProvider(GetConfig, GetSettingsValue, SetSettingsValue, GetCacheValue, SetCacheValue, DeleteCacheValue);
            _providers = new List<ManagedProvider>();
            _checkOutManager = new CheckOutManager(_log, _configProvider);
            _uploadCommitManager = new UploadCommitManager(_log);
            _resiliencySettings = new ResiliencySettings();
            _state = new ProviderManagerState();
            // Both state events are wired here, so every pause or online transition reaches
            // UpdateStatusForCore and is reported through GlobalStatusDelegate.
            _state.Pause.OnStateChanged += Event_PauseStateChanged;
            _state.Online.OnStateChanged += Event_OnlineStateChanged;
            _pauseTracker = new TrackerForCondition();
            // The pause tracker's completion is the only place where uploads are re-enabled and
            // the pause state returns to Unpaused.
            _pauseTracker.OnFinished += Event_PauseFinished;
            _knownProviderTypes = new List<string>()
            {
                Lanlalor.Providers.Microsoft365.Provider.Name(),
            };
        }

        /// <summary>
        /// Reads the resiliency values from config, hands the check-out delegates to the check-out
        /// manager, and builds the service container that supplies the provider factory. It must
        /// run after the host has set its delegates and before any session starts.
        /// </summary>
        public void Initialize()
        {
            _log.Debug(null, "Initialize provider manager with known providers: {0}", nameof(Initialize), string.Join(",", _knownProviderTypes.ToArray()));
            // The config is read at this point. Durations are converted from raw numbers, so a
            // ProviderMinRetryDurationSecs of 5 becomes a 5-second TimeSpan and a
            // ProviderAPIConcurrencyDelayMillisecs of 250 becomes 250 ms.
            _resiliencySettings.Initialise(
                _configProvider.GetConfig().ProviderMaxHttpRetryCount,
                TimeSpan.FromSeconds(_configProvider.GetConfig().ProviderMinRetryDurationSecs),
                TimeSpan.FromSeconds(_configProvider.GetConfig().ProviderMaxRetryDurationSecs),
                _configProvider.GetConfig().ProviderDownloadChunkSizeMb,
                _configProvider.GetConfig().ProviderUploadChunkSizeMb,
                TimeSpan.FromSeconds(_configProvider.GetConfig().ProviderHttpTimeoutSeconds),
                _configProvider.GetConfig().ProviderAPIMaxConcurrency,
                TimeSpan.FromMilliseconds(_configProvider.GetConfig().ProviderAPIConcurrencyDelayMillisecs));
            // The delegate references are copied here. Assigning these four host properties after
            // Initialize does not change what the check-out manager calls.
            _checkOutManager.GetCheckedOutFilesDelegate = GetCheckedOutFilesDelegate;
            _checkOutManager.FileCheckedOutDelegate = FileCheckedOutDelegate;
            _checkOutManager.CanCheckInFileDelegate = CanCheckInFileDelegate;
            _checkOutManager.FileCheckedInDelegate = FileCheckedInDelegate;

            // The container receives the same logger, config provider, check-out manager and
            // resiliency settings that this class uses, so the providers it creates share them.
            var serviceProvider = Bootstrapper.CreateServiceProvider(_log, _configProvider, _checkOutManager, _resiliencySettings);
            _providerFactory = serviceProvider.GetRequiredService<IProviderFactory>();

            // Wire up centralised HTTP telemetry dispatch.
            serviceProvider.GetRequiredService<IHttpTelemetryDispatcher>().HttpTelemetryEventDelegate = HttpTelemetryEventDelegate;
        }

        public void ThrowProviderException(ProviderError error)
        {
            throw new ProviderException(error);
        }

        /// <summary>
        /// Creates a provider for the application id if none is registered, then runs StartSession
        /// on it. The outcome reaches the host through ProviderStartSessionDelegate, not through a
        /// return value.
        /// </summary>
        public void StartProviderSession(ProviderPolicy sessionPolicy)
        {
            var cloudDriveContext = new CloudDriveContext { ApplicationId = sessionPolicy.ApplicationId };
            var operationContext = new ProviderOperationContext(ProviderOperationType.StartSession, "ApplicationType=" + sessionPolicy.ApplicationType);

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.StartSession(sessionPolicy);

            // The lookup and the add happen under one lock, so two concurrent starts for the same
            // id cannot both create a provider.
            lock (_providers)
            {
                var managedProvider = _providers.SingleOrDefault(x => x.ApplicationId == sessionPolicy.ApplicationId);
                // When a provider already exists for this id, it is reused together with its
                // existing scheduler. The new policy's bandwidth limits therefore do not apply to
                // it, although StartSession still runs.
                if (managedProvider == null)
                {
                    var provider = _providerFactory.CreateProvider(sessionPolicy.ApplicationType, sessionPolicy.ApplicationId);
                    // These handlers and delegates connect the provider back to this manager and
                    // the host. EndProviderSession clears them again in the same order.
                    provider.OnProviderProgress += Provider_OnProviderProgress;
                    provider.OnStatusChange += Provider_OnStatusChange;
                    provider.CanUploadCommitDelegate = Provider_CanUploadCommit;
                    provider.ReadLocalFileDelegate = Provider_OnReadLocalFile;
                    provider.ReportErrorDelegate = ReportErrorDelegate;
                    provider.ReportErrorResolvedDelegate = ReportErrorResolvedDelegate;

                    var scheduler = CreateProviderManagerScheduler(cloudDriveContext, sessionPolicy);

                    _providers.Add(new ManagedProvider(provider, _log, scheduler));
                    _log.Debug(cloudDriveContext, "Provider '{0}' with id {1} created.", nameof(StartProviderSession), sessionPolicy.ApplicationTypeName, sessionPolicy.ApplicationId);
                }
            }

            // CreateProviderTask turns a thrown exception into an error result, so the
            // continuation can read t.Result and branch on IsSuccess.
            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    ProviderStartSessionDelegate?.Invoke(sessionPolicy, new ErrorResponse
                    {
                        Error = ProviderError.Success
                    });
                }
                else
                {
                    ProviderStartSessionDelegate?.Invoke(sessionPolicy, result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// Runs EndSession and waits for it, then unhooks the provider and drops it from the list.
        /// </summary>
        public void EndProviderSession(ProviderPolicy sessionPolicy)
        {
            var context = new CloudDriveContext { ApplicationId = sessionPolicy.ApplicationId };
            var operationContext = new ProviderOperationContext(ProviderOperationType.EndSession);

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.EndSession();

            // This must come before the removal below, because CreateProviderTask looks the
            // provider up by application id. If it were removed first, the call would fail with
            // InternalProviderIdInvalid.
            CreateProviderTask(action, context, operationContext).WaitForCompletion();

            lock (_providers)
            {
                var managedProvider = _providers.SingleOrDefault(x => x.ApplicationId == context.ApplicationId);
                // An unknown id is ignored here. The EndSession call above has already reported
                // its own error result.
                if (managedProvider != null)
                {
                    var provider = managedProvider.Provider;
                    // Detaching the handlers stops a removed provider's progress and status events
                    // from reaching the host.
                    provider.OnProviderProgress -= Provider_OnProviderProgress;
                    provider.OnStatusChange -= Provider_OnStatusChange;
                    provider.CanUploadCommitDelegate = null;
                    provider.ReadLocalFileDelegate = null;
                    provider.ReportErrorDelegate = null;
                    provider.ReportErrorResolvedDelegate = null;

                    _providers.Remove(managedProvider);
                }
            }
        }

        /// <summary>
        /// Passes shutdown straight to one provider with no result object. A failure, including an
        /// unknown application id, is only logged by RunProviderAction.
        /// </summary>
        public void BeginShutdown(CloudDriveContext cloudDriveContext)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.BeginShutdown);

            void action(IProvider x)
            {
                x.BeginShutdown(cloudDriveContext);
            }

            RunProviderAction(action, cloudDriveContext, operationContext);
        }

        /// <summary>
        /// Block and unblock apply to every tracked upload of the context through
        /// SetCommitBlockForAll, not to a single remote id.
        /// </summary>
        public void BlockUploads(CloudDriveContext cloudDriveContext)
        {
            SetUploadBlockState(cloudDriveContext, true);
        }

        public void UnblockUploads(CloudDriveContext cloudDriveContext)
        {
            SetUploadBlockState(cloudDriveContext, false);
        }

        /// <summary>
        /// Maps a drive on the provider named by mapping.ApplicationId. On failure, the host
        /// receives an empty MapCloudDriveResponse together with the error.
        /// </summary>
        public void MapCloudDrive(CloudDriveMapping mapping)
        {
            var cloudDriveContext = new CloudDriveContext { ApplicationId = mapping.ApplicationId };
            var operationContext = new ProviderOperationContext(ProviderOperationType.MapCloudDrive, $"DriveId={mapping.DriveId}, DriveType={mapping.DriveTypeData.Type}");

            async Task<ProviderResult<MapCloudDriveResponse>> action(IProvider x) => await x.MapCloudDrive(mapping);

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    var mapCloudDriveResponse = result.Data;
                    MappedCloudDriveDelegate?.Invoke(mapping, mapCloudDriveResponse, new ErrorResponse
                    {
                        Error = ProviderError.Success
                    });
                }
                else
                {
                    MappedCloudDriveDelegate?.Invoke(mapping, new MapCloudDriveResponse(), result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// Works in two chained steps. The first resolves the link into a CloudDriveMapping. The
        /// second maps that drive on the provider the mapping names, which can differ from
        /// cloudDriveContext. The host always hears back with the original context and link.
        /// </summary>
        public void MapRemoteLink(CloudDriveContext cloudDriveContext, string remoteLink)
        {
            var remoteLinkOperationContext = new ProviderOperationContext(ProviderOperationType.MapRemoteLink, $"RemoteLinkToMapping, RemoteLink={remoteLink}");

            async Task<ProviderResult<RemoteLinkMapping>> remoteLinkMappingAction(IProvider x) => await x.RemoteLinkToMapping(cloudDriveContext, remoteLink);

            CreateProviderTask(remoteLinkMappingAction, cloudDriveContext, remoteLinkOperationContext).ContinueWith(t =>
            {
                var remoteLinkMappingResult = t.Result;
                // If the link cannot be resolved, the host is told at once and no mapping is
                // attempted.
                if (!remoteLinkMappingResult.IsSuccess)
                {
                    MappedRemoteLinkDelegate?.Invoke(cloudDriveContext, remoteLink, new MapCloudDriveResponse(), remoteLinkMappingResult.Exception.Error);
                    return;
                }

                var mapCloudDriveOperationContext = new ProviderOperationContext(ProviderOperationType.MapRemoteLink, $"MapCloudDrive, RemoteLink={remoteLink}");
                var remoteLinkMapping = remoteLinkMappingResult.Data;
                // The second step is routed by the application id inside the resolved mapping, not
                // by the caller's context.
                var providerContext = new CloudDriveContext { ApplicationId = remoteLinkMapping.Mapping.ApplicationId };

                async Task<ProviderResult<MapCloudDriveResponse>> mapCloudDriveAction(IProvider x) => await x.MapCloudDrive(remoteLinkMapping.Mapping);

                CreateProviderTask(mapCloudDriveAction, providerContext, mapCloudDriveOperationContext).ContinueWith(task =>
                {
                    var mapCloudDriveResult = task.Result;
                    if (mapCloudDriveResult.IsSuccess)
                    {
                        // The response is assembled from both steps. DriveType comes from the
                        // resolved mapping, and DeepLinkId prefers the link's value. For example,
                        // if the link resolved with DeepLinkId "a", the result is "a" whatever the
                        // mapping returned; if it resolved with null, the mapping's DeepLinkId is
                        // used.
                        var mapCloudDriveResponse = new MapCloudDriveResponse
                        {
                            CloudDriveContext = mapCloudDriveResult.Data.CloudDriveContext,
                            MappingProperties = mapCloudDriveResult.Data.MappingProperties,
                            DriveType = remoteLinkMapping.Mapping.DriveTypeData.Type,
                            DriveConfig = mapCloudDriveResult.Data.DriveConfig,
                            DriveResourceId = mapCloudDriveResult.Data.DriveResourceId,
                            SyncRootId = mapCloudDriveResult.Data.SyncRootId,
                            DeepLinkId = remoteLinkMapping.DeepLinkId == null ? mapCloudDriveResult.Data.DeepLinkId : remoteLinkMapping.DeepLinkId,
                        };

                        MappedRemoteLinkDelegate?.Invoke(cloudDriveContext, remoteLink, mapCloudDriveResponse, new ErrorResponse
                        {
                            Error = ProviderError.Success
                        });
                    }
                    else
                    {
                        MappedRemoteLinkDelegate?.Invoke(cloudDriveContext, remoteLink, new MapCloudDriveResponse(), mapCloudDriveResult.Exception.Error);
                    }
                });
            });
        }

        /// <summary>
        /// The caller gets no result. Any error is only logged by CreateProviderTask.
        /// </summary>
        public void ReleaseCloudDriveContext(CloudDriveContext cloudDriveContext)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.ReleaseCloudDriveContext, $"AppId={cloudDriveContext.ApplicationId}, RootUrl={cloudDriveContext.RootUrl}");

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.ReleaseCloudDriveContext(cloudDriveContext);

            var task = CreateProviderTask(action, cloudDriveContext, operationContext);
            task.WaitForCompletion();
        }

        /// <summary>
        /// The proxy is refreshed only when the network comes back. The &amp;&amp; short-circuits,
        /// so TryRefreshProxy is not called for an offline report.
        /// </summary>
        public void SetNetworkAvailable(bool networkAvailable)
        {
            //
            // Check if the proxy setting has been changed with last connect attempt,
            // in which case we will proceed with a new proxy configuration.
            //
            if (networkAvailable && _providerFactory.TryRefreshProxy())
            {
                _log.Debug(null, "Proxy has changed", nameof(SetNetworkAvailable));
            }

            // An actual transition raises Event_OnlineStateChanged, which tells every provider and
            // then reports the global status.
            _state.Online.TransitionTo(networkAvailable ? OnlineState.Online : OnlineState.Offline);
        }

        /// <summary>
        /// Starts the timed pause through the tracker with WaitPause as its body. The later
        /// unpausing happens in Event_PauseFinished.
        /// </summary>
        public void Pause(PeriodData period)
        {
            _log.Debug(null, "Start pause with period {0} sec", nameof(Pause), period.DurationSeconds);

            // DurationSeconds is taken as seconds. For example, 300 gives a five-minute Task.Delay
            // inside WaitPause.
            var duration = TimeSpan.FromSeconds(period.DurationSeconds);
            var task = _pauseTracker.Start(async cancelationToken => await WaitPause(cancelationToken, duration));

            task.WaitForCompletion();
        }

        /// <summary>
        /// Calls Stop on the pause tracker. Re-enabling uploads and moving the state to Unpaused
        /// are left to the tracker's OnFinished handler, Event_PauseFinished.
        /// </summary>
        public void Resume()
        {
            _log.Debug(null, "Stop pause", nameof(Resume));

            var task = _pauseTracker.Stop();
            task.WaitForCompletion();
        }

        /// <summary>
        /// The result is sent to DeltaDelegate in both cases. On failure, the response carries only
        /// DeltaSyncRootId so the host can tell which root failed.
        /// </summary>
        public void RequestDelta(CloudDriveContext cloudDriveContext, string syncRootId, string deltaToken, bool setupDelta)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.RequestDelta, $"SyncRootId={syncRootId},DeltaToken={deltaToken},SetupDelta={setupDelta}");

            async Task<ProviderResult<DeltaResponse>> action(IProvider x)
            {
                // A setup delta is allowed while paused. Any other delta fails with
                // ProviderError.Paused when the action runs.
                if (!setupDelta)
                {
                    ThrowIfPaused();
                }

                return await x.RequestDelta(cloudDriveContext, syncRootId, deltaToken);
            }

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    DeltaDelegate?.Invoke(cloudDriveContext, result.Data, new ErrorResponse
                    {
                        Error = ProviderError.Success
                    });
                }
                else
                {
                    DeltaDelegate?.Invoke(cloudDriveContext, new DeltaResponse { DeltaSyncRootId = syncRootId }, result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// Unlike RequestDelta, this has no pause check. It reports through the same DeltaDelegate
        /// and sets the same DeltaSyncRootId on failure.
        /// </summary>
        public void RequestSmartInitDelta(CloudDriveContext cloudDriveContext, string syncRootId)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.RequestSmartInitDelta, $"SyncRootId={syncRootId}");

            async Task<ProviderResult<DeltaResponse>> action(IProvider x) => await x.RequestSmartInitDelta(cloudDriveContext, syncRootId);

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    DeltaDelegate?.Invoke(cloudDriveContext, result.Data, new ErrorResponse
                    {
                        Error = ProviderError.Success
                    });
                }
                else
                {
                    DeltaDelegate?.Invoke(cloudDriveContext, new DeltaResponse { DeltaSyncRootId = syncRootId }, result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// The result goes to RemoteReadFileDelegate keyed by id. On failure, a RemoteReadResponse
        /// is sent that carries only the error.
        /// </summary>
        public void RemoteRead(CloudDriveContext cloudDriveContext, ProviderProperties properties, string id, string expectedContentTag, long expectedSize, string fileName)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.RemoteRead, $"Id={id}, CTAG={expectedContentTag}, Properties={properties}");

            async Task<ProviderResult<RemoteReadResponse>> action(IProvider x) => await x.RemoteRead(cloudDriveContext, properties, id, expectedContentTag, expectedSize, fileName);

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    RemoteReadFileDelegate?.Invoke(cloudDriveContext, id, result.Data);
                }
                else
                {
                    RemoteReadFileDelegate?.Invoke(cloudDriveContext, id, new RemoteReadResponse { Error = result.Exception.Error });
                }
            });
        }

        /// <summary>
        /// This and GetCoAuthNodeInfo are the only calls run through CreateProviderTaskWithTimeout.
        /// The timeout is converted from milliseconds, so 30000 becomes a 30-second limit, and a
        /// timeout arrives as a Timeout or TimeoutWasCancelled error.
        /// </summary>
        public ErrorResponse Download(CloudDriveContext cloudDriveContext, string id, string fileName, int timeoutMillisecs)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.Download, $"RemoteId={id}");

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.Download(cloudDriveContext, id, fileName);

            var task = CreateProviderTaskWithTimeout(action, cloudDriveContext, operationContext, TimeSpan.FromMilliseconds(timeoutMillisecs));
            var result = task.WaitForCompletion();
            if (result.IsSuccess)
            {
                return new ErrorResponse { Error = ProviderError.Success };
            }
            else
            {
                return result.Exception.Error;
            }
        }

        public void Authenticate(string applicationId, AuthenticationData authentication)
        {
            var cloudDriveContext = new CloudDriveContext { ApplicationId = applicationId };
            var operationContext = new ProviderOperationContext(ProviderOperationType.Authenticate, $"Username={authentication.Username}");

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.Authenticate(authentication);

            // Success reaches the host through ProviderStatusDelegate when the provider signs in;
            // a failure is reported with the provider's error id form, e.g. "App1_AuthenticationNeeded".
            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (!result.IsSuccess)
                {
                    ReportErrorDelegate?.Invoke(cloudDriveContext, result.Exception.Error.Error, $"{applicationId}_{result.Exception.Error.Error}", result.Exception.Error.ErrorContext);
                }
            });
        }

        /// <summary>
        /// The node type chooses both the logged operation type and the update type reported back.
        /// A Directory becomes CreateRemoteFolder and anything else becomes CreateRemoteFile.
        /// </summary>
        public void Create(CloudDriveContext cloudDriveContext, NodeType nodeType, string parentRemoteId, string path, string createdTime, long operationId)
        {
            RemoteUpdateType updateType = nodeType == NodeType.Directory ? RemoteUpdateType.CreateRemoteFolder : RemoteUpdateType.CreateRemoteFile;
            var operationContext = new ProviderOperationContext(updateType.ToOperationType(), $"OpId={operationId}, Path={path}");

            async Task<ProviderResult<NodeUpdate>> action(IProvider x)
            {
                // The pause check is made inside the action, so the pause state at the moment the
                // provider work begins is what counts. A Paused error is reported to the host
                // through TriggerRemoteUpdate like any other failure.
                ThrowIfPaused();

                return await x.Create(cloudDriveContext, nodeType, parentRemoteId, path, createdTime);
            }

            // Create, Move and Delete all report through TriggerRemoteUpdate with the caller's
            // operationId, so the host can match the result to its request.
            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t => TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, t.Result));
        }

        /// <summary>
        /// Follows the same pattern as Create. The folder or file operation type is chosen from
        /// nodeType, and overwrite is passed through to the provider unchanged.
        /// </summary>
        public void Move(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string targetParentRemoteId, string targetPath, string originParentRemoteId, string originPath, string modifiedTime, bool overwrite, long operationId)
        {
            var updateType = nodeType == NodeType.Directory ? RemoteUpdateType.MoveRemoteFolder : RemoteUpdateType.MoveRemoteFile;
            var operationContext = new ProviderOperationContext(updateType.ToOperationType(), $"OpId={operationId}, Path={targetPath}, Overwrite={overwrite}");

            async Task<ProviderResult<NodeUpdate>> action(IProvider x)
            {
                ThrowIfPaused();

                return await x.Move(cloudDriveContext, nodeType, remoteId, targetParentRemoteId, targetPath, originParentRemoteId, originPath, modifiedTime, overwrite);
            }

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t => TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, t.Result));
        }

        /// <summary>
        /// The expected content tag is passed to the provider, which can fail the delete when the
        /// remote item has changed.
        /// </summary>
        public void Delete(CloudDriveContext cloudDriveContext, NodeType nodeType, string remoteId, string expectedContentTag, long operationId)
        {
            var updateType = nodeType == NodeType.Directory ? RemoteUpdateType.DeleteRemoteFolder : RemoteUpdateType.DeleteRemoteFile;
            var operationContext = new ProviderOperationContext(updateType.ToOperationType(), $"OpId={operationId}, ExpectedCtag={expectedContentTag}");

            async Task<ProviderResult<NodeUpdate>> action(IProvider x)
            {
                ThrowIfPaused();

                return await x.Delete(cloudDriveContext, nodeType, remoteId, expectedContentTag);
            }

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t => TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, t.Result));
        }

        /// <summary>
        /// Registers the upload with the commit manager, transfers the content, and reports to the
        /// host only once the commit manager considers the upload completed.
        /// </summary>
        public void Upload(CloudDriveContext cloudDriveContext, string remoteId, string localId, long size, string expectedContentTag, string modifiedTime, long operationId)
        {
            const RemoteUpdateType updateType = RemoteUpdateType.UpdateRemoteFileContent;
            var operationContext = new ProviderOperationContext(updateType.ToOperationType(), $"OpId={operationId}, Size={size}, ExpectedCtag={expectedContentTag}");

            async Task<ProviderResult<NodeUpdate>> action(IProvider x)
            {
                ThrowIfPaused();

                // The entry is created before the transfer starts. The commit callback
                // Provider_CanUploadCommit and GetUploadContext rely on finding it by remote id.
                _uploadCommitManager.CreateNewEntry(cloudDriveContext, operationContext, operationId, remoteId, size);

                // A zero size takes the Truncate path instead of transferring data. For example,
                // size 0 calls Truncate and size 1024 calls Upload.
                return size > 0
                    ? await x.Upload(cloudDriveContext, remoteId, localId, size, expectedContentTag, modifiedTime)
                    : await x.Truncate(cloudDriveContext, remoteId, expectedContentTag, modifiedTime);
            }

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                _uploadCommitManager.FinishUpload(cloudDriveContext, operationId, remoteId, t.Result);
                // If the upload is not yet completed, for example because the commit was blocked,
                // nothing is reported here. The result reaches the host later through
                // UnblockUpload or through the UploadIsBlocked report.
                if (_uploadCommitManager.IsUploadCompleted(remoteId))
                {
                    TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, t.Result);
                }
            });
        }

        /// <summary>
        /// Resumes a blocked upload. It waits for the commit manager to hand over the commit data
        /// and then commits it. The retry number in the log is the stored count plus one, so a
        /// count of 0 logs Retry=1.
        /// </summary>
        public void UnblockUpload(CloudDriveContext cloudDriveContext, string remoteId, string modifiedTime, long operationId)
        {
            const RemoteUpdateType updateType = RemoteUpdateType.UpdateRemoteFileContent;
            var operationContext = new ProviderOperationContext(updateType.ToOperationType(), $"RESUME, OpId={operationId}, Retry={_uploadCommitManager.GetRetryCount(remoteId) + 1}");

            async Task<ProviderResult<NodeUpdate>> action(IProvider x)
            {
                ThrowIfPaused();

                // The commit data comes only from WaitUploadReadyToCommit, so the commit uses
                // whatever the earlier Upload call left in the commit manager for this remote id.
                var committable = await _uploadCommitManager.WaitUploadReadyToCommit(cloudDriveContext, operationId, remoteId);
                return await x.CommitUpload(cloudDriveContext, remoteId, committable, modifiedTime);
            }

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                _uploadCommitManager.FinishResume(cloudDriveContext, operationId, remoteId);
                // If the upload is still not completed after the resume, the host receives
                // UploadIsBlocked under this operationId instead of the commit result.
                if (!_uploadCommitManager.IsUploadCompleted(remoteId))
                {
                    _log.Debug(cloudDriveContext, "RemoteOperation {0} report UploadIsBlocked, because upload is not finished yet", nameof(UnblockUpload), operationId);
                    TriggerRemoteUpdateError(cloudDriveContext, operationContext, operationId, ProviderError.UploadIsBlocked);
                }
                else
                {
                    TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, t.Result);
                }
            });
        }

        /// <summary>
        /// Returns the outcome directly. On success the provider's own ProviderError value is
        /// passed on with RetryIntervalSecs 0, so a successful call can still carry a non-Success
        /// code.
        /// </summary>
        public ErrorResponse FileOpenedForWrite(CloudDriveContext cloudDriveContext, string remoteId, string localPath)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.FileOpenedForWrite, $"RemoteId={remoteId}, FilePathName={localPath}");

            async Task<ProviderResult<ProviderError>> action(IProvider x) => await x.FileOpenedForWrite(cloudDriveContext, remoteId, localPath);

            var task = CreateProviderTask(action, cloudDriveContext, operationContext);
            var result = task.WaitForCompletion();
            if (result.IsSuccess)
            {
                return new ErrorResponse { Error = result.Data, RetryIntervalSecs = 0 };
            }
            else
            {
                return result.Exception.Error;
            }
        }

        /// <summary>
        /// On failure, FindFilesDelegate receives an empty list together with the error, never a
        /// null list.
        /// </summary>
        public void FindFiles(CloudDriveContext cloudDriveContext, string parentId, string fileName)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.FindFiles);

            async Task<ProviderResult<List<Node>>> action(IProvider x) => await x.FindFiles(cloudDriveContext, parentId, fileName);

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    FindFilesDelegate?.Invoke(cloudDriveContext, parentId, fileName, result.Data, new ErrorResponse { Error = ProviderError.Success });
                }
                else
                {
                    FindFilesDelegate?.Invoke(cloudDriveContext, parentId, fileName, new List<Node>(), result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// On failure, FindNodeItemDelegate receives an empty Node together with the error.
        /// </summary>
        public void FindNodeItem(CloudDriveContext cloudDriveContext, string remoteId)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.FindNodeItem);

            async Task<ProviderResult<Node>> action(IProvider x) => await x.FindNodeItem(cloudDriveContext, remoteId);

            CreateProviderTask(action, cloudDriveContext, operationContext).ContinueWith(t =>
            {
                var result = t.Result;
                if (result.IsSuccess)
                {
                    FindNodeItemDelegate?.Invoke(cloudDriveContext, remoteId, result.Data, new ErrorResponse { Error = ProviderError.Success });
                }
                else
                {
                    FindNodeItemDelegate?.Invoke(cloudDriveContext, remoteId, new Node(), result.Exception.Error);
                }
            });
        }

        /// <summary>
        /// Returns the provider's response on success. Otherwise it returns a new response that
        /// holds only the error, including a timeout.
        /// </summary>
        public CoAuthNodeInfoResponse GetCoAuthNodeInfo(CloudDriveContext cloudDriveContext, string remoteId, string childItemName, int timeoutMillisecs)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.GetCoAuthNodeInfo, $"RemoteId={remoteId}, ChildItemName={childItemName}");

            async Task<ProviderResult<CoAuthNodeInfoResponse>> action(IProvider x) => await x.GetCoAuthNodeInfo(cloudDriveContext, remoteId, childItemName);

            var task = CreateProviderTaskWithTimeout(action, cloudDriveContext, operationContext, TimeSpan.FromMilliseconds(timeoutMillisecs));
            var result = task.WaitForCompletion();
            if (result.IsSuccess)
            {
                return result.Data;
            }
            else
            {
                return new CoAuthNodeInfoResponse { Error = result.Exception.Error };
            }
        }

        /// <summary>
        /// Same shape as GetCoAuthNodeInfo, but without a time limit.
        /// </summary>
        public FolderPermissionsResponse GetFolderPermissions(CloudDriveContext cloudDriveContext, string remoteId)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.GetFolderPermissions, $"RemoteId={remoteId}");

            async Task<ProviderResult<FolderPermissionsResponse>> action(IProvider x) => await x.GetFolderPermissions(cloudDriveContext, remoteId);

            var task = CreateProviderTask(action, cloudDriveContext, operationContext);
            var result = task.WaitForCompletion();
            if (result.IsSuccess)
            {
                return result.Data;
            }
            else
            {
                return new FolderPermissionsResponse { Error = result.Exception.Error };
            }
        }

        /// <summary>
        /// A failure returns only State = Error, so the provider's error code does not reach the
        /// caller from this method.
        /// </summary>
        public SubscribeResponse SubscribeResource(CloudDriveContext cloudDriveContext, string webHookUrl, int durationSeconds, string clientData)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.SubscribeResource, $"WebHookUrl={webHookUrl},DurationSeconds={durationSeconds},ClientData={clientData}");

            async Task<ProviderResult<SubscribeResponse>> action(IProvider x) => await x.SubscribeResource(cloudDriveContext, webHookUrl, durationSeconds, clientData);

            var task = CreateProviderTask(action, cloudDriveContext, operationContext);
            var result = task.WaitForCompletion();
            if (!result.IsSuccess)
            {
                return new SubscribeResponse { State = SubscriptionState.Error };
            }
            else
            {
                return result.Data;
            }
        }

        /// <summary>
        /// As in SubscribeResource, a failure returns only State = Error and drops the error
        /// detail.
        /// </summary>
        public UnsubscribeResponse UnsubscribeResource(CloudDriveContext cloudDriveContext, string subscriptionId)
        {
            var operationContext = new ProviderOperationContext(ProviderOperationType.UnsubscribeResource, $"SubscriptionId={subscriptionId}");

            async Task<ProviderResult<UnsubscribeResponse>> action(IProvider x) => await x.UnsubscribeResource(cloudDriveContext, subscriptionId);

            var task = CreateProviderTask(action, cloudDriveContext, operationContext);
            var result = task.WaitForCompletion();
            if (!result.IsSuccess)
            {
                return new UnsubscribeResponse { State = SubscriptionState.Error };
            }
            else
            {
                return result.Data;
            }
        }

        public void ClearCache()
        {
            _log.Debug(null, "Clear providers cache", nameof(ClearCache));
            // Each provider's ClearCache finishes before the next provider's starts, and all of
            // this happens while the provider list is locked.
            void action(IProvider x) => x.ClearCache().WaitForCompletion();
            RunForEachProviderAction(action, new ProviderOperationContext(ProviderOperationType.ClearCache));
        }

        /// <summary>
        /// Builds one scheduler per provider session. The total and delta limits come from global
        /// config and are cast to int. The upload and download limits come from the session's
        /// bandwidth policy. Operations are placed in four tiers, 0 to 3, with BeginShutdown alone
        /// in tier 0 and the remote file changes and delta requests in tier 3.
        /// </summary>
        private ProviderManagerScheduler CreateProviderManagerScheduler(CloudDriveContext cloudDriveContext, ProviderPolicy sessionPolicy)
        {
            var policy = new ProviderManagerSchedulerPolicy
            {
                MaxCountTotalTasks = (int)_configProvider.GetConfig().ProviderMaxCountTotalTasks,
                MaxCountDeltaTasks = (int)_configProvider.GetConfig().ProviderMaxCountDeltaTasks,
                MaxCountUploadTasks = sessionPolicy.BandwidthPolicy.MaximumConcurrentUploads,
                MaxCountDownloadTasks = sessionPolicy.BandwidthPolicy.MaximumConcurrentDownloads,
                PriorityOrder = new Dictionary<ProviderOperationType, int>
                {
                    { ProviderOperationType.BeginShutdown, 0 },

                    { ProviderOperationType.MapCloudDrive, 1 },
                    { ProviderOperationType.MapRemoteLink, 1 },
                    { ProviderOperationType.StartSession, 1 },
                    { ProviderOperationType.EndSession, 1 },
                    { ProviderOperationType.Authenticate, 1 },
                    { ProviderOperationType.ReleaseCloudDriveContext, 1 },
                    { ProviderOperationType.Resume, 1 },
                    { ProviderOperationType.Pause, 1 },
                    { ProviderOperationType.GlobalOnline, 1 },

                    { ProviderOperationType.BlockCommitUpload, 2 },
                    { ProviderOperationType.UnblockCommitUpload, 2 },
                    { ProviderOperationType.RemoteRead, 2 },
                    { ProviderOperationType.FileOpenedForWrite, 2 },
                    { ProviderOperationType.FindFiles, 2 },
                    { ProviderOperationType.FindNodeItem, 2 },
                    { ProviderOperationType.Download, 2 },
                    { ProviderOperationType.GetCoAuthNodeInfo, 2 },
                    { ProviderOperationType.RequestSmartInitDelta, 2 },

                    { ProviderOperationType.RequestDelta, 3 },
                    { ProviderOperationType.CreateRemoteFile, 3 },
                    { ProviderOperationType.CreateRemoteFolder, 3 },
                    { ProviderOperationType.DeleteRemoteFile, 3 },
                    { ProviderOperationType.DeleteRemoteFolder, 3 },
                    { ProviderOperationType.MoveRemoteFile, 3 },
                    { ProviderOperationType.MoveRemoteFolder, 3 },
                    { ProviderOperationType.UpdateRemoteFileContent, 3 },
                    { ProviderOperationType.Truncate, 3 },
                    { ProviderOperationType.MultipartUpload, 3 },
                    { ProviderOperationType.CommitUpload, 3 },
                },
            };

            var scheduler = new ProviderManagerScheduler(policy, _log);
            _log.Debug(cloudDriveContext, "Provider scheduler policy created: MaxCountTotalTasks={0}, MaxCountDeltaTasks={1}, MaxCountUploadTasks = {2}, MaxCountDownloadTasks = {3}", nameof(CreateProviderManagerScheduler), policy.MaxCountTotalTasks, policy.MaxCountDeltaTasks, policy.MaxCountUploadTasks, policy.MaxCountDownloadTasks);
            return scheduler;
        }

        /// <summary>
        /// Gives the provider a way to read local file content. It answers NotReady instead of
        /// throwing when the host has not supplied ReadLocalFileDelegate.
        /// </summary>
        private LocalReadResponse Provider_OnReadLocalFile(CloudDriveContext cloudDriveContext, string path, ulong offset, uint readLength)
        {
            if (ReadLocalFileDelegate == null)
            {
                return new LocalReadResponse { Error = LocalReadError.NotReady };
            }

            return ReadLocalFileDelegate(cloudDriveContext, path, offset, readLength);
        }

        /// <summary>
        /// Finds the registered provider for the context's application id. If none matches, it logs
        /// the ids that are valid and throws InternalProviderIdInvalid, which CreateProviderTask
        /// turns into an error result.
        /// </summary>
        private ManagedProvider GetManagedProvider(CloudDriveContext cloudDriveContext)
        {
            lock (_providers)
            {
                var provider = _providers.SingleOrDefault(x => x.ApplicationId == cloudDriveContext.ApplicationId);
                if (provider == null)
                {
                    var validProviders = string.Join(",", _providers.Select(x => x.ApplicationId));

                    _log.Warning(null, "Could not find provider {0}", nameof(GetManagedProvider), cloudDriveContext.ApplicationId);
                    _log.Warning(null, "Valid providers are {0}", nameof(GetManagedProvider), validProviders);

                    throw new ProviderException(ProviderError.InternalProviderIdInvalid);
                }

                return provider;
            }
        }

        private void LogOperationStart(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext)
        {
            _log.Debug(cloudDriveContext, "Start processing {0} operation", nameof(LogOperationStart), operationContext);
        }

        private void LogOperationSuccess(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext)
        {
            _log.Debug(cloudDriveContext, "Finish processing {0} operation", nameof(LogOperationSuccess), operationContext);
        }

        /// <summary>
        /// NotAuthorized, AccountQuotaExceeded and OneDriveForBusinessEnabled are logged at Error
        /// level with the full exception text. Every other provider error is logged as a Warning
        /// with only the message.
        /// </summary>
        private void LogOperationError(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, ProviderException exception)
        {
            if (exception.Error.Error != ProviderError.NotAuthorized &&
                exception.Error.Error != ProviderError.AccountQuotaExceeded &&
                exception.Error.Error != ProviderError.OneDriveForBusinessEnabled)
            {
                _log.Warning(cloudDriveContext, "Error processing {0} operation: {1} '{2}'", nameof(LogOperationError), operationContext, exception.Error.Error, exception.Message);
            }
            else
            {
                _log.Error(cloudDriveContext, "Error processing {0} operation: {1} {2}", nameof(LogOperationError), operationContext, exception.Error.Error, exception.ToString());
            }
        }

        /// <summary>
        /// Used for exceptions that are not ProviderException, and from the action runners. It
        /// always logs at Error level with the full exception text.
        /// </summary>
        private void LogOperationError(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, Exception exception)
        {
            _log.Error(cloudDriveContext, "Error processing {0} operation on provider {1}: {2}", nameof(LogOperationError), operationContext, cloudDriveContext.ApplicationId, exception.ToString());
        }

        /// <summary>
        /// Runs an action on every registered provider while holding the lock, so sessions cannot
        /// be added or removed during the loop.
        /// </summary>
        private void RunForEachProviderAction(Action<IProvider> action, ProviderOperationContext operationContext)
        {
            lock (_providers)
            {
                _providers.ForEach(managedProvider =>
                {
                    var cloudDriveContext = new CloudDriveContext { ApplicationId = managedProvider.ApplicationId };
                    LogOperationStart(cloudDriveContext, operationContext);

                    // Each provider's failure is caught and logged, so one failing provider does
                    // not stop the rest. Callers learn nothing about individual failures.
                    try
                    {
                        action(managedProvider.Provider);
                        LogOperationSuccess(cloudDriveContext, operationContext);
                    }
                    catch (Exception ex)
                    {
                        LogOperationError(cloudDriveContext, operationContext, ex);
                    }
                });
            }
        }

        /// <summary>
        /// Runs a result-less action on one provider. Lookup failures and action failures are both
        /// only logged and never rethrown.
        /// </summary>
        private void RunProviderAction(Action<IProvider> action, CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext)
        {
            LogOperationStart(cloudDriveContext, operationContext);

            try
            {
                var provider = GetManagedProvider(cloudDriveContext);
                action(provider.Provider);
                LogOperationSuccess(cloudDriveContext, operationContext);
            }
            catch (Exception ex)
            {
                LogOperationError(cloudDriveContext, operationContext, ex);
            }
        }

        /// <summary>
        /// The common path for provider calls. It starts from an empty T, replaces it with the
        /// value from the managed provider's ExecuteProviderTask, and on any exception replaces it
        /// with an error result. The returned task therefore finishes with a result instead of a
        /// thrown exception from the action.
        /// </summary>
        private async Task<T> CreateProviderTask<T>(Func<IProvider, Task<T>> action, CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext)
            where T : IProviderResult, new()
        {
            LogOperationStart(cloudDriveContext, operationContext);

            var result = new T();
            try
            {
                // The work is handed to the ManagedProvider, which owns the session's scheduler.
                // The action runs whenever that call invokes it.
                result = await GetManagedProvider(cloudDriveContext).ExecuteProviderTask(action, cloudDriveContext, operationContext);
                LogOperationSuccess(cloudDriveContext, operationContext);
            }
            catch (ProviderException ex)
            {
                // A ProviderException keeps its ErrorContext. Other exceptions get no error
                // context.
                result = CreateErrorProviderResult<T>(operationContext, ex, ex.Error.ErrorContext);
                LogOperationError(cloudDriveContext, operationContext, result.Exception);
            }
            catch (Exception ex)
            {
                result = CreateErrorProviderResult<T>(operationContext, ex);
                LogOperationError(cloudDriveContext, operationContext, result.Exception);
            }

            return result;
        }

        /// <summary>
        /// Wraps the action so that it races against a delay. The timer starts when the wrapped
        /// action is invoked, not when the call is made.
        /// </summary>
        private async Task<T> CreateProviderTaskWithTimeout<T>(Func<IProvider, Task<T>> action, CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, TimeSpan timeout)
            where T : IProviderResult, new()
        {
            async Task<T> actionWithTimeout(IProvider x)
            {
                // The delay is tied to the provider's shutdown token, so a shutdown ends the wait
                // early.
                var cancellation = x.GetShutdownCancellationToken(cloudDriveContext);
                var providerTask = action(x);
                // Whichever task finishes first decides the outcome. On a timeout the provider
                // task is not awaited any further.
                var completedTask = await Task.WhenAny(providerTask, Task.Delay(timeout, cancellation));
                if (completedTask == providerTask)
                {
                    return await providerTask;
                }
                else
                {
                    // A cancelled delay means shutdown ended the wait, which is reported as
                    // TimeoutWasCancelled. A delay that ran to the end is reported as Timeout.
                    if (completedTask.IsCanceled)
                    {
                        throw new ProviderException(ProviderError.TimeoutWasCancelled);
                    }

                    throw new ProviderException(ProviderError.Timeout);
                }
            }

            return await CreateProviderTask(actionWithTimeout, cloudDriveContext, operationContext);
        }

        /// <summary>
        /// Wraps the exception in a ProviderException that carries the operation context, and
        /// stores it on a fresh T.
        /// </summary>
        private static T CreateErrorProviderResult<T>(ProviderOperationContext operationContext, Exception ex, string errorContext = null)
            where T : IProviderResult, new()
        {
            var result = new T();
            // The inner exception is wrapped when there is one. For example, an AggregateException
            // around an IOException is stored as a wrap of the IOException.
            result.SetException(new ProviderException(ex.InnerException ?? ex, operationContext, errorContext));
            return result;
        }

        /// <summary>
        /// Called from inside the queued actions, so it reads the pause state at the moment the
        /// provider work runs.
        /// </summary>
        private void ThrowIfPaused()
        {
            if (_state.Pause == PauseState.Paused)
            {
                throw new ProviderException(ProviderError.Paused);
            }
        }

        //
        // TrackerForCondition events
        //

        private void Event_PauseFinished(object obj, bool success)
        {
            // Runs when the pause tracker finishes. It turns uploads back on for every provider
            // and only then marks the state Unpaused.
            _log.Debug(null, "Pause is finished with result {0}", nameof(Event_PauseFinished), success);

            void action(IProvider x) => x.EnableUploads();
            RunForEachProviderAction(action, new ProviderOperationContext(ProviderOperationType.Resume));

            // This transition raises Event_PauseStateChanged, which reports Paused = false to the
            // host.
            _state.Pause.TransitionTo(PauseState.Unpaused);
        }

        //
        // ProviderManagerState events
        //

        private void Event_PauseStateChanged(object obj, StateChangedEventArgs<PauseState> update)
        {
            // Only reports the new status. Disabling and enabling uploads happen in WaitPause and
            // Event_PauseFinished.
            _log.Debug(null, "ProviderManager changed state from {0} to {1}", nameof(Event_PauseStateChanged), update.StateBefore, update.State);
            UpdateStatusForCore();
        }

        private void Event_OnlineStateChanged(object obj, StateChangedEventArgs<OnlineState> update)
        {
            _log.Debug(null, "ProviderManager changed state from {0} to {1}", nameof(Event_OnlineStateChanged), update.StateBefore, update.State);
            
            // Every registered provider is told the new global online state. One provider's
            // failure is only logged.
            void action(IProvider x) => x.IndicateGlobalOnline(update.State == OnlineState.Online);
            RunForEachProviderAction(action, new ProviderOperationContext(ProviderOperationType.GlobalOnline, $"State={update.State}"));
            
            UpdateStatusForCore();
        }

        /// <summary>
        /// The pause body run by the tracker. It marks the state Paused, disables uploads on every
        /// provider, and then waits. It returns true only when the full duration passes, because a
        /// cancelled token makes Task.Delay throw.
        /// </summary>
        private async Task<bool> WaitPause(CancellationToken cancellationToken, TimeSpan duration)
        {
            // The state is set before uploads are disabled, so queued operations that call
            // ThrowIfPaused fail from this point on.
            _state.Pause.TransitionTo(PauseState.Paused);

            void action(IProvider x) => x.DisableUploads();
            RunForEachProviderAction(action, new ProviderOperationContext(ProviderOperationType.Pause));

            await Task.Delay(duration, cancellationToken);

            return true;
        }

        /// <summary>
        /// Builds the status from both state machines at once. A change to either state therefore
        /// always reports the current value of the other as well.
        /// </summary>
        private void UpdateStatusForCore()
        {
            var globalStatus = new GlobalStatus
            {
                Online = _state.Online == OnlineState.Online,
                Paused = _state.Pause == PauseState.Paused,
            };

            _log.Debug(null, "Global status reported to Core {0}", nameof(UpdateStatusForCore), globalStatus.ToString());

            GlobalStatusDelegate?.Invoke(globalStatus);
        }

        /// <summary>
        /// Applies the block flag to every tracked upload of the context. Provider_CanUploadCommit
        /// then sees the new flag on its next check.
        /// </summary>
        private void SetUploadBlockState(CloudDriveContext cloudDriveContext, bool blocked)
        {
            _uploadCommitManager.SetCommitBlockForAll(cloudDriveContext, blocked);
        }

        /// <summary>
        /// Converts a provider progress event into the host's RemoteProgressData, keyed by context
        /// and remote id.
        /// </summary>
        private void Provider_OnProviderProgress(object sender, ProviderProgressEventArgs e)
        {
            RemoteProgressDelegate?.Invoke(e.CloudDriveContext, e.RemoteId, new RemoteProgressData
            {
                Type = e.ProcessType,
                BytesDone = e.BytesDone,
                BytesTotal = e.BytesTotal
            });
        }

        private void Provider_OnStatusChange(object sender, ProviderStatusEventArgs e)
        {
            ProviderStatusDelegate?.Invoke(e.CloudDriveContext, e.Status);
        }

        /// <summary>
        /// Called by a provider before it commits an upload. It compares the commit permission
        /// before and after EnsureUploadCanCommit. Only a change from allowed to blocked reports
        /// UploadIsBlocked to the host and returns false. Allowed to allowed returns true, blocked
        /// to allowed returns true, and blocked to blocked returns false with no report.
        /// </summary>
        private bool Provider_CanUploadCommit(CloudDriveContext cloudDriveContext, string remoteId)
        {
            var canCommitBefore = _uploadCommitManager.IsUploadCanCommit(cloudDriveContext, remoteId);
            _uploadCommitManager.EnsureUploadCanCommit(cloudDriveContext, remoteId);
            var canCommitAfter = _uploadCommitManager.IsUploadCanCommit(cloudDriveContext, remoteId);
            if (canCommitBefore && !canCommitAfter)
            {
                (var operationContext, var operationId) = _uploadCommitManager.GetUploadContext(cloudDriveContext, remoteId);
                TriggerRemoteUpdateError(cloudDriveContext, operationContext, operationId, ProviderError.UploadIsBlocked);
                return false;
            }

            return canCommitAfter;
        }

        /// <summary>
        /// Builds a failed NodeUpdate result from a bare error code and reports it through the same
        /// path as a real provider failure.
        /// </summary>
        private ProviderResult<NodeUpdate> TriggerRemoteUpdateError(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, long operationId, ProviderError error)
        {
            var nodeUpdateResult = new ProviderResult<NodeUpdate>();
            nodeUpdateResult.SetException(new ProviderException(error, operationContext));
            return TriggerRemoteUpdate(cloudDriveContext, operationContext, operationId, nodeUpdateResult);
        }

        /// <summary>
        /// Reports a create, move, delete or upload outcome to the host, with the update type
        /// derived from the operation type. It returns the result it was given.
        /// </summary>
        private ProviderResult<NodeUpdate> TriggerRemoteUpdate(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, long operationId, ProviderResult<NodeUpdate> result)
        {
            if (result.IsSuccess)
            {
                // On success the host receives Success together with the provider's NodeUpdate, or
                // an empty one when that is null, and no conflict node.
                RemoteUpdateDelegate?.Invoke(
                    cloudDriveContext,
                    !result.IsSuccess ? result.Exception.Error : new ErrorResponse { Error = ProviderError.Success },
                    operationContext.OperationType.ToRemoteUpdateType(),
                    operationId, result.Data ?? new NodeUpdate(),
                    null);
            }
            else
            {
                Node node = null;
                // The type is compared exactly, so only an inner exception whose exact type is
                // ConflictException supplies its Node. In every other case the host receives a
                // null node with the error.
                if (result.Exception?.InnerException?.GetType() == typeof(ConflictException))
                {
                    node = ((ConflictException)result.Exception.InnerException).Node;
                }

                RemoteUpdateDelegate?.Invoke(
                    cloudDriveContext,
                    result.Exception.Error,
                    operationContext.OperationType.ToRemoteUpdateType(),
                    operationId,
                    new NodeUpdate(),
                    node);
            }

            return result;
        }

        /// <summary>
        /// The logger calls this for each entry, so log output reaches the host only while
        /// LogDelegate is set.
        /// </summary>
        private void OnLogContext(CloudDriveContext cloudDriveContext, LogLevel category, string source, string message)
        {
            LogDelegate?.Invoke(cloudDriveContext, category, source, message);
        }

        /// <summary>
        /// Reports false when the host has not set IsHttpTraceAllowedDelegate.
        /// </summary>
        public bool OnIsHttpTraceAllowed()
        {
            return IsHttpTraceAllowedDelegate?.Invoke() ?? false;
        }

        public void OnHttpTrace(string eventId, string eventBody)
        {
            HttpTraceDelegate?.Invoke(eventId, eventBody);
        }

        /// <summary>
        /// Returns null when ConfigDelegate is unset. Config is read during Initialize and
        /// CreateProviderManagerScheduler, so the delegate needs to be set before those run.
        /// </summary>
        private Config GetConfig()
        {
            return ConfigDelegate?.Invoke();
        }

        private string GetSettingsValue(string section, string key)
        {
            return GetSettingsDelegate?.Invoke(section, key);
        }

        private void SetSettingsValue(string section, string key, string value)
        {
            SetSettingsDelegate?.Invoke(section, key, value);
        }

        /// <summary>
        /// The cache and settings helpers below only forward to the host delegates. Reads return
        /// null when the matching delegate is unset, and writes and deletes do nothing.
        /// </summary>
        private string GetCacheValue(CloudDriveContext context, string category, string key)
        {
            return GetCacheValueDelegate?.Invoke(context, category, key);
        }

        private void SetCacheValue(CloudDriveContext context, string category, string key, string value)
        {
            SetCacheValueDelegate?.Invoke(context, category, key, value);
        }

        private void DeleteCacheValue(CloudDriveContext context, string category, string key)
        {
            DeleteCacheValueDelegate?.Invoke(context, category, key);
        }
    }
}
