/*
 * Each error code is named after an exception, and the codes fall into number bands: 1100, 1291 to
 * 1293, 1600 to 1607, 12001 to 12015, 13003 to 13012 and 16001 to 16016. The bands have gaps, for
 * instance 12004 and 16011, so converting an arbitrary received number can give a value no member
 * names. Enum.IsDefined tells such values apart from named ones.
 */
namespace BriteNex.Client.Enums;

/// <summary>Exception specific error code</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ErrorCode
{
    NotificationsDisabledException = 12015,
    MalformedStartupPolicyException = 12013,
    PasswordExpiredException = 16012,
    MultipleAzureAdTenantsException = 13008,
    InvalidConfigurationException = 1292,
    WrongTenancyException = 13009,
    UserLockedException = 1603,
    ReasonNotKnownException = 16004,
    InvalidLicenceException = 1291,
    UserDeletedException = 16002,
    BadPasswordException = 1604,
    TokenInvalidException = 13011,
    MalformedLicenceException = 12005,
    TenancyMismatchException = 12003,
    AdministrativeLockException = 16005,
    UserHardLockException = 16006,
    NoLoggingPolicyException = 12009,
    PasswordResetRequiredException = 16013,
    UserCountExceededException = 12002,
    UsernameNotFoundException = 16001,
    AssignmentStatusNotFoundException = 13007,
    /// <summary>
    /// InvalidRequestException opens the 1600 band at 1600; 1601 and 1606 have no member.
    /// </summary>
    InvalidRequestException = 1600,
    UserBlockedException = 16003,
    MultipleUiPoliciesException = 12011,
    PriverioNotConfiguredException = 13006,
    TokenExpiredException = 13012,
    PasswordNotSetException = 16016,
    /// <summary>
    /// AuthenticationException at 1100 stands alone below every other band.
    /// </summary>
    AuthenticationException = 1100,
    UserNotAuthorisedException = 1607,
    MultipleLoggingPoliciesException = 12012,
    PasswordComplexityNotMetException = 16010,
    PasswordInvalidException = 16009,
    NotificationsException = 1293,
    LicenceNotFoundException = 13003,
    UnableToVerifyFormatException = 16008,
    TenancyEntityDetailsNotFoundException = 13010,
    LicenceDisabledException = 12014,
    PasswordNotCompliantException = 1605,
    UserNotActiveException = 1602,
    TooManyAttemptsException = 16007,
    LicenceExpiredException = 12001,
    NoUiPolicyException = 12007,
    PasswordReuseViolatedException = 16014,
}
