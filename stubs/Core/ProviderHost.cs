// Stand-in for the core's provider side: it creates 002's ProviderManager, sets its callbacks, calls
// Initialize, hands the link commands that belong to a provider to the matching ProviderManager call
// and turns the callbacks into InterfaceLink Reports (status, errors, activity, sync errors, upload
// sessions, HTTP telemetry). Drives are only records here: no file system is mounted and no drive
// letter is taken; a drive's letter is the one the UI sent, used to show paths as "P:\Docs\a.txt".
// The endpoint id the UI sees is the drive id; each delta node is reported as an activity
// (Create, or Deleted for a removed item) whose local id is the node's remote id.
using System.Collections.Concurrent;
using Grpc.Core;
using Lanlalor.Priverio.Providers;
using Lanlalor.Priverio.Ui;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Models;
using static Lanlalor.Priverio.Ui.ReportsResponse.Types;
using ErrorCode = Lanlalor.Priverio.Ui.FileSystemReply.Types.ErrorCode;
using DriveTypeId = Lanlalor.Priverio.Ui.MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId;
using MountState = Lanlalor.Priverio.Ui.ReportsResponse.Types.ReportStatus.Types.MountState;
using Config = Lanlalor.Providers.Types.Config;
using NodeType = Lanlalor.Providers.Types.NodeType;
using LogLevel = Lanlalor.Priverio.Ui.LogLevel;

namespace PriverioCore;

public sealed class ProviderHost
{
    private static readonly TimeSpan OperationTimeout = TimeSpan.FromMinutes(2);

    private readonly object _lock = new();
    private readonly object _statusLock = new();
    private readonly ProviderManager _manager = new();
    private readonly CoreLog _log;
    private readonly CoreDataStore _store;
    private readonly Config _config;
    private readonly Dictionary<string, ProviderRecord> _providers = new();
    private readonly Dictionary<string, DriveRecord> _drives = new();
    private readonly ConcurrentDictionary<string, string> _cache = new();
    private readonly ConcurrentDictionary<string, HashSet<string>> _checkedOut = new();
    private readonly ConcurrentDictionary<long, Operation> _operations = new();
    private long _lastOperationId;
    private int _busy;
    private bool _paused;
    private bool _shutdownRequested;
    private bool _shutdownCompleted;

    public Broadcaster<ReportsResponse> Reports { get; } = new();

    public ProviderHost(CoreLog log, CoreDataStore store, Config config)
    {
        _log = log;
        _store = store;
        _config = config;
    }

    private sealed class ProviderRecord
    {
        public required ProviderPolicy Policy { get; init; }
        public bool SignedIn { get; set; }
        public bool Connected { get; set; }
    }

    private sealed class DriveRecord
    {
        public required string DriveId { get; init; }
        public required string ApplicationId { get; init; }
        public required string Letter { get; init; }
        public required string Label { get; init; }
        public EndpointTypes Type { get; init; }
        public MountState Mounted { get; set; } = MountState.Unspecified;
        public CloudDriveContext? Context { get; set; }
        public string? SyncRootId { get; set; }
        public string? DeltaToken { get; set; }
        public string? DriveResourceId { get; set; }
        public DriveFeatures Features { get; set; }
        public uint DeltaPeriodOverride { get; set; }
        public Timer? DeltaTimer { get; set; }
        public Dictionary<string, Node> Nodes { get; } = new();
    }

    private sealed record Operation(DriveRecord Drive, Node Node, TaskCompletionSource<ErrorResponse> Done);

    public void Initialize()
    {
        _manager.ConfigDelegate = () => _config;
        _manager.GetSettingsDelegate = (section, name) => _store.Retrieve(DataStore.Database, $"{section}/{name}");
        _manager.SetSettingsDelegate = (section, name, value) => _store.Store(DataStore.Database, $"{section}/{name}", value);
        _manager.GetCacheValueDelegate = (context, category, name) => _cache.GetValueOrDefault(CacheKey(context, category, name));
        _manager.SetCacheValueDelegate = (context, category, name, value) => _cache[CacheKey(context, category, name)] = value;
        _manager.DeleteCacheValueDelegate = (context, category, name) => _cache.TryRemove(CacheKey(context, category, name), out _);
        // The provider log levels have the same numbers as the link's.
        _manager.LogDelegate = (context, level, source, message) => _log.Write((LogLevel)level, $"{source}: {message}");
        _manager.IsHttpTraceAllowedDelegate = () => _log.Level == LogLevel.Trace;
        _manager.HttpTraceDelegate = (eventId, body) => _log.Write(LogLevel.Trace, $"HTTP {eventId}: {body}");
        _manager.GetCheckedOutFilesDelegate = context => CheckedOut(context).ToList();
        _manager.FileCheckedOutDelegate = (context, remoteId) => CheckedOut(context).Add(remoteId);
        _manager.FileCheckedInDelegate = (context, remoteId) => CheckedOut(context).Remove(remoteId);
        // No file is open locally: nothing keeps a check-in back.
        _manager.CanCheckInFileDelegate = (context, remoteId) => true;
        // There is no local file system here, so no local content can be read for an upload.
        _manager.ReadLocalFileDelegate = (context, path, offset, length) => new LocalReadResponse { Error = LocalReadError.CriticalError };
        _manager.ReportErrorDelegate = (context, error, errorId, errorContext) => PublishError(context, null, error, errorId, errorContext);
        _manager.ReportErrorResolvedDelegate = (context, errorId) => Reports.Publish(new ReportsResponse { ErrorResolved = new ReportErrorResolved { ErrorId = errorId ?? "" } });
        _manager.ProviderStartSessionDelegate = OnSessionStarted;
        _manager.MappedCloudDriveDelegate = OnDriveMapped;
        _manager.GlobalStatusDelegate = status =>
        {
            lock (_lock) _paused = status.Paused;
            PublishStatus();
        };
        _manager.ProviderStatusDelegate = OnProviderStatus;
        _manager.DeltaDelegate = OnDelta;
        _manager.RemoteUpdateDelegate = OnRemoteUpdate;
        _manager.RemoteProgressDelegate = OnRemoteProgress;
        _manager.HttpTelemetryEventDelegate = OnHttpTelemetryEvent;
        _manager.Initialize();
    }

    // ---- Commands from the link ------------------------

    public void StartSession(StartProviderSessionRequest request)
    {
        var settings = request.AuthenticationSettings;
        var policy = new ProviderPolicy
        {
            ApplicationId = request.ApplicationId,
            ApplicationType = request.ApplicationType,
            ApplicationTypeName = request.ApplicationTypeName,
            Authentication = settings == null ? null : new AuthenticationData { Username = settings.UserName, AuthInformation = settings.AuthInformation },
            ProviderSettings = new ProviderSettings
            {
                AzureEnvironment = request.ProviderSettings?.AzureEnvironment,
                CustomProviderUrl = request.ProviderSettings?.CustomProviderUrl,
                PollingDeltaPeriodSeconds = (int)(request.ProviderSettings?.PollingDeltaPeriodSeconds ?? 0),
            },
        };
        if (request.BandwidthPolicy is { } bandwidth)
        {
            policy.BandwidthPolicy = new BandwidthPolicy
            {
                MaximumConcurrentUploads = (int)bandwidth.MaximumConcurrentUploads,
                MaximumConcurrentDownloads = (int)bandwidth.MaximumConcurrentDownloads,
                MaximumUploadSpeedKilobytesPerSecond = bandwidth.MaximumUploadSpeedKilobytesPerSecond,
                MaximumDownloadSpeedKilobytesPerSecond = bandwidth.MaximumDownloadSpeedKilobytesPerSecond,
            };
        }
        if (request.DriveCollaborationPolicy is { } collaboration)
        {
            // The UI sends Auto as immediate and Off as explicit check-out (010's GrpcMarshalling).
            policy.DriveCollaborationPolicy = new DriveCollaborationPolicy
            {
                CoAuthEnabled = collaboration.CoAuthEnabled,
                CheckoutMode = collaboration.CheckoutMode == StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CheckoutMode.ExplicitCheckout
                    ? CheckoutMode.Off
                    : CheckoutMode.Auto,
                CoAuthSupportedApps = collaboration.CoAuthSupportedApps.Select(app => app switch
                {
                    StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.PowerPoint => CoAuthSupportedApp.PowerPoint,
                    StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.Excel => CoAuthSupportedApp.Excel,
                    StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.Word => CoAuthSupportedApp.Word,
                    _ => CoAuthSupportedApp.Undefined,
                }).ToList(),
            };
        }

        _log.Info($"Start provider session {policy.ApplicationId} ({policy.ApplicationTypeName}) for {policy.Authentication?.Username}");
        lock (_lock)
        {
            _providers[policy.ApplicationId] = new ProviderRecord { Policy = policy };
        }
        try
        {
            _manager.StartProviderSession(policy);
        }
        catch (Lanlalor.Providers.Types.Exceptions.ProviderException e)
        {
            // No provider of this application type.
            lock (_lock) _providers.Remove(policy.ApplicationId);
            PublishError(new CloudDriveContext { ApplicationId = policy.ApplicationId }, null, e.Error.Error, $"{policy.ApplicationId}_{e.Error.Error}", e.Message);
        }
        PublishStatus();
    }

    public async Task EndSession(string applicationId)
    {
        _log.Info($"End provider session {applicationId}");
        await Task.Run(() => _manager.EndProviderSession(new ProviderPolicy { ApplicationId = applicationId }));
        lock (_lock)
        {
            _providers.Remove(applicationId);
            foreach (var drive in _drives.Values.Where(d => d.ApplicationId == applicationId).ToList())
            {
                drive.DeltaTimer?.Dispose();
                _drives.Remove(drive.DriveId);
            }
        }
        PublishStatus();
    }

    public void Authenticate(AuthenticateRequest request)
    {
        _log.Info($"Authenticate {request.ApplicationId} as {request.AuthenticationSettings?.UserName}");
        _manager.Authenticate(request.ApplicationId, new AuthenticationData
        {
            Username = request.AuthenticationSettings?.UserName,
            AuthInformation = request.AuthenticationSettings?.AuthInformation,
        });
    }

    public void MapDrives(MapDrivesRequest request)
    {
        foreach (var mapping in request.Drives)
        {
            var drive = new DriveRecord
            {
                DriveId = mapping.DriveId,
                ApplicationId = mapping.ApplicationId,
                Letter = mapping.DriveLetter.TrimEnd(':'),
                Label = mapping.DriveLabel,
                Type = EndpointTypeOf(mapping.DriveTypeId),
            };
            lock (_lock)
            {
                if (_drives.Remove(drive.DriveId, out var earlier))
                {
                    earlier.DeltaTimer?.Dispose();
                }
                _drives[drive.DriveId] = drive;
            }
            _log.Info($"Map drive {drive.DriveId} '{drive.Label}' ({drive.Type}) as {drive.Letter}:");
            _manager.MapCloudDrive(new CloudDriveMapping
            {
                ApplicationId = drive.ApplicationId,
                DriveId = drive.DriveId,
                DriveTypeData = new CloudDriveTypeData { Type = drive.Type, Properties = mapping.DriveTypeProperties },
            });
        }
        PublishStatus();
    }

    public async Task UnmapDrives(UnmapDrivesRequest request)
    {
        foreach (var driveId in request.DriveIdList)
        {
            DriveRecord? drive;
            bool contextShared;
            lock (_lock)
            {
                if (!_drives.Remove(driveId, out drive))
                {
                    continue;
                }
                drive.DeltaTimer?.Dispose();
                contextShared = _drives.Values.Any(d => Equals(d.Context, drive.Context));
            }
            _log.Info($"Unmap drive {driveId}");
            // Several drives can share one provider endpoint; it is released with the last one.
            if (drive.Context != null && !contextShared)
            {
                await Task.Run(() =>
                {
                    _manager.BeginShutdown(drive.Context);
                    _manager.ReleaseCloudDriveContext(drive.Context);
                });
            }
        }
        PublishStatus();
    }

    /// <summary>
    /// Each request runs at once, so "force" changes nothing here. The first delta of a drive has
    /// no token and is a setup delta, which runs even while paused.
    /// </summary>
    public void RequestDelta(string endpointId)
    {
        var drive = FindDrive(endpointId);
        if (drive?.Context == null)
        {
            _log.Info($"Delta request for unknown or unmapped endpoint {endpointId}");
            return;
        }
        RunDelta(drive);
    }

    /// <summary>
    /// Zero unsets the override; the session's polling period applies again.
    /// </summary>
    public void SetDeltaPeriodOverride(string endpointId, uint seconds)
    {
        var drive = FindDrive(endpointId);
        if (drive == null)
        {
            return;
        }
        drive.DeltaPeriodOverride = seconds;
        if (drive.Context != null)
        {
            StartDeltaPolling(drive);
        }
    }

    public async Task<SubscribeResourceResponse> Subscribe(SubscribeResourceRequest request)
    {
        var drive = FindDrive(request.EndpointId);
        if (drive?.Context == null)
        {
            return new SubscribeResourceResponse { State = Lanlalor.Priverio.Ui.SubscriptionState.Error, Error = Lanlalor.Priverio.Ui.SubscriptionError.Persistent };
        }
        var result = await Task.Run(() => _manager.SubscribeResource(drive.Context, request.WebHookUrl, (int)request.DurationSeconds, request.ClientData));
        // The provider's subscription states and errors have the link's numbers.
        return new SubscribeResourceResponse
        {
            State = (Lanlalor.Priverio.Ui.SubscriptionState)result.State,
            Error = (Lanlalor.Priverio.Ui.SubscriptionError)result.Error,
            SubscriptionId = result.SubscriptionId ?? "",
            ExpiryTime = result.ExpiryTime ?? "",
        };
    }

    public async Task<UnsubscribeResourceResponse> Unsubscribe(UnsubscribeResourceRequest request)
    {
        var drive = FindDrive(request.EndpointId);
        if (drive?.Context == null)
        {
            return new UnsubscribeResourceResponse { State = Lanlalor.Priverio.Ui.SubscriptionState.Error };
        }
        var result = await Task.Run(() => _manager.UnsubscribeResource(drive.Context, request.SubscriptionId));
        return new UnsubscribeResourceResponse { State = (Lanlalor.Priverio.Ui.SubscriptionState)result.State };
    }

    public Task Pause(uint durationSeconds) => Task.Run(() => _manager.Pause(new PeriodData { DurationSeconds = durationSeconds }));

    public Task Resume() => Task.Run(() => _manager.Resume());

    public void SetNetworkAvailable(bool available)
    {
        _log.Info($"Network available: {available}");
        _manager.SetNetworkAvailable(available);
    }

    /// <summary>
    /// Resumes the commit of an upload held back at commit time (UnblockUpload); the outcome comes
    /// as an activity, and as a sync error when it fails.
    /// </summary>
    public void RetryUpload(string nodeId)
    {
        var (drive, node) = FindNode(nodeId);
        if (drive == null)
        {
            _log.Info($"Retry upload of unknown node {nodeId}");
            return;
        }
        _ = RunOperation(drive, node!, id => _manager.UnblockUpload(drive.Context!, node!.Id, ProviderTime(node.ModifiedTime), id));
    }

    public async Task<ErrorCode> Move(MoveItemRequest request)
    {
        var (drive, node) = FindNode(request.NodeId);
        if (drive == null)
        {
            return ErrorCode.NotFound;
        }
        var targetPath = CloudPath(drive, request.DestSystemPath);
        if (targetPath == null)
        {
            return ErrorCode.PathNotFound;
        }
        var parentPath = targetPath.Substring(0, targetPath.LastIndexOf('/'));
        string? parentId;
        lock (_lock)
        {
            parentId = parentPath.Length == 0
                ? drive.SyncRootId
                : drive.Nodes.Values.FirstOrDefault(n => n.NodeType == NodeType.Directory && n.Path == parentPath)?.Id;
        }
        if (parentId == null)
        {
            return ErrorCode.PathNotFound;
        }
        return await RunOperation(drive, node!, id => _manager.Move(drive.Context!, node!.NodeType, node.Id, parentId, targetPath,
            node.ParentId, node.Path, ProviderTime(node.ModifiedTime), false, id));
    }

    public async Task<ErrorCode> Delete(string nodeId)
    {
        var (drive, node) = FindNode(nodeId);
        if (drive == null)
        {
            return ErrorCode.NotFound;
        }
        return await RunOperation(drive, node!, id => _manager.Delete(drive.Context!, node!.NodeType, node.Id, node.ContentTag, id));
    }

    public async Task<ErrorCode> DeleteRemote(string endpointId, string remoteId)
    {
        var drive = FindDrive(endpointId);
        if (drive?.Context == null)
        {
            return ErrorCode.NotFound;
        }
        Node node;
        lock (_lock)
        {
            node = drive.Nodes.GetValueOrDefault(remoteId) ?? new Node { Id = remoteId, NodeType = NodeType.File };
        }
        return await RunOperation(drive, node, id => _manager.Delete(drive.Context, node.NodeType, node.Id, node.ContentTag, id));
    }

    /// <summary>
    /// Reports the shutdown, ends every provider session and reports it completed; then the report
    /// streams end. A second call while shutting down does nothing.
    /// </summary>
    public async Task Quit()
    {
        string[] applicationIds;
        lock (_lock)
        {
            if (_shutdownRequested)
            {
                return;
            }
            _shutdownRequested = true;
            applicationIds = _providers.Keys.ToArray();
            foreach (var drive in _drives.Values)
            {
                drive.DeltaTimer?.Dispose();
            }
        }
        _log.Info("Shutdown requested");
        PublishStatus();
        foreach (var applicationId in applicationIds)
        {
            await Task.Run(() => _manager.EndProviderSession(new ProviderPolicy { ApplicationId = applicationId }));
        }
        lock (_lock)
        {
            _providers.Clear();
            _drives.Clear();
            _shutdownCompleted = true;
        }
        _log.Info("Shutdown completed");
        PublishStatus();
        Reports.Complete();
    }

    /// <summary>
    /// The system path of a UNC path \\PRIVERIO\&lt;drive label&gt;\... of a mapped drive, e.g.
    /// \\PRIVERIO\Finance\Budget.xlsx is P:\Budget.xlsx for the drive "Finance" on P; null for any
    /// other path.
    /// </summary>
    public string? SystemPathFromUncPath(string path)
    {
        const string root = @"\\PRIVERIO\";
        if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        var rest = path.Substring(root.Length);
        var slash = rest.IndexOf('\\');
        var label = slash < 0 ? rest : rest.Substring(0, slash);
        lock (_lock)
        {
            var drive = _drives.Values.FirstOrDefault(d => d.Mounted == MountState.Mounted && d.Letter.Length > 0
                && string.Equals(d.Label, label, StringComparison.OrdinalIgnoreCase));
            return drive == null ? null : drive.Letter + ":" + (slash < 0 ? @"\" : rest.Substring(slash));
        }
    }

    public ReportsResponse StatusReport()
    {
        lock (_lock)
        {
            var status = new ReportStatus
            {
                ShutdownRequested = _shutdownRequested,
                ShutdownCompleted = _shutdownCompleted,
                IsPaused = _paused,
                IsSyncing = _busy > 0,
                // No database here: it is ready as soon as the core listens.
                DatabaseReady = true,
                DatabaseMigrationType = ReportStatus.Types.DbMigrationType.NoMigration,
            };
            foreach (var (applicationId, provider) in _providers)
            {
                var providerStatus = new ReportStatus.Types.ProviderStatus
                {
                    Id = applicationId,
                    IsSignedIn = provider.SignedIn,
                    IsConnected = provider.Connected,
                };
                foreach (var drive in _drives.Values.Where(d => d.ApplicationId == applicationId))
                {
                    providerStatus.Drives.Add(new ReportStatus.Types.DriveStatus { Id = drive.DriveId, Mounted = drive.Mounted });
                    if (drive.Context != null)
                    {
                        providerStatus.Endpoints.Add(new ReportStatus.Types.EndPointStatus
                        {
                            EndpointId = drive.DriveId,
                            DriveType = StatusDriveTypeOf(drive.Type),
                            CloudResourceId = drive.DriveResourceId ?? "",
                            SubscriptionCapability = drive.Features.HasFlag(DriveFeatures.SupportsSubscriptionCreation)
                                ? ReportStatus.Types.SubscriptionCapability.Active
                                : drive.Features.HasFlag(DriveFeatures.SupportsSubscriptionNotifications)
                                    ? ReportStatus.Types.SubscriptionCapability.Passive
                                    : ReportStatus.Types.SubscriptionCapability.Unsupported,
                            IsActive = drive.Mounted == MountState.Mounted,
                        });
                    }
                }
                status.Providers.Add(providerStatus);
            }
            return new ReportsResponse { Status = status };
        }
    }

    // ---- Callbacks from the provider manager ------------------------

    private void OnSessionStarted(ProviderPolicy policy, ErrorResponse error)
    {
        _log.Info($"Provider session {policy.ApplicationId} started: {error.Error}");
        if (error.Error != ProviderError.Success)
        {
            PublishError(new CloudDriveContext { ApplicationId = policy.ApplicationId }, null, error.Error, $"{policy.ApplicationId}_{error.Error}", error.ErrorContext);
        }
        PublishStatus();
    }

    private void OnProviderStatus(CloudDriveContext context, ProviderStatus status)
    {
        lock (_lock)
        {
            if (context?.ApplicationId != null && _providers.TryGetValue(context.ApplicationId, out var provider))
            {
                provider.SignedIn = status.SignedIn;
                provider.Connected = status.Connected;
            }
        }
        _log.Info($"Provider {context?.ApplicationId}: {status}");
        PublishStatus();
    }

    private void OnDriveMapped(CloudDriveMapping mapping, MapCloudDriveResponse response, ErrorResponse error)
    {
        DriveRecord? drive;
        lock (_lock)
        {
            if (!_drives.TryGetValue(mapping.DriveId, out drive))
            {
                return;
            }
            if (error.Error == ProviderError.Success)
            {
                drive.Context = response.CloudDriveContext;
                drive.SyncRootId = response.SyncRootId;
                drive.DriveResourceId = response.DriveResourceId;
                drive.Features = response.DriveConfig?.DriveFeatures ?? DriveFeatures.None;
                drive.Mounted = MountState.Mounted;
            }
            else
            {
                drive.Mounted = MountState.Unmounted;
            }
        }
        _log.Info($"Drive {drive.DriveId} mapped: {error.Error}" + (drive.Context == null ? "" : $" ({drive.Context.RootUrl}, root {drive.SyncRootId})"));
        if (error.Error == ProviderError.Success)
        {
            StartDeltaPolling(drive);
        }
        else
        {
            PublishError(null, drive, error.Error, $"{drive.DriveId}_{error.Error}", error.ErrorContext);
        }
        PublishStatus();
    }

    private void OnDelta(CloudDriveContext context, DeltaResponse delta, ErrorResponse error)
    {
        DriveRecord? drive;
        lock (_lock)
        {
            drive = _drives.Values.FirstOrDefault(d => Equals(d.Context, context) && d.SyncRootId == delta.DeltaSyncRootId);
            if (drive != null && error.Error == ProviderError.Success)
            {
                drive.DeltaToken = delta.DeltaToken;
                foreach (var node in delta.DeltaNodes)
                {
                    if (node.Deleted == true)
                        drive.Nodes.Remove(node.Id);
                    else
                        drive.Nodes[node.Id] = node;
                }
            }
        }
        SetBusy(-1);
        if (drive == null)
        {
            return;
        }
        if (error.Error != ProviderError.Success)
        {
            PublishError(null, drive, error.Error, $"{drive.DriveId}_{error.Error}", error.ErrorContext);
            return;
        }

        _log.Info($"Delta of drive {drive.DriveId} ({delta.DeltaType}): {delta.DeltaNodes.Count} nodes");
        foreach (var node in delta.DeltaNodes)
        {
            PublishActivity(drive, node, node.Deleted == true ? ReportActivity.Types.ActivityType.Deleted : ReportActivity.Types.ActivityType.Create,
                ReportActivity.Types.ActivityState.Finished, node.Size ?? 0, node.Size ?? 0);
        }
    }

    private void OnRemoteUpdate(CloudDriveContext context, ErrorResponse error, RemoteUpdateType updateType, long operationId, NodeUpdate nodeUpdate, Node conflictingNode)
    {
        if (!_operations.TryGetValue(operationId, out var operation))
        {
            return;
        }
        var (drive, node, done) = operation;
        var success = error.Error == ProviderError.Success;
        lock (_lock)
        {
            if (success)
            {
                switch (updateType)
                {
                    case RemoteUpdateType.DeleteRemoteFile:
                    case RemoteUpdateType.DeleteRemoteFolder:
                        drive.Nodes.Remove(node.Id);
                        break;
                    case RemoteUpdateType.MoveRemoteFile:
                    case RemoteUpdateType.MoveRemoteFolder:
                        node.Path = nodeUpdate?.Path ?? node.Path;
                        node.ParentId = nodeUpdate?.ParentId ?? node.ParentId;
                        break;
                    case RemoteUpdateType.UpdateRemoteFileContent:
                        node.ContentTag = nodeUpdate?.ContentTag ?? node.ContentTag;
                        node.Size = nodeUpdate?.Size ?? node.Size;
                        break;
                }
            }
        }
        _log.Info($"{updateType} of {node.Id} on drive {drive.DriveId}: {error.Error}");

        var activityType = updateType switch
        {
            RemoteUpdateType.DeleteRemoteFile or RemoteUpdateType.DeleteRemoteFolder => ReportActivity.Types.ActivityType.Deleted,
            RemoteUpdateType.MoveRemoteFile or RemoteUpdateType.MoveRemoteFolder => ReportActivity.Types.ActivityType.Renamed,
            RemoteUpdateType.UpdateRemoteFileContent => ReportActivity.Types.ActivityType.Uploading,
            _ => ReportActivity.Types.ActivityType.Create,
        };
        var size = node.Size ?? 0;
        PublishActivity(drive, node, activityType,
            success ? ReportActivity.Types.ActivityState.Finished : ReportActivity.Types.ActivityState.Aborted, size, success ? size : 0);
        if (!success)
        {
            Reports.Publish(new ReportsResponse
            {
                SyncError = new ReportSyncError
                {
                    ErrorId = $"{drive.DriveId}_{node.Id}",
                    EndpointId = drive.DriveId,
                    LocalId = node.Id,
                    RemoteId = node.Id,
                    CloudPath = node.Path ?? "",
                    SystemPath = SystemPath(drive, node.Path),
                    NodeType = NodeTypeOf(node.NodeType),
                    Error = error.Error switch
                    {
                        ProviderError.Locked or ProviderError.NodeCheckedOut => ReportSyncError.Types.SyncErrorType.SyncerrorLocked,
                        ProviderError.Forbidden or ProviderError.FilePermission => ReportSyncError.Types.SyncErrorType.SyncerrorForbidden,
                        _ => ReportSyncError.Types.SyncErrorType.SyncerrorGeneric,
                    },
                },
            });
        }
        if (updateType == RemoteUpdateType.UpdateRemoteFileContent)
        {
            // One upload session per upload.
            Reports.Publish(new ReportsResponse
            {
                UploadSession = new ReportUploadSession
                {
                    UploadSessionId = operationId.ToString(),
                    State = ReportUploadSession.Types.UploadSessionState.Finished,
                    CumulativeUploadedBytes = success ? (ulong)size : 0,
                    CumulativeErrorBytes = success ? 0 : (ulong)size,
                    TotalUploadedNodes = success ? 1UL : 0,
                    TotalErrorNodes = success ? 0 : 1UL,
                },
            });
        }
        done.TrySetResult(error);
    }

    private void OnRemoteProgress(CloudDriveContext context, string remoteId, RemoteProgressData data)
    {
        DriveRecord? drive;
        Node? node;
        lock (_lock)
        {
            drive = _drives.Values.FirstOrDefault(d => Equals(d.Context, context) && d.Nodes.ContainsKey(remoteId));
            node = drive?.Nodes[remoteId];
        }
        if (drive == null)
        {
            return;
        }
        PublishActivity(drive, node!, data.Type == ProcessType.Upload ? ReportActivity.Types.ActivityType.Uploading : ReportActivity.Types.ActivityType.Downloading,
            data.BytesDone >= data.BytesTotal ? ReportActivity.Types.ActivityState.Finished : ReportActivity.Types.ActivityState.Underway,
            data.BytesTotal, data.BytesDone);
    }

    private void OnHttpTelemetryEvent(HttpTelemetryEvent telemetry)
    {
        // The link knows the first 14 categories, numbered as the provider's.
        var category = (int)telemetry.RequestCategory <= (int)HttpTelemetryCategory.SubscribeResource
            ? (ReportHttpTelemetryEvent.Types.HttpTelemetryCategory)telemetry.RequestCategory
            : ReportHttpTelemetryEvent.Types.HttpTelemetryCategory.Unknown;
        Reports.Publish(new ReportsResponse
        {
            HttpTelemetryEvent = new ReportHttpTelemetryEvent
            {
                Method = telemetry.Method ?? "",
                RequestType = telemetry.RequestType ?? "",
                ResponseCode = telemetry.ResponseCode,
                ProviderId = telemetry.ProviderId ?? "",
                ProviderTenancyId = telemetry.ProviderTenancyId ?? "",
                RetryAttempt = telemetry.RetryAttempt,
                RetryAfterInSeconds = telemetry.RetryAfterInSeconds,
                Metadata = telemetry.Metadata ?? "",
                EndpointType = telemetry.EndpointType ?? "",
                CategoryResourceId = telemetry.CategoryResourceId ?? "",
                BackendService = telemetry.BackendService ?? "",
                RequestCategory = category,
            },
        });
    }

    // ---- Helpers ------------------------

    private void RunDelta(DriveRecord drive)
    {
        string? token;
        lock (_lock)
        {
            if (_shutdownRequested || drive.Context == null)
            {
                return;
            }
            token = drive.DeltaToken;
        }
        SetBusy(+1);
        _manager.RequestDelta(drive.Context, drive.SyncRootId, token, token == null);
    }

    /// <summary>
    /// Polls the drive's delta every override period, else every session polling period; no
    /// polling when both are zero.
    /// </summary>
    private void StartDeltaPolling(DriveRecord drive)
    {
        int period;
        lock (_lock)
        {
            period = drive.DeltaPeriodOverride > 0
                ? (int)drive.DeltaPeriodOverride
                : _providers.GetValueOrDefault(drive.ApplicationId)?.Policy.ProviderSettings.PollingDeltaPeriodSeconds ?? 0;
        }
        drive.DeltaTimer?.Dispose();
        drive.DeltaTimer = period > 0
            ? new Timer(_ => RunDelta(drive), null, TimeSpan.FromSeconds(period), TimeSpan.FromSeconds(period))
            : null;
    }

    private async Task<ErrorCode> RunOperation(DriveRecord drive, Node node, Action<long> start)
    {
        var operationId = Interlocked.Increment(ref _lastOperationId);
        var operation = new Operation(drive, node, new TaskCompletionSource<ErrorResponse>(TaskCreationOptions.RunContinuationsAsynchronously));
        _operations[operationId] = operation;
        try
        {
            start(operationId);
            var result = await operation.Done.Task.WaitAsync(OperationTimeout);
            return result.Error switch
            {
                ProviderError.Success => ErrorCode.Success,
                ProviderError.NotFound or ProviderError.Gone => ErrorCode.NotFound,
                ProviderError.Forbidden or ProviderError.NotAuthorized or ProviderError.FilePermission => ErrorCode.AccessDenied,
                ProviderError.Conflict => ErrorCode.AlreadyExists,
                ProviderError.Paused => ErrorCode.Disabled,
                _ => ErrorCode.UnknownError,
            };
        }
        catch (TimeoutException)
        {
            return ErrorCode.UnknownError;
        }
        finally
        {
            _operations.TryRemove(operationId, out _);
        }
    }

    private void SetBusy(int change)
    {
        int busy;
        lock (_lock)
        {
            _busy = Math.Max(0, _busy + change);
            busy = _busy;
        }
        // Status changes only when syncing starts or ends.
        if ((change > 0 && busy == 1) || (change < 0 && busy == 0))
        {
            PublishStatus();
        }
    }

    private void PublishStatus()
    {
        lock (_statusLock)
        {
            Reports.Publish(StatusReport());
        }
    }

    private void PublishActivity(DriveRecord drive, Node node, ReportActivity.Types.ActivityType type, ReportActivity.Types.ActivityState state, long bytesTotal, long bytesTransferred)
    {
        Reports.Publish(new ReportsResponse
        {
            Activity = new ReportActivity
            {
                ActivityId = Guid.NewGuid().ToString(),
                Type = type,
                State = state,
                EndpointId = drive.DriveId,
                LocalId = node.Id ?? "",
                RemoteId = node.Id ?? "",
                NodeType = NodeTypeOf(node.NodeType),
                CloudPath = node.Path ?? "",
                SystemPath = SystemPath(drive, node.Path),
                BytesTotal = bytesTotal,
                BytesTransferred = bytesTransferred,
            },
        });
    }

    /// <summary>
    /// The origin is the drive when one is named or the context is a mapped drive's, else the
    /// context's provider.
    /// </summary>
    private void PublishError(CloudDriveContext? context, DriveRecord? drive, ProviderError error, string errorId, string? errorContext)
    {
        if (drive == null && context?.RootUrl != null)
        {
            lock (_lock) drive = _drives.Values.FirstOrDefault(d => Equals(d.Context, context));
        }
        _log.Write(LogLevel.Warning, $"Error {errorId}: {error} {errorContext}");
        Reports.Publish(new ReportsResponse
        {
            Error = new ReportError
            {
                Origin = drive != null ? ReportError.Types.OriginType.Drive : ReportError.Types.OriginType.Provider,
                OriginId = drive?.DriveId ?? context?.ApplicationId ?? "",
                ErrorId = errorId ?? "",
                Context = errorContext ?? "",
                Error = error switch
                {
                    ProviderError.AuthenticationFailed or ProviderError.AuthenticationNeeded or ProviderError.AuthenticationNotStarted
                        or ProviderError.TokenInvalid or ProviderError.BadCredentials or ProviderError.Unauthorized
                        or ProviderError.SignedOut => ReportError.Types.ErrorType.AuthenticationFailure,
                    ProviderError.SlowRead => ReportError.Types.ErrorType.SlowRead,
                    ProviderError.Forbidden => ReportError.Types.ErrorType.DriveForbidden,
                    ProviderError.NotFound or ProviderError.DriveMappingNotFound or ProviderError.InvalidCloudDriveMapping
                        or ProviderError.InvalidMappingProperties or ProviderError.RootNotMapped => ReportError.Types.ErrorType.DriveInvalidRemote,
                    ProviderError.CoAuthForbiddenByDrive or ProviderError.CoAuthForbiddenByPolicy => ReportError.Types.ErrorType.CoAuthDisabledByAdmin,
                    _ => ReportError.Types.ErrorType.SyncError,
                },
            },
        });
    }

    private DriveRecord? FindDrive(string endpointId)
    {
        lock (_lock)
        {
            return _drives.GetValueOrDefault(endpointId);
        }
    }

    private (DriveRecord? Drive, Node? Node) FindNode(string nodeId)
    {
        lock (_lock)
        {
            var drive = _drives.Values.FirstOrDefault(d => d.Context != null && d.Nodes.ContainsKey(nodeId));
            return (drive, drive?.Nodes[nodeId]);
        }
    }

    private HashSet<string> CheckedOut(CloudDriveContext context) =>
        _checkedOut.GetOrAdd($"{context?.ApplicationId}|{context?.RootUrl}", _ => new HashSet<string>());

    private static string CacheKey(CloudDriveContext context, string category, string name) =>
        $"{context?.ApplicationId}|{context?.RootUrl}|{category}|{name}";

    /// <summary>
    /// "P:\Docs\a.txt" for the cloud path "/Docs/a.txt" on a drive mapped as P; empty without a
    /// letter.
    /// </summary>
    private static string SystemPath(DriveRecord drive, string? cloudPath) =>
        drive.Letter.Length == 0 ? "" : drive.Letter + ":" + (string.IsNullOrEmpty(cloudPath) ? "/" : cloudPath).Replace('/', '\\');

    /// <summary>
    /// "/Docs/b.txt" for "P:\Docs\b.txt" on the drive mapped as P; null for a path on another
    /// letter.
    /// </summary>
    private static string? CloudPath(DriveRecord drive, string systemPath)
    {
        var prefix = drive.Letter + ":";
        if (drive.Letter.Length == 0 || !systemPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        var path = systemPath.Substring(prefix.Length).Replace('\\', '/').TrimEnd('/');
        return path.StartsWith('/') ? path : "/" + path;
    }

    /// <summary>
    /// Nodes keep the provider's compact UTC form (yyyyMMddTHHmmss); the calls that take a time parse
    /// it with DateTimeOffset.Parse, so the core hands them the ISO 8601 round-trip form.
    /// </summary>
    private static string ProviderTime(string compact) =>
        DateTime.SpecifyKind(DateTimeHelpers.ISOToDateTime(compact), DateTimeKind.Utc).ToString("o");

    private static ReportsResponse.Types.NodeType NodeTypeOf(NodeType type) => type switch
    {
        NodeType.File => ReportsResponse.Types.NodeType.NodeFile,
        NodeType.Directory or NodeType.VirtualDirectory => ReportsResponse.Types.NodeType.NodeDirectory,
        _ => ReportsResponse.Types.NodeType.NodeUnspecified,
    };

    /// <summary>
    /// 010 sends drive types in two forms: its classic mapping (Provider.MapDrivesClassic) and its
    /// background mapping (BackgroundMappingService).
    /// </summary>
    private static EndpointTypes EndpointTypeOf(DriveTypeId type) => type switch
    {
        DriveTypeId.Array or DriveTypeId.CloudDrive => EndpointTypes.DynamicMicrosoftTeams,
        DriveTypeId.Bundle or DriveTypeId.CloudStorage => EndpointTypes.DynamicSharePointSites,
        DriveTypeId.CloudContent or DriveTypeId.CloudFolder => EndpointTypes.DirectSharePointSite,
        DriveTypeId.CloudOverlay or DriveTypeId.LocalDrive => EndpointTypes.DynamicCustom,
        DriveTypeId.FileServer or DriveTypeId.DwebDrive => EndpointTypes.DirectOneDrive,
        DriveTypeId.Repository or DriveTypeId.LinuxDrive => EndpointTypes.DirectSharePointDocumentLibrary,
        DriveTypeId.Volume or DriveTypeId.ServiceVmDrive => EndpointTypes.DirectSharedOneDrive,
        DriveTypeId.ExternalDrive => EndpointTypes.DynamicOneDriveShortcuts,
        _ => EndpointTypes.Undefined,
    };

    /// <summary>
    /// The form 010 reads endpoint drive types in (GrpcEndpointStatus).
    /// </summary>
    private static DriveTypeId StatusDriveTypeOf(EndpointTypes type) => type switch
    {
        EndpointTypes.DynamicMicrosoftTeams => DriveTypeId.Accelerated,
        EndpointTypes.DynamicSharePointSites => DriveTypeId.AcceleratedOptimized,
        EndpointTypes.DirectSharePointSite => DriveTypeId.Custom,
        EndpointTypes.DynamicCustom => DriveTypeId.GfBox,
        EndpointTypes.DirectOneDrive => DriveTypeId.GfScp,
        EndpointTypes.DirectSharePointDocumentLibrary => DriveTypeId.PersonalSyncProvider,
        EndpointTypes.DirectSharedOneDrive => DriveTypeId.Lan,
        EndpointTypes.DynamicOneDriveShortcuts => DriveTypeId.GfOBox50,
        _ => DriveTypeId.Undefined,
    };
}
