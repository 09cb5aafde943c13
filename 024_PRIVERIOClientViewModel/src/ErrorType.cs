/*
 * Defines the view model's list of error kinds, from configuration, database, drive and licence
 * failures to sync and co-authoring states. Unknown is fixed at 0, so it is the default value;
 * every later member takes the next number in declaration order.
 */
using PRIVERIO.Client.DomainModel;

namespace PRIVERIO.Client.ViewModel
{
    public enum ErrorType
    {
        Unknown = 0,
        BifrostConfigurationIssue,
        DatabaseMigrationFailure,
        DatabaseRequiredHardMigration,
        DriveAlreadyUsedNonPRIVERIO,
        DriveSlowMount,
        DriveFileSystemMountFailure,
        DriveInvalidRemote,
        DriveForbidden,
        DriveSlowNavigation,
        LicenceUserCountExceeded,
        LicenceServerUnreachable,
        LicenceServerAuthenticationFailure,
        ProviderAuthenticationFailure,
        FileSyncError,
        FileSlowRead,
        AdminMode,
        MappingGroupNotFound,
        InvalidConfig,
        CoAuthDisabledByAdmin,
        CoAuthDisabledOffline,
        CoAuthDisabledAccountMismatch,
        CoAuthDisabledUrlNotDetected,
        CoAuthWhilePaused,
        SyncErrorLocked,
        SyncErrorForbidden,
        OutOfDriveLetters
    }
}
