namespace BriteNex.Client.Enums;

/// <summary>
/// LockReasonType denotes the reason action an account is locked.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum LockReasonType
{
    /// <summary>
    /// Identity administrator has locked the account.
    /// </summary>
    AdministrativeLock = 1,
    /// <summary>
    /// The account has been locked due to too many failed authentication attempts.
    /// </summary>
    TooManyAttempts = 2,
    /// <summary>
    /// The account has been locked due to too many failed MFA attempts.
    /// </summary>
    TooManyInvalidMFAAttempts = 4,
    /// <summary>
    /// The user has been locked by a rule, completely or indefinitely.
    /// </summary>
    UserHardLock = 3,
}
