/*
 * Runs the lifecycle of a spawned core process and the gRPC links to it and to the UI host.
 * StartCore subscribes to the spawn service's exit, host-detected and development-mode events,
 * shuts down any earlier core outside development mode, then starts the spawn. A detected host
 * triggers StartGrpc, which points the link's callbacks at GrpcRouter forwarders and starts the
 * link. Status reports and link reachability move CoreStateTracker through Starting, Ready,
 * ShutDownRequested and the exit states. The cancellation source passed to the constructor is
 * shared state: process exit or a ShutdownCompleted status cancels it, and StopCore's quit loop
 * checks it.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Link;
using PRIVERIO.Client.DomainModel.Interfaces;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.Common.Helpers;
using Google.Protobuf.WellKnownTypes;
using System.Diagnostics;
using PRIVERIO.Client.DomainModel.Helpers;


namespace PRIVERIO.Client.DomainModel.Models
{


    public class Core : ICore
    {
        /// <summary>
        /// Connected while the core link is reachable; ForwardStatus needs Connected before it
        /// moves the core to Ready.
        /// </summary>
        private GrpcState _grpcState;
        private GrpcState _uiHostGrpcState;
        private readonly ISpawnCoreService _spawnCoreService;
        private readonly IPriverioLink _priverioLink;
        private readonly IUiHostLink _uiHostLink;
        private readonly GrpcRouter _grpcRouter;
        private readonly ILog _log;

        /// <summary>
        /// Limit for StopCore's quit loop, which waits for the shutdown token to be cancelled
        /// before it stops the link.
        /// </summary>
        private const int CoreQuitTimeoutSec = 25;
        /// <summary>
        /// Limit for StopCore's last wait for the spawned process to stop running; that wait takes
        /// no cancellation token.
        /// </summary>
        private const int CoreKillTimeoutSec = 5;

        /// <summary>
        /// Starts at Initialising; StartCore sets Starting, ForwardStatus sets Ready, and exit,
        /// timeout and unreachable handlers set the terminal states that StopCore checks.
        /// </summary>
        public LegacyStateTracker<CoreState> CoreStateTracker { get; private set; } = new(CoreState.Initialising);

        /// <summary>
        /// Owned by the caller; cancelling it marks shutdown as complete for both the caller and
        /// StopCore.
        /// </summary>
        private CancellationTokenSource? _isShutdownCompletedToken;
        public DatabaseMigrationType DatabaseMigration { get; private set; } = DatabaseMigrationType.None;

        public bool DevelopmentMode { get; private set; } = false;

        public IPriverioLink PriverioLink => _priverioLink;
        public IUiHostLink UiHostLink => _uiHostLink;
        public IGrpcRouter GrpcRouter => _grpcRouter;
        /// <summary>
        /// Replaced by the host that the spawn service reports, before StartGrpc connects to it.
        /// </summary>
        public string HostName { get; private set; } = "127.0.0.1";

        public Core(
            IPriverioLink link,
            IUiHostLink uiHostLink,
            ISpawnCoreService spawnCoreService,
            ILog log,
            CancellationTokenSource shutdownToken
        )
        {
            _log = new LogWithContext(log, new LogContext() { Category = "Core" });
            _isShutdownCompletedToken = shutdownToken;

            _priverioLink = link;
            _uiHostLink = uiHostLink;
            _spawnCoreService = spawnCoreService;
            _grpcRouter = new GrpcRouter();
        }

        public async Task StartCore()
        {
            try
            {
                // Exit code 0 counts as a normal shutdown and any other code as unplanned; for
                // example, code 255 is logged as "0xFF" and sets UnplannedExit.
                _spawnCoreService.OnCoreExit += (sender, exitCode) =>
                {
                    _log.WriteInfo($"Core exited with code: 0x{exitCode:X}");
                    if (exitCode == 0)
                    {
                        CoreStateTracker.State = CoreState.ShutDownNormally;
                    }
                    else
                    {
                        CoreStateTracker.State = CoreState.UnplannedExit;
                    }

                    // Notify the main thread to exit
                    _isShutdownCompletedToken!.Cancel();
                };
                // An empty host string means detection gave up, so the state becomes TimedOut and
                // StopCore later skips the quit request.
                _spawnCoreService.OnGrpcHostDetected += (sender, host) =>
                {
                    if (host.Length == 0)
                    {
                        CoreStateTracker.State = CoreState.TimedOut;
                    }
                    else
                    {
                        HostName = host;
                        // Not awaited, so the handler returns at once; StartGrpc catches its own
                        // exceptions and sets UnplannedExit.
                        StartGrpc(host);
                    }
                };
                _spawnCoreService.OnDevelopmentMode += (_, _) => DevelopmentMode = true;

                // In development mode the existing core is kept; otherwise a core found from an
                // earlier run is asked to shut down before a new one is spawned.
                if (!_spawnCoreService.IsDevelopmentMode())
                {
                    await ShutdownCoreIfRunning();
                }

                // Set before the spawn starts, because ForwardStatus moves the core to Ready only
                // from Starting.
                CoreStateTracker.State = CoreState.Starting;
                await _spawnCoreService.Start();
            }
            catch (Exception e)
            {
                // Any failure during event wiring, the earlier-core shutdown or the spawn is
                // recorded as UnplannedExit.
                _log.WriteError($"Exception setting up Core: {e}");
                CoreStateTracker.State = CoreState.UnplannedExit;
            }
        }

        private async Task ShutdownCoreIfRunning()
        {
            // A null result or an empty GrpcHost both mean that no earlier core is running.
            var coreInfo = _spawnCoreService.TryGetPriverioCoreHostInfo();
            if (!string.IsNullOrEmpty(coreInfo?.GrpcHost))
            {
                _log.WriteInfo(
                    $"Attempting to shutdown detected Core instance {coreInfo.GrpcHost} (PID={coreInfo.Pid})"
                );
                // Connects to the earlier instance's gRPC host and asks it to shut down, one step
                // after the other.
                PreviousCoreInstance prevCore = new(_log);
                await prevCore.Connect(coreInfo);
                await prevCore.Shutdown();
            }
            else
            {
                _log.WriteDebug("No running Core is detected before start");
            }
        }



        /// <summary>
        /// Connects the UI host link and tracks its reachability in _uiHostGrpcState; any exception
        /// is discarded, so core state does not change.
        /// </summary>
        public async Task StartUiHostGrpc(string host)
        {
            try
            {
                UiHostLinkActions actions = new()
                {
                    OnUiHostReachable = () =>
                    {
                        _uiHostGrpcState = GrpcState.Connected;
                    },
                    OnUiHostUnreachable = HandleUiHostUnreachable,
                };

                _uiHostLink.SetCallbacks(actions);
                await _uiHostLink.Start(host);
            }
            catch (Exception) { }
        }

        public async Task StartGrpc(string host)
        {
            try
            {
                // Most callbacks hand the payload straight to the matching GrpcRouter forwarder;
                // only status passes through ForwardStatus, so core state is updated before
                // listeners see it.
                PriverioLinkActions linkActions =
                    new()
                    {
                        // All simply forwarding to the listeners in GrpcRouter
                        OnReportSyncError = (syncError) =>
                        {
                            _grpcRouter.ForwardSyncError(syncError);
                        },
                        OnReportSyncErrorResolved = (syncErrorResolved) =>
                        {
                            _grpcRouter.ForwardSyncErrorResolution(syncErrorResolved);
                        },
                        OnReportSyncConflict = (syncConflict) =>
                        {
                            _grpcRouter.ForwardSyncConflict(syncConflict);
                        },
                        OnReportActivity = (activity) =>
                        {
                            _grpcRouter.ForwardActivity(activity);
                        },
                        OnReportError = async (error) =>
                        {
                            await _grpcRouter.ForwardError(error);
                        },
                        OnErrorResolved = (errorResolved) =>
                        {
                            _grpcRouter.ForwardErrorResolution(errorResolved);
                        },
                        OnPriverioStatus = async (status) =>
                        {
                            await ForwardStatus(status);
                        },
                        OnReportUploadSession = (uploadSession) =>
                        {
                            _grpcRouter.ForwardUploadSession(uploadSession);
                        },
                        OnReportHttpTelemetryEvent = (httpEvent) =>
                        {
                            _grpcRouter.ForwardHttpTelemetryEvent(httpEvent);
                        },
                    };

                // The resolution handler is added with +=, so each call to StartGrpc adds another
                // subscription, while the move delegate is replaced each time.
                _grpcRouter.ErrorResolutionRequested += RequestErrorResolutionOverGrpc;
                _grpcRouter.OnErrorMoveRequested = RequestErrorMoveOverGrpc;

                // When the link becomes reachable it is marked Connected, and the UI's file
                // version and process id are logged to the core through the link.
                linkActions.OnPriverioReachable = () =>
                {
                    _grpcState = GrpcState.Connected;
                    var process = System.Diagnostics.Process.GetCurrentProcess();
                    var version = process.MainModule.FileVersionInfo.FileVersion;
                    var pid = process.Id;
                    _priverioLink.OnLog(Lanlalor.Priverio.Ui.LogLevel.Info, $"PRIVERIO UI version {version} [PID={pid}]");
                };
                linkActions.OnPriverioUnreachable = HandlePriverioUnreachable;

                _priverioLink.SetCallbacks(linkActions);
                await _priverioLink.Start(host);
            }
            catch (Exception e)
            {
                _log.WriteError($"Exception setting up Core: {e}");
                CoreStateTracker.State = CoreState.UnplannedExit;
            }
        }

        /// <summary>
        /// Sends a retry-upload request for the node id that the router raised.
        /// </summary>
        void RequestErrorResolutionOverGrpc(object? sender, string e)
        {
            var request = new RetryUploadRequest { NodeId = e };
            _priverioLink.OnRetryFileUpload(request);
        }

        /// <summary>
        /// Sends a move request for the node to the given path and returns the core's error code.
        /// </summary>
        async Task<FileSystemReply.Types.ErrorCode> RequestErrorMoveOverGrpc(
            string id,
            string filePath
        )
        {
            var request = new MoveItemRequest() { DestSystemPath = filePath, NodeId = id };
            return await _priverioLink.OnMoveItem(request);
        }

        void HandleUiHostUnreachable()
        {
            _uiHostGrpcState = GrpcState.Disconnected;
        }

        /// <summary>
        /// Losing the core link counts as an unplanned exit unless the core has already reported a
        /// shutdown request.
        /// </summary>
        void HandlePriverioUnreachable()
        {
            _grpcState = GrpcState.Disconnected;
            if (CoreStateTracker.State != CoreState.ShutDownRequested)
            {
                CoreStateTracker.State = CoreState.UnplannedExit;
            }
        }

        /// <summary>
        /// Updates core state from one status report before forwarding it to the router's
        /// listeners.
        /// </summary>
        async Task ForwardStatus(ReportsResponse.Types.ReportStatus status)
        {
            if (status.DatabaseReady)
            {
                // The Ready move happens once: after it the state is no longer Starting, so later
                // DatabaseReady reports skip this block.
                if (_grpcState == GrpcState.Connected && CoreStateTracker.State == CoreState.Starting)
                {
                    // The migration kind is mapped as MajorUpdate to Hard, MinorVersion to Soft,
                    // and any other value to None.
                    switch (status.DatabaseMigrationType)
                    {
                        case ReportsResponse.Types.ReportStatus.Types.DbMigrationType.MajorUpdate:
                            DatabaseMigration = DatabaseMigrationType.Hard;
                            break;
                        case ReportsResponse.Types.ReportStatus.Types.DbMigrationType.MinorVersion:
                            DatabaseMigration = DatabaseMigrationType.Soft;
                            break;
                        default:
                            DatabaseMigration = DatabaseMigrationType.None;
                            break;
                    }
                    await CoreStateTracker.SetState(CoreState.Ready);
                }
            }
            if (status.ShutdownRequested)
            {
                // Recording this state keeps a later loss of the link from being reported as
                // UnplannedExit.
                CoreStateTracker.State = CoreState.ShutDownRequested;
            }
            if (status.ShutdownCompleted)
            {
                // Ends StopCore's quit loop and tells the owner of the token that shutdown is
                // complete.
                _isShutdownCompletedToken!.Cancel();
                // In development mode no child process exit event sets the final state, so it is
                // set here.
                if(DevelopmentMode)
                {
                    CoreStateTracker.State = CoreState.ShutDownNormally;
                }
            }

            _grpcRouter.ForwardStatus(status);
        }

        /// <summary>
        /// Returns early when there is nothing to stop; otherwise it asks the core to quit and then
        /// waits briefly for the spawned process to end.
        /// </summary>
        public async Task StopCore()
        {
            _log.WriteDebug("Stop Core requested");

            // A core that has not reached Ready can be left without sending a quit request.
            if (
                CoreStateTracker.State == CoreState.Initialising
                || CoreStateTracker.State == CoreState.Starting
            )
            {
                _log.WriteDebug("Core has not yet started, can exit safely.");
                return;
            }

            // The core has already exited, so no quit request could be answered.
            if (
                CoreStateTracker.State == CoreState.UnplannedExit
                || CoreStateTracker.State == CoreState.ShutDownNormally
            )
            {
                _log.WriteDebug("Core exited already");
                // If core already exit, don't block on waiting for response
                return;
            }

            // Actual shutdown works the same in development mode,
            // though it obviously doesn't stop PRIVERIO as there is no child process,
            // there is a forced exit timer to shutdown PRIVERIO if it doesn't close after a realistic timeout
            if (CoreStateTracker.State != CoreState.TimedOut)
            {
                // Wait til PRIVERIO is actually closed before shutting down
                await WaitingTask.ExecUntil(
                    async () =>
                    {
                        // Sends the quit request and reports completion once the shared token has
                        // been cancelled; the call runs with a 25 s limit and 500 ms spacing, and
                        // the same token is passed in.
                        await _priverioLink.OnUserQuit();
                        return _isShutdownCompletedToken!.IsCancellationRequested;
                    },
                    TimeSpan.FromSeconds(CoreQuitTimeoutSec),
                    TimeSpan.FromMilliseconds(500),
                    _isShutdownCompletedToken!.Token
                );

                await _priverioLink.Stop();
            }

            // Waits up to 5 s, checking every 200 ms, for the spawn service to report that the
            // process is no longer running.
            await WaitingTask.ExecUntil(
                () => !_spawnCoreService.IsRunning(),
                TimeSpan.FromSeconds(CoreKillTimeoutSec),
                TimeSpan.FromMilliseconds(200),
                CancellationToken.None
            );
        }
    }
}
