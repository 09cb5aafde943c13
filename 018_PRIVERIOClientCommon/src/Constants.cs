/*
 * Collects application-wide constants: default paths, file names, timeouts, limits, registry value
 * names, exit codes and character sets used for validation, grouped into nested static classes by
 * area. Values holding %localappdata% or %ProgramData% are stored unexpanded, so any code that
 * uses them as paths must expand those tokens first. Units differ from constant to constant and
 * are carried in the names (Ms, Seconds, Min, MILLISECONDS).
 */
using System;

namespace PRIVERIO.Client.Common
{
    public class Constants
    {
        /// <summary>
        /// Parsed once at type initialization; System.Version compares component by component as
        /// numbers, so 113.0.1774.100 counts as newer than this value even though "100" sorts
        /// before "57" as text.
        /// </summary>
        public static readonly System.Version MinWebViewVersion = new System.Version("113.0.1774.57");

        public const string DefaultBasePath = @"%localappdata%\TelmeMex\Cloud Drive Mapper";
        /// <summary>
        /// Config.ApiBaseUrl defaults to this same literal, but the two are separate values, so
        /// changing one leaves the other as it is.
        /// </summary>
        public const string DefaultApiBaseUrl = @"https://api.drivemapper.example";
        public const string DefaultStartupPolicyFile = @"StartupPolicy.json";
        public const string DefaultMappingGroupPolicyFile = @"MappingGroup.json";
        public const string UserModelId = @"TelmeMex.CloudDriveMapper";
        public const string MainAssemblyName = @"PRIVERIO.Client.UI";
        public const string ProductName = @"Cloud Drive Mapper";

        // This mutex is also defined with the same name in cloud-drive-mapper-v3-installer/src/installerActions.ts.
        // Both need changing concurrently if required.
        public const string GlobalInstallerMutex = @"Global\PRIVERIOInstallInProgress";

        // This is 78, not 255, because we combine the file name with this:
        // 1. "Copy of " ==> 8
        // 2. " (yyyyMMddTHHmmss)" ==> 18
        // 3. a separator like " - " between individual components ==> 3
        //
        // If these numbers change make sure to reflect them here.
        public const int ConflictFileNameMaxLength = 78;

        public const int ActivityHistoryMaxItems = 100;

        /// <summary>
        /// Starting value of the upload view's counters.
        /// </summary>
        public const int Zero = 0;

        /// <summary>
        /// Yields 15 characters (8 digits, the literal T, 6 digits) on the 24-hour clock; wrapped
        /// as " (...)" it becomes the 18 characters counted for ConflictFileNameMaxLength.
        /// </summary>
        public const string DateTimeFormat = "yyyyMMddTHHmmss";

        public const string PRIVERIO_TEMP_FOLDER = @"TelmeMexTemp";

        // Connectivity checks
        public const int ConnectivityCheckTimeoutMs = 10000; // 10 seconds timeout

        // Environment Variables
        public const string EnvironmentVariableCloudDriveSettingsRegEx = @"\[Env:[^\]]*\]";
        /// <summary>
        /// Windows reserves these device names, so they cannot be used as folder names.
        /// </summary>
        public static string[] EnvironmentVariableReservedFolderNames = { "CON", "PRN", "AUX", "NUL" };
        public const int EnvironmentVariableMaxLabelLength = 32;
        /// <summary>
        /// These are the characters Windows forbids in file and folder names, apart from the path
        /// separators and control characters.
        /// </summary>
        public static char[] EnvironmentVariableInvalidFolderNamesChars = { '<', '>', ':', '"', '|', '?', '*' };
        /// <summary>
        /// Lists the punctuation that may appear in a drive label, including the space and the
        /// non-ASCII '£'.
        /// </summary>
        public static char[] EnvironmentVariableAllowedDriveLabelChars = { '-', '_', '.', '+', '=', ',', '(', ')', '@', '$', '£', '%', '~', '!', '#', ' ' };

        // Background Mapping
        public const int BackgroundDriveMappingConcurrency = 3;

        // Registry Fallback Polling (fallback for missing SHChangeNotifyRegister events)
        public const int RegistryFallbackPollIntervalSeconds = 5;

        #region ApplicationPath

        /// <summary>
        /// Apart from SHARED_LOG_PATH, which is a full path, these are single folder names to be
        /// combined with a base path.
        /// </summary>
        public static class ApplicationPaths
        {
            public const string SHARED_LOG_PATH = @"%ProgramData%\TelmeMex\Cloud Drive Mapper\Logs";
            public const string CRASH_DUMP_FOLDER_NAME = @"CrashDumps";
            public const string LOGS_FOLDER_NAME = @"Logs";
            public const string SHARE_CACHE_FOLDER_NAME = @"SharedCache";
        }

        #endregion

        #region ConfigSetup

        /// <summary>
        /// The prefix and suffix go around a generated name, for example "config" + part + ".json";
        /// they have the same shape as ConfigGeneratorOptions.OutputConfigFilePrefix and
        /// OutputConfigFileSuffix.
        /// </summary>
        public static class ConfigSetup
        {
            public const string CONFIG_TEMP_FOLDER = @"PRIVERIOConfigTemp";
            public const string CONFIG_OUTPUT_FILE_PREFIX = @"config";
            public const string CONFIG_OUTPUT_FILE_SUFFIX = @".json";
        }

        #endregion ConfigSetup

        #region DevelopmentMode

        public static class DevelopmentMode
        {
            public const string PRIVERIO_EXTERNAL_USERID_ENVIRONMENT_KEY = "EXTERNALUSERID";
        }

        #endregion DevelopmentMode

        #region FileSystemHelper

        public static class FileSystemHelper
        {
            /// <summary>
            /// 81920 bytes is also the default buffer size of .NET Stream.CopyTo, and it stays
            /// under the 85,000-byte threshold at which arrays go to the large object heap.
            /// </summary>
            public const int FILE_SYSTEM_HELPER_COPY_BUFFER_SIZE = 81920; // 80K buffer which equates to 10,240 blocks is the fastest amount calculated.
        }

        #endregion

        #region LicenseValidation

        public static class LicenseValidation
        {
            public const int ERROR_CODE_UserCountExceeded = 12002;
            public const int ERROR_CODE_LicenceExpired = 12001;
        }

        #endregion LicenseValidation

        #region NotificationModel

        public static class NotificationModal
        {
            public const int DEFAULT_AUTO_CLOSE_TIME_MILLISECONDS = 5 * 1000; // 5 seconds
        }

        #endregion

        #region NotificationSettings

        public static class NotificationSettings
        {
            /// <summary>
            /// Exit codes grouped under notification settings; no constant here uses 1002.
            /// </summary>
            public static class ExitCodes
            {
                public const int PROCESS_EXIT_NORMAL = 0;
                public const int PROCESS_EXIT_WRONG_INPUT = 1000;
                public const int PROCESS_EXIT_GENERIC_ERROR = 1001;
                public const int PROCESS_EXIT_REGISTRATION_ERROR = 1003;
                public const int PROCESS_EXIT_CHANNEL_CREATE_ERROR = 1004;
            }

            public const uint MINIMUM_WINDOWS_BUILD_VERSION = 19041;

            public static class Keywords
            {
                public const string NOTIFICATION = "NOTIFICATION";
                public const string STARTUP = "STARTUP";
                public const string INFO = "INFO";
                public const string STOP = "STOP";
            }

            /// <summary>
            /// A relative path that includes a subfolder, so it resolves against whatever base
            /// directory it is combined with.
            /// </summary>
            public const string NOTIFICATION_PROCESS = @"Notifications\PRIVERIO.Client.NotificationProcess.exe";
        }

        #endregion

        #region Provider

        public static class Provider
        {
            /// <summary>
            /// The unit is minutes, unlike the seconds used by the other two constants in this
            /// class.
            /// </summary>
            public const int MaxAwaitTimeForDriveMappingMin = 60;
            public const int AuthenticationExpiryBufferIntervalSecs = 120; // PRIVERIO-3107
            public const int DefaultAuthenticationExpiryIntervalSecs = 15;
        }

        #endregion Provider

        #region RegistryWatchConfig

        public static class RegistryWatchConfig
        {
            /// <summary>
            /// 10000 ms is 10 s, twice RegistryFallbackPollIntervalSeconds (5 s); the two use
            /// different units, so convert before comparing them.
            /// </summary>
            public const int REGISTRY_WATCH_POLLING_INTERVAL_MILLISECONDS = 10000;
        }

        #endregion

        #region RegKeys

        public static class RegKeys
        {
            /// <summary>
            /// These are registry value names, not key paths; the key they are read from is not
            /// part of this class.
            /// </summary>
            public const string MAPPING_GROUP_ID = "MappingGroupId";
            public const string APPLICATION_PATH_BASE_PATH_KEY_NAME = "BasePath";
            public const string APPLICATION_PATH_CACHE_BASE_PATH_KEY_NAME = "CacheBasePath";
            public const string CORE_REG_PATH = "CorePath";
            public const string WPF_REG_PATH = "WPFPath";

            public const string CLEANUP_POLICY_REGISTRY_KEY_NAME = "CleanupPolicyId";
            public const string BANDWIDTH_POLICY_REGISTRY_KEY_NAME = "BandwidthPolicyId";
            public const string DRIVE_COLLABORATION_POLICY_REGISTRY_KEY_NAME = "DriveCollaborationPolicyId";
            public const string FOLDER_REDIRECTION_POLICY_REGISTRY_KEY_NAME = "FolderRedirectionPolicyId";

            public const string LOCAL_MACHINE_WER_KEY_NAME = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting";
            /// <summary>
            /// This is a subkey of the key above; Windows Error Reporting reads its LocalDumps
            /// settings to write user-mode crash dumps locally. Both paths are relative to a hive.
            /// </summary>
            public const string LOCAL_MACHINE_WER_DUMP_FILES_KEY_NAME = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps";
        }

        #endregion RegKeys

        #region RunTimeInstallerSettings

        public static class RunTimeInstallerSettings
        {
            public const string INSTALLER_PATH = @"Runtimes";
            public const int MAX_INSTALL_TIME_SECONDS = 60;

            public static class ExitCodes
            {
                public const int PROCESS_EXIT_NORMAL = 0;
            }
        }

        #endregion RunTimeInstallerSettings

        #region SupportPackageCreation

        public static class SupportPackageCreationSettings
        {
            public const int DEFAULT_PACKAGE_COMPLETE_WAIT_SECONDS = 2;
            public const string ZIP_CRASH_DRUMP_FILE_FOLDER_NAME = @"DumpFolder";
            /// <summary>
            /// A wildcard search pattern rather than a bare extension, so it can be passed straight
            /// to Directory.GetFiles or EnumerateFiles.
            /// </summary>
            public const string APPLICATION_CRASH_DRUMP_FILE_EXTENSTION = @"*.dmp";
            public const string PRIVERIO_APPLICATION_CRASH_DUMP_FILES_NAME = @"priverio";
        }

        #endregion

    }
}
