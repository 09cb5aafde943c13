/*
 * Converts domain drives into UI snapshots. It copies the drive's mapping fields and mount state,
 * then turns each error in the drive's error map into a DriveErrorUI with a DriveErrorType chosen
 * from its external or internal error kind. Registry errors are left out. The second helper
 * reports whether a conflict is a name clash and passes the local node type through.
 */
using System.Collections.Generic;
using PRIVERIO.Client.Common;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.ViewModel.Entities;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Client.ViewModel.Helpers
{
    public static class DriveFunctionHelper
    {
        public static DriveInfoUI ConvertIDriveToDriveInfoUI(IDrive drive)
        {
            var driveInfo = new DriveInfoUI()
            {
                Name = drive.Mapping.Label,
                DriveLetter = drive.Mapping.DriveLetter,
                Id = drive.Mapping.Id,
                DriveType = drive.Mapping.DriveType,
                IsOrphan = drive.IsOrphanDrive,
                IsDriveUnavailable = drive.MountStateTracker.State == MountState.Unavailable,
                IsMounting = drive.MountStateTracker.State != MountState.Mounted,
            };
            var errors = new List<DriveErrorUI>();
            // Only each entry's value is read; its key is not used.
            foreach (var item in drive.ErrorMap.AllErrors())
            {
                // WinRegError entries are skipped and never appear in the UI list.
                if (item.Value.ExternalError is GrpcErrorType.WinRegError)
                {
                    continue;
                }

                // Both node type fields are set from the same NodeType value of the error.
                var error = new DriveErrorUI()
                {
                    FileName = item.Value.Context,
                    DriveLetter = drive.Mapping.DriveLetter,
                    LocalId = item.Value.LocalId,
                    ConflictingRemotePath = item.Value.RemotePath,
                    NewLocalPath = item.Value.LocalPath,
                    LocalNodeType = item.Value.NodeType,
                    RemoteNodeType = item.Value.NodeType
                };

                // The checks run as one chain: the internal error is looked at only when the
                // external error matched none of the earlier branches. An entry that matches no
                // branch is still added, with ErrorType left at the value DriveErrorUI starts
                // with.
                if (item.Value.ExternalError is GrpcErrorType.DirHasReservedName or GrpcErrorType.WinFsSynXXIInfoNotFound)
                {
                    error.ErrorType = DriveErrorType.MappingError;
                }
                else if (item.Value.ExternalError is GrpcErrorType.SyncError)
                {
                    // A SyncError is split further by its SyncErrorType; any value other than
                    // Locked or Forbidden falls back to the generic SyncError.
                    if (item.Value.SyncErrorType == SyncErrorType.Locked)
                    {
                        error.ErrorType = DriveErrorType.SyncError_Locked;
                    }
                    else if (item.Value.SyncErrorType == SyncErrorType.Forbidden)
                    {
                        error.ErrorType = DriveErrorType.SyncError_Forbidden;
                    }
                    else
                    {
                        error.ErrorType = DriveErrorType.SyncError;
                    }
                }
                else if (item.Value.ExternalError is GrpcErrorType.DriveForbidden)
                {
                    error.ErrorType = DriveErrorType.Forbidden;
                }
                else if (item.Value.InternalError is InternalErrorType.WinFspError or InternalErrorType.LibraryUpgradeRequired)
                {
                    error.ErrorType = DriveErrorType.DriveError;
                }

                errors.Add(error);
            }
            // The list replaces any earlier errors; a drive without errors gets an empty list, not
            // null.
            driveInfo.Errors = errors;
            return driveInfo;
        }

        public static bool IsNameClashConflict(SyncConflictType conflictType, NodeType localNodeType, out NodeType nodeType)
        {
            // The local node type is copied out whatever the conflict type, so callers should read
            // it only when the method returns true.
            nodeType = localNodeType;
            return conflictType == SyncConflictType.NameClash;
        }
    }
}
