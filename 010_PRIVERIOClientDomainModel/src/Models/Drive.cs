/*
 * Gives a single mapped drive its own view of the events that GrpcRouter forwards. The constructor
 * subscribes to the router's activity, sync-error, conflict, error, resolution and status events.
 * Each handler keeps only the events for this drive and passes them to the drive's own ErrorMap,
 * ConflictFeed or ActivityFeed. Path events match on the drive letter, generic errors and status
 * entries match on the mapping's Id, and requests go back out through the router.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Helpers;
using WELTERIA.PRIVERIO.Logger;
using Lanlalor.Priverio.Ui;
using System.IO;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class Drive : IDrive
    {
        private ILog _log;
        private IGrpcRouter _grpcRouter;

        private ErrorMap? _errorMap;
        private ConflictFeed? _conflictFeed;
        private ActivityFeed? _activityFeed;

        /// <summary>
        /// Starts as MountFailed until a status report lists this drive's Id.
        /// </summary>
        public LegacyStateTracker<MountState> MountStateTracker { get; private set; }

        public bool IsOrphanDrive { get; private set; }
        public PRIVERIO.Client.CommonServices.Models.Drive Mapping { get; private set; }
        public IErrorMap ErrorMap => _errorMap!;
        public IConflictFeed ConflictFeed => _conflictFeed!;
        public IActivityFeed ActivityFeed => _activityFeed!;

        public bool IsInitialised { get; set; }
        public bool AreEventsSubscribed { get; set; }

        public Drive(
            ILog log,
            IGrpcRouter grpcRouter,
            PRIVERIO.Client.CommonServices.Models.Drive mapping
        )
        {
            _log = new LogWithContext(log, new LogContext { Category = "Mapping" });
            _grpcRouter = grpcRouter;
            _grpcRouter.SyncErrorReported += HandleGrpcSyncError;
            _grpcRouter.SyncErrorResolutionReported += HandleGrpcSyncErrorResolution;
            _grpcRouter.SyncConflictReported += HandleGrpcSyncConflict;
            _grpcRouter.ErrorReported += HandleGrpcError;
            _grpcRouter.ErrorResolutionReported += HandleGrpcErrorResolution;
            _grpcRouter.StatusReported += HandleGrpcStatus;
            _grpcRouter.ActivityReported += HandleGrpcActivity;

            _errorMap = new ErrorMap();
            _conflictFeed = new ConflictFeed();
            _activityFeed = new ActivityFeed();
            MountStateTracker = new(MountState.MountFailed);
            Mapping = mapping;
        }

        private void HandleGrpcActivity(object sender, GrpcActivity e)
        {
            // Activity is kept only when the path root's first character matches this drive's
            // letter.
            if (MatchesDriveLetter(e.SystemPath))
            {
                _activityFeed!.RaiseActivity(e);
            }
        }

        private void HandleGrpcSyncError(object? sender, GrpcSyncError e)
        {
            if (MatchesDriveLetter(e.SystemPath))
            {
                // Sync errors become drive-origin errors whose OriginId is the path's first
                // character, for example "D" for a path under D:\, and whose ErrorId is the map
                // key.
                var grpcError = new GrpcError
                {
                    OriginType = OriginType.Drive,
                    GrpcErrorType = GrpcErrorType.SyncError,
                    OriginId = $"{e.SystemPath.First()}",
                    ErrorId = e.ErrorId,
                    LocalId = e.LocalId,
                    Context = e.SystemPath,
                    NodeType = e.NodeType,
                    RemoteId = e.RemoteId,
                    SynErrorType = e.Error,
                    LocalPath = e.SystemPath,
                    RemotePath = e.CloudPath,
                };
                _errorMap!.RaiseError(e.ErrorId, grpcError);
            }
        }

        private void HandleGrpcSyncErrorResolution(object? sender, string e)
        {
            // Both resolution handlers remove an error only when it carries an ExternalError;
            // errors without one stay in the map.
            if (_errorMap!.TryGetError(e, out ErrorData eData))
            {
                // Remove Fs/Sync errors from error map as these have no further resolution
                if (eData.ExternalError != null)
                {
                    _errorMap.RemoveError(e);
                }
            }
        }

        private void HandleGrpcSyncConflict(object? sender, GrpcSyncConflict e)
        {
            // Conflicts compare the first character of the resolved path directly, without taking
            // the path root first.
            var driveId = Mapping?.DriveLetter?.First();
            if (e.SystemResolvedPath.First() == driveId)
            {
                _conflictFeed!.RaiseConflict(e);
            }
        }

        private void HandleGrpcErrorResolution(object? sender, string e)
        {
            if (_errorMap!.TryGetError(e, out ErrorData eData))
            {
                // Remove Fs/Sync errors from error map as these have no further resolution
                if (eData.ExternalError != null)
                {
                    _errorMap.RemoveError(e);
                }
            }
        }

        private void HandleGrpcError(object? sender, GrpcError e)
        {
            // Unlike sync errors, generic errors are matched on the mapping's Id string rather
            // than on the drive letter.
            if (e.OriginType == OriginType.Drive && e.OriginId == Mapping?.Id.ToString())
            {
                _errorMap!.RaiseError(e.ErrorId, e);
                _log.WriteDebug("Grpc Error is raised on drive: " + e.ErrorId);
            }
        }

        private void HandleGrpcStatus(object? sender, GrpcStatus e)
        {
            // Drives that are missing from the report keep their current mount state.
            if (e.DriveStatuses.TryGetValue(Mapping.Id.ToString(), out var driveStatus))
            {
                // The state is assigned only when the mounted value changes, so repeated reports
                // do not set it again.
                if (MountStateTracker.State != driveStatus.Mounted)
                {
                    MountStateTracker.State = driveStatus.Mounted;
                }
            }
        }

        /// <summary>
        /// The comparison is case-sensitive: "D:\docs\a.txt" has root "D:\", so it matches a drive
        /// letter "D" but not "d".
        /// </summary>
        private bool MatchesDriveLetter(string systemPath)
        {
            var path = Path.GetPathRoot(systemPath);

            // Relative paths such as "docs\a.txt" have an empty root and never match.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // If the mapping or its drive letter is null, the comparison is against null and
            // returns false.
            return path.First() == Mapping?.DriveLetter?.First();
        }

        public void RequestErrorResolution(string id)
        {
            _grpcRouter.RequestErrorResolution(id);
        }

        public async Task<FileSystemReply.Types.ErrorCode> RequestErrorMove(
            string id,
            string filePath
        )
        {
            return await _grpcRouter.RequestErrorMove(id, filePath);
        }

        public bool PathMatchesDriveLetter(string systemPath)
        {
            return MatchesDriveLetter(systemPath);
        }
    }
}
