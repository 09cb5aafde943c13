namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Provides the various exit statuses utilized by the PRIVERIO executable when exiting.
/// </summary>
public enum ExitStatus
{
  /// <summary>
  /// Normal exit.
  /// </summary>
  OK = 0,

  /// <summary>
  /// Unable to connect to the PRIVERIO (Core) process.
  /// </summary>
  CoreConnectionError = 1,

  /// <summary>
  /// The PRIVERIO (Core) process reported an error.
  /// Normally this is an Internal Error from the Core.
  /// </summary>
  CoreError = 2,

  /// <summary>
  /// The executable encountered an unspecified startup error.
  /// </summary>
  StartupError = 3,

  /// <summary>
  /// The PRIVERIO UI was already running when attempting to run a second instance.
  /// </summary>
  MultipleInstances = 4,

  /// <summary>
  /// The PRIVERIO UI could not start as the installer is running.
  /// </summary>
  InstallerRunning = 5,

  /// <summary>
  /// The .AdminSettings.json contains an invalid certificate. Check storage location or PRIVERIO is not installed for both current and all users.
  /// </summary>
  InvalidCertificate = 6,

  /// <summary>
  /// Elevated process is detected.
  /// </summary>
  ElevationProhibited = 7,

  /// <summary>
  /// The launcher found no WPFPath in the registry, or no UI executable at that path.
  /// </summary>
  RunApplicationNotFound = 8,

  /// <summary>
  /// The launcher failed to start the UI process.
  /// </summary>
  RunWPFException = 9,

  /// <summary>
  /// The launcher failed before it could start the UI.
  /// </summary>
  RunSingleInstallException = 10,

  /// <summary>
  /// An unknown error occurred the process has no advice on how to proceed.
  /// Normally this is an Internal Error.
  /// </summary>
  UnknownError = 100
}
