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
  Drive_OutOfDriveLetters,

  /// <summary>
  /// The licence server failed while fetching the policy or validating the licence.
  /// </summary>
  Licence,

  /// <summary>
  /// The licence is invalid.
  /// </summary>
  InvalidLicence,

  /// <summary>
  /// The event bound to the licence was not found.
  /// </summary>
  EventNotFound,

  /// <summary>
  /// The event bound to the licence has ended, or the user belongs to another tenancy.
  /// </summary>
  EventEnded,

  /// <summary>
  /// The registered external identity does not match the signed-in user.
  /// </summary>
  RegistrationIdentityMismatch,

  /// <summary>
  /// The file-system driver reported an error.
  /// </summary>
  WinFspError,

  /// <summary>
  /// A library needs an upgrade before it can be mapped.
  /// </summary>
  LibraryUpgradeRequired
}
