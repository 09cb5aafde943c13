using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using System.Text.RegularExpressions;
using System.IO;

namespace PRIVERIO.Client.DomainModel.Models
{
    /// <summary>
    /// Service to be used when a Drive is not available yet.
    /// </summary>
    /// <remarks>
    /// Added so that commands to a 'pipe' path can be issued even before the Drive becomes available.
    /// Eg. for issuing the command to reapply a policy after a failed install attempt
    /// </remarks>
    class OrphanDrive : IDrive
    {
        /// <summary>
        /// Catches router events for paths with no drive-letter root, so that errors, conflicts and
        /// activity on those paths still have somewhere to be collected.
        /// </summary>
        private readonly ILog _log;
        private readonly IGrpcRouter _grpcRouter;
        private readonly ErrorMap _errorMap;
        private readonly ConflictFeed _conflictFeed;
        private readonly ActivityFeed _activityFeed;

        public LegacyStateTracker<MountState> MountStateTracker { get; private set; }
        public CommonServices.Models.Drive Mapping { get; private set; }

        public IErrorMap ErrorMap => _errorMap;
        public IConflictFeed ConflictFeed => _conflictFeed;

        public IActivityFeed ActivityFeed => _activityFeed;

        public bool IsInitialised { get; set; }
        public bool AreEventsSubscribed { get; set; }
        public bool IsOrphanDrive { get; private set; } = true;

        public OrphanDrive(ILog log, IGrpcRouter grpcRouter)
        {
            _log = new LogWithContext(log, new LogContext { Category = "Mapping" });
            _errorMap = new ErrorMap();
            _conflictFeed = new ConflictFeed();
            _activityFeed = new ActivityFeed();
            _grpcRouter = grpcRouter;
            _grpcRouter.ActivityReported += HandleGrpcActivity;
            _grpcRouter.SyncErrorReported += HandleGrpcSyncError;
            _grpcRouter.SyncConflictReported += HandleGrpcSyncConflict;
            _grpcRouter.SyncErrorResolutionReported += HandleGrpcSyncErrorResolution;

            // Never leaves Missing here, and the empty DriveLetter keeps this instance from
            // matching any lettered drive.
            MountStateTracker = new LegacyStateTracker<MountState>(MountState.Unavailable);
            Mapping = new CommonServices.Models.Drive()
            {
                DriveLetter = string.Empty,
            };
        }

        private void HandleGrpcActivity(object? sender, GrpcActivity e)
        {
            // Every drive instance gets each activity event; only paths with no drive letter are
            // handled here.
            if (!DriveIsUnknown(e.SystemPath)) return;

            _activityFeed.RaiseActivity(e);
        }

        private void HandleGrpcSyncError(object? sender, GrpcSyncError e)
        {
            // This instance receives all the syncErrors from this connection but ignores
            // them if they are not related to OrphanDrive.
            if (!DriveIsUnknown(e.SystemPath)) return;

            _log.WriteDebug("HandleGrpcSyncError handled in OrphanDrive : localId : " + e.LocalId);

            GrpcError error = new GrpcError
            {
                OriginType = OriginType.Drive,
                GrpcErrorType = GrpcErrorType.SyncError,
                OriginId = !string.IsNullOrEmpty(e.SystemPath) ? $"{e.SystemPath.First()}" : string.Empty,
                ErrorId = e.ErrorId,
                LocalId = e.LocalId,
                Context = e.SystemPath,
                NodeType = e.NodeType,
                RemoteId = e.RemoteId,
                SynErrorType = e.Error,
                LocalPath = e.SystemPath,
                RemotePath = e.CloudPath,
            };

            _errorMap.RaiseError(e.ErrorId, error);
        }

        private void HandleGrpcSyncErrorResolution(object? sender, string e)
        {
            // Resolutions arrive for all drives; only known errors that carry an external error
            // are removed here.
            if (_errorMap.TryGetError(e, out ErrorData errorData))
            {
                if (errorData.ExternalError != null)
                {
                    _errorMap.RemoveError(e);
                }
            }
        }

        private void HandleGrpcSyncConflict(object? sender, GrpcSyncConflict e)
        {
            // This instance receives all the syncConflicts from this connection but ignores
            // them if they are not related to OrphanDrive.
            if (!DriveIsUnknown(e.SystemBasePath)) return;

            _log.WriteDebug("HandleGrpcSyncConflict handled in OrphanDrive : localId : " + e.LocalId);

            _conflictFeed.RaiseConflict(e);
        }

        public bool PathMatchesDriveLetter(string systemPath)
        {
            return DriveIsUnknown(systemPath);
        }
        public async Task<Lanlalor.Priverio.Ui.FileSystemReply.Types.ErrorCode> RequestErrorMove(string id, string filePath)
        {
            return await _grpcRouter.RequestErrorMove(id, filePath);
        }
        public void RequestErrorResolution(string id)
        {
            _grpcRouter.RequestErrorResolution(id);
        }

        /// <summary>
        /// A path counts as unknown when its root is empty or does not begin with a letter, e.g.
        /// "C:\x" is known while "\\.\pipe\x" and "" are unknown.
        /// </summary>
        private static bool DriveIsUnknown(string systemPath)
        {
            var drive = Path.GetPathRoot(systemPath);
            var regex = new Regex(@"^[A-Z]");

            // Eg. C: , D: OR T: - a path whose root starts with a drive letter belongs to a mounted drive.
            if (String.IsNullOrEmpty(drive) || !regex.IsMatch(drive.ToUpperInvariant()))
            {
                return true;
            }

            return false;
        }
    }
}
