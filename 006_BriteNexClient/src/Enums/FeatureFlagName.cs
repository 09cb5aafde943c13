/*
 * Flags are numbered 1 to 41, each number used once, and listed out of numeric order. There is no
 * Flags attribute, so values are identifiers rather than bits, and OR-ing two of them gives
 * another name or none. For example, CustomBandwidthPolicy (8) | BandwidthPolicyNewProps (4) is
 * 12, which is DeepLinksAndEVs.
 */
namespace BriteNex.Client.Enums;

/// <summary>The name of the feature flag</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum FeatureFlagName
{
    DeepLinksAndEVs = 12,
    CustomBandwidthPolicy = 8,
    DuplicateDriveValidationSkipEnabled = 16,
    BandwidthPolicyNewProps = 4,
    CleanupPolicyPage = 7,
    ChangeNotifications = 6,
    Subscriptions = 33,
    ProviderTelemetry = 31,
    Subscriptions_LargestGapAlgorithmEnabled = 34,
    LoggingPolicyPage = 22,
    Placeholder = 29,
    CustomMappingGroups = 10,
    MfaEnabled = 24,
    ApplicationInsightsFilter = 1,
    UiPolicyMultiLanguageSupport = 40,
    PriverioPhase2 = 5,
    MinimalUserInfoEnabled = 25,
    IrisCustomMappingGroups = 21,
    UiPolicyLicenseKeyUpdate = 39,
    SupportLogEmailEnabled = 37,
    MultipleLicenses = 26,
    DriveCollaborationPolicy = 15,
    CustomCleanupPolicy = 9,
    UiPolicyUploadVisibility = 41,
    MatomoAnalytics = 23,
    SessionDurationEnabled = 32,
    DynamicDriveSettings = 18,
    DynamicDriveSettingsShowM365Icons = 19,
    AuditPublishing = 2,
    CustomUserInterfacePolicy = 11,
    DirectSharePointSiteDriveHierarchy = 13,
    OperationalLevelOverride = 28,
    SuggestedCustomers = 36,
    TokenSwapGrantEnabled = 38,
    DynamicCustomDrive = 17,
    SuggestedAdmins = 35,
    ProviderNotificationSettings = 30,
    Authentic = 3,
    DownloadsArmx86 = 14,
    DynamicSharePointDriveHierarchy = 20,
    NtlmSignInEnabled = 27,
}
