/*
 * Error kinds carried by gRPC events, numbered implicitly from 0 except where one value is set
 * explicitly.
 */
namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Error types used by PRIVERIO gRPC event.
  /// </summary>
  public enum GrpcErrorType
  {
    Unspecified,
    AuthenticationFailure,
    SlowRead,
    SyncError,
    DatabaseMigrationFailure,
    DriveSlowMount,
    DriveFspFailure,
    DriveInvalidRemote,
    DriveForbidden,
    /// <summary>
    /// The explicit 10 leaves 9 without a name, and every later member counts on from here: 11, 12
    /// and so on.
    /// </summary>
    DriveSlowNavigation = 10,
    CoAuthDisabledByAdmin,
    CoAuthDisabledOffline,
    CoAuthDisabledAccountMismatch,
    CoAuthDisabledUrlNotDetected,
    CoAuthWhilePaused,
    WinRegError,
    DirHasReservedName,
    WinFsSynXXIInfoNotFound,
  }
}
