/*
 * Declares per-drive check-out tracking. Drives are added with their capabilities and removed by
 * context. Items are then added, checked in, queried, prolonged or reset by remote id.
 * Co-authoring can be allowed per drive and per path, subject to a collaboration policy. Events
 * and delegates connect the manager to code outside it.
 */
using System;

using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Common.Interfaces
{
    public interface ICheckOutManager
    {
        /// <summary>
        /// These events carry CheckedOutFileEventArgs for remote status checks and for check-ins.
        /// </summary>
        event EventHandler<CheckedOutFileEventArgs> OnCheckRemoteCheckOutStatus;
        event EventHandler<CheckedOutFileEventArgs> OnCheckInFile;

        GetCheckedOutFilesDelegate GetCheckedOutFilesDelegate { get; set; }
        FileCheckedOutDelegate FileCheckedOutDelegate { get; set; }
        /// <summary>
        /// This is the only delegate property that is nullable.
        /// </summary>
        CanCheckInFileDelegate? CanCheckInFileDelegate { get; set; }
        FileCheckedInDelegate FileCheckedInDelegate { get; set; }

        void SetDriveCollaborationPolicy(DriveCollaborationPolicy driveCollaborationPolicy);
        /// <summary>
        /// Unlike IsCoAuthAllowedForPath, this returns a reason value rather than a bool.
        /// </summary>
        CoAuthAllowedResponse IsCoAuthAllowedForCloudDrive(CloudDriveContext driveContext);
        bool IsCoAuthAllowedForPath(CloudDriveContext driveContext, string? path);
        bool IsCheckOutExpected(CloudDriveContext driveContext);
        void AddDrive(CloudDriveContext driveContext, CloudDriveCapabilities driveCapabilities);
        void RemoveDrive(CloudDriveContext cloudDriveContext);
        /// <summary>
        /// The Try methods take a nullable remote id and report success as a bool.
        /// </summary>
        bool TryAddItem(CloudDriveContext driveContext, string? remoteId);
        bool TryCheckInItem(CloudDriveContext driveContext, string? remoteId);
        bool IsItemCheckedOut(CloudDriveContext driveContext, string? remoteId);
        void ProlongCheckout(CloudDriveContext driveContext, string? remoteId);
        void ResetCheckout(CloudDriveContext driveContext, string? remoteId);

        /// <summary>
        /// Allowed is explicitly 0, so a default value of this enum means allowed.
        /// </summary>
        public enum CoAuthAllowedResponse
        {
            Allowed = 0,
            ForbiddenByDriveCapability,
            ForbiddenByDriveCollaborationPolicy,
        }
    }
}
