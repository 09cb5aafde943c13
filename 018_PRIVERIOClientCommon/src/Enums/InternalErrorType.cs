namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Types of internal error.
/// </summary>
public enum InternalErrorType
{
  /// <summary>
  /// Problem in downloading application configuration.
  /// </summary>
  Application_BifrostConfigurationIssue,

  /// <summary>
  /// Problem in authenticating licence server.
  /// </summary>
  Application_CannotAuthLicenceServer,

  /// <summary>
  /// Licence user count exceeded.
  /// </summary>
  Application_LicenceUserCountExceeded,

  /// <summary>
  /// No response from licence server.
  /// </summary>
  Application_NoResponseFromLicenceServer,

  /// <summary>
  /// Application internal error is unknown.
  /// </summary>
  Application_UnknownError,

  /// <summary>
  /// Under an administrator account.
  /// </summary>
  Application_AdministratorMode,

  /// <summary>
  /// During the provider configuration if we are unable to create sync group.
  /// </summary>
  Application_MappingGroupNotFound,

  /// <summary>
  /// Invalid configuration or settings mixture.
  /// </summary>
  Application_InvalidConfig,

  /// <summary>
  /// Apply of the necessary hard database migration.
  /// </summary>
  Database_RequiredHardMigration,

  /// <summary>
  /// Drive with the same identifier already managed in another configuration.
  /// </summary>
  Drive_AlreadyUsedNonPRIVERIO,

  /// <summary>
  /// User is attempting to authenticate with a different account than the one associated with the cached token.
  /// This can occur when the user switches accounts or when there is a mismatch in the account used for authentication.
  /// </summary>
  Provider_AuthenticationFailure,

  /// <summary>
  /// User is attempting to mount too many drives (26 max).
  /// </summary>
  Drive_OutOfDriveLetters
}
